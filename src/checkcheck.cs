using UnityEngine;

/// <summary>
/// Holds the flag MenuController reads and clears when the menu starts; nothing else sets it.
/// </summary>
public class checkcheck : MonoBehaviour {
	public static bool check;
}
