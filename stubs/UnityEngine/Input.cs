// Stand-in for the engine's Input: the mouse (one pointer) and keys, as the host feeds them.
namespace UnityEngine {
	public enum KeyCode { None, Escape }

	public static class Input {
		/// <summary>Screen pixels, origin at the bottom left, as the engine gives them.</summary>
		public static Vector3 mousePosition { get; internal set; }
		internal static bool MouseHeld, MouseDownThisFrame, MouseUpThisFrame;
		internal static KeyCode KeyThisFrame;

		public static bool GetMouseButtonDown (int button) { return button == 0 && MouseDownThisFrame; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && MouseUpThisFrame; }
		/// <summary>Fire1 is the left mouse button, held.</summary>
		public static bool GetButton (string buttonName) { return buttonName == "Fire1" && MouseHeld; }
		public static bool GetKeyDown (KeyCode key) { return key != KeyCode.None && KeyThisFrame == key; }

		internal static void EndFrame () {
			MouseDownThisFrame = MouseUpThisFrame = false;
			KeyThisFrame = KeyCode.None;
		}
	}
}
