// Stand-in for Unity's UI components (UnityEngine.UI): only the members that the game's scripts call; nothing is drawn.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Image : Component {
	}
}
