// Stand-in for Unity's uGUI Text: a component holding the text and its colour.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize = 14;
	}
}
