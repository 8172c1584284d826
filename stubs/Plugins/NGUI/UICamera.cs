// Stands in for NGUI's UICamera (the UI kit's event camera): on a camera, a mouse press and
// release on the same collider sends that object "OnClick".
using UnityEngine;

public class UICamera : MonoBehaviour {
	Collider2D pressed;

	void Update () {
		if (Input.GetMouseButtonDown(0)) pressed = Hit();
		if (Input.GetMouseButtonUp(0)) {
			Collider2D hit = Hit();
			if (hit != null && hit == pressed) hit.gameObject.SendMessage("OnClick");
			pressed = null;
		}
	}

	Collider2D Hit () {
		Camera cam = GetComponent<Camera>();
		if (cam == null) cam = Camera.main;
		if (cam == null) return null;
		Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
		return Physics2D.OverlapPoint(new Vector2(p.x, p.y));
	}
}
