using UnityEngine;

/// <summary>
/// Added by Hook to the bomb or spinach a mystery bag gives. The bomb is one more bought bomb; the
/// spinach Hook has already switched on. The item then drifts up, fades and is gone.
/// </summary>
public class mysteryItem : MonoBehaviour {

	void Start () {
		if (GetComponent<BoomController> () != null) {
			ItemManager.num++;
			PlayerPrefs.SetInt ("NumBoom", ItemManager.num);
			// With none before, no active bomb is out yet, so this one brings it.
			if (ItemManager.num == 1) {
				ItemManager.MakeBomb ();
			}
		}
		gameObject.AddComponent (typeof(EmotionalWordScript));
	}
}
