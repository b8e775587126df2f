/*
 * Plays the ending: each frame it spins people by 2 degrees, while RotateAndMove tweens it to
 * point and shrinks it to zero over 3 seconds before showing endBtn. OverGame fills hour, minute
 * and second from the static ElapsedTime fields and picks a title and percentage line from the
 * minutes. LoadScene goes to scene 0, and QuitGame closes the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class FindNewEarth : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform people;
    public Transform point;
    public GameObject endBtn;
    public Text hour;
    public Text minute;
    public Text second;
    public Text chenghao;
    public Text paiming;
    void Start()
    {
        StartCoroutine(RotateAndMove ());
    }

    // Update is called once per frame
    void Update()
    {
        people.Rotate(Vector3.forward,2f);

    }
    IEnumerator RotateAndMove() {
        people.DOMove(point.position,3);
        people.DOScale(0,3);
        // The wait equals the tween length, so endBtn shows only after people has shrunk away.
        yield return new WaitForSeconds(3);
        endBtn.SetActive(true);
    }
    /// <summary>
    /// Example: 12 minutes falls in the 10 to 14 band and shows the line with 80%.
    /// </summary>
    public void OverGame() {
        hour.text = ElapsedTime.hour + "时";
        minute.text = ElapsedTime.minute + "分";
        // Rank depends only on minutes: 5 or less, 6 to 9, 10 to 14, 15 to 19, 20 to 24, then 25
        // and more.
        if (ElapsedTime.minute <=5)
        {
            chenghao.text = "王者探险家";
            paiming.text = "击败99%的玩家";
        }
        else if (ElapsedTime.minute > 5 && ElapsedTime.minute < 10)
        {
            chenghao.text = "钻石探险家";
            paiming.text = "击败85%的玩家";

        }
        else if (ElapsedTime.minute >= 10 && ElapsedTime.minute < 15)
        {
            chenghao.text = "铂金探险家";
            paiming.text = "击败80%的玩家";

        }
        else if (ElapsedTime.minute >= 15 && ElapsedTime.minute < 20)
        {
            chenghao.text = "黄金探险家";
            paiming.text = "击败75%的玩家";

        }
        else if (ElapsedTime.minute >= 20 && ElapsedTime.minute < 25)
        {
            chenghao.text = "白银探险家";
            paiming.text = "击败70%的玩家";

        }
        else 
        {
            // Anything not caught above, such as 25 minutes or more, lands here with 65%.
            chenghao.text = "青铜探险家";
            paiming.text = "击败65%的玩家";

        }
        second.text = ElapsedTime.second + "秒";
    }
    public void LoadScene()
    {
        SceneManager.LoadScene(0);
    }
    public void QuitGame()
    {
        Application.Quit();
    }
}
