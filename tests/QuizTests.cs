/*
 * Plays AnswerQuestion through the shipped questions.txt, each line of which holds the question,
 * answer A, answer B, the correct answer and the explanation, separated by '|'. The test toggles
 * the explanation panel and gives one wrong answer. It then answers every line correctly and
 * checks the finish state, the delayed NextLevel and Quit.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class QuizTests : GameTest
{
    [Fact]
    public void QuizRunsThroughTheShippedQuestionsToTheFinishAndNextLevel()
    {
        string data = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "questions.txt"));
        AudioSource voice2 = Voice("Voice2", 2);
        AnswerQuestion quiz = Add<AnswerQuestion>("quiz");
        quiz.questionData = new TextAsset(data);
        quiz.question = Add<Text>("question", quiz.transform);
        Transform buttonA = Make("A", quiz.transform).transform;
        Transform buttonB = Make("B", quiz.transform).transform;
        GameObject finish = Hidden("finish", quiz.transform);
        quiz.answerA = Add<Text>("answerA", buttonA);
        quiz.answerB = Add<Text>("answerB", buttonB);
        quiz.jiexiBtn = Add<Button>("jiexiBtn");
        quiz.jiexi = Add<Text>("jiexi", Make("jiexiPanel").transform);
        quiz.failedMenu = Hidden("failedMenu");
        Run(Frame);

        string[] lines = data.Split('\n');
        Assert.True(lines.Length >= 3);
        string[] first = lines[0].Split('|');
        Assert.Equal(first[0], quiz.question.text);
        Assert.Equal(first[1], quiz.answerA.text);
        Assert.Equal(first[2], quiz.answerB.text);

        quiz.jiexiBtn.onClick.Invoke();
        Run(0.55f);
        // The panel behind jiexi scales to 3.56 on the first click and back to 0 on the next, each
        // within 0.55 s.
        Assert.Equal(3.56f, quiz.jiexi.transform.parent.localScale.x, 3);
        Assert.Equal(first[4], quiz.jiexi.text);
        quiz.jiexiBtn.onClick.Invoke();
        Run(0.55f);
        Assert.Equal(0f, quiz.jiexi.transform.parent.localScale.x, 3);

        // Picks the button whose text is not the correct answer: if field 3 equals answer A, then
        // B is wrong. A wrong answer shows failedMenu and keeps the same question.
        quiz.NextQuestion(first[3] == first[1] ? buttonB : buttonA);
        Assert.True(quiz.failedMenu.activeSelf);
        Assert.Equal(first[0], quiz.question.text);

        // Each correct answer advances by one line, so finish must stay hidden until the last line
        // is answered.
        foreach (string line in lines)
        {
            string[] fields = line.Split('|');
            Assert.Equal(fields[0], quiz.question.text);
            Assert.False(finish.activeSelf);
            quiz.NextQuestion(fields[3] == fields[1] ? buttonA : buttonB);
        }
        Assert.True(finish.activeSelf);
        Assert.False(buttonA.gameObject.activeSelf);
        Assert.True(voice2.isPlaying);

        // NextLevel is ignored right after the finish and loads scene 3 once two seconds have
        // passed.
        quiz.NextLevel();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(2);
        quiz.NextLevel();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        quiz.Quit();
        Assert.True(Application.quitRequested);
    }
}
