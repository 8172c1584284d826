/*
 * Selects the handbook page for a clicked item by its GameObject name, playing a click sound
 * first. Clicks are ignored while the go-to-menu question is open.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemClick : MonoBehaviour {

	static Dictionary<string, int> rv ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown () {
		if (TimeScript.questionGoMenu) {
			return ;
		}
		SoundsEffect.Instance.MakeClickSound() ;
		// Both "gold" and "stone" select page 5; an unmatched name leaves the previous selection
		// unchanged.
		switch (gameObject.name) {
			case "lucky-flower":
			HandbookOpen.indexItemChoose = 1  ;
			break;
			case "bomb" :
			HandbookOpen.indexItemChoose = 9 ;
			break;
		case "clock" :
			HandbookOpen.indexItemChoose = 3 ;
			break ;
		case "diamond" :
			HandbookOpen.indexItemChoose = 4 ;
			break ;
		case "gold" :
			HandbookOpen.indexItemChoose = 5 ;
			break ;
		case "stone" :
			HandbookOpen.indexItemChoose = 5 ;
			break ;
		case "super-claw" :
			HandbookOpen.indexItemChoose = 2 ;
			break ;
		case "spinack" :
			HandbookOpen.indexItemChoose = 6 ;
			break ;
		case "magic-ice" :
			HandbookOpen.indexItemChoose = 7 ;
			break ;
		case "magnet" :
			HandbookOpen.indexItemChoose = 8 ;
			break ;
		default :
			break ;
		}
	}
}
