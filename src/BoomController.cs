/*
 * Throws a bomb at the item being reeled in and destroys it. A click while the hook holds an item
 * records the unit direction from the wagon to that item. After 0.7 s, Update parents the bomb to
 * the wagon and moves it along that direction until it reaches the item's height, while the
 * trigger handler covers direct contact. Either ending spawns the explosion, resets wagon and hook
 * to an empty reel-up and spends one bomb.
 */
using UnityEngine;

public class BoomController : MonoBehaviour {
	public GUIStyle font;
	private bool isClick;
	private GameObject man;
	private Vector3 direction;
	/// <summary>
	/// Shared across every bomb; true from a click until the throw ends, so further clicks are
	/// ignored meanwhile.
	/// </summary>
	public static bool isNem;
	private bool start;
	private float delay ;
	private Vector3 current ;
	/// <summary>
	/// Set when Update explodes the bomb, so the trigger handler does not spend a second bomb for
	/// the same throw.
	/// </summary>
	private bool isbum;
	// Use this for initialization
	void Start () {
		isClick = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (TimeScript.paused) {
			return ;
		}

		if (isClick && isNem) {
			// If reeling stops before the explosion, the throw is cancelled and the bomb returns
			// to where it was clicked.
			if (!wagonController.isDragUp) {
				isClick = false ;
				isNem = false ;
				transform.position = current ;
				delay = 0 ;
				return ;
			}
			delay += Time.deltaTime ;
			if (delay > 0.7f) {
				if (start) {
					transform.parent = wagonController.Instance.transform;
					transform.localPosition = new Vector3(-0.129f,0.1f,0f) ;
					start = false ;
				}
				transform.Translate (direction* 10 * Time.deltaTime); 
				// Explodes once the bomb is level with or below the dragged item, even if the
				// trigger never fired.
				if (transform.position.y <= Hook.Instance.goldDraged.transform.position.y) { 
				Instantiate (Resources.Load ("prefabs/bum"), transform.position, Quaternion.identity);
				wagonController.isDragDown = false ;
				wagonController.isDragUp = true;
				wagonController.DelayDraged = false ;
				Hook.Instance.clear () ;
				Hook.Instance.setSprite (false) ;
				Hook.setIsTrigger (false) ;	
				isbum = true ;	
				ItemManager.num -- ;
				PlayerPrefs.SetInt("NumBoom",ItemManager.num); 
				if (ItemManager.num > 0) {
					ItemManager.MakeBomb();
				}
				Destroy (gameObject);
				Destroy (Hook.Instance.goldDraged.gameObject);
				}
			}
		}
	}

	void OnMouseDown () {
		if (TimeScript.paused) {
			return ;
		}
		if (isNem) {
			return ;
		}
		if (wagonController.isDragUp && Hook.Instance.goldDraged != null) {
			wagonController.Instance.animator.Play("NemMin") ;
			isClick = true;
			isNem = true;
			start = true ;
			isbum = false ;
			current = transform.position ;
			// For example, a wagon at (0,3) and an item at (0,-1) give (0,-4), which normalizes to
			// (0,-1), straight down.
			direction = Hook.Instance.goldDraged.transform.position - wagonController.Instance.transform.position ;				
			direction.Normalize ();

		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		try{
				if (other.name.Equals ("MagnetItemActive(Clone)")) {
					return ;
				}
				if (other.name.Equals (Hook.Instance.goldDraged.name)) {	
						isClick = false;
						Instantiate (Resources.Load ("prefabs/bum"), transform.position, Quaternion.identity);
						wagonController.isDragDown = false ;
						wagonController.isDragUp = true;
						wagonController.DelayDraged = false ;	
						Hook.setIsTrigger (false) ;	
						Hook.Instance.clear () ;
						Hook.Instance.setSprite (false) ;
						Destroy (gameObject);
						Destroy (Hook.Instance.goldDraged.gameObject);	
					if (!isbum) {
						ItemManager.num -- ;
						PlayerPrefs.SetInt("NumBoom",ItemManager.num);
						if (ItemManager.num > 0) {
							ItemManager.MakeBomb();
						}
					}
				}
			} catch (MissingReferenceException) {}
	}
	void OnGUI() {
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width/ 800f, Screen.height / 480f, 1)); 
		if (ItemManager.num > 0) {
			GUI.Label (new Rect(530,28,100,25),"x"+ItemManager.num,font) ;
		}
	}
}
