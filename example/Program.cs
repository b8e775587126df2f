/*
 * Builds the start screen's objects by hand, with StartGame's btn, jiazai and slider fields wired
 * to a button, a text and a slider under a canvas that also carries a CanvasScaler and Fenbianlv.
 * It then runs the stub engine in 0.05 s frames and prints the screen size, the scaler's match
 * value and the button's scale. After that it invokes the button's click and keeps running frames
 * until the active scene's build index is no longer 0, printing the jiazai text and slider value
 * once per second. It ends by printing the time taken and ElapsedTime's minute and second.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part for the start screen (scene 0): makes its objects as the scene would, runs
/// frames, clicks start and runs until scene 1 is asked for.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasScaler), typeof(Fenbianlv));
        new GameObject("ElapsedTime", typeof(ElapsedTime));

        StartGame startGame = new GameObject("StartGame", typeof(RectTransform)).AddComponent<StartGame>();
        startGame.transform.SetParent(canvas.transform);
        startGame.btn = new GameObject("StartButton", typeof(RectTransform), typeof(Button)).GetComponent<Button>();
        startGame.jiazai = new GameObject("Loading", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        startGame.slider = new GameObject("Slider", typeof(RectTransform), typeof(Slider)).GetComponent<Slider>();
        startGame.btn.transform.SetParent(canvas.transform);
        startGame.jiazai.transform.SetParent(canvas.transform);
        startGame.slider.transform.SetParent(canvas.transform);

        const float frame = 0.05f;
        // Run rounds 1.5 / 0.05 to 30 frames, so Time.time is about 1.5 at the first prints; the
        // objects made above wake, and then Start, in the first of them.
        Engine.Run(1.5f, frame);
        Console.WriteLine("Screen " + Screen.width + "x" + Screen.height + ", canvas matches " + canvas.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Console.WriteLine("Start button pulses, scale " + startGame.btn.transform.localScale.x.ToString("F2"));

        startGame.btn.onClick.Invoke();
        Console.WriteLine("Start clicked");
        float clicked = Time.time;
        int seconds = 0;
        while (SceneManager.GetActiveScene().buildIndex == 0)
        {
            Engine.Frame(frame);
            // With seconds at 0, the first print comes at the first frame at least 1 s after the
            // click, then at 2 s and so on. The scene test stops a print on the frame that changed
            // the scene.
            if (Time.time - clicked >= seconds + 1 && SceneManager.GetActiveScene().buildIndex == 0)
            {
                seconds++;
                Console.WriteLine("Loading text \"" + startGame.jiazai.text + "\", slider " + startGame.slider.value.ToString("F2"));
            }
        }
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().buildIndex + " asked for " + (Time.time - clicked).ToString("F2") + " s after the click; play clock " + ElapsedTime.minute + " min " + ElapsedTime.second + " s");
    }
}
