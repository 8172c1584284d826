// Stand-in for the engine's media components: Camera (orthographic, 800x480), Renderer,
// SpriteRenderer, LineRenderer, Sprite, Texture2D, Animator (states on a placeholder one-second clip)
// and AudioSource (a blank one-second clip). State lives in plain instance fields, so Instantiate
// copies it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Sprite : Object { }
	public class Texture2D : Object { }

	/// <summary>Orthographic, 2.4 units half-height, so 100 screen pixels a unit on 800x480.</summary>
	public class Camera : Behaviour {
		const float HalfHeight = 2.4f;

		/// <summary>The live object tagged MainCamera that holds a Camera.</summary>
		public static Camera main {
			get {
				foreach (GameObject g in GameObject.FindGameObjectsWithTag ("MainCamera")) {
					Camera c = g.GetComponent<Camera> ();
					if (c != null) return c;
				}
				return null;
			}
		}

		/// <summary>Screen pixels (origin bottom left) to world units around the camera's position.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 p) {
			float unit = 2f * HalfHeight / Screen.height;
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
	}

	public class Renderer : Component {
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer {
		/// <summary>The line's points, world space (read by the host).</summary>
		internal Vector3[] positions = new Vector3[2];

		public void SetPosition (int index, Vector3 position) {
			if (index >= positions.Length) System.Array.Resize (ref positions, index + 1);
			positions[index] = position;
		}
	}

	public struct AnimatorStateInfo {
		internal string name;
		public bool IsName (string name) { return this.name == name; }
	}

	/// <summary>
	/// Plays named states, each a placeholder one-second clip. Prefab data sets the start state
	/// (<c>state=idle</c>) and the states that move on by themselves when their clip ends
	/// (<c>next=break>breakIdle,a>b</c>).
	/// </summary>
	public class Animator : Behaviour {
		internal const float ClipLength = 1f;
		internal string state = "";
		internal string next = "";
		internal float time;
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void Play (string stateName) {
			state = stateName;
			time = 0f;
		}

		public void SetBool (string name, bool value) {
			// Replaced, not changed in place: Instantiate copies fields, so a clone must not share it.
			bools = new Dictionary<string, bool> (bools) { [name] = value };
		}
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool v) ? v : (on ?? "").Split (',').Contains (name); }
		// The controller's bool parameters that start true, comma-separated, as prefab data sets them.
		internal string on = "";

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo { name = state }; }

		string NextOf (string s) {
			foreach (string pair in (next ?? "").Split (',')) {
				string[] p = pair.Split ('>');
				if (p.Length == 2 && p[0].Trim () == s) return p[1].Trim ();
			}
			return null;
		}

		internal static void StepAll (float dt) {
			foreach (Animator a in GameObject.Live.SelectMany (g => g.components).OfType<Animator> ().ToList ()) {
				if (a.IsDestroyed || !a.enabled) continue;
				a.time += dt;
				string n = a.NextOf (a.state);
				if (a.time >= ClipLength && n != null) a.Play (n);
			}
		}
	}

	/// <summary>Every clip is a blank one second; a looping source plays until stopped.</summary>
	public class AudioSource : Behaviour {
		internal const float ClipLength = 1f;
		public bool loop;
		internal bool playing;
		internal float time;

		public bool isPlaying { get { return playing; } }
		public void Play () { playing = true; time = 0f; }
		public void Stop () { playing = false; }

		internal static void StepAll (float dt) {
			foreach (AudioSource s in GameObject.Live.SelectMany (g => g.components).OfType<AudioSource> ().ToList ()) {
				if (s.IsDestroyed || !s.playing) continue;
				s.time += dt;
				if (s.time >= ClipLength) {
					if (s.loop) s.time -= ClipLength; else s.playing = false;
				}
			}
		}
	}
}
