/*
 * Drives the word-linking scene (build index 3), where each of four words is dragged onto its
 * "Slika_" picture. A correct drop locks the word onto its picture. A wrong drop costs a heart and
 * shows the target's warning child until release, and a drop over no target sends the word back.
 * Next and Restart put the words back and refill the lives, while finished rounds add up in
 * "WordConnectInt". Hold and Release split one drag in two, so a test can check the state while
 * the pointer is still down.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WordLinkTests : GameTest
{
    static readonly string[] Words = { "Pas", "Macka", "Konj", "Riba" };

    static Vector3 At(string path) { return Find(path).transform.position; }
    static Transform Hearts { get { return Find("Hearts").transform; } }

    /// <summary>
    /// Drops the word on its own picture, which counts as a correct link.
    /// </summary>
    static void Link(string word) { Host.Drag(word, At("Slika_" + word)); }

    /// <summary>Presses the word and carries it onto the point without letting go.</summary>
    static void Hold(string word, Vector3 to)
    {
        Camera cam = Camera.main;
        Vector3 from = cam.WorldToScreenPoint(At(word)), end = cam.WorldToScreenPoint(to);
        // One frame with the pointer down at the word presses it before any movement; the 20 steps
        // that follow carry it to the end point.
        Input.SetPointer(from, true);
        Engine.Frame();
        for (int i = 1; i <= 20; i++)
        {
            Input.SetPointer(Vector3.Lerp(from, end, i / 20f), true);
            Engine.Frame();
        }
    }

    static void Release()
    {
        // Lifts the pointer where it already is, then waits 0.25 s for the word to return or
        // settle.
        Input.SetPointer(Input.mousePosition, false);
        Host.Wait(0.25f);
    }

    [Fact]
    public void MatchingWordLinksAndFourthMatchEndsRound()
    {
        // Starting from 4 saved rounds, finishing this one should make 5.
        PlayerPrefs.SetInt("WordConnectInt", 4);
        Start(3);
        GameObject pas = Find("Pas"), target = Find("Slika_Pas");

        Link("Pas");

        // A correct link shows the target's first child and moves the word onto the target at half
        // scale. It also hides the word's image and sets the target sprite to "pas-linked".
        Assert.True(target.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(target.transform.position, pas.transform.position);
        Assert.Equal(0.5f, pas.transform.localScale.x, 3);
        Assert.False(pas.GetComponent<Image>().enabled);
        Assert.Equal("pas-linked", target.GetComponent<Image>().sprite.name);
        // Once linked, a drag no longer moves the word, and NextButton appears only after all four
        // are linked.
        Host.Drag("Pas", Vector3.zero);
        Assert.Equal(target.transform.position, pas.transform.position);
        Assert.Null(GameObject.Find("NextButton"));

        Link("Macka");
        Link("Konj");
        Link("Riba");

        Assert.NotNull(GameObject.Find("ParticleWin"));
        Assert.NotNull(GameObject.Find("NextButton"));
        Assert.Equal(5, PlayerPrefs.GetInt("WordConnectInt"));
    }

    [Fact]
    public void WrongTargetCostsLifeFlashesAndSendsWordBackOnRelease()
    {
        Start(3);
        GameObject macka = Find("Macka"), target = Find("Slika_Pas");
        GameObject warning = target.transform.GetChild(1).gameObject;
        Vector3 start = macka.transform.position;

        // While the word is held over the wrong target, the target's second child is shown, the
        // word is hidden and the last heart goes, so of three hearts Heart1 is now last.
        Hold("Macka", target.transform.position);

        Assert.True(warning.activeSelf);
        Assert.False(macka.activeSelf);
        Assert.Equal(2, Hearts.childCount);
        Assert.Equal("Heart1", Hearts.GetChild(1).name);

        Release();

        // Release hides the warning, shows the word again at its start, and leaves the target
        // unlinked; a correct link still works afterwards.
        Assert.False(warning.activeSelf);
        Assert.True(macka.activeSelf);
        Assert.Equal(start, macka.transform.position);
        Assert.False(target.transform.GetChild(0).gameObject.activeSelf);
        Link("Macka");
        Assert.Equal(At("Slika_Macka"), macka.transform.position);
    }

    [Fact]
    public void ReleaseOverNoTargetPutsWordBack()
    {
        Start(3);
        Vector3 start = At("Konj");

        Hold("Konj", Vector3.zero);
        // While held, the word follows the pointer to about x 0; release puts it back at its start
        // without costing a heart.
        Assert.Equal(0f, At("Konj").x, 1);
        Release();

        Assert.Equal(start, At("Konj"));
        Assert.Equal(3, Hearts.childCount);
    }

    [Theory]
    [InlineData("NextButton")]
    [InlineData("GameOverPanel/Restart")]
    public void ButtonStartsNewRoundWithWordsBackAndLivesFull(string button)
    {
        Start(3);
        Vector3[] starts = System.Array.ConvertAll(Words, At);
        if (button == "NextButton")
        {
            // The Next row loses one heart with a wrong drop before finishing the round; the
            // Restart row takes three misses to reach game over.
            Host.Drag("Pas", At("Slika_Riba"));
            foreach (string w in Words) Link(w);
        }
        else
            for (int i = 0; i < 3; i++) Host.Drag("Pas", At("Slika_Konj"));
        Assert.True(Hearts.childCount < 3);

        Host.Click(button);

        for (int i = 0; i < Words.Length; i++)
        {
            Assert.Equal(starts[i], At(Words[i]));
            Assert.NotNull(Find(Words[i]).GetComponent<dragword>());
        }
        Assert.Equal(3, Hearts.childCount);
        Assert.Equal(3, ConnectWords.instance.NumberofLifes);
        Assert.Null(GameObject.Find("NextButton"));
        Assert.Null(GameObject.Find("GameOverPanel"));
    }

    [Theory]
    [InlineData(1, 2, false)]
    [InlineData(2, 1, false)]
    [InlineData(3, 1, true)]
    public void EachMissTakesTheLastHeartUntilGameOver(int misses, int heartsLeft, bool gameOver)
    {
        Start(3);
        // Each miss removes the last heart, so Heart0 stays first, and NumberofLifes drops by one;
        // the third miss shows GameOverPanel.
        for (int i = 0; i < misses; i++) Host.Drag("Riba", At("Slika_Pas"));

        Assert.Equal(heartsLeft, Hearts.childCount);
        Assert.Equal("Heart0", Hearts.GetChild(0).name);
        Assert.Equal(gameOver, GameObject.Find("GameOverPanel") != null);
        Assert.Equal(3 - misses, ConnectWords.instance.NumberofLifes);
    }

    [Fact]
    public void FinishedRoundsAddUpAcrossNewRounds()
    {
        Start(3);
        foreach (string w in Words) Link(w);
        Host.Click("NextButton");
        foreach (string w in Words) Link(w);

        // With no saved count at the start, two finished rounds give 2, so Next does not reset the
        // count.
        Assert.Equal(2, PlayerPrefs.GetInt("WordConnectInt"));
    }

    [Fact]
    public void LinkedTargetTakesNoOtherWord()
    {
        Start(3);
        Link("Pas");

        // The linked picture refuses Riba: the drop costs a heart, Riba goes back to its start at
        // x -6, and correctAnswers stays 1.
        Host.Drag("Riba", At("Slika_Pas"));

        Assert.Equal(2, Hearts.childCount);
        Assert.Equal(-6f, At("Riba").x);
        Assert.Equal(1, ConnectWords.instance.correctAnswers);
    }
}
