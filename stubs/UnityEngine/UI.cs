// A stand-in for the Unity engine's UI, which is not rebuilt: only the members that the scripts call.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Scrollbar : Behaviour {
		public float size;
	}
}
