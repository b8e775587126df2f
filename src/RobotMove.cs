/*
 * Moves the robot sideways 10 units a frame while the static isMove is set, reversing at x -659
 * and 620. Claw stops it on the first press and starts TriggerDetect's lift. ClearUpThings waits
 * until Voice is quiet, then hides the menu, sets isShow and starts the movement.
 */
using UnityEngine;

public class RobotMove : MonoBehaviour
{
    private float speed = 10;
    public static bool isMove = false;
    public static int clickCount = 0;
    public GameObject clearUpMenu;

    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        if (isMove)
        {
            transform.localPosition += new Vector3(speed, 0, 0);
        }
        if (transform.localPosition.x < -659f)
        {
            speed = 10;
        }
        if (transform.localPosition.x > 620)
        {
            speed = -10;
        }
    }

    public void Claw()
    {
        clickCount++;
        // Only the first press counts; TriggerDetect sets clickCount back to 0 when the claw
        // returns.
        if (clickCount == 1)
        {
            isMove = false;
            TriggerDetect.isUp = true;
        }
    }

    public void ClearUpThings()
    {
        if (!GameObject.Find("Voice").GetComponent<AudioSource>().isPlaying)
        {
            TriggerDetect.isShow = true;
            clearUpMenu.SetActive(false);
            isMove = true;
        }
    }
}
