/*
 * Runs the left-side version of the floating character: it bobs, respawns a missile every 5
 * seconds and steers it toward a target, and turns angry once gold_left.count reaches zero. Start
 * counts the gold_left objects into the shared static count. It uses an object named
 * lightningBallBaseLeft as the target when one exists and falls back to lightningBallBase
 * otherwise. Update then runs the bob, spawn and steering steps on each unpaused frame.
 */
using UnityEngine;

public class DWControllerLeft : MonoBehaviour
{
    private Animator animator;
    public static bool isFall;
    private Rigidbody2D rigi;
    public GameObject arcaneMissileBase;
    private GameObject arcaneMissileBaseInstance;
    public GameObject Pos;
    private GameObject lightningBallBase;
    public static DWControllerLeft Instance;

    // Use this for initialization
    void Start()
    {
        isFall = true;
        gold_left.count = FindObjectsOfType(typeof(gold_left)).Length;
        animator = gameObject.GetComponent<Animator>();
        rigi = gameObject.GetComponent<Rigidbody2D>();
        // The assignment inside the condition keeps the lookup result, so a missing left target
        // falls through to the right-side one.
        if((lightningBallBase = GameObject.Find("lightningBallBaseLeft")) == null)
        {
            lightningBallBase = GameObject.Find("lightningBallBase");
        }
        Instance = this;
    }

    private float bobTime = 0;
    private bool up = true;
    /// <summary>
    /// Starting at 7, above the 5-second threshold, spawns the first missile at once.
    /// </summary>
    private float delay = 7;
    // Update is called once per frame
    void Update()
    {
        if (TimeScript.paused)
        {
            return;
        }
        if (gold_left.count == 0)
        {
            Instance.GetComponent<Animator>().Play("DW_Angry_Left");
            // Dropping the count to -1 keeps the angry animation from restarting on every frame.
            gold_left.count--;
            isFall = false;
            Config.existDW = false;
        }
        rigi.isKinematic = isFall;
        GetComponent<Collider2D>().isTrigger = !isFall;
        if (transform.position.y < -3)
        {
            Destroy(this.gameObject);
            // When the character drops below y -3, only a left-side target is destroyed; a
            // fallback lightningBallBase is left in place.
            if (lightningBallBase.name.Equals("lightningBallBaseLeft"))
            {
                Destroy(GameObject.Find("lightningBallBaseLeft"));
            }
        }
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
        if (delay >= 5)
        {
            Destroy(arcaneMissileBaseInstance);

        }
        if (delay >= 5 && isFall == true)
        {

            arcaneMissileBaseInstance = Instantiate(arcaneMissileBase, new Vector3(arcaneMissileBase.transform.position.x, arcaneMissileBase.transform.position.y, 10), Quaternion.identity);
            delay = 0;
        }
        if (arcaneMissileBaseInstance != null)
        {
            // This missile moves rightward, so the snap test uses >= where the right-side version
            // uses <=.
            if (arcaneMissileBaseInstance.transform.position.x >= lightningBallBase.transform.position.x)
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
