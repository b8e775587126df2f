/*
 * Checks StartGame's pulsing button, which is at scale 1.18 at 2.05 s and back to 1 at 3.05 s. A
 * click starts a loading text whose dots cycle, and a slider that fills until scene 1 loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests : GameTest
{
    [Fact]
    public void StartButtonPulsesAndAClickLoadsSceneOneOnceTheSliderIsFull()
    {
        StartGame startGame = Add<StartGame>("StartGame");
        startGame.btn = Add<Button>("StartButton");
        startGame.jiazai = Add<Text>("Loading");
        startGame.slider = Add<Slider>("Slider");
        Run(2.05f);
        Assert.Equal(1.18f, startGame.btn.transform.localScale.x, 3);
        Run(1);
        Assert.Equal(1f, startGame.btn.transform.localScale.x, 3);

        startGame.btn.onClick.Invoke();
        Run(0.5f);
        Assert.Equal(".", startGame.jiazai.text);
        Run(1);
        Assert.Equal("...", startGame.jiazai.text);
        Run(0.5f);
        Assert.Equal("", startGame.jiazai.text);
        // At 6.5 s after the click the slider is between 0.97 and 0.98 and scene 0 is still
        // active; 0.25 s later scene 1 has loaded.
        Run(4.5f);
        Assert.InRange(startGame.slider.value, 0.97f, 0.98f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(0.25f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
