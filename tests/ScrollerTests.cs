/*
 * Checks BGMoveDown, which adds to the distance text and moves two backgrounds upward, sending
 * each back to startPos when it reaches point. Also checks ElasticForce, which freezes the ball on
 * its sixth bounce on di. About seven seconds later it shows the start menu with the player back
 * at startPoint, the clip playing and the animator off.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScrollerTests : GameTest
{
    [Fact]
    public void DescentCountsFiveASecondAndTheBackgroundsWrap()
    {
        BGMoveDown scroll = Add<BGMoveDown>("BGMoveDown");
        scroll.distanceText = Add<Text>("distance");
        scroll.distanceText.text = "3";
        scroll.BG = Make("BG").transform;
        scroll.BG1 = Make("BG1").transform;
        scroll.BG1.localPosition = new Vector3(0, -500, 0);
        scroll.point = Make("point").transform;
        scroll.point.localPosition = new Vector3(0, 500, 0);
        scroll.startPos = Make("startPos").transform;
        scroll.startPos.localPosition = new Vector3(0, -500, 0);
        // BG1 climbs 525 in 1.05 s, about 500 a second. BG, starting at 0, has reached point at
        // 500 and been sent back to -500.
        Run(1.05f);
        Assert.Equal(-500, scroll.BG.localPosition.y);
        Assert.Equal(25, scroll.BG1.localPosition.y);
        Run(1.05f);
        // The text grows by five each second: 3 plus ten over two seconds gives "13".
        Assert.Equal("13", scroll.distanceText.text);
        Assert.Equal(-475, scroll.BG1.localPosition.y);
    }

    [Fact]
    public void SixthBounceOnDiStopsThePhysicsThenTheClipPlaysAndTheStartMenuShows()
    {
        AudioSource voice = Voice("Voice", 0);
        ElasticForce bounce = Make("ball", null, typeof(Rigidbody2D), typeof(ElasticForce)).GetComponent<ElasticForce>();
        bounce.player = Make("player", null, typeof(Animator)).transform;
        bounce.startPoint = Make("startPoint").transform;
        bounce.startPoint.localPosition = new Vector3(-300, 0, 0);
        bounce.startGameMenu = Hidden("startGameMenu");
        bounce.clip = new AudioClip { length = 2 };
        Run(Frame);
        GameObject di = Make("di");
        for (int i = 0; i < 5; i++)
        {
            bounce.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(di));
            // Wall collisions neither count as bounces nor reset the count, since the sixth di hit
            // still stops the ball.
            bounce.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Make("wall")));
        }
        Run(8);
        Assert.True(bounce.GetComponent<Rigidbody2D>().simulated);
        Assert.False(bounce.startGameMenu.activeSelf);

        bounce.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(di));
        Assert.False(bounce.GetComponent<Rigidbody2D>().simulated);
        // The menu must appear between 6.9 and 7.1 s after the stop.
        Run(6.9f);
        Assert.False(bounce.startGameMenu.activeSelf);
        Run(0.2f);
        Assert.True(bounce.startGameMenu.activeSelf);
        Assert.Equal(-300, bounce.player.localPosition.x);
        Assert.Same(bounce.clip, voice.clip);
        Assert.True(voice.isPlaying);
        Assert.False(bounce.player.GetComponent<Animator>().enabled);
    }
}
