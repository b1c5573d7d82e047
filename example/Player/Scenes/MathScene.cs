// Scene 4: Math. The quiz (MainMath) with its stars, coins panel, hearts, game-over and quit panels;
// answer buttons (CorrectAnswers) are made from a prefab for each question and named 1..n.
using UnityEngine;
using UnityEngine.UI;

public static class MathScene
{
    /// <summary>
    /// Builds the math quiz scene: shared prefabs first, then the MainMath component that gets
    /// them, then the top bar, the play area, the hidden panels, and finally the question lists.
    /// The buttons on the hidden panels call methods on the same math instance.
    /// </summary>
    public static void Build()
    {
        Kit.MainCamera();
        GameObject canvas = Kit.Obj("Canvas");
        Transform ui = canvas.transform;

        // Prefabs: active templates under an inactive holder, so their copies come out active.
        Transform prefabs = Kit.Hidden(Kit.Obj("Prefabs")).transform;
        // The answer template lives under the hidden prefab holder, and MainMath gets it as
        // buttonAnswer. Its click handler is the CorrectAnswers component added to this same
        // object.
        GameObject answer = Kit.Button("AnswerButton", prefabs, null);
        CorrectAnswers check = answer.AddComponent<CorrectAnswers>();
        answer.GetComponent<Button>().onClick.AddListener(check.CorrectAnswersFunc);
        Kit.Label("Text", answer.transform);
        // The heart template is placed under the prefab holder and handed to MainMath as
        // heartsTopBar, apart from the three hearts drawn below.
        GameObject heart = Heart("Heart", prefabs);

        var math = Kit.Add<MainMath>("MainMath");
        math.AudSrc = math.gameObject.AddComponent<AudioSource>();
        math.CorrecAnswerSnd = Kit.Clip("correct");
        math.WrongAnswerSnd = Kit.Clip("wrong");
        math.LifePlusSnd = Kit.Clip("lifePlus");
        math.ClickSnd = Kit.Clip("click");
        math.timerSnd = Kit.Clip("timer");
        math.buttonAnswer = answer;
        math.heartsTopBar = heart;

        // Top bar: hearts, coins won in this visit, the count of right answers and five stars.
        math.ParenHearts = Kit.Obj("Hearts", ui, -6f, 4.3f);
        // LifeNumber is set before the loop so that exactly that many hearts are drawn (3 here).
        math.LifeNumber = 3;
        for (int i = 0; i < math.LifeNumber; i++) Heart("Heart", math.ParenHearts.transform);
        math.MoneyText = Kit.Label("Money", ui, "0", 6f, 4.3f);
        math.correctNum = Kit.Label("CorrectNum", ui, "0/5", 4f, 4.3f);
        math.starsPanel = Kit.Obj("Stars", ui, 0f, 4.3f);
        math.starsAnim = new Animator[5];
        for (int i = 0; i < 5; i++)
            math.starsAnim[i] = Kit.Obj("Star" + (i + 1), math.starsPanel.transform, i - 2f, 0f, typeof(Image)).AddComponent<Animator>();
        Kit.Button("QuitButton", ui, math.OpenQuitPanel, -8f, 4.3f);

        math.questionString = Kit.Label("Question", ui, "", 0f, 2.5f);
        math.parentPicture = Kit.Obj("Picture", ui, 0f, 0.5f);
        math.parentAnswers = Kit.Obj("Answers", ui, -4f, -2.5f, typeof(GridLayoutGroup));
        GridLayoutGroup row = math.parentAnswers.GetComponent<GridLayoutGroup>();
        // The 2 by 1 cells give each answer button the same width whether a question has 3 or 4
        // answers.
        row.cellSize = new Vector2(2f, 1f);
        row.constraintCount = 4;
        math.heartparticle = Kit.Obj("HeartParticle", ui, -6f, 4.3f);

        math.CoinsPanel = Kit.Hidden(Kit.Obj("CoinsPanel", ui, 0f, 0f, typeof(Image)));
        math.coinsTextPanel = Kit.Label("CoinsText", math.CoinsPanel.transform, "", 0f, 1f);
        Kit.Button("Continue", math.CoinsPanel.transform, math.CloseCoinsPanel, 0f, -1f);

        math.gameOverLife = Kit.Hidden(Kit.Obj("GameOver", ui, 0f, 0f, typeof(Image)));
        Kit.Label("Text", math.gameOverLife.transform, "Game over", 0f, 1f);
        Kit.Button("Restart", math.gameOverLife.transform, math.RestartApp, 0f, -1f);
        math.watchVideoButton = Kit.Hidden(Kit.Button("WatchVideo", ui, math.WatchVideo, 0f, -1f));
        math.thanksForWatchingGO = Kit.Hidden(Kit.Obj("ThanksForWatching", ui, 0f, 0f, typeof(Image)));

        math.quitPanel = Kit.Hidden(Kit.Obj("QuitPanel", ui, 0f, 0f, typeof(Image)));
        Kit.Label("Text", math.quitPanel.transform, "Quit the game?", 0f, 1f);
        Kit.Button("Yes", math.quitPanel.transform, math.GoToMenu, -2f, -1f);
        Kit.Button("No", math.quitPanel.transform, math.QuitPanelNo, 2f, -1f);

        // Questions: 24 easy sums (20 are asked before medium) and 4 medium products; answer texts
        // are the result and its neighbours, with the result at button correctAnswer.
        for (int i = 0; i < 24; i++)
        {
            // The question index drives all three numbers. For example, i = 5 gives a = 2, b = 2
            // and right = 3, so the correct button cycles through 1 to 3.
            int a = 1 + i / 4, b = 1 + i % 4, right = 1 + i % 3;
            var q = new EasyQuestionsandAnswers { questions = a + " + " + b + " = ?", answers = 3, correctAnswer = right, timerQuestion = 10 };
            q.picture = Picture("Easy" + (i + 1), prefabs);
            // The offset (k - right + 3) % 3 is 0 only when k equals right, so that button shows a
            // + b. With a = 2, b = 2, right = 3, buttons 1, 2 and 3 read 5, 6 and 4.
            for (int k = 1; k <= 3; k++) q._answersClass.Add(new AnswersClass { answersText = (a + b + (k - right + 3) % 3).ToString() });
            math._listEasyQuestionsandAnswers.Add(q);
        }
        for (int i = 0; i < 4; i++)
        {
            // Every medium question multiplies by 3, and right runs 1 to 4, so each button
            // position is correct once.
            int a = 2 + i, b = 3, right = 1 + i;
            var q = new MediumQuestionsandAnswers { questions = a + " x " + b + " = ?", answers = 4, correctAnswer = right, timerQuestion = 15 };
            q.picture = Picture("Medium" + (i + 1), prefabs);
            // With a = 4 and right = 3, buttons 1 to 4 read 14, 15, 12 and 13. Only button 3 gets
            // offset 0, which gives 12 = 4 x 3.
            for (int k = 1; k <= 4; k++) q._answersClass.Add(new AnswersClass { answersText = (a * b + (k - right + 4) % 4).ToString() });
            math._listMediumQuestionandAnswers.Add(q);
        }
    }

    static GameObject Heart(string name, Transform parent)
    {
        // The x position is taken from childCount before the new heart is added. Hearts under the
        // same parent therefore line up 0.6 apart: 0, 0.6, 1.2.
        GameObject go = Kit.Obj(name, parent, parent.childCount * 0.6f, 0f, typeof(Image));
        go.GetComponent<Image>().sprite = Kit.Blank("heart");
        return go;
    }

    static GameObject Picture(string name, Transform parent)
    {
        GameObject go = Kit.Obj(name, parent, 0f, 0f, typeof(Image));
        // The sprite key is the lowercased object name, so "Easy3" uses "easy3".
        go.GetComponent<Image>().sprite = Kit.Blank(name.ToLowerInvariant());
        return go;
    }
}
