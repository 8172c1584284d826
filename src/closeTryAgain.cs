/*
 * A close button with hover sprites. While MenuController.isCoin is true the sprite does not
 * change; a click clears TimeScript.questionTryAgain and isCoin and destroys the parent popup.
 */
using UnityEngine;





public class closeTryAgain : MonoBehaviour {

	public Sprite Normal;



	public Sprite Hover;



	SpriteRenderer render;





	// Use this for initialization



	void Start () {

		render = GetComponent<SpriteRenderer> ();



	}



	void OnMouseExit() {


		if (MenuController.isCoin) {



			return;

		}



		render.sprite = Normal;



	}



	void OnMouseEnter() {



		if (MenuController.isCoin) {



			return;

		}



		render.sprite = Hover;



	}



	void OnMouseDown() {



		TimeScript.questionTryAgain = false;
		MenuController.isCoin = false;



		Destroy (transform.parent.gameObject);



	}



}
