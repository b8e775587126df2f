/*
 * Runs a two-choice quiz from a text asset. Each line is one question, split on '|' into the
 * question, answer A, answer B, the correct answer text and an explanation. Start shows the first
 * line and wires the explanation button. NextQuestion is called with the pressed answer button and
 * checks its label: a right answer moves to the next line, or shows the end panel on the last
 * line, and a wrong one opens the failure menu. horIndex and eachData hold the current line that
 * both methods read.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class AnswerQuestion : MonoBehaviour
{
    public Text question;
    public Text answerA;
    public Text answerB;
    public Button jiexiBtn;
    public Text jiexi;
    private bool tanchuJieXi = false;

    public TextAsset questionData;
    private string[] horData;
    private string[] eachData;
    public GameObject failedMenu;
    private int horIndex = 0;

    // Use this for initialization
    void Start()
    {
        // Each line needs at least five '|' fields, since indexes 0 to 4 are read; an empty last
        // line left by a trailing newline would count as a question.
        horData = questionData.ToString().Split('\n');
        eachData = horData[horIndex].Split('|');
        question.text = eachData[0];
        answerA.text = eachData[1];
        answerB.text = eachData[2];

        // Toggles the explanation panel's parent between scale 3.56 and zero over half a second,
        // and refreshes the text on each press so it matches the current line.
        jiexiBtn.onClick.AddListener(() => {
            if (!tanchuJieXi)
            {
                jiexi.transform.parent.DOScale(new Vector3(3.56f, 3.56f, 3.56f), 0.5f);
                tanchuJieXi = true;
            }
            else
            {
                jiexi.transform.parent.DOScale(Vector3.zero, 0.5f);
                tanchuJieXi = false;
            }
            jiexi.text = eachData[4];
        });
    }

    public void NextQuestion(Transform transSelf)
    {
        // Matches on the Text of the button's first child, so the fourth field must equal an
        // answer label exactly, including any trailing carriage return.
        if (transSelf.GetChild(0).GetComponent<Text>().text == eachData[3])
        {
            if (horIndex >= horData.Length - 1)
            {
                jiexi.transform.parent.DOScale(Vector3.zero, 0.5f);
                // Hides every child but the last, then turns on child 3, which is where the end
                // panel is looked for.
                for (int i = 0; i < transform.childCount - 1; i++)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
                transform.GetChild(3).gameObject.SetActive(true);
                GameObject.Find("Voice2").GetComponent<AudioSource>().Play();
            }
            else
            {
                horIndex++;
                // Cleared so the next press on the explanation button opens the panel rather than
                // closing it.
                tanchuJieXi = false;
                jiexi.transform.parent.DOScale(Vector3.zero, 0.5f);
                eachData = horData[horIndex].Split('|');
                question.text = eachData[0];
                answerA.text = eachData[1];
                answerB.text = eachData[2];
            }
        }
        else
        {
            failedMenu.SetActive(true);
        }
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void NextLevel()
    {
        // The next scene only loads once the Voice2 clip has finished.
        if (!GameObject.Find("Voice2").GetComponent<AudioSource>().isPlaying)
        {
            SceneManager.LoadScene(3);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
