/*
 * Spawns a level-dependent random selection of priced items in a two-row grid under this object,
 * then removes its spring joint and rigidbody after 1.8 seconds. Awake clears the static item
 * flags and uses Score.currentLevel to decide how many item types are eligible and how many to
 * show. It puts each chosen prefab into the first free entry of the static slots array and
 * attaches a price object to it. Start then parents every spawned slot to this transform so the
 * items move with it. The nine static flags and the slots array are shared through static fields
 * and are reset or replaced each time an instance awakes.
 */
using System.Collections;
using UnityEngine;

public class InstanceItem : MonoBehaviour
{
    /// <summary>
    /// Six grid entries, filled in item-index order. Because the array is static, a newer
    /// instance's Awake replaces the array that other code reads.
    /// </summary>
    public static GameObject[] slots;
    public static bool isStone;
    public static bool isClover;
    public static bool isBoom;
    public static bool isClock;
    public static bool isSpinach;
    public static bool isMagnet;
    public static bool isDiamond;
    public static bool isSnow;
    public static bool isSuperClawItem;
    /// <summary>
    /// Indexed by item type 0 to 8 in the order Awake checks them: stone, clover, boom, clock,
    /// spinach, magnet, diamond, snow, super claw.
    /// </summary>
    private bool[] itemShow;
    /// <summary>
    /// Holds the item indices that have not yet been picked during the random draw in Awake.
    /// </summary>
    private ArrayList pool;
    /// <summary>
    /// How many item types appear this level, capped at 6 because the grid has six slots.
    /// </summary>
    public static int currentNumberItem;
    /// <summary>
    /// Seconds accumulated in Update before the physics components are removed; ok latches once
    /// that has happened.
    /// </summary>
    private float delay;
    Vector3[] pos = new Vector3[6];
    bool ok;
    void Awake()
    {
        resetItem();
        pool = new ArrayList();
        itemShow = new bool[9];
        // i is how many item types are eligible, namely indices 0 to i-1. For example, level 20
        // gives i = 7 and currentNumberItem = 6, so six of the first seven types appear. Level 1
        // gives i = 1, so only the stone item can appear.
        int i;
        if (Score.currentLevel<3)
        {
            i = 1;
            currentNumberItem = i;
        }
        else if (Score.currentLevel < 5)
        {
            i = 2;
            currentNumberItem = i;
        }
        else if (Score.currentLevel < 8)
        {
            i = 3;
            currentNumberItem = i;
        }
        else if (Score.currentLevel < 11)
        {
            i = 4;
            currentNumberItem = i;
        }
        else if (Score.currentLevel < 15)
        {
            i = 5;
            currentNumberItem = i;
        }
        else if (Score.currentLevel < 18)
        {
            i = 6;
            currentNumberItem = i;
        }
        else if (Score.currentLevel < 26)
        {
            i = 7;
            currentNumberItem = 6;
        }
        else if (Score.currentLevel < 30)
        {
            i = 8;
            currentNumberItem = 6;
        }
        else
        {
            i = 9;
            currentNumberItem = 6;
        }
        for (int j = 0; j < i; j++)
        {
            pool.Add(j);
        }
        if (currentNumberItem > pool.Count)
        {
            for (int j = 0; j < pool.Count; j++)
            {
                itemShow[j] = true;
            }
        }
        else
        {
            // Draws without replacement: each pick removes its index from pool, so no item type is
            // chosen twice.
            for (int j = 0; j < currentNumberItem; j++)
            {
                int a = Random.Range(0, pool.Count);
                // pool holds boxed ints, so the entry is turned into a string and parsed back to
                // an index.
                itemShow[int.Parse("" + pool[a])] = true;
                pool.RemoveAt(a);
            }
        }
        // Slots start empty. Each item block below takes the first null entry, so shown items pack
        // into slots 0, 1, 2 and onward in item-index order.
        slots = new GameObject[6];
        // The top row sits 0.45 below this object at x offsets -1, 0 and +1; the bottom row is 2
        // below with the same x offsets.
        pos[0] = transform.position - new Vector3(1f, 0.45f, 0);
        pos[1] = transform.position - new Vector3(0f, 0.45f, 0);
        pos[2] = transform.position - new Vector3(-1f, 0.45f, 0);
        pos[3] = transform.position - new Vector3(1f, 2f, 0);
        pos[4] = transform.position - new Vector3(0f, 2f, 0);
        pos[5] = transform.position - new Vector3(-1f, 2f, 0);
        if (itemShow[0] == true)
        {
            // Every item block follows the same pattern. It instantiates the prefab at the slot
            // position, picks a random price from its own table and stores it in PlayerPrefs under
            // the item's name. It then reads that value back to build a price object, and breaks
            // so each item uses one slot.
            for (int j = 0; j < 6; j++)
            {
                if (slots[j] == null)
                {
                    // Stone is the first type checked, so when shown it always lands in slot 0.
                    slots[j] = Instantiate(Resources.Load("items/StoneItem"), pos[j], Quaternion.identity) as GameObject;
                    // Random.Range with int arguments excludes the upper bound, so every table
                    // index from 0 to Length-1 can be chosen with equal chance.
                    int[] randomStone = new int[10] { 10, 15, 20, 30, 35, 40, 50, 55, 60, 70 };
                    PlayerPrefs.SetInt("StoneItem", randomStone[Random.Range(0, randomStone.Length)]);
                    // The price object is parented to the slot, so it follows the item and is
                    // destroyed along with it.
                    CreateMoney.create(PlayerPrefs.GetInt("StoneItem"), slots[j].transform.position).transform.parent = slots[j].transform;
                    break;
                }
            }
        }
        if (itemShow[1] == true)
        {
            for (int j = 0; j < 6; j++)
            {
                if (slots[j] == null)
                {
                    slots[j] = Instantiate(Resources.Load("items/CloverItem"), pos[j], Quaternion.identity) as GameObject;
                    int[] randomClover = new int[9] { 85, 100, 130, 160, 150, 220, 210, 280, 300 };
                    PlayerPrefs.SetInt("CloverItem", randomClover[Random.Range(0, randomClover.Length)]);
                    CreateMoney.create(PlayerPrefs.GetInt("CloverItem"), slots[j].transform.position).transform.parent = slots[j].transform;
                    break;
                }
            }
        }
        if (itemShow[2] == true)
        {
            for (int j = 0; j < 6; j++)
            {
                if (slots[j] == null)
                {
                    slots[j] = Instantiate(Resources.Load("items/BoomItem"), pos[j], Quaternion.identity) as GameObject;
                    int[] randomBoom = new int[11] { 20, 30, 45, 50, 60, 66, 72, 86, 95, 120, 150 };
                    PlayerPrefs.SetInt("BoomItem", randomBoom[Random.Range(0, randomBoom.Length)]);
                    CreateMoney.create(PlayerPrefs.GetInt("BoomItem"), slots[j].transform.position).transform.parent = slots[j].transform;
                    break;
                }
            }
        }
        if (itemShow[3] == true)
        {
            for (int j = 0; j < 6; j++)
            {
                if (slots[j] == null)
                {
                    slots[j] = Instantiate(Resources.Load("items/ClockItem"), pos[j], Quaternion.identity) as GameObject;
                    int[] randomClock = new int[8] { 220, 340, 510, 690, 890, 980, 1100, 1300 };
                    PlayerPrefs.SetInt("ClockItem", randomClock[Random.Range(0, randomClock.Length)]);
                    CreateMoney.create(PlayerPrefs.GetInt("ClockItem"), slots[j].transform.position).transform.parent = slots[j].transform;
                    break;
                }
            }
        }
        if (itemShow[4] == true)
        {
            for (int j = 0; j < 6; j++)
            {
                if (slots[j] == null)
                {
                    slots[j] = Instantiate(Resources.Load("items/SpinachItem"), pos[j], Quaternion.identity) as GameObject;
                    int[] randomSpinach = new int[7] { 410, 540, 650, 860, 990, 1100, 1204 };
                    PlayerPrefs.SetInt("SpinachItem", randomSpinach[Random.Range(0, randomSpinach.Length)]);
                    CreateMoney.create(PlayerPrefs.GetInt("SpinachItem"), slots[j].transform.position).transform.parent = slots[j].transform;
                    break;
                }
            }
        }
        if (itemShow[5] == true)
        {
            for (int j = 0; j < 6; j++)
            {
                if (slots[j] == null)
                {
                    slots[j] = Instantiate(Resources.Load("items/MagnetItem"), pos[j], Quaternion.identity) as GameObject;
                    int[] randomMagnet = new int[8] { 75, 100, 150, 230, 250, 285, 310, 350 };
                    PlayerPrefs.SetInt("MagnetItem", randomMagnet[Random.Range(0, randomMagnet.Length)]);
                    CreateMoney.create(PlayerPrefs.GetInt("MagnetItem"), slots[j].transform.position).transform.parent = slots[j].transform;
                    break;
                }
            }
        }
        if (itemShow[6] == true)
        {
            for (int j = 0; j < 6; j++)
            {
                if (slots[j] == null)
                {
                    // Diamond is index 6, so it is only eligible once i reaches 7, which means
                    // level 18 or higher.
                    slots[j] = Instantiate(Resources.Load("items/DiamondItem"), pos[j], Quaternion.identity) as GameObject;
                    int[] randomDiamond = new int[8] { 120, 290, 395, 420, 450, 480, 510, 600 };
                    PlayerPrefs.SetInt("DiamondItem", randomDiamond[Random.Range(0, randomDiamond.Length)]);
                    CreateMoney.create(PlayerPrefs.GetInt("DiamondItem"), slots[j].transform.position).transform.parent = slots[j].transform;
                    break;
                }
            }
        }
        if (itemShow[7] == true)
        {
            for (int j = 0; j < 6; j++)
            {
                if (slots[j] == null)
                {
                    // Snow is index 7 and needs i of at least 8, which means level 26 or higher.
                    slots[j] = Instantiate(Resources.Load("items/SnowItem"), pos[j], Quaternion.identity) as GameObject;
                    int[] randomSnow = new int[11] { 290, 395, 420, 480, 450, 510, 550, 650, 790, 885, 990 };
                    PlayerPrefs.SetInt("SnowItem", randomSnow[Random.Range(0, randomSnow.Length)]);
                    CreateMoney.create(PlayerPrefs.GetInt("SnowItem"), slots[j].transform.position).transform.parent = slots[j].transform;
                    break;
                }
            }
        }
        if (itemShow[8] == true)
        {
            for (int j = 0; j < 6; j++)
            {
                if (slots[j] == null)
                {
                    // Super claw is index 8 and is only eligible when i is 9, which means level 30
                    // or higher.
                    slots[j] = Instantiate(Resources.Load("items/SuperClawItem"), pos[j], Quaternion.identity) as GameObject;
                    int[] randomSuperClaw = new int[9] { 290, 350, 480, 540, 675, 890, 990, 1020, 1120 };
                    PlayerPrefs.SetInt("SuperClawItem", randomSuperClaw[Random.Range(0, randomSuperClaw.Length)]);
                    CreateMoney.create(PlayerPrefs.GetInt("SuperClawItem"), slots[j].transform.position).transform.parent = slots[j].transform;
                    break;
                }
            }
        }
    }

    public void makeItem()
    {
    }

    /// <summary>
    /// Clears all nine item flags. Awake calls it first so flags from an earlier instance or level
    /// do not carry over.
    /// </summary>
    public static void resetItem()
    {
        isBoom = false;
        isSuperClawItem = false;
        isStone = false;
        isClover = false;
        isClock = false;
        isSpinach = false;
        isMagnet = false;
        isDiamond = false;
        isSnow = false;
    }
    // Use this for initialization
    void Start()
    {
        // Awake has filled slots by now, so every spawned item is attached to this object.
        setParent(true);
    }

    /// <summary>
    /// true attaches every non-null slot to this transform; false detaches them to the scene root.
    /// Assigning transform.parent keeps their world positions in both cases.
    /// </summary>
    void setParent(bool set)
    {
        if (set)
        {
            foreach (GameObject g in slots)
            {
                if (g == null)
                {
                    continue;
                }
                g.transform.parent = transform;
            }
        }
        else
        {
            foreach (GameObject g in slots)
            {
                if (g == null)
                {
                    continue;
                }
                g.transform.parent = null;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (ok)
        {
            return;
        }
        // After 1.8 seconds of accumulated frame time, the spring joint and rigidbody are
        // destroyed, so the object and its items are no longer driven by physics. ok then makes
        // every later frame return at once.
        if (delay >= 1.8f)
        {
            Destroy(GetComponent<SpringJoint2D>());
            Destroy(GetComponent<Rigidbody2D>());
            ok = true;
            return;
        }
        delay += Time.deltaTime;
    }
}
