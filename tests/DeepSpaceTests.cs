/*
 * Covers the asteroid run, the black hole and the ending screen. MakeAsteroidRun places the ship
 * under a canvas with one falling stone, two scrolling backgrounds, bounds at x -300 and 300, and
 * a hidden black hole at y 400. The tests then run time and check the stone's sprites and collider
 * sizes, the hit that stops the run, the 30 s countdown into the black hole, and, in EndingTests,
 * the rank text picked from the minutes played.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DeepSpaceTests : GameTest
{
    AirShipController ship;
    FallingStone stone;
    DeepSpaceBG bg;
    StoneSprites sprites;

    void MakeAsteroidRun()
    {
        Transform canvas = Make("Canvas").transform;
        sprites = Add<StoneSprites>("stoneSprites");
        // Four distinct sprites, so each one seen maps to its own index in StoneSprites.stoneList.
        sprites.stone = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        bg = Add<DeepSpaceBG>("bg");
        bg.bg = new[] { Make("bg0").transform, Make("bg1").transform };
        bg.point = Make("bgPoint").transform;
        bg.point.localPosition = new Vector3(0, -1000, 0);
        ship = Add<AirShipController>("ship", canvas);
        ship.creatStonePoint = Make("stones").transform;
        stone = Make("fallingStone", ship.creatStonePoint, typeof(Image), typeof(CircleCollider2D), typeof(FallingStone)).GetComponent<FallingStone>();
        stone.transform.localPosition = new Vector3(0, 100, 0);
        stone.speed = 20;
        stone.point = Make("bottom").transform;
        stone.point.localPosition = new Vector3(0, -100, 0);
        ship.failedMenu = Hidden("failedMenu");
        ship.timeText = Add<Text>("time", Make("timer").transform);
        ship.blackHole = Make("blackHole").transform;
        ship.blackHole.localPosition = new Vector3(0, 400, 0);
        Make("swirl", ship.blackHole);
        ship.blackHole.gameObject.SetActive(false);
        ship.leftPoint = Make("left").transform;
        ship.leftPoint.localPosition = new Vector3(-300, 0, 0);
        ship.rightPoint = Make("right").transform;
        ship.rightPoint.localPosition = new Vector3(300, 0, 0);
        ship.newEarth = Hidden("newEarth");
        ship.blackHoleBtn = Make("blackHoleBtn");
    }

    [Fact]
    public void StonesFallFromTwoSecondsWithAnyOfTheFourSpritesUntilAHitStopsThem()
    {
        MakeAsteroidRun();
        // A fixed seed gives the same sprite sequence on every run.
        Random.InitState(7);
        Run(1.9f);
        // At 1.9 s the stone has not moved yet, while the first background is already at -380,
        // which is 200 per second.
        Assert.Equal(100, stone.transform.localPosition.y);
        Assert.Equal(-380, bg.bg[0].localPosition.y);
        HashSet<Sprite> seen = new HashSet<Sprite>();
        // 400 frames of 0.05 s make 20 s; each time the stone is back at its start with a sprite,
        // the collider must match that sprite, with radius 34, 28, 23 or 34 by index and an offset
        // of 6 only for index 2.
        for (int i = 0; i < 400; i++)
        {
            Engine.Frame(Frame);
            Sprite sprite = stone.GetComponent<Image>().sprite;
            if (stone.transform.localPosition.y == 100 && sprite != null)
            {
                seen.Add(sprite);
                int index = StoneSprites.stoneList.IndexOf(sprite);
                Assert.Equal(new[] { 34f, 28f, 23f, 34f }[index], stone.GetComponent<CircleCollider2D>().radius);
                Assert.Equal(index == 2 ? 6 : 0, stone.GetComponent<CircleCollider2D>().offset.y);
            }
        }
        Assert.Equal(4, seen.Count);

        // Placed past the right bound at x 400, the ship is back at 300 half a second after the
        // hit; the hit also shows the failure menu, stops the stone and stops the background.
        ship.transform.localPosition = new Vector3(400, 0, 0);
        ship.gameObject.SendMessage("OnTriggerEnter2D", stone.GetComponent<Collider2D>());
        Run(0.5f);
        Assert.Equal(300, ship.transform.localPosition.x);
        Assert.True(ship.failedMenu.activeSelf);
        Assert.Equal(0, stone.speed);
        Assert.False(DeepSpaceBG.startMove);
        // LoadScene goes to build index 7, after which the background may move again.
        ship.LoadScene();
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
        Assert.True(DeepSpaceBG.startMove);
    }

    [Fact]
    public void ThirtySecondsSurvivedTakeTheShipIntoTheBlackHoleAndShowTheNewEarth()
    {
        MakeAsteroidRun();
        // The countdown starts from 30: at 23.05 s, 30 - 23.05 = 6.95, which shows as 07.
        Run(23.05f);
        Assert.Equal("07", ship.timeText.text);
        // At 30.05 s the timer and the stone spawner are hidden and the black hole shows, with its
        // swirl reparented to the Canvas.
        Run(7);
        Assert.Equal("00", ship.timeText.text);
        Assert.False(ship.timeText.transform.parent.gameObject.activeSelf);
        Assert.False(ship.creatStonePoint.gameObject.activeSelf);
        Assert.True(ship.blackHole.gameObject.activeSelf);
        Assert.Equal("Canvas", GameObject.Find("swirl").transform.parent.name);
        // About 3 s later the ship sits at the black hole's y of 400 with scale 0, and the new
        // Earth replaces the hole and its button.
        Run(3.05f);
        Assert.Equal(400, ship.transform.position.y, 3);
        Assert.Equal(0, ship.transform.localScale.x);
        Assert.False(ship.blackHole.gameObject.activeSelf);
        Assert.False(ship.blackHoleBtn.activeSelf);
        Assert.True(ship.newEarth.activeSelf);
    }
}

public class EndingTests : GameTest
{
    /// <summary>
    /// Hours and seconds are fixed, so only the minutes decide the rank text; the cases fall on
    /// either side of 10 and at 15, 20 and 25.
    /// </summary>
    [Theory]
    [InlineData(0, "王者探险家")]
    [InlineData(9, "钻石探险家")]
    [InlineData(10, "铂金探险家")]
    [InlineData(15, "黄金探险家")]
    [InlineData(20, "白银探险家")]
    [InlineData(25, "青铜探险家")]
    public void EndButtonShowsAfterTheFlightAndOverGameRanksByMinutes(int minutes, string rank)
    {
        // Starting in scene 7 makes the final LoadScene's move to build index 0 observable.
        SceneManager.LoadScene(7);
        FindNewEarth ending = Add<FindNewEarth>("ending");
        ending.people = Make("people").transform;
        ending.point = Make("point").transform;
        ending.endBtn = Hidden("endBtn");
        ending.hour = Add<Text>("hour");
        ending.minute = Add<Text>("minute");
        ending.second = Add<Text>("second");
        ending.chenghao = Add<Text>("chenghao");
        ending.paiming = Add<Text>("paiming");
        // The end button shows between 2.9 s and 3.1 s, by which time the people have been scaled
        // to 0.
        Run(2.9f);
        Assert.False(ending.endBtn.activeSelf);
        Run(0.2f);
        Assert.True(ending.endBtn.activeSelf);
        Assert.Equal(0, ending.people.localScale.x);

        ElapsedTime.hour = 1;
        ElapsedTime.minute = minutes;
        ElapsedTime.second = 42;
        // OverGame writes the hour, minute and second, each with its unit suffix, and puts the
        // rank into chenghao.
        ending.OverGame();
        Assert.Equal("1时", ending.hour.text);
        Assert.Equal(minutes + "分", ending.minute.text);
        Assert.Equal("42秒", ending.second.text);
        Assert.Equal(rank, ending.chenghao.text);
        ending.QuitGame();
        Assert.True(Application.quitRequested);
        ending.LoadScene();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
