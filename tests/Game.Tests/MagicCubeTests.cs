/*
 * Drives the grid puzzle at build index 2 through Host drags, clicks, key presses and waits, after
 * StartAt saves the level to open under WhatLevel. An answer tile dropped close enough to its own
 * cell stays there and raises MagicGrid.completedBr, and any other drop sends it back. Placing the
 * last tile opens the continue panel, stops the timer and adds ten coins. The rest cover time
 * running out with and without a ready video, pausing, and how the saved level wraps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MagicCubeTests : GameTest
{
    // The scene's levels: the 0-based cell of each answer tile, in tile order.
    static readonly int[] Level0 = { 2, 14, 20 }, Level1 = { 2, 10, 12, 22, 24 };

    static string Text(string path) { return Find(path).GetComponent<Text>().text; }
    static bool Active(string path) { return GameObject.Find(path) != null; }
    static Vector3 Cell(int index) { return Find("Canvas/Grid/" + index).transform.position; }
    static GameObject Tile(int i) { return Find("Canvas/Answers/Answer" + i); }
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual); }

    static void Place(int tile, Vector3 at) { Host.Drag("Canvas/Answers/Answer" + tile, at); }
    /// <summary>
    /// Drags tile i to cells[i] in order, so the last drag is the one that completes the level;
    /// cells must list every tile of the level.
    /// </summary>
    static void Solve(int[] cells) { for (int i = 0; i < cells.Length; i++) Place(i, Cell(cells[i])); }

    static void StartAt(int level)
    {
        // Saved before the scene loads so the grid is built for this level.
        PlayerPrefs.SetInt("WhatLevel", level);
        Start(2);
    }

    [Fact]
    public void GridShowsTheLevelsCellsAndAnswersAndTheTimerCountsDown()
    {
        StartAt(0);
        Transform grid = Find("Canvas/Grid").transform;
        Assert.Equal(25, grid.childCount);
        for (int i = 0; i < 25; i++)
            Assert.Equal(i == 6 || i == 8 || i == 16 || i == 18 ? "Dark" : "Cell", grid.GetChild(i).GetComponent<Image>().sprite.name);
        Assert.Equal(new[] { "2", "+", "", "=", "7" }, new[] { 0, 1, 2, 3, 4 }.Select(i => Text("Canvas/Grid/" + i + "/Text")));
        Assert.Equal(new[] { "5", "3", "6" }, new[] { 0, 1, 2 }.Select(i => Text("Canvas/Answers/Answer" + i + "/Text")));
        Assert.False(Active("Canvas/Answers/Answer3"));
        // Start has already run 0.1 s, so the timer shows 29; one more second takes it to 28.
        Assert.Equal("29", Text("Canvas/Timer"));
        Host.Wait(1f);
        Assert.Equal("28", Text("Canvas/Timer"));
    }

    [Fact]
    public void AnswersStayOnTheirCellsOrGoBackAndTheLastOneWinsCoins()
    {
        StartAt(0);
        Vector3 start = Tile(0).transform.position;
        Place(0, Cell(14));     // "5" on the cell of "3"
        Near(start, Tile(0).transform.position);
        Assert.Equal(0, MagicGrid.completedBr);

        Place(0, Cell(2));
        // A counted drop moves the tile under Canvas/Dragged and snaps it to the cell, so it is
        // looked up by its new path.
        Near(Cell(2), Find("Canvas/Dragged/Answer0").transform.position);
        Assert.Equal(1, MagicGrid.completedBr);
        Assert.False(Active("Canvas/ContinuePanel"));

        Place(1, Cell(14));
        Place(2, Cell(20));
        Assert.True(Active("Canvas/ContinuePanel"));
        string timer = Text("Canvas/Timer");
        Host.Wait(2f);
        Assert.Equal(timer, Text("Canvas/Timer"));
        Assert.Equal("10", Text("Canvas/Coins"));
        Assert.Equal(10, PlayerPrefs.GetInt("CoinMagic"));
        // From empty PlayerPrefs the test expects CoinMagic to go from 0 to 10 and Coins to end at
        // 110.
        Assert.Equal(110, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void ContinueShowsTheNextLevel()
    {
        StartAt(0);
        Solve(Level0);
        // Continue raises WhatLevel from 0 to 1 and rebuilds the grid and tiles for level 1, whose
        // timer reads 44 after 0.1 s.
        Host.Click("Canvas/ContinuePanel/Continue");
        Host.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("WhatLevel"));
        Assert.Equal("3", Text("Canvas/Grid/0/Text"));
        Assert.Equal("12", Text("Canvas/Answers/Answer4/Text"));
        Assert.Equal("44", Text("Canvas/Timer"));
        Assert.False(Active("Canvas/ContinuePanel"));
    }

    [Fact]
    public void TimeUpOffersAVideoThatAddsElevenSeconds()
    {
        StartAt(0);
        // Thirty seconds take the timer from 29 to 0. With the video ready, the watch panel opens
        // instead of the restart panel, and drops stop counting.
        Host.Wait(30f);
        Assert.Equal("0", Text("Canvas/Timer"));
        Assert.True(Active("Canvas/WatchPanel"));
        Assert.False(Active("Canvas/RestartPanel"));
        Vector3 start = Tile(0).transform.position;
        Place(0, Cell(2));      // the right cell, but too late
        Near(start, Tile(0).transform.position);

        Host.Click("Canvas/WatchPanel/Watch");
        Assert.False(Active("Canvas/WatchPanel"));
        Host.Click("Canvas/ThanksForWatching/Continue");
        Assert.False(Active("Canvas/ThanksForWatching"));
        Assert.Equal("10", Text("Canvas/Timer"));
        Host.Wait(1f);
        Assert.Equal("9", Text("Canvas/Timer"));
    }

    [Fact]
    public void EscapePausesNoResumesYesGoesToTheMenu()
    {
        StartAt(1);
        // Escape sets Time.timeScale to 0, so the timer stays put until No restores it.
        Host.Key(KeyCode.Escape);
        Assert.True(Active("Canvas/QuitPanel"));
        Assert.Equal(0f, Time.timeScale);
        Host.Wait(2f);
        Assert.Equal("44", Text("Canvas/Timer"));

        Host.Click("Canvas/QuitPanel/No");
        Assert.False(Active("Canvas/QuitPanel"));
        Host.Wait(1f);
        Assert.Equal("43", Text("Canvas/Timer"));

        // The flag is static, so it would otherwise keep its value from an earlier test in the
        // same process.
        MenuManager.ukljuciMinigamePanel = false;
        Host.Key(KeyCode.Escape);
        Host.Click("Canvas/QuitPanel/Yes");
        Host.Wait(0.1f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("GamePanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("WhatLevel"));   // the game starts again at level 0
    }

    [Theory]
    [InlineData(0.8f, true)]
    [InlineData(1.2f, false)]
    public void ADropCountsOnlyWithinOneUnitOfItsCell(float off, bool counts)
    {
        StartAt(0);
        Vector3 start = Tile(0).transform.position;
        // The offset (0.6, -0.8) times off has length exactly off, since 0.6² + 0.8² = 1. A drop
        // 0.8 units away counts, and one 1.2 units away sends the tile back.
        Place(0, Cell(2) + new Vector3(off * 0.6f, -off * 0.8f, 0f));
        Assert.Equal(counts ? 1 : 0, MagicGrid.completedBr);
        Near(counts ? Cell(2) : start, GameObject.Find("Answer0").transform.position);
    }

    [Theory]
    [InlineData(false, 0, 110)]
    [InlineData(true, 20, 50)]
    public void WinningAddsTenToBothCoinCounts(bool saved, int magic, int coins)
    {
        // In the saved case the game starts with CoinMagic 20 and Coins 40, and the win leaves 30
        // and 50.
        if (saved) { PlayerPrefs.SetInt("CoinMagic", magic); PlayerPrefs.SetInt("Coins", coins - 10); }
        StartAt(0);
        Solve(Level0);
        Assert.Equal(magic + 10, PlayerPrefs.GetInt("CoinMagic"));
        Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
    }

    [Theory]
    [InlineData(1, "3")]
    [InlineData(7, "2")]       // past the last level: back to the first
    public void TheSavedLevelIsShown(int saved, string firstCell)
    {
        // Level 1 is the last, so a saved 1 opens level 1 and a saved 7 falls back to level 0,
        // whose first cell reads 2.
        StartAt(saved);
        Assert.Equal(firstCell, Text("Canvas/Grid/0/Text"));
    }

    [Fact]
    public void ContinueAfterTheLastLevelWrapsToTheFirst()
    {
        StartAt(1);
        Solve(Level1);
        Host.Click("Canvas/ContinuePanel/Continue");
        Host.Wait(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("WhatLevel"));
        Assert.Equal("2", Text("Canvas/Grid/0/Text"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WithoutAVideoTimeUpLocksTheTilesAndRestartReplaysTheLevel(bool escape)
    {
        // Cleared before loading, so when the 44 s run out the restart panel opens instead of the
        // watch panel.
        Advertisement.isReady = false;
        StartAt(1);
        Host.Wait(45f);
        Assert.True(Active("Canvas/RestartPanel"));
        Assert.False(Active("Canvas/WatchPanel"));
        Vector3 start = Tile(0).transform.position;
        Place(0, Cell(2));
        Near(start, Tile(0).transform.position);

        // Escape on the restart panel acts like its Restart button rather than opening the quit
        // panel, and either way level 1 reloads with 44 on the timer.
        if (escape) Host.Key(KeyCode.Escape);
        else Host.Click("Canvas/RestartPanel/Restart");
        Host.Wait(0.1f);
        Assert.False(Active("Canvas/RestartPanel"));
        Assert.False(Active("Canvas/QuitPanel"));
        Assert.Equal("3", Text("Canvas/Grid/0/Text"));
        Assert.Equal("44", Text("Canvas/Timer"));
    }
}
