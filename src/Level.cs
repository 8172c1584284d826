/*
 * Draws the static level number at the top right of a virtual 800 by 480 screen that is scaled to
 * the real screen.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public static int level = 1;
	public GUIStyle fontStyleLevel;
	void OnGUI(){
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 800f, Screen.height / 480f, 1));
        GUI.Label(new Rect(800 - 100, 0, 100, 100),"LEVEL " +level, fontStyleLevel);
    }
}
