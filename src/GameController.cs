/*
 * Swings a rope by turning it 0.8 degrees a frame until the first mouse press. The press hides the
 * ball's children, adds a Rigidbody if there is none, and moves the ball up to the rope's parent.
 * It then pushes the ball along the rope's negative right axis with force 20000 and puts the rope
 * back to its start pose. The static isClick and isRot flags block further throws until other code
 * sets them again.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public Transform ball;
    private Vector3 startPos;
    private Quaternion startRot;
    public static bool isClick = true;
    public static bool isRot = true;
    private Vector3 startRopePos;
    private Quaternion startRopeRot;
    public Transform[] ponits;
   
    // Use this for initialization
    void Start()
    {
        startPos = ball.localPosition;
        startRot = ball.localRotation;
        startRopePos = transform.localPosition;
        startRopeRot = transform.localRotation;

    }

    // Update is called once per frame
    void Update()
    {
        if (isRot)
        {
            // The turn is per frame and not scaled by time, so the swing speed follows the frame
            // rate.
            transform.Rotate(Vector3.forward * 0.8f);
        }
        if (Input.GetMouseButtonDown(0) && isClick)
        {
            for (int i = 0; i < ball.childCount; i++)
            {
                ball.GetChild(i).gameObject.SetActive(false);
            }      
            isRot = false;
            isClick = false;
            if(ball.GetComponent<Rigidbody>() == null)
                ball.gameObject.AddComponent<Rigidbody>();
            // Moving the ball off the rope before the force means the rope reset that follows
            // doesn't carry it along.
            ball.SetParent(transform.parent);
            ball.GetComponent<Rigidbody>().AddForce(-transform.right * 20000);
            transform.localPosition = startRopePos;
            transform.localRotation = startRopeRot;
        }
    }

}
