/*
 * Fades a sprite out and then destroys it, at 0.1 alpha per second for an object named
 * matgia(Clone) and at 0.3 for any other object.
 */
using Facebook.Unity;
using UnityEngine;

public class fullslot : MonoBehaviour
{

    SpriteRenderer ren;
    float fadeSpeed;
    // Use this for initialization
    void Start()
    {
        if (name.Equals("matgia(Clone)"))
        {
            fadeSpeed = 0.1f;
        }
        else
        {
            // Any other instance destroys the first object it finds named matgia(Clone), which
            // ends that slower fade.
            if (GameObject.Find("matgia(Clone)") != null)
            {
                Destroy(GameObject.Find("matgia(Clone)"));
            }
            fadeSpeed = 0.3f;
        }
        ren = GetComponent<SpriteRenderer>();

    }

    // Update is called once per frame
    void Update()
    {
        ren.color = ren.color - new Color(0, 0, 0, fadeSpeed * Time.deltaTime);
        // From full opacity the fade takes about 10 seconds at 0.1 and about 3.3 seconds at 0.3.
        if (ren.color.a <= 0)
        {
            Destroy(gameObject);
        }
    }
}
