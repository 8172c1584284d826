// Stands in for NGUI's EventDelegate: a callback in a list (Add, Execute), or a target object
// and a method name, which sends the method to the target (SendMessage) so scene data can
// wire a handler by words.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate {
	public delegate void Callback ();

	public Callback callback;
	public GameObject target;
	public string methodName;

	public EventDelegate (Callback call) {
		callback = call;
	}

	public EventDelegate (GameObject target, string methodName) {
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute () {
		if (callback != null) callback();
		else if (target != null && !string.IsNullOrEmpty(methodName)) target.SendMessage(methodName);
	}

	public static EventDelegate Add (List<EventDelegate> list, Callback callback) {
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Execute (List<EventDelegate> list) {
		foreach (EventDelegate del in list.ToArray()) del.Execute();
	}
}
