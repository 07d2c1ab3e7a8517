using UnityEngine;
using System.IO;

public class UserLoadSave : MonoBehaviour {
	public bool[] hasStar = new bool[25];
	public int[] bestLevelScores = new int[25];
	
	// WRITES EACH LEVEL'S STAR AND BEST SCORE, ONE LEVEL A LINE
	public void Save()
	{
		string[] lines = new string[hasStar.Length];
		for(int i = 0; i < hasStar.Length; i++)
		{
			lines[i] = hasStar[i] + " " + bestLevelScores[i];
		}
		File.WriteAllLines(Path.Combine(Application.persistentDataPath, "progress.txt"), lines);
	}
	
	// READS THEM BACK. WITH NO FILE YET THE DEFAULTS STAY: NO STARS, BEST SCORES 0
	public void Load()
	{
		string path = Path.Combine(Application.persistentDataPath, "progress.txt");
		if(!File.Exists(path))
		{
			return;
		}
		string[] lines = File.ReadAllLines(path);
		for(int i = 0; i < lines.Length && i < hasStar.Length; i++)
		{
			string[] values = lines[i].Split(' ');
			hasStar[i] = bool.Parse(values[0]);
			bestLevelScores[i] = int.Parse(values[1]);
		}
	}
}
