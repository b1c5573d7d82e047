/*
 * Drives the main menu scene through the test host and checks what MenuManager shows and stores.
 * It covers which panels clicks and Escape open or close, how the sound switch sets both audio
 * sources, the mixer's "Volume" decibels and the saved "AudioLevel", and the coins label. It also
 * checks that each game button passes through the Loading scene (build index 9) to its minigame
 * and comes back to the game panel. Console commands fed to Program.Main check the output for
 * links, share, rate and quit. State carries between scene loads through PlayerPrefs and the
 * static MenuManager.ukljuciMinigamePanel. Tests that care which panel the menu opens with set
 * that flag to false first, so the menu opens on the interstitial.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
    static MenuManager Menu { get { return Find("MenuManager").GetComponent<MenuManager>(); } }
    /// <summary>
    /// GameObject.Find returns only active objects, so this tells whether a panel is showing, not
    /// whether it exists in the scene.
    /// </summary>
    static bool Active(string path) { return GameObject.Find(path) != null; }

    /// <summary>
    /// Returns the mixer's exposed "Volume" parameter in decibels; in these tests that is -80 when
    /// sound is off and 0 when it is on.
    /// </summary>
    static float Mixer(MenuManager menu)
    {
        // The Assert fails the test if the mixer has no parameter by that name, instead of
        // returning a meaningless 0.
        Assert.True(menu.mix.GetFloat("Volume", out float db));
        return db;
    }

    // Job 1: menu panels.
    [Fact]
    public void ButtonsOpenAndCloseThePanels()
    {
        MenuManager.ukljuciMinigamePanel = false;
        Start(0);
        Assert.True(Active("Interstitital"));
        Host.Click("Interstitital/CloseInterStitial");
        Assert.False(Active("Interstitital"));
        // Each tuple gives the opening button, the panel, and the close button found under that
        // panel's path, so each panel is opened and closed on its own.
        foreach (var (open, panel, close) in new[] { ("OpenSettings", "SettingsPanel", "CloseSettings"),
            ("OpenGamePanel", "GamePanel", "CloseGamePanel"), ("OpenQuit", "QuitPanel", "CloseQuit") })
        {
            Host.Click(open);
            Assert.True(Active(panel));
            Host.Click(panel + "/" + close);
            Assert.False(Active(panel));
        }
        // With every panel closed, including the interstitial, Escape has nothing to close and
        // opens QuitPanel instead.
        Host.Key(KeyCode.Escape);
        Assert.True(Active("QuitPanel"));
    }

    [Fact]
    public void EscapeClosesOnePanelInTheOrderUpdateChecks()
    {
        MenuManager.ukljuciMinigamePanel = false;
        Start(0);
        Host.Click("OpenGamePanel");
        Host.Click("OpenSettings");
        Host.Click("OpenQuit");
        // Three panels plus the interstitial are open, and each Escape must close exactly one, in
        // this order; the inner loop checks that the panels later in the list are still active.
        string[] order = { "QuitPanel", "SettingsPanel", "GamePanel", "Interstitital" };
        for (int i = 0; i < order.Length; i++)
        {
            Host.Key(KeyCode.Escape);
            Assert.False(Active(order[i]));
            for (int j = i + 1; j < order.Length; j++) Assert.True(Active(order[j]));
        }
        // A fifth press, with all four closed, falls through to opening QuitPanel.
        Host.Key(KeyCode.Escape);
        Assert.True(Active("QuitPanel"));
    }

    // Job 2: the sound switch.
    [Fact]
    public void SoundSwitchOffIsSavedRestoredAndTurnedBackOn()
    {
        Start(0);
        Host.Click("OpenSettings");
        // From its default on state, one click turns sound off: both sources go to 0, the mixer to
        // -80 dB, and 0 is saved; the -1 default would show the key had not been written.
        Host.Click("SettingsPanel/AudioSwitch");
        MenuManager menu = Menu;
        Assert.Equal(0f, menu.MenuSource.volume);
        Assert.Equal(0f, menu.EffectsSource.volume);
        Assert.Equal(-80f, Mixer(menu));
        Assert.Equal(0f, PlayerPrefs.GetFloat("AudioLevel", -1f));

        // Reloading scene "0" lets a new MenuManager read the saved level; Menu is read again
        // because the old instance went with the old scene.
        Host.Load("0");
        Host.Wait(0.1f);
        menu = Menu;
        Assert.False(menu.AudioSwitch.isOn);
        Assert.Equal(0f, menu.MenuSource.volume);
        Assert.Equal(-80f, Mixer(menu));

        Host.Click("OpenSettings");
        // A second click turns sound back on: 0.5 on both sources, 0 dB on the mixer, and 0.5
        // saved.
        Host.Click("SettingsPanel/AudioSwitch");
        Assert.True(menu.AudioSwitch.isOn);
        Assert.Equal(0.5f, menu.MenuSource.volume);
        Assert.Equal(0.5f, menu.EffectsSource.volume);
        Assert.Equal(0f, Mixer(menu));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("AudioLevel"));
    }

    // Only a stored 0.5 counts as on; anything else loads as off and is saved as 0.
    [Theory]
    [InlineData(0.5f, true, 0.5f, 0f)]
    [InlineData(0f, false, 0f, -80f)]
    [InlineData(0.3f, false, 0f, -80f)]
    public void StoredAudioLevelSetsTheSwitch(float stored, bool on, float volume, float db)
    {
        PlayerPrefs.SetFloat("AudioLevel", stored);
        Start(0);
        MenuManager menu = Menu;
        Assert.Equal(on, menu.AudioSwitch.isOn);
        Assert.Equal(volume, menu.EffectsSource.volume);
        Assert.Equal(db, Mixer(menu));
        // Comparing the saved value with the expected volume, not with the stored input, shows
        // that 0.3 is overwritten with 0 at start.
        Assert.Equal(volume, PlayerPrefs.GetFloat("AudioLevel"));
    }

    // Job 3: coins.
    [Theory]
    [InlineData(-1, "100")]
    [InlineData(250, "250")]
    public void CoinsLabelShowsTheSavedTotal(int saved, string shown)
    {
        // -1 leaves "Coins" unset, and the label then shows 100 as the total.
        if (saved >= 0) PlayerPrefs.SetInt("Coins", saved);
        Start(0);
        Assert.Equal(shown, Find("CoinsText").GetComponent<UnityEngine.UI.Text>().text);
    }

    // Job 4: launch through scene 9, and back to the game panel.
    [Theory]
    [InlineData("OpenBojanke", "BojankeUlaz", 1, "Bojanke", null)]
    [InlineData("OpenMagicCube", "MagicCube", 2, "MagicCube", "CoinMagic")]
    [InlineData("OpenWordlink", "WordLink", 3, "WordLink", "CoinWord")]
    [InlineData("OpenMath", "MathGame", 4, "Math", null)]
    [InlineData("OpenMemory", "OpenMemory", 5, "Memory", null)]
    [InlineData("OpenPuzzle", "OpenPuzzle", 6, "SplashPage", null)]
    [InlineData("OpenSlidePuzzle", "OpenSlidePuzzle", 10, "SlidePuzzle", null)]
    public void GameButtonLaunchesItsMinigame(string button, string placement, int game, string scene, string cleared)
    {
        // Each row gives the button, the ad placement the log must report, the game number, the
        // target scene's name, and the coin key the launch removes (null for none). Both coin keys
        // are seeded so HasKey shows which one, if any, is deleted.
        MenuManager.ukljuciMinigamePanel = false;
        PlayerPrefs.SetInt("CoinMagic", 5);
        PlayerPrefs.SetInt("CoinWord", 5);
        Start(0);
        Host.Click("Interstitital/CloseInterStitial");
        Host.Click("OpenGamePanel");
        string log = Output(() => Host.Click("GamePanel/" + button));
        Assert.Contains("Interstitial " + placement + ": Finished", log);
        // Just after the click, Loading is the current scene and WhatGame holds the row's game
        // number, which is also the build index Loading moves on to.
        Assert.Equal(game, MenuManager.WhatGame);
        Assert.Equal("Loading", Application.loadedLevelName);
        // For example, the MagicCube row expects CoinMagic gone and CoinWord kept; rows with null
        // keep both.
        Assert.Equal(cleared != "CoinMagic", PlayerPrefs.HasKey("CoinMagic"));
        Assert.Equal(cleared != "CoinWord", PlayerPrefs.HasKey("CoinWord"));

        // The scene that Loading goes on to (it may move on by itself later).
        for (int i = 0; i < 10 && Application.loadedLevel == 9; i++) Engine.Frame();
        // The loop stops after at most ten frames or as soon as scene 9 is left, so a Loading that
        // moves on later still passes.
        Assert.Equal(game, Application.loadedLevel);
        Assert.Equal(scene, Application.loadedLevelName);

        Host.Wait(0.2f);
        // OpenGamePanel left the flag set, so the reloaded menu opens on GamePanel and skips the
        // interstitial.
        Host.Load("0");
        Host.Wait(0.1f);
        Assert.True(Active("GamePanel"));
        Assert.False(Active("Interstitital"));
    }

    // The flag that OpenGamePanel sets and CloseGamePanel clears decides what the next menu shows.
    [Theory]
    [InlineData(false, "Interstitital", "GamePanel")]
    [InlineData(true, "GamePanel", "Interstitital")]
    public void GamePanelFlagPicksWhatTheMenuOpensWith(bool leaveOpen, string shown, string hidden)
    {
        MenuManager.ukljuciMinigamePanel = false;
        Start(0);
        Host.Click("OpenGamePanel");
        if (!leaveOpen) Host.Click("GamePanel/CloseGamePanel");
        Host.Load("Menu");
        Host.Wait(0.1f);
        Assert.True(Active(shown));
        Assert.False(Active(hidden));
    }

    [Fact]
    public void GameLaunchesWhenNoInterstitialIsReady()
    {
        // With no ad ready, the log carries the not-ready message for the placement and the game
        // scene is still current within 0.1 s.
        Advertisement.isReady = false;
        MenuManager.ukljuciMinigamePanel = false;
        Start(0);
        Host.Click("OpenGamePanel");
        string log = Output(() => { Host.Click("GamePanel/OpenBojanke"); Host.Wait(0.1f); });
        Assert.Contains("Interstitial BojankeUlaz nije spreman", log);
        Assert.Equal("Bojanke", Application.loadedLevelName);
    }

    // Job 5: links, share, rate and quit, from the console.
    [Fact]
    public void LinksShareRateAndQuitFromTheConsole()
    {
        // The real console input is restored in finally, so later tests read it even if Main
        // throws.
        TextReader stdin = Console.In;
        Console.SetIn(new StringReader("click MoreGames\nclick OpenSettings\nclick SettingsPanel/Privacy\n"
            + "click SettingsPanel/CloseSettings\nclick Share\nclick Rate\nclick OpenQuit\nclick QuitPanel/AppQuit\nprefs\n"));
        string log;
        try { log = Output(Program.Main); } finally { Console.SetIn(stdin); }
        Assert.Contains("[OpenURL] https://play.google.com/store/apps/dev?id=", log);
        Assert.Contains("[OpenURL] https://apps.example/privacy/", log);
        // Share and Rate both reach the current activity with an empty string argument.
        Assert.Contains("[Android] currentActivity.Share(\"\")", log);
        Assert.Contains("[Android] currentActivity.Rate(\"\")", log);
        Assert.EndsWith("[Quit]", log.TrimEnd());
    }

    // Job 6: the click-sound helpers and ReklameRade.
    [Fact]
    public void SndPlayPlaysOverAndZainterReplaces()
    {
        Start(0);
        AudioSource snd = Find("SndPlay").GetComponent<AudioSource>();
        // PlaySound2 plays first and PlaySound1 is clicked 0.2 s later; the source is still
        // playing 0.6 s after that second click and has stopped 0.2 s later.
        Host.Click("SndPlay/PlaySound2");
        Host.Wait(0.2f);
        Host.Click("SndPlay/PlaySound1");
        Host.Wait(0.6f);
        Assert.True(snd.isPlaying);
        Host.Wait(0.2f);
        Assert.False(snd.isPlaying);

        AudioSource zvuk = Find("Zainter").GetComponent<AudioSource>();
        // A clip named "Before" is already playing; clicking ZaKlike replaces it with "Pesma",
        // which has finished within 2 s.
        zvuk.clip = Kit.Clip("Before", 5f);
        zvuk.Play();
        Host.Click("Zainter/ZaKlike");
        Assert.Equal("Pesma", zvuk.clip.name);
        Host.Wait(2f);
        Assert.False(zvuk.isPlaying);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ReklameRadeWarnsAtStartOnlyWhenSet(bool set)
    {
        Engine.LoadNow(0);
        // The field is set after loading but before any frame runs, so the start code sees the
        // test's value; the warning text then appears in the log only when it is true.
        Find("ReklameRade").GetComponent<ReklameRade>().displayWarningText = set;
        string log = Output(() => Engine.Run(0.1f));
        Assert.Equal(set, log.Contains("Ovo je editor"));
    }
}
