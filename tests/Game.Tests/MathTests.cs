/*
 * Drives the arithmetic quiz at build index 4, named Math, by clicking the button named after the
 * correct number; Right reads that number from MainMath.instance's current easy or medium
 * question. Each right answer moves to a new question and fills a star, and five of them pay 50
 * coins. A wrong answer keeps the question and removes a heart. With no hearts left, the game
 * offers a video when one is ready and shows game over otherwise. The rest cover medium questions,
 * pausing, quitting, restarting and the delayed heart a video returns.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MathTests : GameTest
{
    static MainMath Math { get { return MainMath.instance; } }

    static string Text(string path) { return Find(path).GetComponent<Text>().text; }

    static bool Active(string name) { return GameObject.Find(name) != null; }

    /// <summary>The name of the button that holds the right answer, as the child reading the question knows it.</summary>
    static int Right()
    {
        // Easy and medium questions have separate lists and separate index fields, so easyMode
        // decides which pair to read.
        return Math.easyMode ? Math._listEasyQuestionsandAnswers[Math.randomQuestion].correctAnswer
            : Math._listMediumQuestionandAnswers[Math.randomQuestionMedium].correctAnswer;
    }

    static void AnswerRight()
    {
        Host.Click(Right().ToString());
        // The coins panel appears after five right answers and is closed so the next click reaches
        // an answer button.
        if (Active("Canvas/CoinsPanel")) Host.Click("Canvas/CoinsPanel/Continue");
    }

    /// <summary>
    /// Any other numbered button is wrong: 1, unless the right answer is 1, in which case 2.
    /// </summary>
    static void AnswerWrong() { Host.Click(Right() == 1 ? "2" : "1"); }

    static bool Playing(string star, string state)
    {
        return Find("Canvas/Stars/" + star).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
    }

    /// <summary>
    /// A lost heart removes a child of Canvas/Hearts, so the child count is the number of hearts
    /// shown.
    /// </summary>
    static int Hearts() { return Find("Canvas/Hearts").transform.childCount; }

    [Fact]
    public void RightAnswersFillStarsAndFiveWinFiftyCoins()
    {
        Start(4);
        string first = Text("Canvas/Question");
        Assert.Equal(3, Find("Canvas/Answers").transform.childCount);

        Host.Click(Right().ToString());
        Assert.NotEqual(first, Text("Canvas/Question"));
        Assert.Equal(3, Find("Canvas/Answers").transform.childCount);
        Assert.Equal("1/5", Text("Canvas/CorrectNum"));
        Assert.True(Playing("Star1", "fillTheStar"));
        Assert.False(Playing("Star2", "fillTheStar"));

        for (int i = 2; i <= 5; i++) Host.Click(Right().ToString());
        Assert.True(Playing("Star5", "fillTheStar"));
        Assert.Equal("You won 50 coins!", Text("Canvas/CoinsPanel/CoinsText"));
        // From empty PlayerPrefs the win shows 50 earned and stores 150 Coins.
        Assert.Equal("50", Text("Canvas/Money"));
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));

        Host.Click("Canvas/CoinsPanel/Continue");
        Assert.False(Active("Canvas/CoinsPanel"));
        Host.Click(Right().ToString());
        // After Continue the star count starts over at 1/5.
        Assert.Equal("1/5", Text("Canvas/CorrectNum"));
    }

    [Fact]
    public void WrongAnswersCostHeartsAndTheVideoGivesOneBack()
    {
        Start(4);
        string question = Text("Canvas/Question");
        AnswerWrong();
        Assert.Equal(2, Hearts());
        // A wrong answer keeps the same question and leaves the correct count unchanged.
        Assert.Equal(question, Text("Canvas/Question"));
        Assert.Equal("0/5", Text("Canvas/CorrectNum"));
        AnswerWrong();
        AnswerWrong();
        Assert.Equal(0, Hearts());
        Assert.True(Active("Canvas/WatchVideo"));
        Assert.False(Active("Canvas/GameOver"));

        Host.Click("Canvas/WatchVideo");
        Assert.False(Active("Canvas/WatchVideo"));
        // The heart effect appears within 0.2 s. The heart and LifeNumber return only about two
        // seconds later, and the effect is gone 1.5 s after that.
        Host.Wait(0.2f);
        Assert.True(Active("Canvas/HeartParticle"));
        Assert.Equal(0, Hearts());
        Host.Wait(2f);
        Assert.Equal(1, Hearts());
        Assert.Equal(1, Math.LifeNumber);
        Host.Wait(1.5f);
        Assert.False(Active("Canvas/HeartParticle"));
    }

    [Fact]
    public void WithoutAVideoTheGameIsOver()
    {
        Advertisement.isReady = false;
        Start(4);
        for (int i = 0; i < 3; i++) AnswerWrong();
        Assert.True(Active("Canvas/GameOver"));
        Assert.False(Active("Canvas/WatchVideo"));
    }

    [Fact]
    public void AfterTwentyEasyQuestionsMediumOnesFollowAndRepeat()
    {
        Start(4);
        for (int i = 0; i < 20; i++)
        {
            Assert.Contains("+", Text("Canvas/Question"));
            AnswerRight();
        }
        // After twenty easy addition questions easyMode turns off, and medium questions use x and
        // four answer buttons.
        Assert.False(Math.easyMode);
        Assert.Contains(" x ", Text("Canvas/Question"));
        Assert.Equal(4, Find("Canvas/Answers").transform.childCount);

        for (int i = 0; i < 4; i++) AnswerRight();
        // The medium index is back at 0 after four more right answers and then steps to 1, so
        // medium questions come in order and repeat.
        Assert.Equal(0, Math.randomQuestionMedium);
        Assert.Contains(" x ", Text("Canvas/Question"));
        AnswerRight();
        Assert.Equal(1, Math.randomQuestionMedium);
    }

    [Fact]
    public void EscapeOpensTheQuitPanelNoResumesYesGoesToTheMenu()
    {
        Start(4);
        Host.Key(KeyCode.Escape);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("Canvas/QuitPanel"));
        Host.Click("Canvas/QuitPanel/No");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("Canvas/QuitPanel"));

        MenuManager.ukljuciMinigamePanel = false;
        Host.Click("Canvas/QuitButton");
        Assert.Equal(0f, Time.timeScale);
        // Yes restores time and loads Menu. It sets ukljuciMinigamePanel, which the test cleared
        // first, leaves GamePanel active and leaves Interstitital inactive.
        Host.Click("Canvas/QuitPanel/Yes");
        Host.Wait(0.1f);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(MenuManager.ukljuciMinigamePanel);
        Assert.True(Active("GamePanel"));
        Assert.False(Active("Interstitital"));
    }

    [Fact]
    public void RestartReloadsTheQuiz()
    {
        Host.Execute("ads none");
        Start(4);
        for (int i = 0; i < 3; i++) AnswerWrong();
        Host.Click("Canvas/GameOver/Restart");
        Host.Wait(0.1f);
        Assert.Equal("Math", Application.loadedLevelName);
        // Restart after game over reloads the Math scene with three hearts.
        Assert.Equal(3, Hearts());
        Assert.Equal(3, Math.LifeNumber);
        Assert.False(Active("Canvas/GameOver"));
    }

    [Fact]
    public void FiftyCoinsAddToTheSavedOnes()
    {
        PlayerPrefs.SetInt("Coins", 300);
        Start(4);
        for (int i = 0; i < 5; i++) Host.Click(Right().ToString());
        // The 50 coins won are added to the saved 300.
        Assert.Equal(350, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("50", Text("Canvas/Money"));
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void AVideoNotWatchedToTheEndGivesNoHeart(ShowResult result)
    {
        Start(4);
        for (int i = 0; i < 3; i++) AnswerWrong();
        // Set after the hearts run out, so only this video ends as Skipped or Failed.
        Advertisement.showResult = result;
        Host.Click("Canvas/WatchVideo");
        Host.Wait(2.5f);
        Assert.Equal(0, Hearts());
        Assert.Equal(0, Math.LifeNumber);
        Assert.False(Active("Canvas/HeartParticle"));
    }

    [Fact]
    public void TheHeartEffectWaitsWhileTheQuitPanelIsOpen()
    {
        Start(4);
        for (int i = 0; i < 3; i++) AnswerWrong();
        Host.Click("Canvas/WatchVideo");
        // Escape sets timeScale to 0, so 2.5 s of paused waiting bring no heart; 2.3 s after No,
        // the heart is back.
        Host.Key(KeyCode.Escape);
        Host.Wait(2.5f);
        Assert.Equal(0, Hearts());
        Host.Click("Canvas/QuitPanel/No");
        Host.Wait(2.3f);
        Assert.Equal(1, Hearts());
    }

    [Fact]
    public void AHeartWonBackIsLostOnTheNextWrongAnswer()
    {
        Start(4);
        for (int i = 0; i < 3; i++) AnswerWrong();
        Host.Click("Canvas/WatchVideo");
        Host.Wait(2.3f);
        AnswerWrong();
        Host.Wait(0.1f);
        // The regained heart is lost again at once, and with the video ready the watch offer
        // returns.
        Assert.Equal(0, Hearts());
        Assert.Equal(0, Math.LifeNumber);
        Assert.True(Active("Canvas/WatchVideo"));
    }
}
