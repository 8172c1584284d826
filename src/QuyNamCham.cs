/*
 * Moves a QuyNamCham creature that wanders sideways with random vertical drift between y -1.5 and
 * 0.4 and turns at x ±4. The first one ever started shows a one-time tip near its spawn point.
 * Wandering stops while TimeScript.paused is set or while the public move flag is false.
 */
using System;
using UnityEngine;

public class QuyNamCham : MonoBehaviour
{
	private void Start()
	{
		if (!PlayerPrefs.HasKey("tipQuyNamCham"))
		{
			// Subtracting (1, -0.7) places the tip 1 unit left of and 0.7 units above the
			// creature.
			this.tipQuyNamCham = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("tipQuyNamCham"), base.transform.position - new Vector3(1f, -0.7f, 0f), Quaternion.identity);
			PlayerPrefs.SetInt("tipQuyNamCham", 1);
			foreach (Transform child in this.tipQuyNamCham.transform)
			{
				child.gameObject.AddComponent<_2dxFX_GoldenFX>().Golden = 4f;
			}
		}
		this.move = true;
	}

	private void Update()
	{
		if (TimeScript.paused)
		{
			return;
		}
		if (!this.move)
		{
			return;
		}
		this.delay -= Time.deltaTime;
		this.delay2 -= Time.deltaTime;
		// About every 4 s there is a 50 in 101 chance to turn from the default rotation to 180
		// degrees.
		if (this.delay2 <= 0f)
		{
			if (UnityEngine.Random.Range(-50, 51) > 0 && base.transform.rotation == Quaternion.Euler(new Vector3(0f, 0f, 0f)))
			{
				base.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
			}
			this.delay2 = 4f;
		}
		if (this.delay <= 0f)
		{
			this.drift = UnityEngine.Random.Range(-1.1f, 1.1f);
			this.delay = 1f;
		}
		if (base.transform.position.y > 0.4f || base.transform.position.y <= -1.5f)
		{
			this.drift *= -1f;
		}
		// The step is along local +x, so the default rotation walks right; x ≤ -4 resets the
		// rotation to default and x ≥ 4 turns it to 180 degrees, keeping it inside the edges.
		base.transform.Translate(new Vector3(1f, this.drift, 0f) * 0.4f * Time.deltaTime);
		if (base.transform.position.x <= -4f)
		{
			base.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
		}
		if (base.transform.position.x >= 4f)
		{
			base.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
		}
	}

	private GameObject tipQuyNamCham;

	public bool move;

	private float delay;

	private float delay2;

	private float drift;
}
