using UnityEngine;

public class gold : MonoBehaviour {
    Vector3 point;
    public bool isDrag = false;
    public static int count;
    // Use this for initialization
    void Start()
    {
        // The orbit centre is read once, so later movement of the orb is not followed.
        point = GameObject.Find("lightningBallBase").transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(TimeScript.paused)
        {
            return;
        }
        if (!isDrag)
        {
            // Orbits clockwise at 80 degrees/s, one lap in 4.5 s, except while dragged.
            transform.RotateAround(point, new Vector3(0, 0, -1), 80 * Time.deltaTime);
        }
    }
}
