/// <summary>
/// Holds one level's data as a flat array of 4608 integers, created with each instance.
/// </summary>
public class Level
{
	public int[] levelData = new int[4608];
}
