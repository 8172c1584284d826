/*
 * Flies a projectile toward quyantrom with a sound playing while it exists, and removes it when
 * the target is destroyed or x drops below -5.
 */
using UnityEngine;

public class BulletQuyAnTrom : MonoBehaviour {
	public GameObject quyantrom;
	Vector3 dir;
	// Use this for initialization
	void Start () {
		try{
			SoundsEffect.Instance.MakeThienThanBanQuyound (true);
		}
		catch(System.NullReferenceException){
			Debug.Log("BulletQuyAnTrom error SoundEffect Instance");
		}
	}
	
	// Update is called once per frame
	void Update () {
		try{
			dir = quyantrom.transform.position -transform.position;
			dir.Normalize ();
			// Lerp to position+dir with t = 3*deltaTime moves it 3 units per second, about 0.05
			// units per frame at 60 fps.
			transform.position = Vector3.Lerp (transform.position, transform.position + dir, 3 * Time.deltaTime);
		}
		catch(MissingReferenceException){
			Destroy(gameObject);
		}

		if (transform.position.x < -5)
				Destroy (gameObject);
	}
	
	void OnDestroy(){
		try{
			SoundsEffect.Instance.MakeThienThanBanQuyound (false);
		}
		catch(System.NullReferenceException){
			Debug.Log("BulletQuyAnTrom error SoundEffect Instance");
		}
	}
}
