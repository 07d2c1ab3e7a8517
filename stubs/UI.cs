// Stand-in for Unity's UI text (UnityEngine.UI): no drawing, the host prints it.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}
}
