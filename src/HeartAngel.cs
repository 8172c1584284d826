/*
 * On first run it shows a heart tip once, guarded by a stored flag, and pauses the timer. While
 * isDrag is set, it glides toward thienthan.
 */
using UnityEngine;

public class HeartAngel : MonoBehaviour {

	public GameObject thienthan;
	private GameObject tipTraiTim;
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("tipTraiTim")){
			PlayerPrefs.SetInt ("tipTraiTim", 1);
			tipTraiTim = (GameObject)Instantiate(Resources.Load("tipTraiTim"), transform.position - new Vector3(1.5f, -0.6f, 0), Quaternion.identity);
			TimeScript.paused = true;
		}
	}
	
	// Update is called once per frame
	public bool isDrag;
	void Update () {
		if(isDrag){
			// Each frame covers 3*deltaTime of the remaining gap, about 5% at 60 fps, so the
			// motion eases in.
			transform.position = Vector3.Lerp(transform.position, thienthan.transform.position, 3*Time.deltaTime);
		}
	}
}
