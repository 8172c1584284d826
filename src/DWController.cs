/*
 * Drives a floating character that bobs up and down, spawns a missile from a template every 5
 * seconds and steers it toward the object named lightningBallBase, and switches to an angry state
 * once gold.count reaches zero. Start counts the gold objects into the shared static gold.count,
 * and Update reacts when that count hits zero. The static isFall and Instance fields are shared
 * with other code. On a run where the tip has not been shown yet, it places a tip child, records
 * that in PlayerPrefs and pauses play through TimeScript.paused.
 */
using UnityEngine;

public class DWController : MonoBehaviour
{
	private Animator animator;
    public static bool isFall;
    private Rigidbody2D rigi;
    public GameObject arcaneMissileBase;
    private GameObject arcaneMissileBaseInstance;
    public GameObject Pos;
    private GameObject lightningBallBase;
    public static DWController Instance;
    private GameObject tipPhuThuy;


    // Use this for initialization
    void Start()
    {
        // The PlayerPrefs key makes the tip appear only on a run where the key has not been saved
        // yet.
        if (!PlayerPrefs.HasKey("tipPhuThuy"))
        {
            tipPhuThuy = (GameObject)Instantiate(Resources.Load("tipPhuThuy"), transform.position - new Vector3(1.3f, -1.4f, 0), Quaternion.identity);
            tipPhuThuy.transform.parent = transform;
            PlayerPrefs.SetInt("tipPhuThuy", 1);
            TimeScript.paused = true;
        }
        isFall = true;
        gold.count = FindObjectsOfType(typeof(gold)).Length;
        animator = gameObject.GetComponent<Animator>();
        rigi = gameObject.GetComponent<Rigidbody2D>();
        lightningBallBase = GameObject.Find("lightningBallBase");
        Instance = this;
    }

    private float bobTime = 0;
    private bool up = true;
    /// <summary>
    /// Starting above the 5-second threshold makes the first missile spawn on the first unpaused
    /// frame.
    /// </summary>
    private float delay = 7;
    // Update is called once per frame
    void Update()
    {
        if (TimeScript.paused)
        {
            return;
        }
        if (gold.count == 0)
        {
            Instance.GetComponent<Animator>().Play("DW_Angry");
            // Decrementing to -1 makes this block run once, not on every frame.
            gold.count--;
            isFall = false;
            Config.existDW = false;
        }
        // While isFall is true the body is kinematic and the collider is solid; once it is false,
        // physics moves the body and the collider becomes a trigger.
        rigi.isKinematic = isFall;
        GetComponent<Collider2D>().isTrigger = !isFall;
        if (transform.position.y < -3)
        {
            Destroy(this.gameObject);
            Destroy(GameObject.Find("lightningBallBase"));
        }
        // Each bob rises for about one second at 0.5 units per second, then sinks for about one
        // second, so there is little net drift.
        if (up)
        {
            transform.Translate(Vector3.up * 0.5f * Time.deltaTime);
            bobTime += Time.deltaTime;
            if (bobTime >= 1)
            {
                up = false;
            }
        }
        else
        {
            transform.Translate(Vector3.down * 0.5f * Time.deltaTime);
            bobTime -= Time.deltaTime;
            if (bobTime <= 0)
            {
                up = true;
            }
        }
        if(delay >= 5)
        {
            Destroy(arcaneMissileBaseInstance);

        }
        if(delay >= 5 && isFall == true)
        {
            
            // The spawned missile keeps the template's x and y but is placed at z 10.
            arcaneMissileBaseInstance = Instantiate(arcaneMissileBase, new Vector3(arcaneMissileBase.transform.position.x, arcaneMissileBase.transform.position.y, 10), Quaternion.identity);
            delay = 0;
        }
        if(arcaneMissileBaseInstance != null)
        {
            // The missile travels leftward; once its x is at or past the target's x it snaps onto
            // the target, otherwise it moves toward it at 1 unit per second.
            if (arcaneMissileBaseInstance.transform.position.x <= lightningBallBase.transform.position.x)
            {
                arcaneMissileBaseInstance.transform.position = lightningBallBase.transform.position;
            }
            else
            {
                arcaneMissileBaseInstance.transform.position = Vector3.MoveTowards(arcaneMissileBaseInstance.transform.position, lightningBallBase.transform.position, Time.deltaTime);
            }
        }
        delay += Time.deltaTime;
    }

    private void OnDestroy()
    {
        Destroy(arcaneMissileBaseInstance);
    }
}
