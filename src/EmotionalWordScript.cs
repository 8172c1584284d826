/*
 * Floats a word upward at 0.5 units per second while fading it out, then destroys it. If the
 * object has its own SpriteRenderer, that sprite is faded; otherwise Start collects the children
 * and Update fades each child's sprite.
 */
using System.Collections;
using UnityEngine;

public class EmotionalWordScript : MonoBehaviour {

    private SpriteRenderer render;
    private ArrayList Children;
    private bool destroy = false;
	void Start () {
        render = gameObject.GetComponent<SpriteRenderer>();
        if(render == null)
        {
            // Children is built only when the root has no renderer, and Update reads it only in
            // that same case.
            Children = new ArrayList();
            foreach (Transform child in transform)
            {
                Children.Add(child.gameObject);
            }
        }
        
    }
	
	void Update () {
        transform.Translate(Vector3.up * 0.5f * Time.deltaTime);
        if (render == null)
        {
            // As soon as any child's alpha drops below zero the loop stops, and every child plus
            // the parent is destroyed in that frame.
            foreach (GameObject c in Children)
           {
                // Subtracting Time.deltaTime from alpha fades a fully opaque sprite out in about
                // one second.
                c.GetComponent<SpriteRenderer>().color = c.GetComponent<SpriteRenderer>().color - new Color(0,0,0, Time.deltaTime);
                if (c.GetComponent<SpriteRenderer>().color.a < 0)
                {
                    destroy = true;
                    break;
                }
           }
           if (destroy)
           {
                for (int i = 0; i < Children.Count; i++)
                {
                    Destroy((GameObject) Children[i]);
                }
                Destroy(gameObject);
            }
        }
        else
        {
            render.color = render.color - new Color(0, 0, 0, Time.deltaTime);
            if (render.color.a < 0)
            {
                Destroy(gameObject);
            }
        }
	}
}
