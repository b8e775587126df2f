/*
 * Holds two tests of the orbit stage. The first checks that Round and Round1 circle point, and
 * that ChangePathWay works only inside the zone of the last entered trigger (guidao2, then
 * guidao3) and otherwise flashes failed. It then checks that BianGui and DuiJie follow in order.
 * The second tilts the device to steer ButtJoint between its two limit points, checks the failure
 * and reset, then docks and waits for scene 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OrbitTests : GameTest
{
    [Fact]
    public void ChangePathWayGoesToOrbitTwoInItsZoneThenToOrbitThreeWithSuccess()
    {
        Voice("Voice1", 1);
        AudioSource voice2 = Voice("Voice2", 2);
        Round ship = Make("ship", null, typeof(Image), typeof(BoxCollider), typeof(Round)).GetComponent<Round>();
        ship.transform.localPosition = new Vector3(100, 0, 0);
        ship.point = Make("earth").transform;
        Transform path = Make("guidao2path").transform;
        for (int i = 0; i < 3; i++)
        {
            Make("step" + i, path).transform.localPosition = new Vector3(0, 200 + 50 * i, 0);
        }
        ship.guidao = new[] { path };
        ship.failed = Hidden("failed");
        ship.successful = Hidden("successful");
        ship.boom = Hidden("boom");
        ship.panel = Make("panel");
        ship.biangui = Make("biangui");
        ship.duijie = Hidden("duijie");
        Round1 moon = Add<Round1>("moon");
        moon.point = ship.point;
        moon.transform.localPosition = new Vector3(0, -80, 0);
        Run(1);
        // After one second the ship is still 100 from point, its start radius, but has moved round
        // so y is above 30, while its right axis still points along x.
        Assert.Equal(100, ship.transform.position.magnitude, 3);
        Assert.True(ship.transform.position.y > 30);
        Assert.Equal(1, ship.transform.right.x, 3);
        Assert.Equal(80, moon.transform.position.magnitude, 3);
        Assert.True(moon.transform.position.x > 5);

        ship.ChangePathWay();
        Assert.True(ship.failed.activeSelf);
        Assert.Equal(0, ship.GetComponent<Image>().color.a);
        Assert.False(ship.GetComponent<BoxCollider>().enabled);
        // The failure state lasts about half a second: by 0.55 s the sign is hidden and the image
        // alpha and collider are back.
        Run(0.55f);
        Assert.False(ship.failed.activeSelf);
        Assert.Equal(1, ship.GetComponent<Image>().color.a);
        Assert.True(ship.GetComponent<BoxCollider>().enabled);

        Enter(ship, Make("guidao2"));
        ship.ChangePathWay();
        Assert.False(ship.failed.activeSelf);
        Run(1);
        // The path steps sit at y 200, 250 and 300, and after one second the ship is on the middle
        // one.
        Assert.Equal(250, ship.transform.position.y, 3);
        Enter(ship, Make("guidao3"));
        ship.ChangePathWay();
        Assert.True(ship.successful.activeSelf);
        Assert.True(voice2.isPlaying);
        Run(1);
        Assert.Equal(250, ship.transform.position.magnitude, 3);
        Assert.True(ship.transform.position.x < -30);

        // The first DuiJie call, made right after BianGui, changes nothing; only the one made 1.1
        // s later hides biangui and shows duijie.
        ship.BianGui();
        Assert.False(ship.panel.activeSelf);
        ship.DuiJie();
        Assert.False(ship.duijie.activeSelf);
        Run(1.1f);
        ship.DuiJie();
        Assert.False(ship.biangui.activeSelf);
        Assert.True(ship.duijie.activeSelf);
    }

    [Fact]
    public void TiltSteersTheDriftingShipAMissGoesBackAndDockingLoadsSceneFive()
    {
        AudioSource voice3 = Voice("Voice3", 1);
        ButtJoint ship = Add<ButtJoint>("ship");
        ship.transform.localPosition = new Vector3(300, 0, 0);
        ship.points = new[] { Make("top").transform, Make("bottom").transform };
        ship.points[0].localPosition = new Vector3(0, 5, 0);
        ship.points[1].localPosition = new Vector3(0, -5, 0);
        ship.failed = Hidden("failed");
        ship.successful = Hidden("successful");
        ship.chahua = Hidden("chahua");
        ship.player = Make("player").transform;
        ship.point = Make("point").transform;
        ship.point.localPosition = new Vector3(900, 100, 0);
        // With tilt y 1 the ship drifts right 20 a second (300 to 320) and climbs to the top
        // point's y of 5, where it stops.
        Input.acceleration = new Vector3(0, 1, 0);
        Run(1);
        Assert.Equal(320, ship.transform.localPosition.x, 3);
        Assert.Equal(5, ship.transform.localPosition.y, 3);
        Input.acceleration = new Vector3(0, -2, 0);
        Run(1.5f);
        Assert.Equal(-5, ship.transform.localPosition.y, 3);
        Assert.False(ship.failed.activeSelf);
        // Failed appears only between 1.5 and 1.8 s after the tilt flips to the bottom limit; two
        // seconds later it is hidden again and x is back between 300 and 320.
        Run(0.3f);
        Assert.True(ship.failed.activeSelf);
        Run(2);
        Assert.False(ship.failed.activeSelf);
        Assert.InRange(ship.transform.localPosition.x, 300, 320);

        GameObject one = Make("one");
        Enter(ship, one);
        Assert.Equal(ship.transform, one.transform.parent);
        // Docking parents the touched object to the ship at local x -75.5, shows successful and
        // stops the drift.
        Assert.Equal(-75.5f, one.transform.localPosition.x);
        Assert.True(ship.successful.activeSelf);
        float x = ship.transform.localPosition.x;
        Run(0.5f);
        Assert.Equal(x, ship.transform.localPosition.x);
        // LoadScene is ignored within the first half second after docking. A later call shows
        // chahua and moves player to point's x of 900 with a turn within 3.55 s, and scene 5 loads
        // half a second after that.
        ship.LoadScene();
        Assert.False(ship.chahua.activeSelf);
        Run(0.55f);
        ship.LoadScene();
        Assert.True(ship.chahua.activeSelf);
        Run(3.55f);
        Assert.Equal(900, ship.player.position.x, 3);
        Assert.True(ship.player.right.y != 0);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(0.5f);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }
}
