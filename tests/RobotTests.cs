/*
 * Holds two arcade tests. The first bounces RobotMove's arm, toggles clearUpMenu and lowers the
 * claw four times. TriggerDetect grabs each RoundSelf by its child trigger, once after a miss on
 * point, and after the fourth grab shows successful, plays its clip and loads scene 6 after a
 * delay. The second swings GameController's rope and shoots the ball on a click. It then checks
 * that a hit on image brings the ball back to the rope and that point2 shows successful.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RobotTests : GameTest
{
    [Fact]
    public void ArmBouncesAndTheClawGrabsFourPiecesOrComesBackEmptyBeforeSceneSix()
    {
        AudioSource voice = Voice("Voice", 1);
        voice.Play();
        Transform canvas = Make("Canvas").transform;
        RobotMove arm = Add<RobotMove>("arm", canvas);
        arm.transform.localPosition = new Vector3(600, 0, 0);
        arm.clearUpMenu = Make("clearUpMenu");
        RectTransform rope = Make("rope", arm.transform, typeof(RectTransform)).GetComponent<RectTransform>();
        TriggerDetect claw = Make("claw", rope, typeof(BoxCollider), typeof(TriggerDetect)).GetComponent<TriggerDetect>();
        claw.clip = new AudioClip { length = 3 };
        claw.successful = Hidden("successful");
        RoundSelf[] pieces = new RoundSelf[4];
        for (int i = 0; i < 4; i++)
        {
            pieces[i] = Add<RoundSelf>("piece" + i);
            Make("trigger", pieces[i].transform);
            Hidden("piece" + i, canvas);
        }
        Run(0.5f);
        // ClearUpThings shows clearUpMenu on its first call and hides it on a second call made
        // half a second later.
        arm.ClearUpThings();
        Assert.True(arm.clearUpMenu.activeSelf);
        Run(0.5f);
        arm.ClearUpThings();
        Assert.False(arm.clearUpMenu.activeSelf);
        Run(0.5f);
        Assert.Equal(560, arm.transform.localPosition.x, 3);

        for (int i = 0; i < 4; i++)
        {
            // Each Claw call stops the arm's sideways motion and extends the rope until
            // offsetMax.y is 100, within half a second.
            arm.Claw();
            float x = arm.transform.localPosition.x;
            Run(0.5f);
            Assert.Equal(x, arm.transform.localPosition.x);
            Assert.Equal(100, rope.offsetMax.y, 3);
            if (i == 2)
            {
                // On the third pass the claw first touches point: its collider is off for under
                // 0.6 s, and Claw is called again before the real grab.
                Enter(claw, Make("point"));
                Assert.False(claw.GetComponent<BoxCollider>().enabled);
                Run(0.6f);
                Assert.True(claw.GetComponent<BoxCollider>().enabled);
                arm.Claw();
                Run(0.5f);
            }
            // Touching the piece's child grabs it: rotation stops and the piece is parented to the
            // claw. 0.6 s later it is hidden and the matching canvas piece appears.
            Enter(claw, pieces[i].transform.GetChild(0).gameObject);
            Assert.False(pieces[i].isRot);
            Assert.Equal(claw.transform, pieces[i].transform.parent);
            Assert.False(claw.successful.activeSelf);
            Run(0.6f);
            Assert.False(pieces[i].gameObject.activeSelf);
            Assert.True(canvas.Find("piece" + i).gameObject.activeSelf);
        }
        Assert.True(claw.successful.activeSelf);
        Assert.Same(claw.clip, voice.clip);
        // The first LoadScene call is too early and leaves scene 0; after three seconds it loads
        // scene 6.
        claw.LoadScene();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(3);
        claw.LoadScene();
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void RopeSwingsAndAClickShootsTheBallOnceUntilTheBoundaryOrAHitEndsIt()
    {
        Transform root = Make("game").transform;
        GameController rope = Add<GameController>("rope", root);
        Transform ball = Make("ball", rope.transform).transform;
        ball.localPosition = new Vector3(0, -100, 0);
        Make("line", ball);
        rope.ball = ball;
        TriggerDetection detection = ball.gameObject.AddComponent<TriggerDetection>();
        detection.ball = ball;
        detection.robe = rope.transform;
        detection.successful = Make("successful");
        detection.bianjie = Make("bianjie");
        Run(1);
        // After one second the rope has swung to 16 degrees, measured as the arcsine of its right
        // axis's y.
        Assert.Equal(16, System.Math.Asin(rope.transform.right.y) * 180 / System.Math.PI, 2);

        Input.SetMouseButton(0, true);
        Run(Frame);
        Input.SetMouseButton(0, false);
        // The click detaches the ball to the root, pushes it left with more than 19000 of force,
        // levels the rope and hides the line.
        Vector3 shot = ball.GetComponent<Rigidbody>().force;
        Assert.Equal(root, ball.parent);
        Assert.True(shot.x < -19000);
        Assert.Equal(1, rope.transform.right.x, 3);
        Assert.False(ball.GetChild(0).gameObject.activeSelf);
        // A second click while the ball is in flight adds no force.
        Input.SetMouseButton(0, true);
        Run(Frame);
        Input.SetMouseButton(0, false);
        Assert.Equal(shot.x, ball.GetComponent<Rigidbody>().force.x);

        // Hitting image removes the Rigidbody and puts the ball back on the rope at local y -100
        // with the line shown, ready for another shot.
        Enter(detection, Make("image"));
        Assert.Null(ball.GetComponent<Rigidbody>());
        Assert.Equal(rope.transform, ball.parent);
        Assert.Equal(-100, ball.localPosition.y, 3);
        Assert.True(ball.GetChild(0).gameObject.activeSelf);
        Input.SetMouseButton(0, true);
        Run(Frame);
        Input.SetMouseButton(0, false);
        Assert.NotNull(ball.GetComponent<Rigidbody>());

        // After point2 shows successful, a later return through image leaves the ball with no
        // Rigidbody and the line hidden even with the mouse held.
        Enter(detection, Make("point2"));
        Assert.True(detection.successful.activeSelf);
        Enter(detection, Make("image"));
        Input.SetMouseButton(0, true);
        Run(Frame);
        Assert.Null(ball.GetComponent<Rigidbody>());
        Assert.False(ball.GetChild(0).gameObject.activeSelf);
    }
}
