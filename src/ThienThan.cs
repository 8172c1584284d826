/*
 * Moves the ThienThan object within a narrow band near the top of the screen and sets the static
 * heart flag when it touches an angelItem clone. Start sets move and clears heart. QuyAnTrom reads
 * heart to decide whether to fire.
 */
using System;
using UnityEngine;

public class ThienThan : MonoBehaviour
{
	private void Start()
	{
		ThienThan.move = true;
		ThienThan.heart = false;
	}

	private void Update()
	{
		if (TimeScript.paused)
		{
			return;
		}
		if (!ThienThan.move)
		{
			return;
		}
		this.delay -= Time.deltaTime;
		this.delay2 -= Time.deltaTime;
		if (this.delay2 <= 0f)
		{
			if (UnityEngine.Random.Range(-50, 51) > 0 && base.transform.rotation == Quaternion.Euler(new Vector3(0f, 0f, 0f)))
			{
				base.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
			}
			// The random turn is checked every 3 s here, with a 50 in 101 chance.
			this.delay2 = 3f;
		}
		if (this.delay <= 0f)
		{
			this.drift = UnityEngine.Random.Range(-1.1f, 1.1f);
			this.delay = 1f;
		}
		if (base.transform.position.y > 2.2f || base.transform.position.y <= 1.97f)
		{
			this.drift *= -1f;
		}
		// The -0.4 factor makes it walk local left; it keeps to y between 1.97 and 2.2 and turns
		// at x ±1.24, where 180 degrees at the left edge sends it right.
		base.transform.Translate(new Vector3(1f, this.drift, 0f) * -0.4f * Time.deltaTime);
		if (base.transform.position.x <= -1.24f)
		{
			base.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
		}
		if (base.transform.position.x >= 1.24f)
		{
			base.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// The name matches the clone that Instantiate produces; the item is destroyed on contact.
		if (other.name.Equals("angelItem(Clone)"))
		{
			ThienThan.heart = true;
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}

	public static bool move;

	private float delay;

	private float delay2;

	private float drift;

	public static bool heart;
}
