/*
 * Drives ChangeMessage through its whole intro on a simulated clock: the frame images under pannel
 * play one after another, then pannel closes and letter opens, then the message object appears and
 * types out its body. The assertions set the times by which each stage must have happened. They
 * also check that a tap on the message loads scene 2 only once the text is complete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class IntroTests : GameTest
{
    [Fact]
    public void FramesRunThenTheLetterOpensAndTheMessageTypesOutBeforeATapLoadsSceneTwo()
    {
        ChangeMessage intro = Add<ChangeMessage>("intro");
        intro.point = Make("point").transform;
        intro.point.localPosition = new Vector3(100, 50, 0);
        intro.pannel = Make("pannel");
        intro.dongtaiAni = new Image[8];
        for (int i = 0; i < 8; i++)
        {
            intro.dongtaiAni[i] = Add<Image>("frame" + i, intro.pannel.transform);
            Make("piece", intro.dongtaiAni[i].transform);
        }
        intro.letter = Hidden("letter").transform;
        intro.message = Make("message", null, typeof(Button));
        Text sender = Add<Text>("sender", intro.message.transform);
        Text body = Add<Text>("body", intro.message.transform);
        sender.text = "宇航局：";
        body.text = "请到发射场报到，乘坐火箭前往月球、火星与深空，为人类寻找新的家园。";
        intro.message.SetActive(false);

        // Both texts read empty at 1.6 s even though they were filled above, so the component
        // clears them before typing.
        Run(1.6f);
        Assert.Equal("", sender.text + body.text);
        // The piece inside frame 0 must sit at x 100, the position given to point.
        Assert.Equal(100f, intro.dongtaiAni[0].transform.GetChild(0).position.x, 3);
        Run(1.5f);
        Assert.False(intro.dongtaiAni[0].gameObject.activeSelf);
        Assert.True(intro.dongtaiAni[1].gameObject.activeSelf);
        Run(18);
        Assert.False(intro.pannel.activeSelf);
        Assert.True(intro.letter.gameObject.activeSelf);
        Run(4);
        Assert.False(intro.letter.gameObject.activeSelf);
        Assert.True(intro.message.activeSelf);

        Assert.Equal("宇航局：", sender.text);
        Assert.StartsWith("请到", body.text);
        // A tap while the body is still typing must leave scene 0 active.
        intro.message.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(3);
        Assert.Equal("请到发射场报到，乘坐火箭前往月球、火星与深空，为人类寻找新的家园。", body.text);
        intro.message.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}
