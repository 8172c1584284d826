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
	/// Clears the question flag and removes the whole popup, which is this button's parent.
	/// </summary>
	void OnMouseDown() {



		TimeScript.questionGoMenu = false;



		Destroy (transform.parent.gameObject);



	}



}
