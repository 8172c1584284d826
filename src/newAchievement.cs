using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Swaps between the Normal and Hover sprites as the mouse enters and leaves.
/// </summary>
public class newAchievement : MonoBehaviour {

	public Sprite Normal ;
	public Sprite Hover ;

	private SpriteRenderer render ;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>() ;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseExit() {
		render.sprite = Normal ;
	}
	void OnMouseEnter() {
		render.sprite = Hover ;
	}


	void OnMouseDown() {
	}
}
