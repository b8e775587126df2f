/*
 * Reacts to 3D trigger hits on this object. Hitting any of point to point3 marks success in the
 * static isTrigger, clears GameController.isRot and shows successful. Hitting image puts the ball
 * back under robe at the pose saved in Start, removes its Rigidbody and shows its children. It
 * then sets the GameController flags to true, unless a success has been recorded.
 */
using UnityEngine;
using DG;

public class TriggerDetection : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject successful;
    public GameObject bianjie;
    public Transform ball;
    public Transform robe;
    public static bool isTrigger = false;
    Vector3 startPos;
    Quaternion startRot;
    void Start()
    {
        startPos = ball.localPosition;
        startRot = ball.localRotation;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "point" || other.name == "point1" || other.name == "point2"||other.name == "point3")
        {
            GameController.isRot = false;
            isTrigger = true;
            successful.SetActive(true);

        }
        if (other.name == "image")
        {
            bianjie.SetActive(false);
            for (int i = 0; i < ball.childCount; i++)
            {
                ball.GetChild(i).gameObject.SetActive(true);
            }
            Destroy(ball.GetComponent<Rigidbody>());
            ball.SetParent(robe);
            ball.localPosition = startPos;
            ball.localRotation = startRot;
            GameController.isClick = true;
            GameController.isRot = true;
            // isTrigger is static and is not reset in this class, so after any success every later
            // image hit leaves both flags false and the ball's children hidden.
            if (isTrigger)
            {
                GameController.isClick = false;
                GameController.isRot = false;
                for (int i = 0; i < ball.childCount; i++)
                {
                    ball.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }

}
