/*
 * Runs the ascent scene through three timed runs. In the first, caught supply packages refill the
 * fuel bar until the parachute is reached. In the second, the fuel runs out and the distance falls
 * back to zero before ChangeState retries. In the third, held controls move the ship between its
 * bounds. MakeAscent builds and wires every object by hand, and each test advances time with Run
 * and checks the state at fixed moments.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AscentTests : GameTest
{
    BGMove bg;
    PlayerController ship;
    SupplyPackage supply;
    AudioSource voice2;

    // The ascent scene: the two voices, the scrolling backgrounds, the ship with its fuel bar and
    // the falling supply packages.
    void MakeAscent()
    {
        // Only the first voice is started here; voice2 is kept in a field because the first test
        // checks that it is playing after the tenth catch.
        Voice("Voice", 1).Play();
        Voice("Voice1", 1);
        voice2 = Voice("Voice2", 8);
        // One Image serves as the fuel bar for both the ship and BGMove, so a refill made through
        // one is seen by the other.
        Image bar = Make("fuel", null, typeof(Image), typeof(ProgressBar)).GetComponent<Image>();
        ship = Add<PlayerController>("player");
        Make("grabbed", ship.transform);
        ship.progressBar = bar;
        ship.fire = Make("fire").transform;
        ship.overMenu = Hidden("overMenu");
        // Right at 200, left at -200 and top at 2000 are the bounds where the third test expects
        // the ship to stop.
        ship.points = new[] { Make("right").transform, Make("left").transform, Make("top").transform };
        ship.points[0].localPosition = new Vector3(200, 0, 0);
        ship.points[1].localPosition = new Vector3(-200, 0, 0);
        ship.points[2].localPosition = new Vector3(0, 2000, 0);
        ship.transform.localPosition = new Vector3(0, -285, 0);
        supply = Add<SupplyPackage>("supply");
        supply.point = Make("bottom").transform;
        supply.point.localPosition = new Vector3(0, -600, 0);
        supply.package = Make("package").transform;
        supply.package1 = Make("package1").transform;
        bg = Add<BGMove>("BGMove");
        bg.player = ship.transform;
        bg.parachute = Make("parachute").transform;
        Make("canopy", bg.parachute);
        bg.distanceText = Add<Text>("distance");
        bg.distanceText.text = "0";
        bg.package = supply.gameObject;
        bg.BG = Make("BG").transform;
        bg.BG1 = Make("BG1").transform;
        bg.earth = Make("earth").transform;
        bg.point = Make("point").transform;
        bg.downPoint = Make("downPoint").transform;
        bg.failed = Hidden("failed");
        bg.progressBar = bar;
        bg.message = Make("message");
    }

    /// <summary>
    /// Tags the object as package and then delivers its contact to the ship; the parachute contact
    /// later on is sent without this tag.
    /// </summary>
    void Catch(Transform package)
    {
        package.gameObject.tag = "package";
        Enter(ship, package.gameObject);
    }

    [Fact]
    public void AscentCountsToTheParachuteWhileCaughtPackagesRefillTheFuel()
    {
        MakeAscent();
        // PlayGame is tried at 1.5 s, when it must be ignored, and again at 2.5 s, when it must
        // start the game and hide the message.
        Run(1.5f);
        bg.PlayGame();
        Assert.False(bg.startGame);
        Run(1);
        bg.PlayGame();
        Assert.True(bg.startGame);
        Assert.False(bg.message.activeSelf);

        // After 5 s of climbing, the distance is about 100 and the bar about half full, which is
        // roughly 20 units of distance and 0.1 of fuel per second.
        Run(5);
        Assert.InRange(BGMove.distance, 99, 101);
        Assert.InRange(ship.progressBar.fillAmount, 0.49f, 0.51f);
        Catch(supply.package);
        Assert.Equal(1, ship.progressBar.fillAmount);
        Assert.False(supply.package.gameObject.activeSelf);
        // Ten more 5 s climbs at 20 per second add 1000, so the counter reads 100 + 1000 = 1100;
        // each catch refills the bar before it can run dry.
        for (int i = 0; i < 10; i++)
        {
            Run(5);
            Catch(supply.package1);
        }
        Assert.True(voice2.isPlaying);
        Assert.False(supply.gameObject.activeSelf);
        Assert.Equal("1100", bg.distanceText.text);

        // Touching the parachute ends the climb: the menu shows, the parachute is reparented to
        // the ship and its canopy child is hidden.
        Enter(ship, bg.parachute.gameObject);
        Assert.True(ship.overMenu.activeSelf);
        Assert.Equal(ship.transform, bg.parachute.parent);
        Assert.False(bg.parachute.GetChild(0).gameObject.activeSelf);
        // AssembleRockets is ignored at first and loads build index 4 only after 4 more seconds
        // have run.
        bg.AssembleRockets();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(4);
        bg.AssembleRockets();
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void EmptyFuelFallsBackToTheFailurePanelAndChangeStateRetries()
    {
        MakeAscent();
        supply.package1.localPosition = new Vector3(0, 300, 0);
        Run(2.5f);
        bg.PlayGame();
        // With no catches, a full bar draining about 0.1 per second is empty some 10 s after the
        // start, which is when forward motion stops.
        Run(7);
        Assert.Equal(-217, supply.package1.localPosition.x);
        Run(3.5f);
        Assert.False(BGMove.moveForwoard);
        Assert.False(ship.transform.GetChild(0).gameObject.activeSelf);
        // From here the counter falls by 5 per second, from 197 to 192 in one second; 192 / 5 =
        // 38.4 s, so within 39 s it reaches 0 and the failure panel shows.
        Assert.Equal("197", bg.distanceText.text);
        Run(1);
        Assert.Equal("192", bg.distanceText.text);
        Run(39);
        Assert.Equal("0", bg.distanceText.text);
        Assert.True(bg.failed.activeSelf);
        Assert.False(supply.gameObject.activeSelf);

        // ChangeState hides the panel, refills the bar and restarts the count, which is back near
        // 20 after 1 s.
        bg.ChangeState();
        Assert.False(bg.failed.activeSelf);
        Assert.Equal(1, ship.progressBar.fillAmount);
        Run(1);
        Assert.InRange(BGMove.distance, 19, 21);
    }

    [Fact]
    public void HeldButtonsMoveTheShipAfterATenthOfASecondAndItStopsAtItsBounds()
    {
        LongPressLeft left = Add<LongPressLeft>("left");
        LongPressRight right = Add<LongPressRight>("right");
        MakeAscent();
        left.player = right.player = ship.transform;
        left.ClickDown();
        // One 0.05 s frame after the press, the ship has not moved yet; one second later it has
        // stopped at the left bound, -200.
        Run(Frame);
        Assert.Equal(0, ship.transform.localPosition.x);
        Run(1);
        Assert.Equal(-200, ship.transform.localPosition.x);
        left.ClickUp();
        right.ClickDown();
        Run(Frame);
        Assert.Equal(-200, ship.transform.localPosition.x);
        Run(2);
        Assert.Equal(200, ship.transform.localPosition.x);
        right.ClickExit();
        // Holding A moves the ship 15 in one 0.05 s frame, which is 300 per second, taking it from
        // 200 to 185.
        Input.SetKey(KeyCode.A, true);
        Run(Frame);
        Assert.Equal(185, ship.transform.localPosition.x);
        // Placed above the top bound, the ship is pulled back to y 2000 on the next frame.
        ship.transform.localPosition = new Vector3(0, 2500, 0);
        Run(Frame);
        Assert.Equal(2000, ship.transform.localPosition.y);
    }
}
