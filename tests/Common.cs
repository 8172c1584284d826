using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts scenes and prefabs through the engine stand-in's host, as the player does.</summary>
static class Play {
	/// <summary>A fresh engine and prefs file, the scene loaded and its first frame run.</summary>
	public static void Scene (string name) {
		Host.Reset ();
		Host.LoadScene (name);
		Host.Step ();
	}

	public static GameObject Prefab (string path) {
		return (GameObject)Object.Instantiate (Resources.Load (path));
	}

	public static GameObject Find (string name) { return GameObject.Find (name); }

	/// <summary>The OnGUI draws of the last frame with this style name.</summary>
	public static GUI.Drawn Drawn (string style) { return Host.Drawn.FirstOrDefault (d => d.Style == style); }

	/// <summary>Clicks the middle of the IMGUI button drawn with this style.</summary>
	public static void ClickButton (string style) {
		Rect r = Drawn (style).Rect;
		Host.Click (r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>Clicks the object at its world position (the camera at 0 0 shows x -4..4, y -2.4..2.4).</summary>
	public static void ClickObject (GameObject go) {
		Vector3 p = go.transform.position - Camera.main.transform.position;
		Host.Click (400 + p.x * 100, 240 - p.y * 100);
	}
}
