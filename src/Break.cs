/*
 * When the hook touches this object, it plays a break animation, sends the wagon back up, sets the
 * hook as a trigger and drops one of two gem prefabs. The object deletes itself once the animator
 * reaches breakIdle.
 */
using UnityEngine;

public class Break : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		// isBreak makes the hit one-shot, so later contacts during the animation do nothing.
		if(isBreak){return;}// neu da tham gia va cham sau - return
		if(other.name.Equals("hook")){
			SoundsEffect.Instance.MakeGapHuSound();
			animation.Play ("break");
			wagonController.isDragUp = true;
			wagonController.isDragDown = false;
			Hook.setIsTrigger(true);
			isBreak = true;
			delay = 0.2f;
			// Random.Range(0, 2) yields 0 or 1, giving each gem an even chance.
			if(Random.Range(0, 2) == 1){
				GameObject o = (GameObject)Instantiate(Resources.Load("prefabs/gem2"), transform.position, Quaternion.identity);
				o.name = "gem2";
			}
			else{
				GameObject	o = (GameObject)Instantiate(Resources.Load("prefabs/gem_love"), transform.position, Quaternion.identity);
				o.name = "gem_love";
			}
		}
	}
	
	Animator animation;
	private float delay;
	private bool isBreak;
	// Use this for initialization
	void Start () {
		animation = GetComponent<Animator>();
		isBreak = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isBreak){
			delay-= Time.deltaTime;
			// breakIdle is only checked once 0.2 s has passed since the hit.
			if(delay>0){return;}
			if(animation.GetCurrentAnimatorStateInfo(0).IsName("breakIdle")){
				Destroy(gameObject);
			}
		}
	}
}
