// Stand-in for the engine's immediate-mode GUI (GUI, GUIStyle, TextAnchor): Button, Label and groups
// drawn through GUI.matrix onto the 800x480 screen; what each frame draws is kept for the host.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TextAnchor {
		UpperLeft, UpperCenter, UpperRight,
		MiddleLeft, MiddleCenter, MiddleRight,
		LowerLeft, LowerCenter, LowerRight
	}

	public class GUIStyle {
		public string name = "";
		public TextAnchor alignment;
		public GUIStyle () { }
		public GUIStyle (GUIStyle other) {
			name = other.name;
			alignment = other.alignment;
		}
	}

	public static class GUI {
		/// <summary>One thing OnGUI drew: Kind is "Button", "Label" or "Group"; Rect in screen pixels.</summary>
		public class Drawn {
			public string Kind;
			public Rect Rect;
			public string Style;
			public string Text;
			public override string ToString () { return Kind + " " + Rect + " " + Style + " \"" + Text + "\""; }
		}

		/// <summary>What the last frame's OnGUI pass drew, in order.</summary>
		public static readonly List<Drawn> LastDrawn = new List<Drawn> ();

		public static Matrix4x4 matrix = Matrix4x4.identity;

		static readonly List<Vector2> groups = new List<Vector2> ();
		// Screen rects of the buttons the pointer went down on; a release inside one of them clicks it.
		static readonly List<Rect> pressed = new List<Rect> ();
		static bool releasedLastFrame;

		internal static void BeginFrame () {
			matrix = Matrix4x4.identity;
			LastDrawn.Clear ();
			groups.Clear ();
			if (releasedLastFrame || Input.MouseDownThisFrame) pressed.Clear ();
			releasedLastFrame = Input.MouseUpThisFrame;
		}

		internal static void Reset () {
			BeginFrame ();
			pressed.Clear ();
			releasedLastFrame = false;
		}

		/// <summary>The rect in screen pixels (origin top left), through the open groups and GUI.matrix.</summary>
		static Rect ToScreen (Rect r) {
			foreach (Vector2 g in groups) { r.x += g.x; r.y += g.y; }
			Vector3 a = matrix.MultiplyPoint (new Vector3 (r.x, r.y, 0));
			Vector3 b = matrix.MultiplyPoint (new Vector3 (r.x + r.width, r.y + r.height, 0));
			return new Rect (System.Math.Min (a.x, b.x), System.Math.Min (a.y, b.y), System.Math.Abs (b.x - a.x), System.Math.Abs (b.y - a.y));
		}

		static Rect Draw (string kind, Rect position, GUIStyle style, string text) {
			Rect r = ToScreen (position);
			LastDrawn.Add (new Drawn { Kind = kind, Rect = r, Style = style == null ? "" : style.name, Text = text });
			return r;
		}

		static Vector2 Pointer { get { return new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		public static bool Button (Rect position, string text, GUIStyle style) {
			Rect r = Draw ("Button", position, style, text);
			bool inside = r.Contains (Pointer);
			if (Input.MouseDownThisFrame && inside) pressed.Add (r);
			return Input.MouseUpThisFrame && inside && pressed.Contains (r);
		}

		public static void Label (Rect position, string text, GUIStyle style) { Draw ("Label", position, style, text); }
		public static void Label (Rect position, Texture2D image) { Draw ("Label", position, null, image == null ? "" : image.name); }

		public static void BeginGroup (Rect position) {
			Draw ("Group", position, null, "");
			groups.Add (new Vector2 (position.x, position.y));
		}
		public static void EndGroup () {
			if (groups.Count > 0) groups.RemoveAt (groups.Count - 1);
		}
	}
}
