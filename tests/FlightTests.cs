/*
 * Checks the flights to the Moon and to Mars, the deep space Hide and scene change, and the helper
 * named test that follows the mouse.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FlightTests : GameTest
{
    [Fact]
    public void FlightsShrinkToThePointThenShowTheMoonOrTheMarsStart()
    {
        AudioSource voice = Voice("Voice", 2);
        Transform point = Make("point").transform;
        point.localPosition = new Vector3(200, 100, 0);
        // Both ships share the point at x 200, and each sits under its own flight panel, which is
        // hidden when its flight ends.
        MoveMoon toMoon = Add<MoveMoon>("ship", Make("flight").transform);
        toMoon.point = point;
        toMoon.moon = Hidden("moon");
        MoveMars toMars = Add<MoveMars>("ship", Make("marsFlight").transform);
        toMars.point = point;
        toMars.player = Hidden("player", null, typeof(Animator));
        toMars.startMarsGame = Hidden("startMarsGame");
        // Both flights end between 2.9 s and 3.1 s: the Moon ship arrives at the point's x, and
        // the Mars ship shrinks to scale 0.3.
        Run(2.9f);
        Assert.False(toMoon.moon.activeSelf);
        Run(0.2f);
        Assert.Equal(200, toMoon.transform.position.x, 3);
        Assert.Equal(0.3f, toMars.transform.localScale.x, 3);
        Assert.True(toMoon.moon.activeSelf);
        Assert.False(toMoon.transform.parent.gameObject.activeSelf);
        Assert.True(voice.isPlaying);
        // The Mars player is shown with its Animator disabled, together with the start panel.
        Assert.True(toMars.player.activeSelf);
        Assert.False(toMars.player.GetComponent<Animator>().enabled);
        Assert.True(toMars.startMarsGame.activeSelf);
        Assert.False(toMars.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void HideHidesEveryStoneAndHoleAndLoadSceneGoesToSeven()
    {
        MoveDeepSpace deepSpace = Add<MoveDeepSpace>("moveDeepSpace");
        deepSpace.stones = new[] { Make("stone0").transform, Make("stone1").transform };
        deepSpace.holes = new[] { Make("hole0").transform };
        Run(Frame);
        // Hide covers both arrays, hiding every stone and every hole.
        deepSpace.Hide();
        Assert.False(deepSpace.stones[1].gameObject.activeSelf);
        Assert.False(deepSpace.holes[0].gameObject.activeSelf);
        deepSpace.LoadScene();
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void DebugHelperFollowsTheMouseWhileHeldAndGoesBackWhenReleased()
    {
        test follower = Add<test>("follower", Make("parent").transform);
        // With the parent at x 100, the follower starts at world x 105.
        follower.transform.parent.localPosition = new Vector3(100, 0, 0);
        follower.transform.localPosition = new Vector3(5, 5, 0);
        Run(Frame);
        // While button 0 is held, the follower sits at the mouse, world x 300; once the button is
        // released, it returns to its local x of 5.
        Input.mousePosition = new Vector3(300, 200, 0);
        Input.SetMouseButton(0, true);
        Run(Frame);
        Assert.Equal(300, follower.transform.position.x, 3);
        Input.SetMouseButton(0, false);
        Run(Frame);
        Assert.Equal(5, follower.transform.localPosition.x, 3);
    }
}
