/*
 * Background music toggle: the sprite reflects PlayerPrefs "Music" at start, and a click flips the
 * key between 0 and 1 and calls MakeNhacNenSound with the new state.
 */
using UnityEngine;

public class MusicOnOff : MonoBehaviour {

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
		if (PlayerPrefs.GetInt ("Music") == 0) {
			PlayerPrefs.SetInt ("Music",1);
			render.sprite = musicOn;
			SoundsEffect.Instance.MakeNhacNenSound(true);
		} else {
			PlayerPrefs.SetInt ("Music",0);
			render.sprite = musicOff;
			SoundsEffect.Instance.MakeNhacNenSound(false);
		}
	}
}
