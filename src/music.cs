/*
 * Menu music toggle: shows a sprite from PlayerPrefs "Music", and on click flips the key between 0
 * and 1 and calls MakeNhacMenuSound with the new state.
 */
using UnityEngine;

public class music : MonoBehaviour {
	public Sprite musicOn;
	public Sprite musicOff;
	private SpriteRenderer render;
	// Use this for initialization
	void Start () 
	{
		render = GetComponent<SpriteRenderer> ();
		if (PlayerPrefs.GetInt ("Music") == 0) {
			render.sprite = musicOff;
		} else {
			render.sprite = musicOn;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	void OnMouseDown(){
		// Clicks are ignored while an Info or Help clone exists, found by name.
		if (GameObject.Find ("Info(Clone)") != null 
		    || GameObject.Find ("Help(Clone)") != null) 
			return;

		if (PlayerPrefs.GetInt ("Music") == 0) {
			PlayerPrefs.SetInt ("Music",1);
			render.sprite = musicOn;
			SoundsEffect.Instance.MakeNhacMenuSound(true);
		} else {
			PlayerPrefs.SetInt ("Music",0);
			render.sprite = musicOff;
			SoundsEffect.Instance.MakeNhacMenuSound(false);
		}
	}
}
