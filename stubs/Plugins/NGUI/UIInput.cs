// Stands in for NGUI's UIInput (a text entry): value, onSubmit and the static current.
// Submit(text) is the player's typing and Enter: it sets value, makes this the current input
// and runs onSubmit, then the scene-wired handler: the method onSubmitMethod sent to
// onSubmitTarget (this object when unset), e.g. `UIInput(onSubmitMethod=MySubmit)`.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour {
	public static UIInput current;

	public string value = "";
	public GameObject onSubmitTarget;
	public string onSubmitMethod;

	// Kept per instance (not copied by Instantiate), as handlers are added at run time.
	List<EventDelegate> mSubmit = new List<EventDelegate>();
	public List<EventDelegate> onSubmit { get { return mSubmit; } }

	public void Submit (string text) {
		value = text;
		UIInput old = current;
		current = this;
		EventDelegate.Execute(mSubmit);
		if (!string.IsNullOrEmpty(onSubmitMethod))
			new EventDelegate(onSubmitTarget != null ? onSubmitTarget : gameObject, onSubmitMethod).Execute();
		current = old;
	}
}
