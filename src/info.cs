/*
 * Opens the Info prefab on click unless an Info or Help clone already exists by name; hover swaps
 * sprites.
 */
using UnityEngine;

public class info : MonoBehaviour {
	public Sprite Normal;
	public Sprite Hover;
	private SpriteRenderer render;
	// Use this for initialization
	void Start () {
		
		render = GetComponent<SpriteRenderer> ();

	}
	
	void OnMouseExit(){
		render.sprite = Normal;
	}
	
	void OnMouseEnter(){
		render.sprite = Hover;
	}
	void OnMouseDown(){
		if(GameObject.Find("Info(Clone)")==null && GameObject.Find("Help(Clone)")==null)
		{
			Instantiate(Resources.Load("Info"));
		}
		
	}

}
