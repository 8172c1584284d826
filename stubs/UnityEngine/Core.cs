// Stand-in for the engine's Time, Debug, PlayerPrefs and Application: frame time, the log, saved
// settings in a plain text file, and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) { Host.Write (message == null ? "Null" : message.ToString ()); }
		public static void LogError (object message) { Host.Write ("Error: " + message); }
		public static void LogException (Exception e) { Host.Write (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	/// <summary>Saved settings: one `key=i:value` or `key=s:value` line each in the file the host names.</summary>
	public static class PlayerPrefs {
		internal static string path;
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		internal static void Open (string file) {
			path = file;
			values.Clear ();
			if (!File.Exists (file)) return;
			foreach (string line in File.ReadAllLines (file)) {
				int eq = line.IndexOf ('=');
				if (eq < 0 || line.Length < eq + 3) continue;
				string value = line.Substring (eq + 3);
				values[line.Substring (0, eq)] = line[eq + 1] == 'i' ? int.Parse (value) : (object)value;
			}
		}
		static void Save () {
			if (path != null) File.WriteAllLines (path, values.Select (kv => kv.Key + "=" + (kv.Value is int ? "i:" : "s:") + kv.Value));
		}
		internal static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		/// <summary>
		/// Each SetInt and SetString rewrites the whole file at once, unlike Unity, which keeps
		/// changes in memory until PlayerPrefs.Save or a normal quit.
		/// </summary>
		public static void SetInt (string key, int value) { values[key] = value; Save (); }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { return values.TryGetValue (key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString (string key, string value) { values[key] = value; Save (); }
	}

	public static class Application {
		internal static string pendingLevel;
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isLoadingLevel { get; internal set; }
		/// <summary>Loads at the end of the frame, as the engine does.</summary>
		public static void LoadLevel (string name) { pendingLevel = name; }
		/// <summary>
		/// Always NotReachable here, unlike Unity, which reports the device's actual connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
	}
}
