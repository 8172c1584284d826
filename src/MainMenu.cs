/*
 * Menu button that opens the QuestionBackMenu confirmation; setting TimeScript.questionGoMenu
 * first blocks repeat clicks and hover swaps here and on other buttons that check it, for as long
 * as it stays set.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public Sprite normal;
	public Sprite hover;
	
	private SpriteRenderer render;
	
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer> ();
	}
	
	void OnMouseDown()
	{
		if (TimeScript.questionGoMenu)
						return;
		TimeScript.questionGoMenu = true;
		Instantiate (Resources.Load("QuestionBackMenu"));
	}
	
	void OnMouseEnter()
	{
		if (TimeScript.questionGoMenu)
						return;
		render.sprite = hover;
	}
	
	void OnMouseExit()
	{
		if (TimeScript.questionGoMenu)
			return;
		render.sprite = normal;
		
	}
}
