// Stand-in for the engine's serialized data: prefabs (Resources.Load) and scenes read from one plain
// text format, the serializer's defaults, and Instantiate's copy of an object hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine {
	public static class Resources {
		internal static string File { get { return Path.Combine (AppContext.BaseDirectory, "Resources", "resources.txt"); } }
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject> ();
		internal static void Clear () { loaded.Clear (); }

		/// <summary>The prefab at path, built once from resources.txt; null for an unknown path.</summary>
		public static Object Load (string path) {
			if (!loaded.TryGetValue (path, out GameObject prefab)) {
				List<string> lines = Data.Section (File, path);
				// Recorded before its fields are set, so prefabs may refer to each other.
				prefab = lines == null ? null : Data.Build (lines, true, root => loaded[path] = root).FirstOrDefault ();
				loaded[path] = prefab;
			}
			return prefab;
		}
	}

	/// <summary>
	/// `@path` starts a prefab or scene; then one line an object: two spaces of indent a level, the
	/// name, an optional #tag, an optional local position `x y [z]`, then after `:` its components,
	/// each `Type` or `Type(field=value ...)`.
	/// </summary>
	internal static class Data {
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type> ();
		static readonly Regex component = new Regex (@"(\w+)(?:\(([^)]*)\))?");
		static readonly Dictionary<string, Dictionary<string, List<string>>> files = new Dictionary<string, Dictionary<string, List<string>>> ();

		internal static List<string> Section (string file, string path) {
			if (!files.TryGetValue (file, out var sections)) {
				files[file] = sections = new Dictionary<string, List<string>> ();
				List<string> current = null;
				foreach (string raw in System.IO.File.ReadAllLines (file)) {
					string line = raw.TrimEnd ();
					if (line.Trim ().Length == 0 || line.TrimStart ().StartsWith ("//")) continue;
					if (line.StartsWith ("@")) sections[line.Substring (1).Trim ()] = current = new List<string> ();
					else current?.Add (line);
				}
			}
			return sections.TryGetValue (path, out var lines) ? lines : null;
		}

		static Type TypeNamed (string name) {
			if (types.Count == 0) {
				try { Assembly.Load ("Game"); } catch (IOException) { }
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ())
					foreach (Type t in SafeTypes (a))
						if (typeof (Component).IsAssignableFrom (t) && !types.ContainsKey (t.Name)) types[t.Name] = t;
			}
			if (!types.TryGetValue (name, out Type type)) throw new InvalidDataException ("Unknown component type " + name);
			return type;
		}
		static Type[] SafeTypes (Assembly a) {
			try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null).ToArray (); }
		}

		/// <summary>Builds the objects of a prefab (asset: not in the scene, no Awake) or a scene; returns the roots.</summary>
		internal static List<GameObject> Build (List<string> lines, bool asset, Action<GameObject> built = null) {
			var roots = new List<GameObject> ();
			var all = new List<GameObject> ();
			var stack = new List<GameObject> ();
			var fields = new List<(object target, string text)> ();
			bool wasAsset = Loop.BuildingAsset;
			Loop.BuildingAsset = asset;
			Loop.Loading++;
			try {
				foreach (string line in lines) {
					int depth = (line.Length - line.TrimStart ().Length) / 2;
					int colon = line.IndexOf (" :", StringComparison.Ordinal);
					string head = (colon < 0 ? line : line.Substring (0, colon)).Trim ();
					string body = colon < 0 ? "" : line.Substring (colon + 2);
					var words = head.Split (' ', StringSplitOptions.RemoveEmptyEntries).ToList ();
					int numbers = 0;
					while (numbers < 3 && numbers < words.Count - 1 && IsNumber (words[words.Count - 1 - numbers])) numbers++;
					Vector3 position = Vector3.zero;
					if (numbers >= 2) {
						position = (Vector3)Convert (string.Join (" ", words.Skip (words.Count - numbers)), typeof (Vector3), null, null);
						words.RemoveRange (words.Count - numbers, numbers);
					}
					string tag = words.FirstOrDefault (w => w.StartsWith ("#"));
					words.Remove (tag);
					var go = new GameObject (string.Join (" ", words));
					if (tag != null) go.tag = tag.Substring (1);
					stack.RemoveRange (Math.Min (depth, stack.Count), stack.Count - Math.Min (depth, stack.Count));
					if (stack.Count > 0) go.transform.SetParentLocal (stack[stack.Count - 1].transform); else roots.Add (go);
					go.transform.localPosition = position;
					stack.Add (go);
					all.Add (go);
					foreach (Match m in component.Matches (body)) {
						object target = m.Groups[1].Value == "GameObject" ? go : (object)go.AddComponent (TypeNamed (m.Groups[1].Value));
						if (m.Groups[2].Success) fields.Add ((target, m.Groups[2].Value));
					}
				}
				if (roots.Count > 0) built?.Invoke (roots[0]);
				foreach (var (target, text) in fields)
					foreach (var (field, value) in Pairs (text)) Set (target, field, value, all);
				foreach (GameObject go in all)
					foreach (Component c in go.components) Cloner.Defaults (c, true);
			} finally {
				Loop.BuildingAsset = wasAsset;
				Loop.Loading--;
			}
			return roots;
		}

		static bool IsNumber (string s) { return float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out _); }

		/// <summary>`a=1 b=2 3` gives (a, "1") and (b, "2 3").</summary>
		static IEnumerable<(string, string)> Pairs (string text) {
			string key = null, value = "";
			foreach (string word in text.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
				int eq = word.IndexOf ('=');
				if (eq > 0) {
					if (key != null) yield return (key, value);
					key = word.Substring (0, eq);
					value = word.Substring (eq + 1);
				} else value += " " + word;
			}
			if (key != null) yield return (key, value);
		}

		static void Set (object target, string name, string value, List<GameObject> all) {
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = target.GetType (); t != null; t = t.BaseType) {
				FieldInfo f = t.GetField (name, any | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue (target, Convert (value, f.FieldType, name, all)); return; }
				PropertyInfo p = t.GetProperty (name, any | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue (target, Convert (value, p.PropertyType, name, all)); return; }
			}
			throw new InvalidDataException (target.GetType ().Name + " has no field " + name);
		}

		static object Convert (string value, Type type, string field, List<GameObject> all) {
			value = value.Trim ();
			string[] words = value.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			float F (int i) { return float.Parse (words[i], CultureInfo.InvariantCulture); }
			if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition () == typeof (List<>)) {
				Type element = type.IsArray ? type.GetElementType () : type.GetGenericArguments ()[0];
				var items = value.StartsWith ("*")
					? Enumerable.Range (0, int.Parse (value.Substring (1))).Select (i => Placeholder (element, field + "_" + i)).ToList ()
					: words.Select (w => Convert (w, element, field, all)).ToList ();
				if (type.IsArray) {
					Array array = Array.CreateInstance (element, items.Count);
					for (int i = 0; i < items.Count; i++) array.SetValue (items[i], i);
					return array;
				}
				var list = (IList)Activator.CreateInstance (type);
				foreach (object item in items) list.Add (item);
				return list;
			}
			if (value.StartsWith ("@")) {
				var prefab = (GameObject)Resources.Load (value.Substring (1));
				return type == typeof (GameObject) || type == typeof (Object) ? prefab : prefab?.GetComponent (type);
			}
			if (value.StartsWith ("$")) {
				GameObject found = all.FirstOrDefault (g => g.name == value.Substring (1));
				if (found == null) throw new InvalidDataException ("No object named " + value);
				return type.IsAssignableFrom (typeof (GameObject)) ? found : found.GetComponent (type);
			}
			if (type == typeof (string)) return value;
			if (type == typeof (int)) return int.Parse (value, CultureInfo.InvariantCulture);
			if (type == typeof (float)) return F (0);
			if (type == typeof (bool)) return bool.Parse (value);
			if (type.IsEnum) return Enum.Parse (type, value, true);
			if (type == typeof (Vector3) || type == typeof (Vector2)) {
				var v = new Vector3 (F (0), F (1), words.Length > 2 ? F (2) : 0f);
				return type == typeof (Vector2) ? (object)(Vector2)v : v;
			}
			if (type == typeof (Color)) return new Color (F (0), F (1), F (2), words.Length > 3 ? F (3) : 1f);
			object named = Placeholder (type, value);
			if (named != null) return named;
			return System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>Blank art (Sprite, Texture2D), a style or a bare object, named.</summary>
		internal static object Placeholder (Type type, string name) {
			if (type == typeof (Sprite)) return new Sprite { name = name };
			if (type == typeof (Texture2D)) return new Texture2D { name = name };
			if (type == typeof (GUIStyle)) return new GUIStyle { name = name };
			if (type == typeof (GameObject)) return new GameObject (name);
			return null;
		}
	}

	/// <summary>Instantiate's copy and the serializer's defaults.</summary>
	internal static class Cloner {
		const BindingFlags Own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>
		/// Public GUIStyle, array and list fields left null get a new one; in prefabs and scenes, public
		/// Sprite and Texture2D fields left unset get blank art named after the field.
		/// </summary>
		internal static void Defaults (Component c, bool art) {
			if (c.GetType ().Assembly == typeof (Component).Assembly) return;
			// Unity leaves an unassigned public Sprite or Texture2D field null; when art is true
			// such a field is filled here, so a null check on it does not find null as it would in
			// the engine.
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
				if (f.GetValue (c) != null) continue;
				Type t = f.FieldType;
				if (t == typeof (GUIStyle)) f.SetValue (c, new GUIStyle { name = f.Name });
				else if (t.IsArray) f.SetValue (c, Array.CreateInstance (t.GetElementType (), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>)) f.SetValue (c, Activator.CreateInstance (t));
				else if (art && (t == typeof (Sprite) || t == typeof (Texture2D))) f.SetValue (c, Data.Placeholder (t, f.Name));
			}
		}

		internal static GameObject Copy (GameObject source, Vector3? position, Quaternion? rotation) {
			var map = new Dictionary<Object, Object> ();
			var pairs = new List<(Component from, Component to)> ();
			GameObject root = CopyTree (source, null, map, pairs);
			root.transform.position = position ?? source.transform.position;
			root.transform.rotation = rotation ?? source.transform.rotation;
			foreach (var (from, to) in pairs) CopyFields (from, to, map);
			return root;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs) {
			var go = new GameObject (source.name) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			Transform from = source.transform, to = go.transform;
			map[from] = to;
			to.SetParentLocal (parent);
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component c in source.components.Where (c => !(c is Transform) && !c.IsDestroyed)) {
				var copy = (Component)Activator.CreateInstance (c.GetType (), true);
				copy.gameObject = go;
				go.components.Add (copy);
				map[c] = copy;
				pairs.Add ((c, copy));
			}
			foreach (Transform child in from.children.ToList ())
				if (!child.Owner.IsDestroyed) CopyTree (child.Owner, to, map, pairs);
			return go;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType (); t != typeof (Component) && t != typeof (MonoBehaviour); t = t.BaseType) {
				bool engine = t.Assembly == typeof (Component).Assembly;
				foreach (FieldInfo f in t.GetFields (Own)) {
					if (f.IsInitOnly) continue;
					// Public fields are copied even when marked NonSerialized or of a type Unity
					// cannot serialize, unlike Instantiate, which leaves such fields at the
					// clone's own initial values.
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField> () == null) continue;
					f.SetValue (to, Remap (f.GetValue (from), map));
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			switch (value) {
			case Object o when map.TryGetValue (o, out Object mapped): return mapped;
			case GUIStyle style: return new GUIStyle (style);
			case Array array:
				Array copy = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue (Remap (array.GetValue (i), map), i);
				return copy;
			case IList list when value.GetType ().IsGenericType:
				var newList = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) newList.Add (Remap (item, map));
				return newList;
			// Any other value is handed over as the same reference, so a public Dictionary or
			// plain class field is shared by source and copy; Unity instead gives the clone its
			// own value, a serialized copy for a Serializable class or the field's initial value
			// for a type it cannot serialize.
			default: return value;
			}
		}
	}
}
