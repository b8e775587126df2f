/*
 * Runs the ship stage of a dodge game. Each frame it clamps the ship's x between leftPoint and
 * rightPoint. While the shared static DeepSpaceBG.startMove is true, it counts totalTime down once
 * per second on timeText. At zero it hides the timer and stone spawner, clears startMove, spins
 * blackHole and starts MoveToBlackHole, which shrinks the ship into the hole and then shows
 * newEarth. Touching an object named fallingStone instead zeroes the stones' speed, clears
 * startMove and shows failedMenu. LoadScene reloads scene 7 and sets startMove back to true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class AirShipController : MonoBehaviour
{
    // Start is called before the first frame update
    public Transform creatStonePoint;
    public GameObject failedMenu;
  
    float timer;
    public Text timeText;
    int totalTime = 30;
    public Transform blackHole;
    bool rotateSelf;
    public Transform leftPoint;
    public Transform rightPoint;
    public GameObject newEarth;
    public GameObject blackHoleBtn;
    void Start()
    {
        timeText.text = totalTime.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // The clamp runs after any movement, so the ship can end the frame no further out than the
        // two markers. Both checks compare local positions, so the markers only line up with the
        // ship when they share its parent space.
        if (transform.localPosition.x <= leftPoint.localPosition.x)
        {
            transform.localPosition = new Vector3(leftPoint.localPosition.x,transform.localPosition.y,transform.localPosition.z);
        }
        if (transform.localPosition.x >= rightPoint.localPosition.x) {
            transform.localPosition = new Vector3(rightPoint.localPosition.x, transform.localPosition.y, transform.localPosition.z);
        }


        if (DeepSpaceBG.startMove)
        {
            timer += Time.deltaTime;
            // Resetting to 0 instead of subtracting 1 means at most one tick per frame, and any
            // fraction of a second past 1 is dropped.
            if (timer >= 1)
            {
                timer = 0;
                totalTime--;
                timeText.text = totalTime.ToString();
                // Pads single digits, so a totalTime of 9 is shown as "09" after the plain value
                // written just above.
                if (totalTime < 10) {
                    timeText.text ="0"+ totalTime.ToString();
                }
                if (totalTime <= 0)
                {
                    timeText.text = "00";
                    timeText.transform.parent.gameObject.SetActive(false);
                    creatStonePoint.gameObject.SetActive(false);
                    // Clearing startMove shuts off this whole countdown branch, so the end
                    // sequence runs only once.
                    DeepSpaceBG.startMove = false;
                    rotateSelf = true;
                    blackHole.gameObject.SetActive(true);
                    // The first child is moved under Canvas so it stays active after blackHole is
                    // deactivated at the end of MoveToBlackHole.
                    blackHole.GetChild(0).SetParent(GameObject.Find("Canvas").transform);
                    StartCoroutine(MoveToBlackHole());

                }
            }
        }
        if (rotateSelf)
        {
            blackHole.Rotate(Vector3.forward,-2);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "fallingStone")
        {

            StopGame();
            DeepSpaceBG.startMove = false;
            failedMenu.SetActive(true);
        }
    }
    /// <summary>
    /// Sets speed to zero on the FallingStone children of creatStonePoint in child order, returning
    /// at the first child that lacks the component.
    /// </summary>
    void StopGame()
    {
        for (int i = 0; i < creatStonePoint.childCount; i++)
        {
            if (creatStonePoint.GetChild(i).GetComponent<FallingStone>())
            {
                creatStonePoint.GetChild(i).GetComponent<FallingStone>().speed = 0;
            }
            else
            {
                return;
            }
          
        }
    }

    public void LoadScene() {
        SceneManager.LoadScene(7);
        // startMove is static and so keeps its value through the scene load. It was cleared on win
        // or loss and must be set again for the reloaded stage to scroll and count.
        DeepSpaceBG.startMove =true;
    }

    IEnumerator MoveToBlackHole()
    {
        // Both tweens last 3 seconds, matching the wait, so the ship is at the hole with zero
        // scale before newEarth appears.
        transform.DOMove(blackHole.position, 3);
        transform.DOScale(0,3);
        yield return new WaitForSeconds(3);
        blackHole.gameObject.SetActive(false);
        blackHoleBtn.SetActive(false);
        newEarth.SetActive(true);
    }
}
