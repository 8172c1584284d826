/*
 * Toggles the game language between two sprite sets on click, storing the choice in PlayerPrefs
 * "Language" and in the static flag language, which is true only for value 1.
 */
using UnityEngine;

public class Language : MonoBehaviour {

	public Sprite NormalE;
	public Sprite HoverE;

	public Sprite NormalV;
	public Sprite HoverV;

	private SpriteRenderer render;
	public static bool language;

	private khungLang khung;

	void Start () {
		khung = GameObject.Find("khung-setting").GetComponent<khungLang> ();
		render = GetComponent<SpriteRenderer> ();
		if (language) {
			render.sprite = NormalE;
				} else {
			render.sprite = NormalV;
				}
	}
	
	public static void setLanguage(int i)
	{
		// Any value other than 1 sets language false, e.g. 0 or 2.
		PlayerPrefs.SetInt("Language",i);
		if(i == 1)
			language = true;
		else
			language = false;
	}
	void OnMouseExit(){
		if (language) {
						render.sprite = NormalE;
				} else {
						render.sprite = NormalV;
				}
	}
	
	void OnMouseEnter(){
		if (language) {
						render.sprite = HoverE;
				} else {
			render.sprite = HoverV;
				}
	}
	/// <summary>
	/// A click flips the setting and shows the non-hover sprite of the new language.
	/// </summary>
	void OnMouseDown()
	{
		if (language) {
						setLanguage(0);
						render.sprite = NormalV;
				} else {
						setLanguage(1);
						render.sprite = NormalE;
				}
	}
}
