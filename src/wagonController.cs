using UnityEngine;

/// <summary>
/// Walks the miner to a tap above y = 1, starts a drag on a tap below it, and swings the hook while
/// nothing is being dragged; a drag throws the hook out along its rope and reels it back.
/// </summary>
public class wagonController : MonoBehaviour {
	Vector3 dir;
	float x;
	public int speed;
	public Animator animator;

	public static bool isMove=false, isDragDown, isDragUp;
	public static bool DelayDraged;
	public static wagonController Instance;

	// Units a second. The hook goes out at a steady 4 and crosses the mine (about 5 units to a
	// bottom corner) in under 1.5 s; it comes back empty at 5, with a catch at 2.5 and with a heavy
	// one (Hook.checkDrag 2) at 1.2, so a big gold from the bottom takes about 4 s; spinach reels a
	// catch 30% faster.
	const float throwSpeed = 4f, reelEmpty = 5f, reelCatch = 2.5f, reelHeavy = 1.2f;
	// The magnet devil holds the hook 5 s: enough for the magnet's 0.7 s throw and its flight from
	// the winch, and still a loss of time when no magnet was bought.
	const float holdQNC = 5f;
	Vector3 ropeDir, start, hookLocal;
	float delayQNC = -1f;

	void Awake () {
		Instance = this;
		// The flags are statics: a level left while the hook was out must not start the next one
		// with it out.
		isDragDown = false;
		isDragUp = false;
		DelayDraged = false;
	}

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
		if (TimeScript.paused || ControllerApplication.isEscape) {
			return;
		}
		if (transform.position.y >= 1.94) {
						transform.Translate (dir * Time.deltaTime);
				}
	

		currentPosition = transform.position;

		if (Input.GetMouseButtonDown(0))
		{
			// Taps are ignored while the hook is going down or coming back up.
			if(Camera.main.ScreenToWorldPoint(Input.mousePosition).y >=1f && !isDragDown && !isDragUp) {
				// MainCharater starts and ends the walk (isMove); the winch stops where the miner does.
				x=Mathf.Clamp (Camera.main.ScreenToWorldPoint(Input.mousePosition).x, -1.88f, 2.1f);
			}
			else {
				if(!isDragDown && !isDragUp && !isMove && !DelayDraged && ControllerApplication.delay <= 0) {
					isDragDown = true;
					isMove=false;
					animator.SetBool("isIdle",false);
					animator.SetBool("isDragGold",true);
					// The hook goes out along the rope, from the pivot through the hook, and comes
					// back to where Hook_main is now.
					start = hook.transform.position;
					hookLocal = Hook.Instance.transform.localPosition;
					ropeDir = Hook.Instance.transform.position - (transform.localPosition + new Vector3 (0, -0.1f, 0));
					ropeDir.Normalize ();
					Hook.checkDrag = 1;
					// A hook that came back empty from a bomb, a wizard, the rock or the devil is
					// still a trigger, and only a solid hook grabs.
					Hook.setIsTrigger (false);
					SoundsEffect.Instance.MakeThaNgoamSound (true);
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
				}
		}

		if (Hook.isQuyNC) {
			if (delayQNC > 0) {
				delayQNC -= Time.deltaTime;
				if (delayQNC <= 0) {
					// The devil lets go as when the magnet frees it, and the hook comes up empty.
					Hook.quync.GetComponent<QuyNamCham>().move = true;
					Hook.quync.GetComponent<Collider2D> ().isTrigger = false;
					Hook.isQuyNC = false;
					SoundsEffect.Instance.MakeQNCSound (false);
					isDragDown = false;
					isDragUp = true;
				}
			}
		} else if (isDragDown) {
			hook.transform.position += ropeDir * throwSpeed * Time.deltaTime;
			Vector3 p = Hook.Instance.transform.position;
			if (p.x < -4f || p.x > 4f || p.y < -2.4f) {
				isDragDown = false;
				isDragUp = true;
			}
		} else if (isDragUp) {
			float s = reelEmpty;
			if (Hook.Instance.goldDraged != null) {
				s = Hook.checkDrag == 2 ? reelHeavy : reelCatch;
				if (InstanceItem.isSpinach) {
					s *= 1.3f;
				}
				SoundsEffect.Instance.MakeKeoNgoamSound (true);
				setAnimationMan (Hook.checkDrag);
			}
			hook.transform.position = Vector3.MoveTowards (hook.transform.position, start, s * Time.deltaTime);
			if (hook.transform.position == start) {
				isDragUp = false;
				setAnimationMan (0);
				Hook.openLight = true;
			}
		}

		if (!isDragDown && !isDragUp) {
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

	/// <summary>
	/// The miner's pose: 0 idle, 1 pulling, 2 pulling a heavy load. A resumed game asks for
	/// Hook.checkDrag, which is stale while the hook swings, so the pose is idle then.
	/// </summary>
	public void setAnimationMan (int n) {
		if (!isDragDown && !isDragUp) {
			n = 0;
		}
		animator.SetBool ("isIdle", n == 0);
		animator.SetBool ("isDragGold", n == 1);
		animator.SetBool ("isDragHeavy", n == 2);
	}

	/// <summary>
	/// Hook has snapped the hook onto the magnet devil: the hook goes back to its place on the rope
	/// and the rope's end moves so that the hook stays on that spot; the devil's hold starts.
	/// </summary>
	public void setDirAfterQNC () {
		Vector3 spot = Hook.Instance.transform.position;
		Hook.Instance.transform.localPosition = hookLocal;
		hook.transform.position += spot - Hook.Instance.transform.position;
		delayQNC = holdQNC;
	}

	public void setDelayQNC (float d) {
		delayQNC = d;
	}
}
