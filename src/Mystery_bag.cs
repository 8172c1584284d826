/*
 * Loads the five money bag prefabs from Resources into listItemBag and publishes this component as
 * the static Instance, so the last instance to awake is the one other code reaches.
 */
using System.Collections;
using UnityEngine;

public class Mystery_bag : MonoBehaviour {
    public ArrayList listItemBag;
    public static Mystery_bag Instance;
    void Awake()
    {
        listItemBag = new ArrayList();
        listItemBag.Add(Resources.Load("prefabs/moneyBag1"));
        listItemBag.Add(Resources.Load("prefabs/moneyBag2"));
        listItemBag.Add(Resources.Load("prefabs/moneyBag3"));
        listItemBag.Add(Resources.Load("prefabs/moneyBag4"));
        listItemBag.Add(Resources.Load("prefabs/moneyBag5"));
        Instance = this;
    }

	// Update is called once per frame
	void Update () {
		
	}
}
