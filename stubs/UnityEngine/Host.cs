// Stand-in for the engine's player loop (Scene) and the host program's side of it (Host): loading a
// scene, running frames, feeding input, and reading back what was drawn and logged. Host is not
// engine API; only the player (example/) and the tests call it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	internal static class Loop {
		internal static bool BuildingAsset;
		internal static int Loading;
		internal static readonly List<(Object obj, float at)> PendingDestroys = new List<(Object, float)> ();
		internal static int Frame;

		static IEnumerable<MonoBehaviour> Behaviours (GameObject go) { return go.components.OfType<MonoBehaviour> ().Where (b => !b.IsDestroyed).ToList (); }
		static IEnumerable<GameObject> Tree (GameObject go) {
			yield return go;
			foreach (Transform child in go.transform.children.ToList ())
				foreach (GameObject g in Tree (child.Owner)) yield return g;
		}

		internal static void Awake (Component c) {
			if (c is MonoBehaviour b && !b.awoken) {
				b.awoken = true;
				Messages.Send (b, "Awake");
			}
		}

		/// <summary>Awake for every active object of the hierarchy not yet awake.</summary>
		internal static void Wake (GameObject root) {
			if (Loading > 0 || root.IsAsset) return;
			foreach (GameObject go in Tree (root).ToList ())
				if (!go.IsDestroyed && go.activeInHierarchy)
					foreach (MonoBehaviour b in Behaviours (go)) Awake (b);
		}

		static void SendAll (string message, Func<MonoBehaviour, bool> which, object arg = null) {
			foreach (GameObject go in GameObject.Live)
				foreach (MonoBehaviour b in Behaviours (go))
					if (!go.IsDestroyed && go.activeInHierarchy && !b.IsDestroyed && which (b)) Messages.Send (b, message, arg);
		}

		internal static void Step (float dt) {
			Frame++;
			Time.deltaTime = dt;
			Time.time += dt;
			// Objects made during a Start start too, before physics moves them.
			for (bool any = true; any; ) {
				any = false;
				foreach (GameObject go in GameObject.Live)
					foreach (MonoBehaviour b in Behaviours (go))
						if (b.awoken && !b.started && b.enabled && go.activeInHierarchy && !b.IsDestroyed) {
							b.started = any = true;
							Messages.Send (b, "Start");
						}
			}
			Physics2D.Step (dt);
			Physics2D.DispatchMouse ();
			SendAll ("Update", b => b.enabled && b.started);
			Animator.StepAll (dt);
			AudioSource.StepAll (dt);
			foreach (GameObject go in GameObject.Live)
				foreach (MonoBehaviour b in Behaviours (go))
					foreach (Coroutine co in b.coroutines.ToList ()) {
						if (co.done || co.frame == Frame || co.resumeAt > Time.time + 1e-4f) continue;
						co.frame = Frame;
						Advance (b, co);
					}
			DestroyPending ();
			GUI.BeginFrame ();
			SendAll ("OnGUI", b => b.enabled && b.started);
			DestroyPending ();
			if (Application.pendingLevel != null) Load (Application.pendingLevel);
			Input.EndFrame ();
		}

		static void Advance (MonoBehaviour b, Coroutine co) {
			try {
				co.Advance ();
			} catch (Exception e) {
				co.done = true;
				Debug.LogException (e);
			}
			if (co.done) b.coroutines.Remove (co);
		}

		static void DestroyPending () {
			foreach (var pending in PendingDestroys.Where (p => p.at <= Time.time + 1e-4f).ToList ()) {
				PendingDestroys.Remove (pending);
				DestroyNow (pending.obj);
			}
		}

		internal static void DestroyNow (Object obj) {
			if (obj.IsDestroyed) return;
			if (obj is GameObject go) {
				if (go.IsAsset) return;
				go.transform.parent?.children.Remove (go.transform);
				foreach (GameObject g in Tree (go).Reverse ().ToList ()) {
					foreach (MonoBehaviour b in Behaviours (g)) if (b.awoken) Messages.Send (b, "OnDestroy");
					foreach (Component c in g.components) c.IsDestroyed = true;
					g.IsDestroyed = true;
					GameObject.All.Remove (g);
				}
			} else if (obj is Component c && !(c is Transform) && !c.Owner.IsAsset) {
				if (c is MonoBehaviour b && b.awoken) Messages.Send (b, "OnDestroy");
				c.IsDestroyed = true;
				c.Owner.components.Remove (c);
			}
		}

		internal static void Clear () {
			foreach (GameObject go in GameObject.All.Where (g => g.transform.parent == null).ToList ()) DestroyNow (go);
			GameObject.All.Clear ();
			PendingDestroys.Clear ();
		}

		/// <summary>All scene objects go, the new scene is built, all its Awakes run; its Starts come on the next frame.</summary>
		internal static void Load (string name) {
			Application.pendingLevel = null;
			Clear ();
			List<string> lines = Data.Section (Host.ScenesFile, name);
			if (lines == null) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded: it is not in " + Host.ScenesFile);
				return;
			}
			Application.isLoadingLevel = true;
			Application.loadedLevelName = name;
			List<GameObject> roots = Data.Build (lines, false);
			foreach (GameObject root in roots) Wake (root);
			// The load ends its frame: what the Awakes destroyed goes now and never starts.
			DestroyPending ();
			Application.isLoadingLevel = false;
		}
	}

	public static class Host {
		public const float FrameTime = 1f / 30f;
		public static string ScenesFile = Path.Combine (AppContext.BaseDirectory, "scenes.txt");
		public static readonly List<string> Log = new List<string> ();
		public static event Action<string> Logged;

		internal static void Write (string line) {
			Log.Add (line);
			Logged?.Invoke (line);
		}

		/// <summary>Destroys everything, clears the engine's state, opens the prefs file (a fresh one when null) and seeds Random with 0.</summary>
		public static void Reset (string prefsFile = null) {
			Loop.Clear ();
			Resources.Clear ();
			Application.pendingLevel = null;
			Application.loadedLevelName = "";
			Time.time = 0f;
			Input.EndFrame ();
			Input.MouseHeld = false;
			GUI.Reset ();
			Log.Clear ();
			if (prefsFile == null) {
				prefsFile = Path.GetTempFileName ();
				File.Delete (prefsFile);
			}
			PlayerPrefs.Open (prefsFile);
			Seed (0);
		}

		public static void Seed (int seed) { Random.InitState (seed); }
		public static void LoadScene (string name) { Loop.Load (name); }
		public static void Step () { Loop.Step (FrameTime); }
		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / FrameTime); i++) Step ();
		}

		/// <summary>Screen point with (0, 0) at the top left of the 800x480 screen.</summary>
		public static void MouseMove (float x, float y) { Input.mousePosition = new Vector3 (x, 480f - y, 0f); }
		public static void MouseDown (float x, float y) {
			MouseMove (x, y);
			Input.MouseHeld = Input.MouseDownThisFrame = true;
		}
		public static void MouseUp () {
			Input.MouseHeld = false;
			Input.MouseUpThisFrame = true;
		}
		public static void Click (float x, float y) {
			MouseDown (x, y);
			Step ();
			MouseUp ();
			Step ();
		}
		/// <summary>Presses a key for one frame.</summary>
		public static void Key (KeyCode key) {
			Input.KeyThisFrame = key;
			Step ();
		}
		public static void ApplicationPause (bool paused) {
			foreach (GameObject go in GameObject.Live)
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ())
					Messages.Send (b, "OnApplicationPause", paused);
		}

		public static string Scene { get { return Application.loadedLevelName; } }
		public static float GameTime { get { return Time.time; } }
		public static IEnumerable<GameObject> Objects { get { return GameObject.Live; } }
		public static List<GUI.Drawn> Drawn { get { return GUI.LastDrawn; } }
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.All; } }
	}
}
