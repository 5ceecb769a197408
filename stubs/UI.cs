// A plain stand-in for the game engine's UI text and image.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Color color = Color.white;
	}
}
