/*
 * Resumes play from the pause panel on click and swaps sprites on hover, ignoring all input while
 * TimeScript.questionGoMenu is set.
 */
using UnityEngine;

public class BackToGame : MonoBehaviour {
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
		// At ten seconds or less left, the time-up sound resumes.
		if(TimeScript.Instance.getTime() <= 10)
			SoundsEffect.Instance.MakeTimeUpSound(true);
		
		// Clearing stop lets the parent MenuPauseScript slide the panel up and unpause once it is
		// off screen.
		transform.parent.GetComponent<MenuPauseScript>().stop = false;
		if (wagonController.Instance != null) {
			wagonController.Instance.setAnimationMan(Hook.checkDrag); 
				}
		
		GameObject mage = GameObject.Find ("Dark_Wizard");
		if(mage != null)
		{
			mage.GetComponent<Animator>().enabled = true;
		}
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
