/*
 * Orbits a gold piece around a fixed centre, turning about the negative z axis at 80 degrees per
 * second, except while paused or while isDrag is true.
 */
using UnityEngine;

public class gold_left : MonoBehaviour
{
    Vector3 point;
    public bool isDrag = false;
    public static int count;
    // Use this for initialization
    void Start()
    {
        // The centre is read once. If lightningBallBaseLeft is not found, Find returns null and
        // the property access throws, so the right-side base is used instead.
        try
        {
            point = GameObject.Find("lightningBallBaseLeft").transform.position;
        }
        catch(System.NullReferenceException)
        {
            point = GameObject.Find("lightningBallBase").transform.position;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (TimeScript.paused)
        {
            return;
        }
        // isDrag is public; setting it to true holds the piece in place instead of orbiting.
        if (!isDrag)
        {
            transform.RotateAround(point, new Vector3(0, 0, -1), 80 * Time.deltaTime);
        }
    }
}
