/*
 * Scrolls two floor pieces left by the static floorSpeed, 12 units per frame, while the static
 * move flag is true, and sends a piece that reaches point back to floors[1]'s start. Each wrap
 * sets PlayerMove.isHai. A wrap of floors[0] also shows bigStone, hides the other two stones and
 * activates hai.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloorMove : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject hai;
    public Transform point;
    public Transform[] floors;
    public static int floorSpeed = 12;
    public static Vector3 startPos;
    public static Vector3 startPos1;
    public static bool move;
    public Transform smallStone;
    public Transform bigStone;
    public Transform middleStone;
    void Start()
    {
        startPos = floors[0].localPosition;
        startPos1 = floors[1].localPosition;


    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
           

            floors[0].localPosition -= new Vector3(floorSpeed, 0, 0);
            floors[1].localPosition -= new Vector3(floorSpeed, 0, 0);
            // Both pieces wrap to startPos1, so they take turns coming back in from the same spot.
            if (floors[0].localPosition.x <= point.localPosition.x)
            {
                floors[0].localPosition = startPos1;
                bigStone.gameObject.SetActive(true);
                smallStone.gameObject.SetActive(false);
                middleStone.gameObject.SetActive(false);
                PlayerMove.isHai = true;
                hai.SetActive(true);

            }
            if (floors[1].localPosition.x <= point.localPosition.x)
            {
                floors[1].localPosition = startPos1;
                PlayerMove.isHai = true;

            }
        }
    }
}
