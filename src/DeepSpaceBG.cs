/*
 * Scrolls two background pieces down 10 units per frame while the static startMove is true, and
 * sends any piece whose y reaches point back to bg[1]'s starting position, so the pair loops.
 * AirShipController clears and sets that flag.
 */
using UnityEngine;

public class DeepSpaceBG : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform[] bg;
    public Transform point;
    public static bool startMove = true;
    Vector3 startPos1;

    void Start()
    { 
        startPos1 = bg[1].localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (startMove)
        {
            bg[0].localPosition -= new Vector3(0,10f, 0);
            bg[1].localPosition -= new Vector3(0, 10f, 0);

            if (bg[0].localPosition.y <= point.localPosition.y)
            {
                bg[0].localPosition = startPos1;

            }
            if (bg[1].localPosition.y <= point.localPosition.y)
            {
                bg[1].localPosition = startPos1;


            }
        }
    }
}
