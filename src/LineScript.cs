/*
 * Stretches the line each frame from a start point fixed in Start to this object's current
 * position.
 */
using UnityEngine;

public class LineScript : MonoBehaviour {

    public LineRenderer line;

	// Use this for initialization
	void Start () {
        LineRendererSetup();
	}
	
	// Update is called once per frame
	void Update () {
        LineRendererUpdate();
	}

    void LineRendererSetup()
    {
        // Both points start at the line's own position.
        line.SetPosition(0, line.transform.position);
        line.SetPosition(1, line.transform.position);
        line.sortingLayerName = "man";
        line.sortingOrder = 2;
    }

    void LineRendererUpdate()
    {
        line.SetPosition(1, transform.position);
    }
}
