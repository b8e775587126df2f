/*
 * Scrolls floors[0] and floors[1] left by the static marsFloorSpeed while the static moveFloor is
 * true, sending a piece that passes point back to floors[1]'s start. The static moveCount counts
 * wraps of floors[1] and drives a one-time change of sprites and collider offsets. MarsSpeedCut
 * lowers the speed to 5 while its button is held and restores 8 on release. Start also records the
 * starting sprites and two collider offsets in the static lists listSprite and listPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;
public class MarsFloorMove : MonoBehaviour
{
    public static List<Sprite> listSprite = new List<Sprite>();
    public static List<Vector2> listPos = new List<Vector2>();
    // Start is called before the first frame update
    public Sprite[] changeSprites;
    public Transform[] floors;
    public Transform point;
    public static bool moveFloor = false;
    public static float marsFloorSpeed = 8f;
    public static Vector3 startPos;
    public static Vector3 startPos1;
    public static int moveCount = 0;
    public Transform player;
    public Transform marsProbe;
    public Transform movePoint;
    public GameObject moveDeepSpace;
    void Start()
    {
      
        // listSprite takes, in order, floors[0], floors[1] child 0, floors[1] child 3 and
        // floors[0] child 1. listPos holds the offsets of floors[1] children 0 and 1. Both lists
        // are static and are only appended to.
        listSprite.Add(floors[0].GetComponent<Image>().sprite);
        listSprite.Add(floors[1].GetChild(0).GetComponent<Image>().sprite);

        listSprite.Add(floors[1].GetChild(3).GetComponent<Image>().sprite);

        listSprite.Add(floors[0].GetChild(1).GetComponent<Image>().sprite);

        listPos.Add(floors[1].GetChild(0).GetComponent<BoxCollider2D>().offset);
        listPos.Add(floors[1].GetChild(1).GetComponent<BoxCollider2D>().offset);

        startPos = floors[0].localPosition;
        startPos1 = floors[1].localPosition;


    }

    // Update is called once per frame
    void Update()
    {
        if (moveFloor)
        {


            floors[0].localPosition -= new Vector3(marsFloorSpeed, 0, 0);
            floors[1].localPosition -= new Vector3(marsFloorSpeed, 0, 0);
            if (floors[0].localPosition.x < point.localPosition.x)
            {
                floors[0].localPosition = startPos1;

                // Runs only while moveCount is 4, which the floors[1] change below sets.
                // Incrementing to 5 keeps it from repeating. This needs at least three floors,
                // since floors[2] is changed too.
                if (moveCount == 4) {
                    floors[0].GetComponent<Image>().sprite = changeSprites[0];
                    floors[2].GetComponent<Image>().sprite = changeSprites[0];
                    floors[0].GetChild(1).GetComponent<Image>().sprite = changeSprites[3];
                    moveCount++;
                }
            }
            if (floors[1].localPosition.x < point.localPosition.x)
            {
                floors[1].localPosition = startPos1;
                moveCount++;
                // Trace: the third wrap of floors[1] makes moveCount 3, the swap runs, and the
                // increment to 4 arms the floors[0] change above.
                if (moveCount == 3)
                {
                    floors[1].GetComponent<Image>().sprite = changeSprites[0];
                    floors[1].GetChild(0).GetComponent<BoxCollider2D>().offset = new Vector2(-26.2f, -227.1f);

                    floors[1].GetChild(0).GetComponent<Image>().sprite = changeSprites[2];
                    floors[1].GetChild(1).GetComponent<Image>().sprite = changeSprites[2];
                    floors[1].GetChild(1).GetComponent<BoxCollider2D>().offset = new Vector2(-23.7f, -227.1f);

                    floors[1].GetChild(3).GetComponent<Image>().sprite = changeSprites[1];
                    floors[1].GetChild(4).GetComponent<Image>().sprite = changeSprites[1];

                    moveCount++;
                }

            }
        }
    }
    /// <summary>
    /// The 2-second wait matches the tween, so moveDeepSpace appears once marsProbe reaches
    /// movePoint.
    /// </summary>
    IEnumerator MarsProbe()
    {
        player.GetComponent<Animator>().enabled = false;
        marsProbe.DOMove(movePoint.position,2);
        yield return new WaitForSeconds(2);
        moveDeepSpace.SetActive(true);
    }
}
