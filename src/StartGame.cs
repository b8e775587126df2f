using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartGame : MonoBehaviour
{
    public Slider slider;
    public Button btn;
    public Text jiazai;
    float timer;
    bool start;
    // Start is called before the first frame update
    void Start()
    {
        // A click starts the loading; Update loads scene 1 once the slider is full.
        btn.onClick.AddListener(()=> 
        {
            start = true;
        });
        StartCoroutine(ChangeScale());
    }

    // Update is called once per frame
    void Update()
    {
        if (start)
        {
            timer += Time.deltaTime;
            if (timer >= 0.5f)
            {
                timer = 0;
                jiazai.text += ".";
            }
            // Dots cycle ".", "..", "..." then clear on the fourth.
            if (jiazai.text == "....")
            {
                jiazai.text = string.Empty;
            }
            // At 0.15 per second the slider reaches 1 from 0 in about 6.7 s.
            slider.value += Time.deltaTime * 0.15f;
            if (slider.value >= 1)
            {
                SceneManager.LoadScene(1);
            }

        }
    }

    IEnumerator ChangeScale()
    {
        while (true)
        {
            // Each DOScale lasts 1 s, matching the wait, so the button pulses between 1 and 1.18
            // without tweens overlapping.
            btn.transform.DOScale(1, 1);
            yield return new WaitForSeconds(1);
            btn.transform.DOScale(1.18f, 1);
            yield return new WaitForSeconds(1);
        }
    }
}
