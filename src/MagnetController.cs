using UnityEngine;

/// <summary>
/// In-level magnet. A click while the magnet devil holds the hook flies it from the cart to the
/// devil; on contact it frees the hook and the devil, flies back and respawns itself at the rest
/// spot.
/// </summary>
public class MagnetController : MonoBehaviour {
	float delayMoveBack;
	Vector3 direction;
	/// <summary>
	/// Static, so only one magnet can be in flight. It is reset whenever a magnet starts.
	/// </summary>
	public static bool isNem;
	bool moveBack;
	bool start;
	float delay;
	Vector3 restPosition;
	// Use this for initialization
	void Start () {
		// Rest height follows the same level cycle as ItemManager, so it matches where the magnet
		// was spawned.
		if(Score.currentLevel > 60){
			if(5 + (Score.currentLevel - 60) % 55 <= 45)
				restPosition = new Vector3(1.7f,2.0f ,0);
			else
				restPosition = new Vector3(1.7f,2.14f,0);
		}
		else 
		{
			if(Score.currentLevel <= 45)
			{
				restPosition = new Vector3(1.7f,2.0f ,0);
			}
			else
				restPosition = new Vector3(1.7f,2.14f,0);
		}
		isNem = false;
		moveBack = false;
	}

	
	// Update is called once per frame
	void Update () {
		if (isNem) {
			delay+= Time.deltaTime;
			// Waits 0.7 s for the cart animation, then reparents once to the cart so the launch
			// starts from the cart's offset.
			if(delay > 0.7f){
				if (start) {
					transform.parent = wagonController.Instance.transform;
					transform.localPosition = new Vector3(-0.129f,0.1f,0);
					start = false;
				}
				transform.Translate (direction * 5f * Time.deltaTime);
				// If the hook starts pulling up first, the flight is abandoned and the magnet
				// returns after the 0.8 s already counted.
				if (wagonController.isDragUp) {
					isNem = false;
					direction = new Vector3(1.7f,2,0) - transform.position;
					direction.Normalize ();
					moveBack = true;
					delayMoveBack = 0.8f;
				}
			}
				return;
		}
		MoveBack ();
	}
	
	void OnMouseDown()
	{
		if (isNem)
			return;
		if (Hook.isQuyNC) {
			wagonController.Instance.animator.Play("NemNC");
			isNem = true;
			start = true;
			direction = Hook.Instance.getQuyNC ().gameObject.transform.position - wagonController.Instance.transform.position;
			direction.Normalize ();

		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Only the magnet devil holding the hook triggers the grab.
		if (other.gameObject.Equals (Hook.quync)) {
			wagonController.isDragDown = false;
			wagonController.isDragUp = true;
			wagonController.DelayDraged = false;
			Hook.Instance.clear();
			Hook.Instance.setSprite(false);
			transform.position = other.transform.position;
			direction = new Vector3(1.7f,2,0) - transform.position;
			direction.Normalize ();
			moveBack = true;
			// Reset to 0 so the drag back starts after a 0.8 s pause.
			delayMoveBack = 0;
			isNem = false;
		}
	}
	
	/// <summary>
	/// Runs every frame that isNem is false. Release and motion happen only after the pause while
	/// moveBack is set.
	/// </summary>
	void MoveBack(){
		delayMoveBack += Time.deltaTime;
		if(delayMoveBack > 0.8f && moveBack)
		{
			transform.parent = null;
			SoundsEffect.Instance.MakeQNCSound(false);
			Hook.quync.GetComponent<Collider2D>().isTrigger = false;
			Hook.quync.GetComponent<QuyNamCham>().move = true;
			Hook.isQuyNC = false;
			wagonController.Instance.setDelayQNC(-1f);
			transform.Translate (direction * 4f * Time.deltaTime);
			// The return ends on crossing the rest area, and a fresh magnet is spawned at restPosition.
			if(transform.position.y >= 2 || transform.position.x >= 1.9f)
			{
				Instantiate(Resources.Load("items/MagnetItemActive"),restPosition,Quaternion.identity);
				Destroy(gameObject);
			}
		}
	}
}
