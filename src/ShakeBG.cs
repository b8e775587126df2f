/*
 * Shakes this object for 1.5 seconds on start, in fifteen rounds of 0.05 s to (-5,-5) and 0.05 s
 * back to the local origin, then shows message. PlayGame and QuestionAnswer only switch panels
 * once the Voice or Voice1 audio source has stopped, and PlayVoice plays Voice1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class ShakeBG : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject message;
    public GameObject playGame;
    public GameObject answerMenu;

    public GameObject jiexibtn;
    void Start()
    {
        StartCoroutine(Shake());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator Shake() {
        for (int i = 0; i < 15; i++)
        {
            transform.DOLocalMoveX(-5f, 0.05f);
            transform.DOLocalMoveY(-5f, 0.05f);
            yield return new WaitForSeconds(0.05f);
            // Returns to local 0 rather than to a saved position, so the shake always ends at the
            // parent's origin whatever the starting point was.
            transform.DOLocalMoveX(0, 0.05f);
            transform.DOLocalMoveY(0, 0.05f);
            yield return new WaitForSeconds(0.05f);
        }
        message.SetActive(true);
    }
    public void PlayGame() {
        if (!GameObject.Find("Voice").GetComponent<AudioSource>().isPlaying)
        {
            message.SetActive(false);
            playGame.SetActive(true);
        }
    }

    public void PlayVoice() {
        GameObject.Find("Voice1").GetComponent<AudioSource>().Play();
    }

    public void QuestionAnswer() {
        if (!GameObject.Find("Voice1").GetComponent<AudioSource>().isPlaying)
        {
            answerMenu.SetActive(true);
            jiexibtn.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);

        }
    }
}
