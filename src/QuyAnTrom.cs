/*
 * Drives one QuyAnTrom instance, which waits for a score threshold and then walks across the
 * screen. Touching goldDraged costs the player 100 score and reverses its walk. If ThienThan.heart
 * is set, it then fires one iceBallBase from the object named thienthan. Being hit by iceFlash
 * makes it fall until it is destroyed below y -3. The first instance ever started shows a one-time
 * tip and sets TimeScript.paused.
 */
using System;
using UnityEngine;

public class QuyAnTrom : MonoBehaviour
{
	private void Awake()
	{
		// A null BulletStart is one of the conditions Update needs before it fires.
		this.BulletStart = null;
		this.Bullet = (GameObject)Resources.Load("iceBallBase");
	}

	private void Start()
	{
		// The PlayerPrefs key persists, so the tip shows only while the key is absent; setting
		// TimeScript.paused halts Update and the trigger handler here until other code clears it.
		if (!PlayerPrefs.HasKey("tipQuyAnTrom"))
		{
			this.tipQuyAnTrom = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("tipQuyAnTrom"), new Vector3(0f, 0f, 0f), Quaternion.identity);
			PlayerPrefs.SetInt("tipQuyAnTrom", 1);
			TimeScript.paused = true;
			foreach (Transform child in this.tipQuyAnTrom.transform)
			{
				child.gameObject.AddComponent<_2dxFX_GoldenFX>().Golden = 4f;
			}
		}
		this.move = false;
		this.isAnTrom = false;
		this.isFire = false;
	}

	private void Update()
	{
		if (TimeScript.paused)
		{
			return;
		}
		// The instance stays idle until the score reaches 100 (left-spawned, moveRight) or 200
		// (right-spawned), unless it has already stolen; with a score of 150 only the left one
		// walks.
		if (this.moveRight)
		{
			if (Score.score < 100 && !this.isAnTrom)
			{
				return;
			}
		}
		else if (Score.score < 200 && !this.isAnTrom)
		{
			return;
		}
		if (this.down)
		{
			// Lerping toward a point 3 units lower by deltaTime moves it 3 × deltaTime per frame,
			// a steady fall of about 3 units per second.
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(base.transform.position.x, base.transform.position.y - 3f, 0f), Time.deltaTime);
			if (base.transform.position.y <= -3f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else
		{
			// Movement is local-left; the spawn rotation decides the world direction and a theft
			// turns it back, so the exit test follows both.
			base.transform.Translate(Vector3.left * 0.4f * Time.deltaTime);
			// The condition is true while walking left in world space: left-spawned after a theft,
			// or right-spawned before one. Those exit past x -5; the others exit past x 5.
			if (this.moveRight == this.isAnTrom)
			{
				if (base.transform.position.x <= -5f)
				{
					UnityEngine.Object.Destroy(base.gameObject);
				}
			}
			else if (base.transform.position.x >= 5f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
			if (this.isAnTrom)
			{
				this.thienthan = GameObject.Find("thienthan");
				if (!ThienThan.heart)
				{
					return;
				}
				// isFire is only cleared in Start, so each instance fires at most once.
				if (this.isFire)
				{
					return;
				}
				if (this.BulletStart == null)
				{
					this.isFire = true;
					this.BulletStart = UnityEngine.Object.Instantiate<GameObject>(this.Bullet, this.thienthan.transform.position, Quaternion.identity);
					this.BulletStart.GetComponent<BulletQuyAnTrom>().quyantrom = base.gameObject;
					// Turns thienthan toward this instance: default rotation when thienthan is to
					// the left, 180 degrees about y when it is to the right; equal x leaves its
					// rotation unchanged.
					if (this.thienthan.transform.position.x > base.transform.position.x)
					{
						this.thienthan.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
					}
					if (this.thienthan.transform.position.x < base.transform.position.x)
					{
						this.thienthan.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
					}
				}
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (TimeScript.paused)
		{
			return;
		}
		if (this.down)
		{
			return;
		}
		if (other.name.Equals("goldDraged"))
		{
			// Both Score.score and Score.scoreNew drop by 100, and a loss popup appears at half
			// scale. The new rotation makes the walk reverse back toward the side it came from.
			this.isAnTrom = true;
			base.GetComponent<Animator>().Play("QuyAnTromVang");
			Score.score -= 100;
			Score.scoreNew -= 100;
			this.isAnTrom = true;
			GameObject popup = CreateMoney.createMoneySub(100, base.transform.position);
			popup.AddComponent(typeof(EmotionalWordScript));
			popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
			if (this.moveRight)
			{
				base.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			}
			else
			{
				base.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
			}
		}
		else if (other.name.Equals("iceFlash") && !this.down)
		{
			base.GetComponent<Animator>().Play("QuyBeoChet");
			base.GetComponent<SpriteRenderer>().sortingLayerName = "man";
			// Setting down makes both trigger branches unreachable from now on and switches Update
			// to the falling path; the iceFlash's grandparent is reparented here so it falls along
			// with this object.
			UnityEngine.Object.Instantiate(Resources.Load("gold_an_trom"), base.transform.position, Quaternion.identity);
			this.down = true;
			this.isAnTrom = false;
			base.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, -80f));
			other.gameObject.transform.parent.gameObject.transform.parent = base.transform;
			// A null SoundsEffect.Instance is only logged here, so the hit handling above still
			// completes.
			try
			{
				SoundsEffect.Instance.MakeAnTromVangBiBanSound();
			}
			catch (NullReferenceException)
			{
				Debug.Log("QuyAnTrom error SoundEffect Instance");
			}
		}
	}

	private GameObject thienthan;

	private GameObject Bullet;

	private GameObject BulletStart;

	public bool moveRight;

	private GameObject tipQuyAnTrom;

	private bool move;

	private bool isAnTrom;

	private bool isFire;

	private bool down;
}
