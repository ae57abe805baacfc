// A stand-in for the Unity engine, not the engine: immediate-mode GUI that draws nothing and only
// writes the frame's boxes and buttons into Engine.screen.
namespace UnityEngine {
	public class GUIStyle {
	}

	public class GUISkin {
		public GUIStyle box, button;
	}

	public static class GUI {
		public static GUISkin skin = new ();
	}

	/// <summary>Nothing is drawn, so the rectangle is not kept.</summary>
	public struct Rect {
		public Rect (float x, float y, float width, float height) {
		}
	}

	public static class GUILayout {
		public static void BeginArea (Rect screenRect) {
		}
		public static void EndArea () {
		}
		public static void Box (string text) {
			Engine.screen.Add (text);
		}
		/// <summary>True in the frame in which this label is clicked.</summary>
		public static bool Button (string text) {
			Engine.screen.Add ("[" + text + "]");
			return text == Engine.click;
		}
	}
}
