/*
 * Close button for the handbook: releasing the mouse over it clears shopScript.handbook and
 * destroys its parent, unless the go-to-menu question is open.
 */
using UnityEngine;

public class CloseHandBook : MonoBehaviour {

	private bool choose ;

	public Sprite Normal;
	public Sprite Hover;

	private SpriteRenderer render ;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>() ;
	}

	void OnMouseUp () {
		if (TimeScript.questionGoMenu) {
			return ;
		}
		// Only true while the pointer is still over the button.
		if (choose) {
			shopScript.handbook = false ;
			Destroy( gameObject.transform.parent.gameObject);
		}
	}

	void OnMouseOver () {
		choose = true ;
	}
	void OnMouseExit() {
		render.sprite = Normal ;
		choose = false ;
	}
	void OnMouseEnter() {
		render.sprite = Hover ;
	}
}
