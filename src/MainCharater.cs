/*
 * Moves the player character horizontally toward where the pointer is held, swapping between an
 * idle and a walking prefab. While Fire1 is held above world y 1 and wagonController reports no
 * drag, the pointer x becomes the target, and after 0.3 seconds wagonController.isMove is set. The
 * first moving frame replaces the object tagged man with a walking instance facing the target, and
 * later frames step it toward the target. On release, an idle instance is spawned at the walker's
 * position and tagged man, and the walker is destroyed.
 */
using UnityEngine;

public class MainCharater : MonoBehaviour
{
    GameObject manWalk;
    GameObject manIdle;
    GameObject _manWalking;
    GameObject _manIdle;
    Vector3 moveDirection;
    Vector3 AccelerometerDirection;

    Vector3 currentManPos;
    int speed;
    float delay;
    float x;
    void Awake()
    {
        // Clears the shared move flag so a new scene starts with the character standing.
        wagonController.isMove = false;
        speed = 4;
        manWalk = (GameObject)Resources.Load("prefabs/manWalk");
        manIdle = (GameObject)Resources.Load("prefabs/man");
    }
    void Start()
    {
        moveDirection = Vector3.right;
    }

    void Update()
    {
        // Pausing or escape skips everything, including release handling, so the move state is
        // kept until play resumes.
        if (TimeScript.paused || ControllerApplication.isEscape)
        {
            return;
        }
        // showLeft turns off left of x -1.28 and showRight turns off right of x 1.48. The walking
        // check runs second, so it wins when both instances exist.
        if (_manIdle != null)
        {

            if (_manIdle.transform.position.x < -1.28f)
            {
                ControllerApplication.showLeft = false;
            }
            else
            {
                ControllerApplication.showLeft = true;
            }
            if (_manIdle.transform.position.x > 1.48f)
            {
                ControllerApplication.showRight = false;
            }
            else
            {
                ControllerApplication.showRight = true;
            }
        }
        if (_manWalking != null)
        {
            if (_manWalking.transform.position.x < -1.28f)
            {
                ControllerApplication.showLeft = false;
            }
            else
            {
                ControllerApplication.showLeft = true;
            }
            if (_manWalking.transform.position.x > 1.48f)
            {
                ControllerApplication.showRight = false;
            }
            else
            {
                ControllerApplication.showRight = true;
            }
        }
        if (Input.GetButton("Fire1"))
        {
            if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y >= 1 && !wagonController.isDragDown && !wagonController.isDragUp && !wagonController.DelayDraged)
            {
                x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
                // delay grows only while the hold stays in the valid area, but it is reset only on
                // release. A hold that briefly leaves the area therefore keeps its progress.
                delay += Time.deltaTime;
                if (delay >= 0.3f)
                {
                    wagonController.isMove = true;
                }
            }

            if (wagonController.isMove)
            {
                SoundsEffect.Instance.MakeOngGiaChaySound(true);
                if (GameObject.FindGameObjectWithTag("man") != null)
                {
                    currentManPos = GameObject.FindGameObjectWithTag("man").transform.position;
                    // An exact match with the current position means there is nowhere to walk, so
                    // movement is cancelled.
                    if (x == currentManPos.x)
                    {
                        wagonController.isMove = false;
                        return;
                    }
                    Destroy(GameObject.FindGameObjectWithTag("man"));
                    // A target on the left uses the prefab's default facing; otherwise the walker
                    // is turned 180 degrees about y. The walker is raised 0.3, which the idle
                    // spawn subtracts again.
                    if (x < currentManPos.x)
                    {
                        _manWalking = Instantiate(manWalk, currentManPos + new Vector3(0, 0.3f, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
                        _manWalking.transform.parent = transform;
                    }
                    else
                    {
                        _manWalking = Instantiate(manWalk, currentManPos + new Vector3(0, 0.3f, 0), Quaternion.Euler(new Vector3(0, 180, 0))) as GameObject;
                    }

                    _manWalking.transform.parent = transform;
                    _manWalking.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 10;
                    _manWalking.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "money";
                }
                else
                {
                    // Lerp from the position toward a point 4 units ahead, by 0.5 * deltaTime,
                    // moves 2 units per second; at 60 frames per second that is about 0.033 units
                    // per frame. Movement stops within 0.1 of the target and cannot pass x -1.88
                    // going left or 2.1 going right.
                    moveDirection.x = x - _manWalking.transform.position.x;
                    moveDirection.Normalize();
                    if (Mathf.Abs(x - _manWalking.transform.position.x) > 0.1)
                    {
                        if ((moveDirection.x < 0 && _manWalking.transform.position.x > -1.88) || (_manWalking.transform.position.x < 2.1 && moveDirection.x > 0))
                        {
                            Vector3 point = moveDirection * speed + _manWalking.transform.position;
                            _manWalking.transform.position = Vector3.Lerp(_manWalking.transform.position, point, 0.5f * Time.deltaTime);
                        }
                    }
                }
            }
        }
        else
        {
            // Only a release after movement began swaps in the idle character; a short tap just
            // resets delay.
            if (wagonController.isMove)
            {
                _manIdle = Instantiate(manIdle, _manWalking.transform.position - new Vector3(0, 0.3f, 0), Quaternion.identity) as GameObject;
                _manIdle.transform.parent = transform;
                _manIdle.tag = "man";
                Destroy(_manWalking);
            }
            delay = 0;
            wagonController.isMove = false;
            SoundsEffect.Instance.MakeOngGiaChaySound(false);
        }
    }

    void OnGUI()
    {

    }
}
