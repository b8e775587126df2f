/*
 * Covers the moon and Mars parts of the running scene. MakeRun builds one set of objects for both
 * tests: PlayerMove, FloorMove and MarsFloorMove with their floors and blocks, the stones, holes,
 * menus and buttons, and the TimeCount countdown. Hit sends a named collision to the player, which
 * is how each test drives pickups, holes, stones and landings. The static flags and speeds on
 * FloorMove and MarsFloorMove are read directly to check when the floors move and how fast.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>
    /// Filled by MakeRun, which each test calls first, since Hit and the assertions rely on these.
    /// </summary>
    PlayerMove player;
    FloorMove moon;
    MarsFloorMove mars;
    TimeCount count;
    AudioSource voice;

    // The moon and Mars runs of scene 6: the player, both floors with their blocks, the buttons,
    // the panels and the countdown.
    void MakeRun()
    {
        voice = Voice("Voice", 2);
        Voice("BGMusic", 60);
        Make("playerStartPoint").transform.localPosition = new Vector3(-400, 0, 0);
        player = Make("player", null, typeof(Animator), typeof(Rigidbody2D), typeof(CapsuleCollider2D), typeof(PlayerMove)).GetComponent<PlayerMove>();
        moon = Add<FloorMove>("FloorMove");
        // Floor 1 starts 1000 to the right of floor 0, and PlayAngin later puts it back there.
        moon.floors = new[] { Make("floor0").transform, Make("floor1").transform };
        moon.floors[1].localPosition = new Vector3(1000, 0, 0);
        moon.point = Make("point").transform;
        moon.point.localPosition = new Vector3(-2000, 0, 0);
        mars = Add<MarsFloorMove>("MarsFloorMove");
        mars.point = Make("marsPoint").transform;
        mars.point.localPosition = new Vector3(-80, 0, 0);
        mars.floors = new Transform[3];
        Sprite ground = new Sprite();
        for (int i = 0; i < 3; i++)
        {
            // All Mars floors share one ground sprite, and each block gets its own collider offset
            // (j, i).
            mars.floors[i] = Make("mars" + i, null, typeof(Image)).transform;
            mars.floors[i].GetComponent<Image>().sprite = ground;
            for (int j = 0; j < 5; j++)
            {
                Transform block = Make("block" + j, mars.floors[i], typeof(Image), typeof(BoxCollider2D)).transform;
                block.GetComponent<Image>().sprite = new Sprite();
                block.GetComponent<BoxCollider2D>().offset = new Vector2(j, i);
            }
        }
        mars.floors[1].localPosition = new Vector3(80, 0, 0);
        // The floors switch to these sprites a few seconds into the Mars run.
        mars.changeSprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        // The player's floor list holds the two moon floors followed by Mars floors 1, 0 and 2, in
        // that order.
        player.floors = new[] { moon.floors[0], moon.floors[1], mars.floors[1], mars.floors[0], mars.floors[2] };
        player.timeText = Add<Text>("timeText");
        player.slider = Add<Image>("slider");
        player.slider.fillAmount = 0;
        player.playerSubstitute = Make("substitute", moon.floors[1], typeof(Rigidbody2D)).transform;
        player.playerSubstitute1 = Make("substitute1", mars.floors[1], typeof(Rigidbody2D)).transform;
        player.startGame = Hidden("startGame").transform;
        player.gameMenu = Make("gameMenu");
        moon.hai = player.hai = Make("hai");
        moon.smallStone = player.smallStone = Hidden("smallStone").transform;
        moon.middleStone = player.middleStone = Hidden("middleStone").transform;
        moon.bigStone = player.bigStone = Make("bigStone").transform;
        player.holes = new[] { Hidden("hole0").transform, Hidden("hole1").transform, Hidden("hole2").transform, Hidden("hole3").transform };
        // Both clips last two seconds; the 2.1 s waits before StartGame and MoveToMars take effect
        // are just past this length.
        player.clip = new[] { new AudioClip { length = 2 }, new AudioClip { length = 2 } };
        player.jump = Add<Button>("jump");
        player.speedCut = Add<Button>("speedCut");
        player.jump1 = Add<Button>("jump1");
        player.speedCut1 = Add<Button>("speedCut1");
        // These fields are set by reflection, so each name must match a public field of
        // PlayerMove; an unknown name makes GetField return null and SetValue throw.
        foreach (string name in new[] { "failedMenu", "successfulMenu", "addHoleMenu", "moveMars", "getLost", "crashHole", "moveDeepSpace" })
        {
            typeof(PlayerMove).GetField(name).SetValue(player, Hidden(name));
        }
        player.marsProbe = Make("marsProbe").transform;
        player.movePoint = Make("movePoint").transform;
        player.movePoint.localPosition = new Vector3(0, 500, 0);
        count = Make("timeCount", null, typeof(Text), typeof(TimeCount)).GetComponent<TimeCount>();
        count.closePanel = Make("closePanel");
        count.jump = player.jump1;
        count.speedCut = player.speedCut1;
        count.player = player.gameObject;
        player.timeCount = count.gameObject;
    }

    void Hit(string name)
    {
        // Each call creates a new object with the given name and delivers it to the player's
        // OnCollisionEnter2D as the other side of the collision.
        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Make(name)));
    }

    [Fact]
    public void MoonRunCountsDownJumpsOnceFailsInAHoleAndTheTenthPickupSucceeds()
    {
        MakeRun();
        SpeedCut cut = Add<SpeedCut>("cut");
        cut.smallStone = player.smallStone;
        cut.bigStone = player.bigStone;
        voice.Play();
        Run(1);
        // StartPoint is ignored during the first second. After 2.1 s it works, hiding gameMenu and
        // putting the player at playerStartPoint's x of -400.
        player.StartPoint();
        Assert.True(player.gameMenu.activeSelf);
        Run(1.1f);
        player.StartPoint();
        Assert.False(player.gameMenu.activeSelf);
        Assert.Equal(-400, player.transform.localPosition.x);
        // The countdown shows "1" at 2.5 s with the floors still stopped; by 3.1 s FloorMove.move
        // is on and jump is enabled.
        Run(2.5f);
        Assert.False(FloorMove.move);
        Assert.Equal("1", player.timeText.text);
        Run(0.6f);
        Assert.True(FloorMove.move);
        Assert.True(player.jump.enabled);
        float x = moon.floors[0].localPosition.x;
        Run(0.5f);
        // The floors move 120 in half a second, which is 240 units a second.
        Assert.Equal(x - 120, moon.floors[0].localPosition.x);

        // A second jump in the air adds nothing: force stays 800 until a landing on floor allows
        // one more jump, making 1600.
        player.Jump();
        player.Jump();
        Assert.Equal(800, player.GetComponent<Rigidbody2D>().force.y);
        Hit("floor");
        player.Jump();
        Assert.Equal(1600, player.GetComponent<Rigidbody2D>().force.y);

        // Falling in a hole hides the player and shows failedMenu and the substitute; PlayAngin
        // brings the player back and resets floor 1 to 1000.
        Hit("hole");
        Assert.False(player.gameObject.activeSelf);
        Assert.True(player.failedMenu.activeSelf);
        Assert.True(player.playerSubstitute.gameObject.activeSelf);
        player.PlayAngin();
        Assert.True(player.gameObject.activeSelf);
        Assert.Equal(1000, moon.floors[1].localPosition.x);
        Run(3.1f);
        // Of ten hai pickups, the seventh opens addHoleMenu with the first clip and the tenth
        // shows successfulMenu. StartGame on that menu is ignored at once and works after 2.1 s,
        // showing hole 1.
        for (int i = 1; i <= 10; i++)
        {
            Hit("hai");
            Assert.Equal(i == 7, player.addHoleMenu.activeSelf);
            if (i == 7)
            {
                Assert.Same(player.clip[0], voice.clip);
                player.StartGame();
                Assert.False(player.holes[1].gameObject.activeSelf);
                Run(2.1f);
                player.StartGame();
                Assert.True(player.holes[1].gameObject.activeSelf);
                Assert.False(player.addHoleMenu.activeSelf);
            }
            Assert.Equal(i == 10, player.successfulMenu.activeSelf);
        }
        // MoveToMars is likewise ignored at first; after 2.1 s it shows moveMars and hides the
        // player.
        player.MoveToMars();
        Assert.True(player.gameObject.activeSelf);
        Run(2.1f);
        player.MoveToMars();
        Assert.True(player.moveMars.activeSelf);
        Assert.False(player.gameObject.activeSelf);

        // Holding SpeedCut halves FloorMove.floorSpeed from 12 to 6 within 0.2 s and shows
        // smallStone; releasing it restores 12.
        cut.ClickDown();
        Run(0.2f);
        Assert.Equal(6, FloorMove.floorSpeed);
        Assert.True(cut.smallStone.gameObject.activeSelf);
        cut.ClickUp();
        Assert.Equal(12, FloorMove.floorSpeed);
    }

    [Fact]
    public void MarsRunSwapsSpritesResetsAfterAStoneOrAHoleAndEndsWithTheProbe()
    {
        MakeRun();
        MarsSpeedCut cut = Add<MarsSpeedCut>("marsCut");
        Run(Frame);
        // Records block 1's collider offset and floor 1's sprite before the run, so the later
        // resets can be checked against them.
        Vector2 offset1 = mars.floors[1].GetChild(1).GetComponent<BoxCollider2D>().offset;
        Sprite sprite = mars.floors[1].GetComponent<Image>().sprite;
        // StartGame hides closePanel and starts the countdown; 3.05 s later the floors move and
        // the countdown object is hidden.
        count.StartGame();
        Assert.False(count.closePanel.activeSelf);
        Run(3.05f);
        Assert.True(MarsFloorMove.moveFloor);
        Assert.False(count.gameObject.activeSelf);
        // Four seconds into the run, floors 1 and 2 have switched to the first change sprite.
        Run(4);
        Assert.Same(mars.changeSprites[0], mars.floors[1].GetComponent<Image>().sprite);
        Assert.Same(mars.changeSprites[0], mars.floors[2].GetComponent<Image>().sprite);

        // A stone stops the floors and shows getLost for about two seconds. Then floor 1 is back
        // at 80 with its original offset and sprite, and the countdown restarts at "3".
        Hit("marsstone");
        Assert.False(MarsFloorMove.moveFloor);
        Assert.True(player.getLost.activeSelf);
        Run(2.05f);
        Assert.False(player.getLost.activeSelf);
        Assert.Equal(80, mars.floors[1].localPosition.x);
        Assert.Equal(offset1.x, mars.floors[1].GetChild(1).GetComponent<BoxCollider2D>().offset.x);
        Assert.Same(sprite, mars.floors[1].GetComponent<Image>().sprite);
        Assert.Equal("3", count.GetComponent<Text>().text);
        Run(3.05f);
        Assert.True(MarsFloorMove.moveFloor);
        Run(4);
        Assert.Same(mars.changeSprites[0], mars.floors[2].GetComponent<Image>().sprite);

        // A Mars hole hides the player behind crashHole; CrashHole brings the player back,
        // restores offsets and sprites and parks playerSubstitute1 on floor 1.
        Hit("marshole");
        Assert.False(player.gameObject.activeSelf);
        Assert.True(player.crashHole.activeSelf);
        player.CrashHole();
        Assert.True(player.gameObject.activeSelf);
        Assert.Equal(offset1.x, mars.floors[1].GetChild(1).GetComponent<BoxCollider2D>().offset.x);
        Assert.Equal(mars.floors[1], player.playerSubstitute1.parent);
        Assert.Same(sprite, mars.floors[2].GetComponent<Image>().sprite);
        // After the countdown and 5.5 s of running, MarsFloorMove.moveCount has reached 7.
        Run(3.05f + 5.5f);
        Assert.Equal(7, MarsFloorMove.moveCount);
        // Staying on a marsfloor stops the floors, and within 1.05 s marsProbe rises to
        // movePoint's y of 500 and moveDeepSpace shows.
        player.gameObject.SendMessage("OnCollisionStay2D", new Collision2D(Make("marsfloor")));
        Assert.False(MarsFloorMove.moveFloor);
        Run(1.05f);
        Assert.Equal(500, player.marsProbe.position.y, 3);
        Assert.True(player.moveDeepSpace.activeSelf);

        // MarsSpeedCut lowers marsFloorSpeed from 8 to 5 while held and restores 8 on release.
        cut.ClickDown();
        Run(0.2f);
        Assert.Equal(5, MarsFloorMove.marsFloorSpeed);
        cut.ClickUp();
        Assert.Equal(8, MarsFloorMove.marsFloorSpeed);
    }
}
