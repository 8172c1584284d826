/*
 * Restart button that opens the QuestionRestart prompt and sets TimeScript.questionGoMenu so
 * repeat clicks do nothing; hover sprites change regardless of that flag.
 */
using UnityEngine;


public class Restart : MonoBehaviour {
	private bool click;
	
	public Sprite normal;
	public Sprite hover;
	
	private SpriteRenderer render;

	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer> ();
	}

	void OnMouseExit()
	{
		render.sprite = normal;
	}
	
	void OnMouseEnter()
	{
		render.sprite = hover;
	}

	void OnMouseDown()
	{
		if (TimeScript.questionGoMenu)
						return;
		TimeScript.questionGoMenu = true;
		Instantiate (Resources.Load("QuestionRestart"));
	}
}
