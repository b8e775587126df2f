/*
 * Times the briefing: the message appears after the background shake, and the PlayGame and
 * QuestionAnswer buttons do nothing while their voice is still playing.
 */
using UnityEngine;
using Xunit;

public class BriefingTests : GameTest
{
    [Fact]
    public void MessageShowsAfterTheShakeAndTheButtonsWaitForTheirVoice()
    {
        AudioSource voice = Voice("Voice", 3);
        AudioSource voice1 = Voice("Voice1", 2);
        ShakeBG shake = Add<ShakeBG>("BG");
        Make("picture", shake.transform);
        GameObject intro = Make("intro", shake.transform);
        shake.message = Hidden("message");
        shake.playGame = Hidden("playGame");
        shake.answerMenu = Hidden("answerMenu");
        shake.jiexibtn = Hidden("jiexibtn");
        voice.Play();
        Run(1.4f);
        Assert.False(shake.message.activeSelf);
        Run(0.2f);
        Assert.True(shake.message.activeSelf);
        Assert.Equal(0f, shake.transform.localPosition.x, 3);

        // This first call comes at 1.6 s, inside the 3 s voice, and is ignored; the second call at
        // 3.1 s hides the message and shows playGame.
        shake.PlayGame();
        Assert.True(shake.message.activeSelf);
        Run(1.5f);
        shake.PlayGame();
        Assert.False(shake.message.activeSelf);
        Assert.True(shake.playGame.activeSelf);

        shake.PlayVoice();
        Assert.True(voice1.isPlaying);
        // QuestionAnswer is ignored right after the 2 s voice starts and works 2 s later.
        shake.QuestionAnswer();
        Assert.False(shake.answerMenu.activeSelf);
        Run(2);
        shake.QuestionAnswer();
        Assert.True(shake.answerMenu.activeSelf);
        Assert.True(shake.jiexibtn.activeSelf);
        Assert.False(intro.activeSelf);
    }
}
