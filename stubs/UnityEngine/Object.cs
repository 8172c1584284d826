// Stand-in for the engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, coroutines and messages): only what the game's scripts call, doing the real work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }
		internal bool IsDestroyed;

		public static bool operator == (Object a, Object b) {
			bool aNull = ReferenceEquals (a, null) || a.IsDestroyed, bNull = ReferenceEquals (b, null) || b.IsDestroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object other) { return other is Object o ? this == o : other == null && this == null; }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// Gives just the name; the engine also appends the type in brackets.
		/// </summary>
		public override string ToString () { return name; }

		public static Object Instantiate (Object original) { return Clone (original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Clone (original, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Clone (original, null, null); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone (original, position, rotation); }

		static Object Clone (Object original, Vector3? position, Quaternion? rotation) {
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Cloner.Copy (source, position, rotation);
			copy.name = source.name + "(Clone)";
			Loop.Wake (copy);
			return original is GameObject ? copy : copy.components[source.components.IndexOf ((Component)original)];
		}

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) {
			if (obj == null) return;
			Loop.PendingDestroys.Add ((obj, Time.time + t));
		}

		/// <summary>
		/// Only components are searched, so asking for GameObject gives an empty array here, while
		/// the engine returns the active GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type) {
			var found = GameObject.Live.SelectMany (g => g.components).Where (c => type.IsInstanceOfType (c) && !c.IsDestroyed).ToList ();
			Array array = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue (found[i], i);
			return (Object[])array;
		}
		public static Object FindObjectOfType (Type type) { return FindObjectsOfType (type).FirstOrDefault (); }
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException (string message) : base (message) { }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool IsAsset;
		internal static readonly List<GameObject> All = new List<GameObject> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		Transform _transform;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name) {
			this.name = name;
			_transform = new Transform { gameObject = this };
			components.Add (_transform);
			if (!Loop.BuildingAsset) All.Add (this); else IsAsset = true;
		}

		internal void Check () {
			if (IsDestroyed) throw new MissingReferenceException ("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
		}
		public Transform transform { get { Check (); return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// No OnEnable or OnDisable is sent on either change, unlike the engine; activation only
		/// runs pending Awakes.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			if (value && !IsAsset) Loop.Wake (this);
		}

		public Component AddComponent (Type type) {
			Check ();
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			Cloner.Defaults (c, false);
			if (!IsAsset && Loop.Loading == 0 && activeInHierarchy) Loop.Awake (c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component GetComponent (Type type) { Check (); return components.FirstOrDefault (c => type.IsInstanceOfType (c) && !c.IsDestroyed); }
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component[] GetComponents (Type type) { Check (); return components.Where (c => type.IsInstanceOfType (c) && !c.IsDestroyed).ToArray (); }
		public T[] GetComponents<T> () { return GetComponents (typeof (T)).Cast<T> ().ToArray (); }

		public void SendMessage (string methodName) { SendMessage (methodName, null); }
		/// <summary>
		/// With no receiver on any script nothing happens, while the engine's default
		/// RequireReceiver option logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (var c in components.ToList ())
				if (c is MonoBehaviour && !c.IsDestroyed) Messages.Send (c, methodName, value);
		}

		/// <summary>Scene objects that are alive and active, oldest first.</summary>
		internal static IEnumerable<GameObject> Live { get { return All.Where (g => !g.IsDestroyed && g.activeInHierarchy).ToList (); } }

		/// <summary>
		/// Matches the whole name only; the engine also takes a path with slashes through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Live.FirstOrDefault (g => g.name == name); }
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike the engine, which
		/// throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Live.Where (g => g.tag == tag).ToArray (); }
		public static GameObject FindGameObjectWithTag (string tag) { return Live.FirstOrDefault (g => g.tag == tag); }
	}

	public class Component : Object {
		GameObject _gameObject;
		public GameObject gameObject {
			get { if (IsDestroyed) throw new MissingReferenceException ("The object of type '" + GetType ().Name + "' has been destroyed but you are still trying to access it."); return _gameObject; }
			internal set { _gameObject = value; }
		}
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal GameObject Owner { get { return _gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal List<Coroutine> coroutines = new List<Coroutine> ();

		public Coroutine StartCoroutine (IEnumerator routine) {
			var co = new Coroutine { routine = routine };
			coroutines.Add (co);
			co.Advance ();
			return co;
		}
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class Coroutine : YieldInstruction {
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame = Loop.Frame;
		internal bool done;
		internal void Advance () {
			if (!routine.MoveNext ()) { done = true; return; }
			// Anything but WaitForSeconds, a yielded Coroutine included, resumes on the next
			// frame; the engine waits for a yielded coroutine to finish.
			resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
		}
	}

	[AttributeUsage (AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored: adding the script adds nothing, unlike the engine, which adds the
		/// required component too.
		/// </summary>
		public RequireComponent (Type type) { }
	}
	[AttributeUsage (AttributeTargets.Class)] public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}

	/// <summary>Engine messages, found by name on the script's class and its bases, private ones included.</summary>
	internal static class Messages {
		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo> ();

		internal static MethodInfo Find (Type type, string method) {
			if (cache.TryGetValue ((type, method), out var found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == method && m.GetParameters ().Length <= 1);
			return cache[(type, method)] = found;
		}

		internal static void Send (Component c, string method, object arg = null) {
			MethodInfo m = Find (c.GetType (), method);
			if (m == null) return;
			try {
				object result = m.Invoke (c, m.GetParameters ().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine (routine);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}
	}
}
