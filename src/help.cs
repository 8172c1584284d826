/*
 * Hover-swapping button that opens the Help prefab on click, unless a Help or Info clone already
 * exists by name.
 */
using UnityEngine;

public class help : MonoBehaviour 
{
	public Sprite Normal;
	public Sprite Hover;

	private SpriteRenderer render;
	// Use this for initialization
	void Start () 
	{
		render = GetComponent<SpriteRenderer> ();
	}

	void OnMouseExit(){
		render.sprite = Normal;
	}
	
	void OnMouseEnter(){
		render.sprite = Hover;
	}
	void OnMouseDown(){
		if(GameObject.Find("Help(Clone)")==null && GameObject.Find("Info(Clone)")==null)
		{
			Instantiate(Resources.Load("Help"));			
		}
	}
}
