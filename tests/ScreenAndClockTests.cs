/*
 * Runs two small checks. Fenbianlv sets the canvas scaler to match width (0) on a 4:3 screen and
 * height (1) on 16:9. ElapsedTime keeps its static minute and second counting across scene loads.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenAndClockTests : GameTest
{
    [Theory]
    [InlineData(1024, 768, 0f)]
    [InlineData(1920, 1080, 1f)]
    public void CanvasMatchesWidthOnNarrowScreensAndHeightFromSixteenByNine(int width, int height, float match)
    {
        // 1024×768 gives about 1.33 units of width per unit of height, and 1920×1080 about 1.78.
        Screen.width = width;
        Screen.height = height;
        CanvasScaler scaler = Make("Canvas", null, typeof(CanvasScaler), typeof(Fenbianlv)).GetComponent<CanvasScaler>();
        scaler.matchWidthOrHeight = 0.5f;
        Run(Frame);
        Assert.Equal(match, scaler.matchWidthOrHeight);
    }

    [Fact]
    public void PlayClockRollsSecondsIntoMinutesAcrossASceneLoad()
    {
        ElapsedTime clock = Add<ElapsedTime>("ElapsedTime");
        Run(59);
        Assert.Equal(0, ElapsedTime.minute);
        Assert.Equal(59, ElapsedTime.second);
        SceneManager.LoadScene(1);
        Run(2);
        // The clock object still exists after the load, and 61 seconds read as one minute and one
        // second.
        Assert.True(clock);
        Assert.Equal(1, ElapsedTime.minute);
        Assert.Equal(1, ElapsedTime.second);

        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        // Holding A must write exactly "1\n1\n" to the console over the two frames.
        Input.SetKey(KeyCode.A, true);
        Run(Frame * 2);
        Console.SetOut(console);
        Assert.Equal("1\n1\n", output.ToString().Replace("\r", ""));

        SceneManager.LoadScene(0);
        Add<ElapsedTime>("ElapsedTime");
        Run(2);
        Assert.Equal(2, ElapsedTime.second);
    }
}
