// The player: the host's part. Loads a scene, runs frames, feeds typed commands (see DESIGN.md) and prints the screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program {
	/// <summary>
	/// Gives up to two decimals with the invariant separator: 2.456 prints as 2.46, 3.0 as 3 and
	/// 0.5 as 0.5.
	/// </summary>
	static string F (float v) { return v.ToString ("0.##", CultureInfo.InvariantCulture); }
	static string P (Vector3 v) { return "(" + F (v.x) + " " + F (v.y) + ")"; }
	static float N (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	static void Main (string[] args) {
		// Makes all later formatting and parsing in this process invariant, including calls that
		// pass no culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		int p = Array.IndexOf (args, "--prefs");
		string prefs = Path.GetFullPath (p >= 0 ? args[p + 1] : "prefs.txt");
		// The scene is the first argument that is neither --prefs nor the word after it: with
		// "--prefs p.txt Game" it is Game, and with no such argument it is Menu.
		string scene = args.Where ((a, i) => p < 0 || i < p || i > p + 1).FirstOrDefault () ?? "Menu";
		Host.Reset (prefs);
		// Subscribed before LoadScene so that messages logged while the first scene loads are
		// printed too.
		Host.Logged += Console.WriteLine;
		Host.LoadScene (scene);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without being echoed; every other
			// line is echoed trimmed before it runs.
			if (w.Length == 0 || w[0].StartsWith ("#")) continue;
			Console.WriteLine ("> " + line.Trim ());
			// A missing argument (index out of range), a word that is not a number or an unknown
			// key name throws here; the exception is printed and the next line is read.
			try {
				switch (w[0]) {
				case "wait": Host.Run (N (w[1])); break;
				case "click": Host.Click (N (w[1]), N (w[2])); break;
				// press, release, move, pause/resume and type each run one Host.Step after their
				// call; wait, click, key and load run none here.
				case "press": Host.MouseDown (N (w[1]), N (w[2])); Host.Step (); break;
				case "release": Host.MouseUp (); Host.Step (); break;
				case "move": Host.MouseMove (N (w[1]), N (w[2])); Host.Step (); break;
				case "key": Host.Key (Enum.Parse<KeyCode> (w[1])); break;
				case "pause": case "resume": Host.ApplicationPause (w[0] == "pause"); Host.Step (); break;
				// The text is the words after the object name rejoined with single spaces, so runs
				// of spaces in the input become one.
				case "type": Type (w[1], string.Join (" ", w.Skip (2))); Host.Step (); break;
				case "load": Host.LoadScene (w[1]); break;
				case "show": Show (); break;
				case "prefs": foreach (var kv in Host.Prefs) Console.WriteLine ("  " + kv.Key + " = " + kv.Value); break;
				// Ends the program; end of input does the same by leaving the loop.
				case "quit": return;
				default: Console.WriteLine ("unknown command: " + w[0]); break;
				}
			} catch (Exception e) {
				Console.WriteLine (e);
			}
		}
	}

	static void Type (string name, string text) {
		GameObject g = GameObject.Find (name);
		if (g == null) { Console.WriteLine ("no object " + name); return; }
		// An object holding both components is treated as an input; the popup is used only when
		// there is no UIInput.
		UIInput input = g.GetComponent<UIInput> ();
		UIPopupList popup = g.GetComponent<UIPopupList> ();
		if (input != null) input.Submit (text);
		else if (popup != null) popup.Select (text);
		else Console.WriteLine (name + " has no UIInput or UIPopupList");
	}

	static void Show () {
		Console.WriteLine ("scene " + Host.Scene + ", time " + F (Host.GameTime));
		foreach (var d in Host.Drawn)
			Console.WriteLine ("  gui " + d.Kind + " (" + F (d.Rect.x) + " " + F (d.Rect.y) + " " + F (d.Rect.width) + " " + F (d.Rect.height) + ")" + (string.IsNullOrEmpty (d.Style) ? "" : " " + d.Style) + (string.IsNullOrEmpty (d.Text) ? "" : " \"" + d.Text + "\""));
		foreach (GameObject g in Host.Objects) {
			string s = "  " + g.name + (g.tag == "Untagged" ? "" : " #" + g.tag) + " " + P (g.transform.position) + " :";
			// Components after the first are grouped by type name, with disabled Behaviours
			// grouped apart under "(off)", and a group of more than one prints its count, e.g.
			// AudioSource*2.
			foreach (var c in g.components.Skip (1).GroupBy (c => c.GetType ().Name + (c is Behaviour b && !b.enabled ? "(off)" : "")))
				s += " " + c.Key + (c.Count () > 1 ? "*" + c.Count () : "");
			SpriteRenderer r = g.GetComponent<SpriteRenderer> ();
			if (r != null && r.sprite != null) s += " sprite=" + r.sprite.name;
			UILabel l = g.GetComponent<UILabel> ();
			if (l != null) s += " text=\"" + l.text + "\"";
			Animator a = g.GetComponent<Animator> ();
			if (a != null) s += " state=" + a.state;
			LineRenderer line = g.GetComponent<LineRenderer> ();
			// Only the first and last points of the line are printed.
			if (line != null) s += " line=" + P (line.positions[0]) + "-" + P (line.positions[^1]);
			Console.WriteLine (s);
		}
		// Sounds print after all objects; the number is the playing source's index among that
		// object's AudioSources, counting from 0.
		foreach (GameObject g in Host.Objects) {
			AudioSource[] a = g.GetComponents<AudioSource> ();
			for (int i = 0; i < a.Length; i++)
				if (a[i].isPlaying) Console.WriteLine ("  sound " + g.name + " " + i + (a[i].loop ? " (loop)" : ""));
		}
	}
}
