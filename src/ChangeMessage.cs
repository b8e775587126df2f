/*
 * Plays the game's opening in three stages driven from Update. First, a series of image groups is
 * shown in turn: every 2.5 seconds the current group is hidden and the next group's children tween
 * toward point, until the index passes 7. Then OpenLetter scales and turns the letter, hides it
 * and shows the message. Its two Text fields are refilled one character every 0.1 seconds from
 * their combined original text. Clicking the message loads scene 2 only after all the text has
 * been typed back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ChangeMessage : MonoBehaviour
{
    public Transform letter;
    public GameObject message;
    private bool readMessage = false;
    private bool startTime = true;
    private float timer = 0f;
    private float timer1 = 0;
    private string messageStr;
    private int index = 0;
    public Image[] dongtaiAni;
    public GameObject pannel;

    private int dongtaiIndex = 0;
    public Transform point;
    public Image[] startGameAni;
    public AudioSource startGameMusic;
    public Sprite[] sprites;
    private bool isChange = false;

    // Use this for initialization
    void Start()
    {
        // The full text is saved and both fields cleared so Update can type it back in.
        messageStr = message.transform.GetChild(0).GetComponent<Text>().text + message.transform.GetChild(1).GetComponent<Text>().text;
        message.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
        message.transform.GetChild(1).GetComponent<Text>().text = string.Empty;
        // The first group is tweened here, because Update only starts groups after a switch.
        for (int i = 0; i < dongtaiAni[dongtaiIndex].transform.childCount;i++)
        {
            dongtaiAni[dongtaiIndex].transform.GetChild(i).DOMove(point.position, 1.5f);
        }

        message.GetComponent<Button>().onClick.AddListener(() =>
        {   
            // Compares the joined fields with the saved text, so clicks while typing is still
            // going do nothing.
            if(message.transform.GetChild(0).GetComponent<Text>().text + message.transform.GetChild(1).GetComponent<Text>().text == messageStr)
            {
                SceneManager.LoadScene(2);
            }
        });
    }

    // Update is called once per frame
    void Update()
    {
        if (startTime)
        {
            timer1 += Time.deltaTime;
            // After the eighth switch, at 20 seconds, the index is 8 and ChangeAnimation ends the
            // sequence, so only entries 0 to 7 are shown.
            if (timer1 >= 2.5f)
            {
                timer1 = 0;
                dongtaiAni[dongtaiIndex].gameObject.SetActive(false);
                dongtaiIndex++;
                isChange = true;              
            }
        }

        // Cleared before starting the coroutine so it starts only once per switch.
        if (isChange)
        {
            isChange = false;
            StartCoroutine(ChangeAnimation());
           
        }

        if (readMessage)
        {
            timer += Time.deltaTime;
            if (timer >= 0.1f)
            {
                timer = 0;
                // Typing stops once index passes the last character.
                if (index > messageStr.Length - 1)
                {
                    readMessage = false;
                }
                else
                {
                    // Characters go into the first field until it equals this fixed label exactly,
                    // then into the second; the first field's original text must be that label for
                    // the split to come out right.
                    if (message.transform.GetChild(0).GetComponent<Text>().text == "宇航局：")
                    {
                        message.transform.GetChild(1).GetComponent<Text>().text += messageStr[index];
                        index++;
                    }
                    else
                    {
                        message.transform.GetChild(0).GetComponent<Text>().text += messageStr[index];
                        index++;
                    }

                }
            }
        }
    }

    IEnumerator ChangeAnimation()
    {
            if (dongtaiIndex <= 7)
            {
                for (int i = 0; i < dongtaiAni[dongtaiIndex].transform.childCount; i++)
                {
                    if (dongtaiIndex <= 7)
                    {
                        dongtaiAni[dongtaiIndex].transform.GetChild(i).DOMove(point.position, 1.5f);
                    }
                }
                // Nothing follows the wait, so the timing of the next group comes only from the
                // 2.5 second timer.
                yield return new WaitForSeconds(1.5f);
            }
            else
            {
                // Stops the timer so no further group is switched, then opens the letter and hides
                // the panel.
                isChange = false;
                startTime = false;
                StartCoroutine(OpenLetter());
                pannel.SetActive(false);
            }
    }


    IEnumerator OpenLetter()
    {
        letter.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        // The letter grows to 1 in x and y over one second, then to 1.5 while turning 26 degrees,
        // and is hidden 1.5 seconds later for the message.
        letter.DOScale(new Vector3(1, 1, 0), 1);
        yield return new WaitForSeconds(1f);
        letter.DOScale(new Vector3(1.5f, 1.5f, 0), 1);
        letter.DORotate(new Vector3(0, 0, 26), 1);
        yield return new WaitForSeconds(1.5f);
        letter.gameObject.SetActive(false);
        message.SetActive(true);
        readMessage = true;
    }
}
