/*
 * Shows the sprite for the current level's milestone. Levels 1, 15, 30, 45, 60, 80 and 100 pick
 * list entries 0 to 6, so list needs at least seven sprites.
 */
using UnityEngine;

public class newAchieItem : MonoBehaviour {
    SpriteRenderer ren;
    public Sprite[] list;
    // Use this for initialization
    void Start () {
        ren = GetComponent<SpriteRenderer>();
        switch (Score.currentLevel)
        {
            case 1:
                ren.sprite = list[0];
                break;
            case 15:
                ren.sprite = list[1];
                break;
            case 30:
                ren.sprite = list[2];
                break;
            case 45:
                ren.sprite = list[3];
                break;
            case 60:
                ren.sprite = list[4];
                break;
            case 80:
                ren.sprite = list[5];
                break;
            case 100:
                ren.sprite = list[6];
                break;
            // Any other level keeps whatever sprite the renderer already has.
            default:
                break;
        }
    }
}
