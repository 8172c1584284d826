using UnityEngine;
using Facebook.Unity;
using UnityEngine.EventSystems;

/// <summary>
/// Shows the gem count from MenuController; the label is left empty while MenuController.isCoin is
/// set.
/// </summary>
public class KimCuong : MonoBehaviour {

	private UILabel text;

	// Use this for initialization
	void Start () {
		text = GetComponent<UILabel> () ;
	}
	
	// Update is called once per frame
	void Update () {
		if (MenuController.isCoin) {
			text.text = "";
			return;
		}
		text.text = "" + MenuController.getKimCuong ;
	}
}
