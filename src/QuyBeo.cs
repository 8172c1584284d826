/*
 * Moves a QuyBeo creature that wanders within a vertical band and eats gold objects it touches.
 * When small-gold, normal-gold or big-gold enters its trigger, it keeps that object in o, eases
 * onto it for one second and then counts timeEat. At set times it lowers the gold's StarForGold
 * value and shows a 50 popup for each step. Big gold is replaced by a normal-gold object and
 * normal gold by a small-gold one, with eating continuing on the new object. Small gold is finally
 * destroyed and the creature returns to wandering.
 */
using System;
using UnityEngine;

public class QuyBeo : MonoBehaviour
{
	private void Start()
	{
		this.moneySub = 0;
		this.isEat = false;
		this.move = true;
		this.isSmallGold = false;
		this.isNormalGold = false;
	}

	/// <summary>
	/// timeEat and moneySub are not touched here; the trigger handler zeroes them when the next
	/// gold is caught.
	/// </summary>
	public void reset()
	{
		this.isEat = false;
		this.isSmallGold = false;
		this.isNormalGold = false;
		this.move = true;
		this.setAnimation();
	}

	private void Update()
	{
		if (TimeScript.paused)
		{
			return;
		}
		if (this.isEat)
		{
			// If the gold object has been destroyed, Unity's null comparison on o is true and the
			// creature goes back to wandering.
			if (this.o == null)
			{
				this.reset();
				return;
			}
			if (this.move)
			{
				this.delayMove += Time.deltaTime;
				// Each frame it eases toward the gold's position by a deltaTime fraction; once
				// delayMove passes one second it stops and setAnimation switches to the eating
				// animation.
				Vector3 b = this.o.transform.position - base.transform.position;
				base.transform.position = Vector3.Slerp(base.transform.position, base.transform.position + b, Time.deltaTime);
				if (this.delayMove >= 1f)
				{
					this.move = false;
					this.setAnimation();
				}
			}
			else
			{
				// This is called with true on every eating frame; setAnimation calls it with false
				// when eating ends.
				SoundsEffect.Instance.MakeQuyAnVangSound(true);
				if (this.isSmallGold)
				{
					// With t = 2, after 3 s the small gold is set to 50, and after 5 s it is
					// destroyed and ControllerApplication.numberObject drops by one. Each moneySub
					// guard lets its step run only once.
					this.timeEat += Time.deltaTime;
					if (this.timeEat > 2.5 * this.t)
					{
						this.moneySub = 0;
						this.isEat = false;
						this.isSmallGold = false;
						this.move = true;
						this.setAnimation();
						this.timeEat = 0f;
						UnityEngine.Object.Destroy(this.o);
						ControllerApplication.numberObject--;
					}
					if (this.timeEat > 1.5 * this.t && this.moneySub < 50)
					{
						this.moneySub = 50;
						this.o.GetComponent<StarForGold>().setMoney(50);
						GameObject popup = CreateMoney.createMoneySub(50, this.o.transform.position);
						popup.AddComponent(typeof(EmotionalWordScript));
						popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
				}
				else if (this.isNormalGold)
				{
					this.timeEat += Time.deltaTime;
					// With t = 2, normal gold drops to 200 after 2 s and to 150 after 4 s. After 6
					// s it is replaced by a new small-gold worth 100, timeEat restarts at 0 and
					// isEat stays true, so eating continues on the small-gold path. The chain
					// tests the latest threshold first.
					if (this.timeEat > 3.0 * this.t && this.moneySub < 150)
					{
						GameObject smallGold = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/small-gold"), this.o.transform.position, Quaternion.identity);
						smallGold.name = "small-gold";
						smallGold.tag = "small-gold";
						this.o.GetComponent<StarForGold>().setMoney(100);
						smallGold.GetComponent<StarForGold>().setMoney(100);
						UnityEngine.Object.Destroy(this.o);
						this.o = smallGold;
						GameObject popup = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						popup.AddComponent(typeof(EmotionalWordScript));
						popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
						this.moneySub = 0;
						this.timeEat = 0f;
						this.isSmallGold = true;
						this.isNormalGold = false;
					}
					else if (this.timeEat > 2.0 * this.t && this.moneySub < 100)
					{
						this.moneySub = 100;
						this.o.GetComponent<StarForGold>().setMoney(150);
						GameObject popup = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						popup.AddComponent(typeof(EmotionalWordScript));
						popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					else if (this.timeEat > 1.0 * this.t && this.moneySub < 50)
					{
						this.moneySub = 50;
						this.o.GetComponent<StarForGold>().setMoney(200);
						GameObject popup = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						popup.AddComponent(typeof(EmotionalWordScript));
						popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
				}
				else
				{
					// Big gold sets no size flag and lands here. With t = 2 its value goes to 450,
					// 400, 350 and 300 at 2, 4, 6 and 8 s. After 10 s it becomes a new normal-gold
					// worth 250, which continues on the normal-gold path.
					this.timeEat += Time.deltaTime;
					if (this.timeEat > 5.0 * this.t)
					{
						GameObject normalGold = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/normal-gold"), this.o.transform.position, Quaternion.identity);
						normalGold.name = "normal-gold";
						normalGold.tag = "normal-gold";
						normalGold.GetComponent<StarForGold>().setMoney(250);
						this.o.GetComponent<StarForGold>().setMoney(250);
						UnityEngine.Object.Destroy(this.o);
						this.o = normalGold;
						this.moneySub = 0;
						this.timeEat = 0f;
						this.isNormalGold = true;
						GameObject popup = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						popup.AddComponent(typeof(EmotionalWordScript));
						popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					else if (this.timeEat > 4.0 * this.t && this.moneySub < 200)
					{
						this.moneySub = 200;
						this.o.GetComponent<StarForGold>().setMoney(300);
						GameObject popup = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						popup.AddComponent(typeof(EmotionalWordScript));
						popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					if (this.timeEat > 3.0 * this.t && this.moneySub < 150)
					{
						this.moneySub = 150;
						this.o.GetComponent<StarForGold>().setMoney(350);
						GameObject popup = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						popup.AddComponent(typeof(EmotionalWordScript));
						popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					else if (this.timeEat > 2.0 * this.t && this.moneySub < 100)
					{
						this.moneySub = 100;
						this.o.GetComponent<StarForGold>().setMoney(400);
						GameObject popup = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						popup.AddComponent(typeof(EmotionalWordScript));
						popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					else if (this.timeEat > 1.0 * this.t && this.moneySub < 50)
					{
						this.moneySub = 50;
						this.o.GetComponent<StarForGold>().setMoney(450);
						GameObject popup = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						popup.AddComponent(typeof(EmotionalWordScript));
						popup.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
				}
			}
		}
		else
		{
			if (!this.move)
			{
				return;
			}
			// About every 4 s there is a 50 in 101 chance to turn from the default rotation to 180
			// degrees; in this branch only the x ≥ 4 edge turns it back.
			this.delay -= Time.deltaTime;
			this.delay2 -= Time.deltaTime;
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
			// Drift is redrawn in [-1.1, 1.1] each second and is flipped every frame while y is
			// above 0.4 or below -2.
			if (base.transform.position.y > 0.4f || base.transform.position.y < -2f)
			{
				this.drift *= -1f;
			}
			// Translate works in local space, so under the 180 degree y rotation the -1 x step
			// moves right in world space; the edges at x ±4 set the rotation that walks it back
			// inward.
			base.transform.Translate(new Vector3(-1f, this.drift, 0f) * 0.4f * Time.deltaTime);
			if (base.transform.position.x <= -4f)
			{
				base.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
			}
			if (base.transform.position.x >= 4f)
			{
				base.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			}
		}
	}

	public void setAnimation()
	{
		// Copies the current isEat flag to the animator and switches the eating sound off.
		if (base.gameObject != null)
		{
			Animator animator = base.GetComponent<Animator>();
			if (animator != null)
			{
				animator.SetBool("isEat", this.isEat);
				SoundsEffect.Instance.MakeQuyAnVangSound(false);
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// Relies on Hook.Instance being set, since its goldDraged is compared on every contact.
		if (other.gameObject.Equals(Hook.Instance.goldDraged))
		{
			return;
		}
		if (other.name.Equals("hook"))
		{
			return;
		}
		// Contacts are ignored while already eating, so o keeps the current target.
		if (this.isEat)
		{
			return;
		}
		this.o = other.gameObject;
		// Any other name still overwrites o but leaves isEat false, so nothing is eaten.
		switch (other.name)
		{
		case "small-gold":
			this.isSmallGold = true;
			this.timeEat = 0f;
			this.isEat = true;
			this.delayMove = 0f;
			this.moneySub = 0;
			break;
		case "big-gold":
			this.timeEat = 0f;
			this.isEat = true;
			this.delayMove = 0f;
			this.moneySub = 0;
			break;
		case "normal-gold":
			this.isNormalGold = true;
			this.timeEat = 0f;
			this.isEat = true;
			this.delayMove = 0f;
			this.moneySub = 0;
			break;
		}
	}

	private bool isSmallGold;

	private bool isNormalGold;

	public bool move;

	private float delay;

	private float delay2;

	private float t = 2f;

	private float drift;

	public bool isEat;

	public int moneySub;

	private float timeEat;

	public GameObject o;

	private float delayMove;
}
