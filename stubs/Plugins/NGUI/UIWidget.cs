// Stands in for NGUI's UIWidget and UILabel (the UI kit's widget and text label): a colour,
// white at first, and the label's text. Nothing is drawn; the player prints the text.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
}

public class UILabel : UIWidget {
	public string text = "";
}
