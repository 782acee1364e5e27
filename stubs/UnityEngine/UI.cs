// Stands in for the Unity engine's UI text, which can't run here: the host prints what it shows.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public Color color = new Color (1f, 1f, 1f, 1f);
		public bool supportRichText;
	}
}
