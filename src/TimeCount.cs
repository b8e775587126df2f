/*
 * Counts down from three seconds in the attached Text once StartGame is called. At zero it enables
 * the jump and speedCut buttons, switches on the player's Animator, starts MarsFloorMove and hides
 * its own object. totalTime goes back to 3 so a later run starts fresh.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TimeCount : MonoBehaviour
{
    public static bool startTime;
    float timer;
    public static float totalTime = 3;
    public GameObject closePanel;
    public Button jump;
    public Button speedCut;
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Text>().text = totalTime.ToString();
        // The player stays still until the countdown ends.
        player.GetComponent<Animator>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (startTime)
        {
            timer += Time.deltaTime;
            if (timer >= 1)
            {
                // Resetting to 0 drops the leftover part of the frame, so each tick lasts a little
                // more than one second.
                timer = 0;
                totalTime--;
                GetComponent<Text>().text = totalTime.ToString();
                if (totalTime <= 0)
                {
                    speedCut.enabled = true;
                    jump.enabled = true;
                    transform.gameObject.SetActive(false);
                    totalTime = 3;
                    startTime = false;
                    MarsFloorMove.moveFloor = true;
                    player.GetComponent<Animator>().enabled = true;
                }
            }
        }
    }
    public void StartGame()
    {
        startTime = true;
        closePanel.SetActive(false);
    }
}
