/*
 * Drives the slide puzzle scene (build index 10) through its difficulty menu, the tile board and
 * the energy system. Levels are built on the small or large table, and tiles are dragged along one
 * axis, stopped by clamps and other tiles, and snapped. A level is won by moving the main tile to
 * the finish, which saves progress and moves on to the next level. Medium unlocks through a
 * rewarded video and Hard by finishing the last Medium level. Energy is spent one per level start
 * and refilled one per hour, by video, or for 200 coins. Tests seed PlayerPrefs, energy through
 * Save, before Begin starts the scene, because the scene reads them at start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlidePuzzleTests : GameTest
{
    /// <summary>
    /// Main is the two-cell tile that has to reach the finish; Blocker is the three-cell tile
    /// standing in its way on the first easy level.
    /// </summary>
    const string Main = "SmallTable/SmallTile2(Clone)", Blocker = "SmallTable/SmallTile3(Clone)";

    [Theory]
    [InlineData(0, "SmallTable", "LargeTable", "1", 4f)]
    [InlineData(1, "LargeTable", "SmallTable", "2", 5f)]
    public void ChoosingEasyBuildsTheSavedLevelOnItsTable(int saved, string table, string other, string label, float camSize)
    {
        // A saved 0 is left unset and builds level 1 on the small table with camera size 4; a
        // saved 1 builds level 2 on the large table with size 5, so the label shows one more than
        // the saved level.
        if (saved > 0) PlayerPrefs.SetInt("LastEasyLevel", saved);
        Begin();
        Host.Click("Canvas/SelectDificulty/Easy");
        Assert.Null(GameObject.Find("Canvas/SelectDificulty"));
        // A built level has four tiles as children of its table, and the other table is not in the
        // scene.
        Assert.Equal(4, Find(table).transform.childCount);
        Assert.Null(GameObject.Find(other));
        Assert.Equal(label, Text("Canvas/Hud/Level"));
        Assert.Equal(camSize, Camera.main.orthographicSize);
    }

    [Fact]
    public void DraggedTileSlidesOnItsAxisWithinTheClampsBlockedByTilesAndSnaps()
    {
        Begin();
        Host.Click("Canvas/SelectDificulty/Easy");
        // Main moves on x only, with y staying 1: dragged toward x 5 it stops at -0.5 against the
        // blocker, and dragged toward -5 it stops at -1.5. The blocker moves on y only: released
        // at -0.6 it snaps to -1, and a target of 0.3 leaves it at 0.
        Host.Drag(Main, new Vector3(5, 3, 0));
        Assert.Equal(new Vector3(-0.5f, 1, 0), Find(Main).transform.position);
        Host.Drag(Main, new Vector3(-5, 1, 0));
        Assert.Equal(new Vector3(-1.5f, 1, 0), Find(Main).transform.position);
        Host.Drag(Blocker, new Vector3(1, -0.6f, 0));
        Assert.Equal(new Vector3(1, -1, 0), Find(Blocker).transform.position);
        Host.Drag(Blocker, new Vector3(3, 0.3f, 0));
        Assert.Equal(new Vector3(1, 0, 0), Find(Blocker).transform.position);
    }

    [Fact]
    public void MainTileInTheFinishWinsThenNextAndResetBuildLevels()
    {
        Begin();
        Host.Click("Canvas/SelectDificulty/Easy");
        Solve();
        Assert.NotNull(GameObject.Find("Canvas/LevelFinished"));
        // Finishing easy level 1 saves 1 as the last finished easy level.
        Assert.Equal(1, PlayerPrefs.GetInt("LastEasyLevel"));

        Host.Click("Canvas/LevelFinished/Next");
        Host.Wait(0.3f);
        Assert.Null(GameObject.Find("Canvas/LevelFinished"));
        Assert.Equal("2", Text("Canvas/Hud/Level"));
        // Energy reads 8 because starting level 1 spent one of 10 and Next spent another; level 2
        // is built on the large table.
        Assert.Equal("8", Text("Canvas/Energy/EnergyText"));
        Assert.Null(GameObject.Find("SmallTable"));

        Host.Drag("LargeTable/LargeTile3(Clone)", new Vector3(0.5f, -5, 0));
        // Reset returns a moved tile to its level position (0.5, 0.5) without changing the level
        // or spending energy.
        Host.Click("Canvas/Hud/Reset");
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), Find("LargeTable/LargeTile3(Clone)").transform.position);
        Assert.Equal("2", Text("Canvas/Hud/Level"));
        Assert.Equal("8", Text("Canvas/Energy/EnergyText"));
    }

    [Fact]
    public void PastTheLastAuthoredLevelLevelsArePickedAtRandom()
    {
        // With 3 saved, the next easy level is numbered 1001; finishing it saves 1001 and Next
        // goes on to 1002.
        PlayerPrefs.SetInt("LastEasyLevel", 3);
        Begin();
        Host.Click("Canvas/SelectDificulty/Easy");
        Assert.Equal("1001", Text("Canvas/Hud/Level"));
        Solve();
        Assert.Equal(1001, PlayerPrefs.GetInt("LastEasyLevel"));
        Host.Click("Canvas/LevelFinished/Next");
        Assert.Equal("1002", Text("Canvas/Hud/Level"));
    }

    [Fact]
    public void WatchingAVideoUnlocksMedium()
    {
        Begin();
        Host.Click("Canvas/SelectDificulty/Medium"); // the lock over it takes the tap
        Find("Canvas/ThanksForWatching");
        Host.Click("Canvas/ThanksForWatching/OK");
        Assert.Null(GameObject.Find("Canvas/ThanksForWatching"));
        Assert.Null(GameObject.Find("Canvas/SelectDificulty/MediumLock"));
        // Restarting scene 10 shows the unlock was saved: the lock stays gone and Medium starts at
        // level 1.
        Start(10);
        Assert.Null(GameObject.Find("Canvas/SelectDificulty/MediumLock"));
        Host.Click("Canvas/SelectDificulty/Medium");
        Assert.Equal("1", Text("Canvas/Hud/Level"));
    }

    [Theory]
    [InlineData("none", "Canvas/NoRewardVideo")]
    [InlineData("skipped", null)]
    public void WithoutAWatchedVideoMediumStaysLocked(string ads, string panel)
    {
        // "none" makes tapping the lock open NoRewardVideo, and "skipped" opens no panel; neither
        // shows the thanks panel or writes "mediumUnlockedInt", so the lock is back after a
        // restart.
        Host.Execute("ads " + ads);
        Begin();
        Host.Click("Canvas/SelectDificulty/MediumLock");
        Assert.Null(GameObject.Find("Canvas/ThanksForWatching"));
        if (panel != null) Find(panel);
        Assert.False(PlayerPrefs.HasKey("mediumUnlockedInt"));
        Start(10);
        Find("Canvas/SelectDificulty/MediumLock");
    }

    [Fact]
    public void HardUnlocksWhenTheLastMediumLevelIsFinished()
    {
        // With Medium unlocked and level 1 saved as the last Medium level, Hard is still locked:
        // tapping it shows NotUnlockedHardYet and builds no large-table level.
        PlayerPrefs.SetInt("mediumUnlockedInt", 1);
        PlayerPrefs.SetInt("LastMediumLevel", 1);
        Begin();
        Host.Click("Canvas/SelectDificulty/Hard");
        Find("Canvas/NotUnlockedHardYet");
        Assert.Null(GameObject.Find("LargeTable/LargeTile2(Clone)"));
        Host.Click("Canvas/NotUnlockedHardYet/Close");
        Host.Click("Canvas/SelectDificulty/Medium");
        Solve();
        // Finishing Medium level 2 saves hardUnlockedInt as 1, so the lock is gone on the menu and
        // Hard starts at level 1 on the large table.
        Assert.Equal(1, PlayerPrefs.GetInt("hardUnlockedInt"));
        Host.Click("Canvas/LevelFinished/Menu");
        Assert.Null(GameObject.Find("Canvas/SelectDificulty/HardLock"));
        Host.Click("Canvas/SelectDificulty/Hard");
        Assert.Equal("1", Text("Canvas/Hud/Level"));
        Find("LargeTable/LargeTile2(Clone)");
    }

    [Fact]
    public void EnergyStartsFullAndALevelStartSpendsOneStartingTheCountdown()
    {
        Begin();
        // Ten energy reads as full, with a fill of 1; one level start leaves 9 and a fill of 0.9,
        // and the countdown then runs, reading 59:58 one second later.
        Assert.Equal("10", Text("Canvas/Energy/EnergyText"));
        Assert.Equal("FULL", Text("Canvas/Energy/EnergyTimer"));
        Assert.Equal(1f, Fill());
        Host.Click("Canvas/SelectDificulty/Easy");
        Assert.Equal("9", Text("Canvas/Energy/EnergyText"));
        Assert.Equal(0.9f, Fill(), 4);
        Host.Wait(1f);
        Assert.Equal("59:58", Text("Canvas/Energy/EnergyTimer"));
    }

    [Fact]
    public void TheSavedCountdownAddsOneAtZeroAndStartsAgain()
    {
        // Energy 4 saved now, with one minute left on "_timerActual", shows 00:59. About 59.5 s
        // later one is added (5, fill 0.5) and the countdown starts again from the top.
        Save(4, DateTime.Now);
        PlayerPrefs.SetInt("_timerActual", 1);
        Begin();
        Assert.Equal("00:59", Text("Canvas/Energy/EnergyTimer"));
        Host.Wait(59.5f);
        Assert.Equal("5", Text("Canvas/Energy/EnergyText"));
        Assert.Equal(0.5f, Fill());
        Host.Wait(1f);
        Assert.Equal("59:59", Text("Canvas/Energy/EnergyTimer"));
    }

    [Theory]
    [InlineData(150, "5", "59:59")]
    [InlineData(30, "3", "59:59")]
    [InlineData(30 * 60, "10", "FULL")]
    public void TimeAwayAddsOnePerWholeHour(int minutesAway, string energy, string timer)
    {
        // Only whole hours away count: 150 minutes is two hours, so 3 becomes 5; 30 minutes adds
        // nothing; 30 hours would add 30 but stops at 10 and shows FULL.
        Save(3, DateTime.Now.AddMinutes(-minutesAway));
        Begin();
        Assert.Equal(energy, Text("Canvas/Energy/EnergyText"));
        Assert.Equal(timer, Text("Canvas/Energy/EnergyTimer"));
    }

    [Fact]
    public void TimeAwayBeyondTheWholeHoursComesOffTheSavedCountdown()
    {
        // Ninety minutes away with 40 minutes left: the whole hour adds one (3 to 4), and the
        // other 30 minutes come off 40, leaving about 10, shown as 09:59.
        Save(3, DateTime.Now.AddMinutes(-90));
        PlayerPrefs.SetInt("_timerActual", 40);
        PlayerPrefs.SetInt("TimeOnSave", DateTime.Now.Hour * 60 + DateTime.Now.Minute - 90);
        Begin();
        Assert.Equal("4", Text("Canvas/Energy/EnergyText"));
        Assert.Matches("^0[89]:59$", Text("Canvas/Energy/EnergyTimer")); // 08 if a minute turned since the save
    }

    [Fact]
    public void ALevelStartedAfterTheCountdownRefilledToTenCountsDownOnce()
    {
        // The saved countdown is at 0, so loading adds one and reaches 10. The later level start
        // spends one and the countdown runs once, reading 59:57 after 2 s.
        Save(9, DateTime.Now);
        PlayerPrefs.SetInt("_timerActual", 0);
        Begin();
        Assert.Equal("10", Text("Canvas/Energy/EnergyText"));
        Host.Click("Canvas/SelectDificulty/Easy");
        Host.Wait(2f);
        Assert.Equal("59:57", Text("Canvas/Energy/EnergyTimer"));
    }

    [Fact]
    public void ReleasingTheMainTileAfterItsWinLeavesItAtTheFinish()
    {
        Begin();
        Host.Click("Canvas/SelectDificulty/Easy");
        // The blocker is pushed down out of the way. Main is then carried toward x 5 over 21
        // frames with the pointer held, and the win happens during the 1.5 s wait before release.
        Host.Drag(Blocker, new Vector3(1, -5, 0));
        Vector3 from = Camera.main.WorldToScreenPoint(Find(Main).transform.position);
        Vector3 to = Camera.main.WorldToScreenPoint(new Vector3(5, Find(Main).transform.position.y, 0));
        for (int i = 0; i <= 20; i++)
        {
            Input.SetPointer(Vector3.Lerp(from, to, i / 20f), true);
            Engine.Frame();
        }
        Host.Wait(1.5f);
        Vector3 won = Find(Main).transform.position;
        Input.SetPointer(to, false);
        Host.Wait(0.5f);
        // Letting go after the win must leave the tile where the win placed it, not move it again.
        Assert.Equal(won, Find(Main).transform.position);
    }

    [Fact]
    public void AtZeroEnergyAVideoRefillsToTen()
    {
        Save(0, DateTime.Now);
        Begin();
        // At 0 energy, Easy starts no level: energy stays 0 and GetMoreEnergyPanel opens instead.
        Host.Click("Canvas/SelectDificulty/Easy");
        Assert.Equal("0", Text("Canvas/Energy/EnergyText"));
        // Watching the video closes the panel and fills energy to 10, with a fill of 1 and the
        // timer reading FULL.
        Host.Click("Canvas/GetMoreEnergyPanel/WatchVideo");
        Assert.Null(GameObject.Find("Canvas/GetMoreEnergyPanel"));
        Assert.Equal("10", Text("Canvas/Energy/EnergyText"));
        Assert.Equal(1f, Fill());
        Host.Wait(2f);
        Assert.Equal("FULL", Text("Canvas/Energy/EnergyTimer"));
    }

    [Theory]
    [InlineData(250, "10", "50", false)]
    [InlineData(-1, "0", "100", true)]
    public void TwoHundredCoinsBuyARefill(int coins, string energy, string coinLabel, bool panelStays)
    {
        // -1 leaves "Coins" unset, which gives 100, less than the 200 price: energy stays 0, the
        // panel stays, and the not-enough-coins sound plays. With 250 the refill leaves 50.
        if (coins >= 0) PlayerPrefs.SetInt("Coins", coins);
        Save(0, DateTime.Now);
        Begin();
        Host.Click("Canvas/Energy/GetMoreEnergy");
        Assert.Equal("200 Coins", Text("Canvas/GetMoreEnergyPanel/BuyWithCoins/Price"));
        Host.Click("Canvas/GetMoreEnergyPanel/BuyWithCoins");
        Assert.Equal(energy, Text("Canvas/Energy/EnergyText"));
        Assert.Equal(coinLabel, Text("Canvas/Hud/Coins"));
        Assert.Equal(panelStays, GameObject.Find("Canvas/GetMoreEnergyPanel") != null);
        // Only the not-enough-coins sound can be playing here.
        Assert.Equal(panelStays, Find("Audio").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void EscapeLeavesFromTheMenuAndTogglesTheClosePanelInPlay()
    {
        // In play, Escape opens and then closes ClosePanel. In the difficulty menu, Escape loads
        // scene 0 and sets the flag, so the menu opens on GamePanel.
        MenuManager.ukljuciMinigamePanel = false;
        Begin();
        Host.Click("Canvas/SelectDificulty/Easy");
        Host.Key(KeyCode.Escape);
        Find("Canvas/ClosePanel");
        Host.Key(KeyCode.Escape);
        Assert.Null(GameObject.Find("Canvas/ClosePanel"));

        Start(10);
        Host.Key(KeyCode.Escape);
        Host.Wait(0.1f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(MenuManager.ukljuciMinigamePanel);
        Find("GamePanel");
    }

    /// <summary>Slides the level's blocker (the first 3-cell tile) down and the main tile out, then waits for the win.</summary>
    static void Solve()
    {
        // Uses the small table's tile names when that table exists, otherwise the large table's.
        // The blocker goes to y -5, which the clamps stop short of, and the main tile to x 5 on
        // its own row.
        string tile = GameObject.Find("SmallTable") != null ? "SmallTable/SmallTile" : "LargeTable/LargeTile";
        Vector3 blocker = Find(tile + "3(Clone)").transform.position, main = Find(tile + "2(Clone)").transform.position;
        Host.Drag(tile + "3(Clone)", new Vector3(blocker.x, -5, 0));
        Host.Drag(tile + "2(Clone)", new Vector3(5, main.y, 0));
        Host.Wait(1.5f);
    }

    /// <summary>Energy as EnergyControl saves it on leaving: the count and when.</summary>
    static void Save(int energy, DateTime at)
    {
        PlayerPrefs.SetInt("totalEnergy", energy);
        // The time is stored as DateTime.ToBinary written out as a decimal string, so reading it
        // back needs long.Parse and then DateTime.FromBinary.
        PlayerPrefs.SetString("lastStart", at.ToBinary().ToString());
    }

    static string Text(string path) { return Find(path).GetComponent<Text>().text; }
    static float Fill() { return Find("Canvas/Hud/EnergyBar").GetComponent<Image>().fillAmount; }

    static void Begin()
    {
        Start(10);
        Host.Wait(0.05f); // the energy bar is drawn again 0.11 s in

    }
}
