using UnityEngine;

public class NewBehaviourScript1 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// OnMouseDown is called only if this object has a collider.
    /// </summary>
    void OnMouseDown()
    {
    }
}
