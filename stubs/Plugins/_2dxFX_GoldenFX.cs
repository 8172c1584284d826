// Stands in for the 2dxFX sprite effect _2dxFX_GoldenFX (a golden shader on the renderer):
// only its Golden amount is kept; nothing is drawn.
using UnityEngine;

public class _2dxFX_GoldenFX : MonoBehaviour {
	public float Golden;
}
