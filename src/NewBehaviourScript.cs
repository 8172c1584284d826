using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
    public GameObject a;
    public Sprite b;
    public SpriteRenderer c;
	// Use this for initialization
	void Start () {
        // This needs a SpriteRenderer on the same object.
        gameObject.GetComponent<SpriteRenderer>().sprite = b;
	}
	
	// Update is called once per frame
	void Update () {
        
    }
}
