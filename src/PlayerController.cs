/*
 * Keeps the player inside limits given by points, stops background scrolling when the progress bar
 * runs out before the total distance is reached, and reacts to trigger contacts. Touching a
 * "package" refills the bar, resumes scrolling, shows the first child and hides the package. If no
 * lift is already running, it also starts SpeedUp. Touching "parachute" ends the run: it clears
 * shutDown, attaches the parachute to the player, zeroes the speed and shows the over menu. All
 * flow state is shared through BGMove's static fields.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance; once the parachute clears it, the empty-bar stop
    /// in Update no longer fires.
    /// </summary>
    public static bool shutDown = true;//判断开关在处理
    public Image progressBar;
    public GameObject overMenu;
    /// <summary>
    /// Index 0 gives the right x limit, 1 the left x limit and 2 the top y limit, so the array
    /// needs at least three entries.
    /// </summary>
    public Transform[] points;
    public Transform totalBG;
    public Transform fire;
    /// <summary>
    /// Stays at 1 for the 1.5 s that SpeedUp runs, so packages caught in that window refill the bar
    /// but start no second lift.
    /// </summary>
    int triggerCount;//触发次数
    // Start is called before the first frame update
    void Start()
    {
        fire.SetParent(transform);
    }

    // Update is called once per frame
    void Update()
    {
        // The halt only applies short of the goal: with the bar at 0 and distance 500 of 1000,
        // scrolling and speed stop.
        if (shutDown && progressBar.fillAmount <= 0 && BGMove.distance < BGMove.totalDistance)
        {
            BGMove.moveForwoard = false;//禁用开启滚动
            BGMove.playerSpeed = 0;//禁用初始速度
        }
        //撞到右边界
        if (transform.localPosition.x > points[0].localPosition.x)
        {
            transform.localPosition = new Vector3(points[0].localPosition.x, transform.localPosition.y, transform.localPosition.z);
        }
        //撞到左边界
        if (transform.localPosition.x < points[1].localPosition.x)
        {
            transform.localPosition = new Vector3(points[1].localPosition.x, transform.localPosition.y, transform.localPosition.z);
        }
        //高度限制
        if (transform.localPosition.y > points[2].localPosition.y)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, points[2].localPosition.y, transform.localPosition.z);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("package"))
        {
            BGMove.isShow = true;
            transform.GetChild(0).gameObject.SetActive(true);//显示抓到资源

            BGMove.moveForwoard = true;//开始滚动
            progressBar.fillAmount = 1;//进度条还原
            other.gameObject.SetActive(false);//隐藏包裹资源
        }
        //加速
        if (other.transform.CompareTag("package") && triggerCount == 0)
        {
            triggerCount++;
            StartCoroutine(SpeedUp());
        }
        //关闭降落伞
        if (other.gameObject.name == "parachute")
        {
            transform.GetChild(0).gameObject.SetActive(false);
            other.transform.GetChild(0).gameObject.SetActive(false);
            shutDown = false;
            // Reparenting with this local offset makes the parachute move with the player from
            // then on.
            other.transform.SetParent(transform);
            other.transform.localPosition = new Vector3(-14, -1000, 0);
            BGMove.playerSpeed = 0f;
            overMenu.SetActive(true);
        }
    }
    IEnumerator SpeedUp()
    {
        // Rises to local y 0 in 0.5 s, then falls to -285 in 1 s; each wait matches its tween's
        // duration, so the fall starts after the rise ends.
        transform.DOLocalMoveY(0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        transform.DOLocalMoveY(-285, 1f);
        yield return new WaitForSeconds(1f);
        triggerCount = 0;
    }
}
