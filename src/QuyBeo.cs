using System;
using UnityEngine;

/// <summary>
/// Gold-eating monster that wanders the mine and, on touching gold lying there, moves to it and
/// eats it in stages, lowering its value and finally removing it.
/// </summary>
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
			// If the gold is destroyed elsewhere (e.g. pulled up) while being eaten, the monster
			// returns to wandering.
			if (this.o == null)
			{
				this.reset();
				return;
			}
			if (this.move)
			{
				this.delayMove += Time.deltaTime;
				Vector3 b = this.o.transform.position - base.transform.position;
				// It drifts toward the gold for 1 second, then stops and starts eating.
				base.transform.position = Vector3.Slerp(base.transform.position, base.transform.position + b, Time.deltaTime);
				if (this.delayMove >= 1f)
				{
					this.move = false;
					this.setAnimation();
				}
			}
			else
			{
				SoundsEffect.Instance.MakeQuyAnVangSound(true);
				if (this.isSmallGold)
				{
					this.timeEat += Time.deltaTime;
					// With t = 2, small gold drops to 50 at 3 s and is gone at 5 s, also lowering
					// ControllerApplication.numberObject.
					if ((double)this.timeEat > 2.5 * (double)this.t)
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
					if ((double)this.timeEat > 1.5 * (double)this.t && this.moneySub < 50)
					{
						this.moneySub = 50;
						((StarForGold)this.o.GetComponent(typeof(StarForGold))).setMoney(50);
						GameObject gameObject = CreateMoney.createMoneySub(50, this.o.transform.position);
						gameObject.AddComponent(typeof(EmotionalWordScript));
						gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
				}
				else if (this.isNormalGold)
				{
					this.timeEat += Time.deltaTime;
					// Normal gold: 200 at 2 s, 150 at 4 s, and at 6 s it becomes a new small-gold
					// object worth 100, after which small-gold timing restarts from zero.
					if ((double)this.timeEat > 3.0 * (double)this.t & this.moneySub < 150)
					{
						GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/small-gold"), this.o.transform.position, Quaternion.identity);
						gameObject2.name = "small-gold";
						gameObject2.tag = "small-gold";
						((StarForGold)this.o.GetComponent(typeof(StarForGold))).setMoney(100);
						((StarForGold)gameObject2.GetComponent(typeof(StarForGold))).setMoney(100);
						UnityEngine.Object.Destroy(this.o);
						this.o = gameObject2;
						GameObject gameObject3 = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						gameObject3.AddComponent(typeof(EmotionalWordScript));
						gameObject3.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
						this.moneySub = 0;
						this.timeEat = 0f;
						this.isSmallGold = true;
						this.isNormalGold = false;
					}
					else if ((double)this.timeEat > 2.0 * (double)this.t && this.moneySub < 100)
					{
						this.moneySub = 100;
						((StarForGold)this.o.GetComponent(typeof(StarForGold))).setMoney(150);
						GameObject gameObject4 = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						gameObject4.AddComponent(typeof(EmotionalWordScript));
						gameObject4.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					else if ((double)this.timeEat > 1.0 * (double)this.t && this.moneySub < 50)
					{
						this.moneySub = 50;
						((StarForGold)this.o.GetComponent(typeof(StarForGold))).setMoney(200);
						GameObject gameObject5 = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						gameObject5.AddComponent(typeof(EmotionalWordScript));
						gameObject5.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
				}
				else
				{
					this.timeEat += Time.deltaTime;
					// Big gold: 450, 400, 350, 300 at 2, 4, 6, 8 s, and at 10 s it is swapped for
					// a normal-gold object worth 250 that goes on to be eaten as normal gold.
					if ((double)this.timeEat > 5.0 * (double)this.t)
					{
						GameObject gameObject6 = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/normal-gold"), this.o.transform.position, Quaternion.identity);
						gameObject6.name = "normal-gold";
						gameObject6.tag = "normal-gold";
						((StarForGold)gameObject6.GetComponent(typeof(StarForGold))).setMoney(250);
						((StarForGold)this.o.GetComponent(typeof(StarForGold))).setMoney(250);
						UnityEngine.Object.Destroy(this.o);
						this.o = gameObject6;
						this.moneySub = 0;
						this.timeEat = 0f;
						this.isNormalGold = true;
						GameObject gameObject7 = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						gameObject7.AddComponent(typeof(EmotionalWordScript));
						gameObject7.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					else if ((double)this.timeEat > 4.0 * (double)this.t && this.moneySub < 200)
					{
						this.moneySub = 200;
						((StarForGold)this.o.GetComponent(typeof(StarForGold))).setMoney(300);
						GameObject gameObject8 = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						gameObject8.AddComponent(typeof(EmotionalWordScript));
						gameObject8.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					// This check is a separate if, not an else: the 3t step can still run on the
					// same frame as the 4t one, so the value ends lowest first only because
					// moneySub thresholds gate each step.
					if ((double)this.timeEat > 3.0 * (double)this.t && this.moneySub < 150)
					{
						this.moneySub = 150;
						((StarForGold)this.o.GetComponent(typeof(StarForGold))).setMoney(350);
						GameObject gameObject9 = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						gameObject9.AddComponent(typeof(EmotionalWordScript));
						gameObject9.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					else if ((double)this.timeEat > 2.0 * (double)this.t && this.moneySub < 100)
					{
						this.moneySub = 100;
						((StarForGold)this.o.GetComponent(typeof(StarForGold))).setMoney(400);
						GameObject gameObject10 = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						gameObject10.AddComponent(typeof(EmotionalWordScript));
						gameObject10.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
					}
					else if ((double)this.timeEat > 1.0 * (double)this.t && this.moneySub < 50)
					{
						this.moneySub = 50;
						((StarForGold)this.o.GetComponent(typeof(StarForGold))).setMoney(450);
						GameObject gameObject11 = CreateMoney.createMoneySub(50, this.o.transform.position + new Vector3(0f, 0.5f, 0f));
						gameObject11.AddComponent(typeof(EmotionalWordScript));
						gameObject11.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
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
			this.delay -= Time.deltaTime;
			this.delay2 -= Time.deltaTime;
			if (this.delay2 <= 0f)
			{
				// About half the time every 4 seconds a right-facing monster turns round; a
				// left-facing one is not turned back here.
				if (UnityEngine.Random.Range(-50, 51) > 0 && base.transform.rotation == Quaternion.Euler(new Vector3(0f, 0f, 0f)))
				{
					base.transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
				}
				this.delay2 = 4f;
			}
			if (this.delay <= 0f)
			{
				this.r = UnityEngine.Random.Range(-1.1f, 1.1f);
				this.delay = 1f;
			}
			// Bouncing the vertical drift keeps the monster between about y = -2 and 0.4.
			if (base.transform.position.y > 0.4f || base.transform.position.y < -2f)
			{
				this.r *= -1f;
			}
			base.transform.Translate(new Vector3(-1f, this.r, 0f) * 0.4f * Time.deltaTime);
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
		if (base.gameObject != null)
		{
			Animator component = base.GetComponent<Animator>();
			if (component != null)
			{
				component.SetBool("isEat", this.isEat);
				SoundsEffect.Instance.MakeQuyAnVangSound(false);
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// The gold on the hook is ignored, so the monster only eats gold lying in the mine.
		if (other.gameObject.Equals(Hook.Instance.goldDraged))
		{
			return;
		}
		if (other.name.Equals("hook"))
		{
			return;
		}
		if (this.isEat)
		{
			return;
		}
		this.o = other.gameObject;
		// Any other name leaves isEat false, so nothing else is eaten, though o is still
		// overwritten.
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

	private float r;

	public bool isEat;

	public int moneySub;

	private float timeEat;

	public GameObject o;

	private float delayMove;
}
