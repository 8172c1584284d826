/*
 * Moves toward the "goldDraged" object at 3 units per second. Once at or right of its x, it spawns
 * a half-scale 100-point money effect, adds 100 to both scores and removes itself.
 */
using UnityEngine;

public class goldAnTrom : MonoBehaviour {
	private Vector3 dir;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		dir = GameObject.Find ("goldDraged").transform.position - transform.position;
		dir.Normalize ();
		transform.position = Vector3.Lerp (transform.position, transform.position + dir, 3 * Time.deltaTime);

		if (transform.position.x >= GameObject.Find ("goldDraged").transform.position.x)
		{
			GameObject gold = CreateMoney.createforGold (100, transform.position);
			gold.AddComponent(typeof(EmotionalWordScript));
			gold.transform.localScale = new Vector3(0.5f,0.5f,0);
			Score.score+=100;
			Score.scoreNew+=100;
			Destroy (gameObject);
				}
	}
}
