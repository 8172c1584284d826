using UnityEngine;

/// <summary>
/// Walks the miner to a tap above y = 1, starts a drag on a tap below it, and swings the hook while
/// nothing is being dragged.
/// </summary>
public class StartMan : MonoBehaviour {
	Vector3 dir;
	float x;
	public int speed;
	Animator animator;

	public static bool isMove=false, isDragDown, isDragup;
	
	// Use this for initialization
	void Start () {
		// While the miner is at or above y = 1.94, it drifts along this fixed unit direction.
		dir = new Vector3 (1.5f, 1.94f, 0f) - transform.position;
		dir.Normalize ();
		animator = gameObject.GetComponent<Animator> ();
		moveDirection=Vector3.right;
		x= transform.position.x;
		hook = GameObject.Find ("Hook_main");
	}

	private Vector3 moveDirection;
	private Vector3 currentPosition;
	GameObject hook;
	bool turningLeft = true;

	// Update is called once per frame
	void Update () {
		if (transform.position.y >= 1.94) {
						transform.Translate (dir * Time.deltaTime);
				}
	

		currentPosition = transform.position;

		if (Input.GetMouseButtonDown(0))
		{
			// Taps are ignored while the hook is going down or coming back up.
			if(Camera.main.ScreenToWorldPoint(Input.mousePosition).y >=1f && !isDragDown && !isDragup) {
				x=Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
				isMove=true;
			}
			else {
				if(!isDragDown && !isDragup) {
					isDragDown = true;
					isMove=false;
					animator.SetBool("isIdle",false);
					animator.SetBool("isDragGold",true);
				}
			}
			// Only the sign of this matters after normalizing, so it points left or right toward
			// the stored x.
			moveDirection.x=x - currentPosition.x;
			moveDirection.Normalize ();
		}
		if (isMove) {
				// Stops within 0.1 units of the target so the Lerp does not creep toward it
				// forever.
				if (Mathf.Abs (x - transform.position.x) > 0.1) {
						Vector3 targetVector = (moveDirection * speed) + currentPosition;
						transform.position = Vector3.Lerp (currentPosition, targetVector, Time.deltaTime);
				} else {
						isMove = false;
				}
		}

		if (!isDragDown && !isDragup) {
						if (turningLeft) {
								hook.transform.RotateAround (transform.localPosition + new Vector3 (0, -0.1f, 0), new Vector3 (0, 0, -1), 45 * Time.deltaTime);
								// Compares the quaternion's z part, not an angle; -0.5 and 0.5 are
								// about 60 degrees to each side.
								if (hook.transform.rotation.z <= -0.5) {
										turningLeft = false;
								}

						} else {
								hook.transform.RotateAround (transform.localPosition + new Vector3 (0, -0.1f, 0), new Vector3 (0, 0, 1), 45 * Time.deltaTime);
								if (hook.transform.rotation.z >= 0.5) {
										turningLeft = true;
								}
						}
				}
	}
}
