using UnityEngine;





public class closeQuestionTryAgain : MonoBehaviour {

	public Sprite Normal;



	public Sprite Hover;



	SpriteRenderer render;





	// Use this for initialization



	void Start () {

		render = GetComponent<SpriteRenderer> ();



	}



	void OnMouseExit() {



		render.sprite = Normal;



	}



	void OnMouseEnter() {



		render.sprite = Hover;



	}



	/// <summary>
	/// Clears the flags of the panel it closes and removes the whole popup, which is this button's parent.
	/// </summary>
	void OnMouseDown() {



		TimeScript.questionGoMenu = false;
		MenuController.exitGame = false;
		MenuController.setting = false;



		Destroy (transform.parent.gameObject);



	}



}
