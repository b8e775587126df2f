/*
 * Controls a slow-down while the button is held. ClickDown starts FloorMove at speed 6 and records
 * the time. After more than 0.1 seconds held, Update shows the small stone. ClickUp restores speed
 * 12 and the big stone. ClickExit swaps the stones back but leaves floorSpeed unchanged.
 */
using DG.Tweening;
using UnityEngine;

public class SpeedCut : MonoBehaviour
{
    public static bool speedCut = false;
    float lastInvokeTime; // 上一次调用的时间
    bool isPointDown;
    public Transform player;
    public static bool speedCutMove;
    public Transform smallStone;
    public Transform bigStone;
    // 可以根据需要设置一个固定的时间间隔
    float interval = 0.1f;

    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        // lastInvokeTime is set only in ClickDown, so once 0.1 seconds pass this stays true on
        // every frame while held.
        if (isPointDown && (Time.time - lastInvokeTime > interval))
        {
            speedCutMove = true;
            FloorMove.floorSpeed = 6;
            // speedCutMove was set just above, so this branch always runs.
            if (speedCutMove)
            {
                smallStone.gameObject.SetActive(true);
                bigStone.gameObject.SetActive(false);
            }
        }
    }
    public void ClickDown()
    {
        FloorMove.move = true;
        FloorMove.floorSpeed = 6;
        lastInvokeTime = Time.time;
        isPointDown = true;
    }
    public void ClickUp()
    {
        isPointDown = false;
        FloorMove.floorSpeed = 12;
        speedCutMove = false;
        smallStone.gameObject.SetActive(false);
        bigStone.gameObject.SetActive(true);
    }
    public void ClickExit()
    {
        isPointDown = false;
        speedCutMove = false;
        smallStone.gameObject.SetActive(false);
        bigStone.gameObject.SetActive(true);
    }
}
