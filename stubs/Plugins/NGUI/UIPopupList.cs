// Stands in for NGUI's UIPopupList (a drop-down of words): items, value, onChange and the
// static current. Select(text) is the player's choosing: it sets value, makes this the
// current popup and runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour {
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public string value;

	// Kept per instance (not copied by Instantiate), as handlers are added at run time.
	List<EventDelegate> mChange = new List<EventDelegate>();
	public List<EventDelegate> onChange { get { return mChange; } }

	public void Select (string text) {
		value = text;
		UIPopupList old = current;
		current = this;
		EventDelegate.Execute(mChange);
		current = old;
	}
}
