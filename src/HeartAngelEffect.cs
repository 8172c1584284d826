using UnityEngine;

/// <summary>
/// Pulses sprite alpha between 0.4 and 1 at 3 per second.
/// </summary>
public class HeartAngelEffect : MonoBehaviour {

	// Use this for initialization
	private SpriteRenderer rende;
	void Start () {
		rende = GetComponent<SpriteRenderer>();
	}
	
	private bool zoom;
	// Update is called once per frame
	void Update () {
		if(zoom){
			rende.color+= new Color(0,0,0, 3*Time.deltaTime);
			if(rende.color.a>=1){
				zoom = false;
			}
		}else{
			rende.color-= new Color(0,0,0, 3*Time.deltaTime);
			// Lower bound 0.4 keeps the sprite visible throughout the pulse.
			if(rende.color.a <= 0.4){
				zoom = true;
			}
		}
	}
}
