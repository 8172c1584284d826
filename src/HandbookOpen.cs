/*
 * Draws the handbook detail page and animates its opening. Update grows the scale each frame until
 * it reaches 1. OnGUI draws the icon, title and description for the item whose number is in
 * indexItemChoose, which ItemClick sets when an item is clicked. Nothing is drawn while the
 * handbook flag in shopScript is off or the go-to-menu question is showing.
 */
using UnityEngine;

public class HandbookOpen : MonoBehaviour {
	/// <summary>
	/// 0 selects no page; 1 to 9 pick one of the item pages below.
	/// </summary>
	public static int indexItemChoose ;
	public GUIStyle fontStyle ;
	public GUIStyle fontStyleDetail;

	public GUIStyle clover ;
	public GUIStyle flash;
	public GUIStyle clock ;
	public GUIStyle diamond;
	public GUIStyle stone;
	public GUIStyle spinack;
	public GUIStyle snow ;
	public GUIStyle magnet;
	public GUIStyle bomb ;
	// Use this for initialization
	void Start () {
		indexItemChoose = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		// The check runs before the step, so the scale can overshoot slightly: at 0.98 with a 0.02
		// s frame it becomes 1.03 and stays there.
		if (transform.localScale.x >= 1f) {
			return ;
		}
		// Grows 2.5 per second, so from 0 the page reaches full size in about 0.4 s.
		transform.localScale += new Vector3 (2.5f * Time.deltaTime, 2.5f * Time.deltaTime, 0) ;
	}

	void OnGUI() {
		if (!shopScript.handbook || TimeScript.questionGoMenu) {
			return ;
		}
		// Lays out in an 800 by 480 virtual screen; on 1600 by 960 every rect is doubled, so the
		// icon at (538,88) draws at (1076,176).
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width/ 800f, Screen.height / 480f, 1)); 
		switch (indexItemChoose) {
		// Each case draws the icon as an empty label styled by the matching GUIStyle, then the
		// title and the description.
		case 1 :
			GUI.Label (new Rect(538,88,126,167),"",clover) ;
			GUI.Label(new Rect(447,270,295,33),"Lucky Clover",fontStyle) ;
			GUI.Label (new Rect(450,300,295,0),"Increase opportunities to get things have value from \"?\" pocket. Only works next level.", fontStyleDetail) ;
			break ;
		case 2 :
			GUI.Label (new Rect(538,88,126,167),"",flash) ;
			GUI.Label(new Rect(447,270,295,33),"Super Claw",fontStyle) ;
			GUI.Label (new Rect(450,300,295,0),"Create the streak of light from hook to the ground. Only works next level.", fontStyleDetail) ;
			break ;
		case 3 :
			GUI.Label (new Rect(538,88,126,167),"",clock) ;
			GUI.Label(new Rect(447,270,295,33),"Clock",fontStyle) ;
			GUI.Label (new Rect(450,300,295,0),"Increase time in next level by 15s.", fontStyleDetail) ;
			break ;
		case 4  :
			GUI.Label (new Rect(538,88,126,167),"",diamond) ;
			GUI.Label(new Rect(447,270,295,33),"Diamond Polish Water",fontStyle) ;
			GUI.Label (new Rect(450,300,295,0),"Increase diamond's value. Only works next level.", fontStyleDetail) ;
			break ;
		case 5 :
			GUI.Label (new Rect(538,88,126,167),"",stone) ;
			GUI.Label(new Rect(447,270,295,33),"Rock Polish Water",fontStyle) ;
			GUI.Label (new Rect(450,300,295,0),"Increase stone's value by 3 times. Only works next level.", fontStyleDetail) ;
			break ;
		case 6 :
			GUI.Label (new Rect(538,88,126,167),"",spinack) ;
			GUI.Label(new Rect(447,270,295,33),"Spinach",fontStyle) ;
			GUI.Label (new Rect(450,300,295,0),"The miner will reel up objects a little faster on the next level. Valid for one level.", fontStyleDetail) ;
			break ;
		case 7 :
			GUI.Label (new Rect(538,88,126,167),"",snow) ;
			GUI.Label(new Rect(447,270,295,33),"Snow Magic",fontStyle) ;
			GUI.Label (new Rect(450,300,295,0),"Diamond Bat will be frozen immediately. Only works next level.", fontStyleDetail) ;
			break ;
		case 8 :
			GUI.Label (new Rect(538,88,126,167),"",magnet) ;
			GUI.Label(new Rect(447,270,295,33),"Lonely Magnet",fontStyle) ;
			GUI.Label (new Rect(450,300,295,0),"Magnet devil recedes from the hook. Only works next level.", fontStyleDetail) ;
			break ;
		case 9 :
			GUI.Label (new Rect(538,88,126,167),"",bomb) ;
			GUI.Label(new Rect(447,270,295,33),"Bomb",fontStyle) ;
			GUI.Label (new Rect(450,300,295,0),"When you grab heavy items, you can tap on the screen to blow it up. Valid for all time.", fontStyleDetail) ;
			break ;
		default :
			break ;
		}
	}
}
