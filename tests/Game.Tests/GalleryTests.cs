using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GalleryTests : GameTest
{
    const string Slike = "Assets/Resources/BrojFoldera/01_Christmas_Greetings_Puzzles/Start/Slike/";

    /// <summary>
    /// xUnit makes a new instance for every test, so these resets run before each one.
    /// </summary>
    public GalleryTests()
    {
        // Statics that other scenes' flows leave behind.
        GalleryScene.Pobeda = false;
        PodesiScenu.introScene = true;
        PodesiScenu.SetPhoneImage = false;
        MenuManager.ukljuciMinigamePanel = false;
    }

    /// <summary>SplashPage, which goes on to the gallery.</summary>
    static void Enter() { Start(6); }

    /// <summary>
    /// GameObject.Find gives only active objects, so this is false for an inactive object as well
    /// as a missing one.
    /// </summary>
    static bool Active(string path) { return GameObject.Find(path) != null; }
    static float Y(string path) { return Find(path).transform.position.y; }
    static bool Drawn(string path) { return Find(path).GetComponent<Renderer>().enabled; }
    static string Text(string path) { return Find(path).GetComponent<TextMesh>().text; }
    static string Scene { get { return Application.loadedLevelName; } }
    static AudioSource Music { get { return Find("AudioHolder").GetComponent<AudioSource>(); } }

    /// <summary>
    /// Lets 0.3 s of game time pass after the click; plain Host.Click is used where a check must
    /// come before that.
    /// </summary>
    static void Tap(string path) { Host.Click(path); Host.Wait(0.3f); }

    // Job 1
    [Fact]
    public void TheMenusPuzzleButtonReachesTheGalleryThroughTheSplash()
    {
        Start(0);
        Host.Click("OpenGamePanel");
        Host.Click("GamePanel/OpenPuzzle");
        Host.Wait(0.3f);
        Assert.Equal("GalleryPage", Scene);
        Assert.Equal("ravne", PlayerPrefs.GetString("Mode"));
        Assert.Equal("googleplay", PlayerPrefs.GetString("market"));
        Assert.Equal("local_sr", PlayerPrefs.GetString("jezik"));
        Assert.Equal(1, SelectCategory.numberOfObjects);
        // arrayNamesTmp keeps the raw entry, extension included.
        Assert.Equal("01_Christmas_Greetings_Puzzles.meta", SelectCategory.arrayNamesTmp[0]);
        Assert.Equal(1, ClickCategory.num_category);
        Assert.Equal(20, ClickCategory.kategorijaBrojPuzli);
        for (int i = 1; i <= 20; i++) Assert.Equal(i.ToString(), Find("down/slika" + i).GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Active("GlavniGameObject"));
    }

    [Theory]
    [InlineData("", "ravne")]
    [InlineData("oble", "oble")]
    public void TheSplashSetsModeOnlyWhenEmptyAndNamesTheCategory(string saved, string mode)
    {
        // An empty value saves nothing: the first-run case, where the splash fills in ravne.
        if (saved != "") PlayerPrefs.SetString("Mode", saved);
        Engine.LoadNow(6);
        // Held from before the run, because by the checks the scene has moved on to GalleryPage.
        SelectCategory select = UnityEngine.Object.FindObjectOfType<SelectCategory>();
        Engine.Run(0.1f);
        Assert.Equal(mode, PlayerPrefs.GetString("Mode"));
        // From the folder 01_Christmas_Greetings_Puzzles the number prefix, underscores and
        // extension go, giving Christmas Greetings Puzzles.
        Assert.Equal("Christmas Greetings Puzzles", select.arrayNames.Single());
        Assert.Equal("GalleryPage", Scene);
    }

    // Job 2
    [Fact]
    public void TheGalleryShowsSolvedAndLockedMarksAndScrolls()
    {
        // Key 3 holding presao1 marks slika3 as solved; presao2 under key 4 shows no mark in this
        // category 1 gallery.
        PlayerPrefs.SetString("3", "presao1");
        PlayerPrefs.SetString("4", "presao2");
        PlayerPrefs.SetString("slika7", "otkljucan");
        Enter();
        Assert.True(Drawn("slika3/Presao"));
        Assert.False(Drawn("slika4/Presao"));
        // With no saved key slika1 is free while slika6 and slika20 are locked; otkljucan under
        // slika7 removes its lock mark.
        Assert.False(Drawn("slika1/Kupi"));
        Assert.True(Drawn("slika6/Kupi"));
        Assert.False(Drawn("slika7/Kupi"));
        Assert.True(Drawn("slika20/Kupi"));
        // A 3-unit upward drag from a picture scrolls the page to -11.5 and, being a drag, opens
        // nothing.
        Host.Drag("down/slika6", Find("down/slika6").transform.position + new Vector3(0f, 3f, 0f));
        Assert.Equal(-11.5f, Y("down"), 2);
        Assert.False(Active("StartOptions"));
    }

    /// <summary>
    /// The cases fit a page at -14.5 moved by dy and held between -14.5 and -9.39533: +3 gives
    /// -11.5, -3 stays at -14.5, +8 would reach -6.5 but stops below the top.
    /// </summary>
    [Theory]
    [InlineData(3f, -11.51f, -11.49f)]
    [InlineData(-3f, -14.5f, -14.5f)]
    [InlineData(8f, -10.5f, -9.39533f)]
    public void SwipesMoveThePagesOnlyWithinTheirRange(float dy, float min, float max)
    {
        Enter();
        Host.Drag("down/slika6", Find("down/slika6").transform.position + new Vector3(0f, dy, 0f));
        Assert.InRange(Y("down"), min, max);
        Assert.True(Y("down") < -9.39533f);
    }

    // Job 3
    [Fact]
    public void AFreePictureOpensItsStartOptionsAndBackClosesThem()
    {
        Enter();
        Tap("down/slika2");
        Assert.True(Active("StartOptions"));
        Assert.Equal("2", PlayerPrefs.GetString("NazivSlike"));
        // Assert.Same: the preview shows the very texture Resources.Load gives, not a copy.
        Assert.Same(Resources.Load<Texture2D>("BrojFoldera/01_Christmas_Greetings_Puzzles/Start/Slike/2"), Find("PrevewSlike").GetComponent<Renderer>().material.mainTexture);
        Host.Key(KeyCode.Escape);
        Assert.False(Active("StartOptions"));
        Assert.False(Active("QuitPanel"));
    }

    // Job 4
    [Fact]
    public void ALockedPictureUnlocksWithARewardedVideo()
    {
        Enter();
        // A locked picture brings the video dialog to z -40 instead of opening its start options.
        Tap("down/slika6");
        Assert.False(Active("StartOptions"));
        Assert.Equal(new Vector3(0f, 0f, -40f), Find("PitalicaVideo").transform.position);
        // Watching to the end unlocks the picture, clears its lock mark and sends the dialog back
        // up to y 150.
        string log = Output(() => Tap("PitalicaVideo/WatchButton"));
        Assert.Contains("Reward video PuzzleNext: Finished", log);
        Assert.Equal("otkljucan", PlayerPrefs.GetString("slika6"));
        Assert.False(Drawn("slika6/Kupi"));
        Assert.Equal(150f, Y("PitalicaVideo"));
        Tap("down/slika6");
        Assert.True(Active("StartOptions"));
    }

    [Theory]
    [InlineData(1000, true)]
    [InlineData(100, false)]
    public void WithoutAVideoCoinsBuyThePictureWhenThereAreEnough(int coins, bool bought)
    {
        // With no ad ready the dialog offers a purchase for 600 coins: 1000 leaves 400, while 100
        // stays 100 and buys nothing.
        Advertisement.isReady = false;
        PlayerPrefs.SetInt("Coins", coins);
        Enter();
        Assert.Equal(coins.ToString(), Text("CoinsText"));
        Tap("down/slika6");
        Assert.Equal("Unlock for 600", Text("PitalicaVideo/Dialog/PremiumName"));
        Assert.Equal("Buy", Text("PitalicaVideo/WatchButton/watchvideo1"));
        Host.Click("PitalicaVideo/WatchButton");
        int left = bought ? coins - 600 : coins;
        Assert.Equal(left, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(left.ToString(), Text("CoinsText"));
        Assert.Equal(bought, PlayerPrefs.GetString("slika6") == "otkljucan");
        Assert.Equal(!bought, Drawn("slika6/Kupi"));
        // The GlavniGameObject sound plays only when the coins fall short.
        Assert.Equal(!bought, Find("GlavniGameObject").GetComponent<AudioSource>().isPlaying);
        // A failed purchase leaves the dialog up, so it is closed by hand before its position is
        // checked.
        if (!bought) Tap("PitalicaVideo/dialogZatvoriPV");
        Assert.Equal(150f, Y("PitalicaVideo"));
    }

    // Job 5
    [Fact]
    public void StartOptionsSetTheLevelAndStyleAndPlayLoadsTheGame()
    {
        Enter();
        Tap("down/slika1");
        // x 0.5 on the slider gives level 6, shown as 81 pieces.
        Host.Drag("slajder", new Vector3(0.5f, Y("slajder"), 0f));
        Assert.Equal(6, PlayerPrefs.GetInt("PuzzleLEvel"));
        Assert.Equal("81", Text("PuzzleModeNumb"));
        // At level 6 the mask sprite is 6 in the oble style and 16 in ravne.
        Tap("StartOptions/Oble");
        Assert.Equal("oble", PlayerPrefs.GetString("Mode"));
        Assert.Equal("6", Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite.name);
        Tap("StartOptions/Ravne");
        Assert.Equal("ravne", PlayerPrefs.GetString("Mode"));
        Assert.Equal("16", Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite.name);
        Tap("StartOptions/Oble");
        Host.Key(KeyCode.Escape); // back out of the start options, then into the gallery again
        Enter();
        Tap("down/slika1");
        Host.Click("FirstPlayButton");
        Assert.Equal("GamePage", Scene);
    }

    /// <summary>
    /// Levels run from 1 at x -2 to 10 at x 2.1, with x 1.9 still on 9; the text is the piece count
    /// shown for the level.
    /// </summary>
    [Theory]
    [InlineData(-2f, 1, "4")]
    [InlineData(-1.5f, 2, "9")]
    [InlineData(0f, 5, "49")]
    [InlineData(1.9f, 9, "225")]
    [InlineData(2.1f, 10, "289")]
    public void TheSliderSnapsToTenLevels(float x, int level, string pieces)
    {
        Enter();
        Tap("down/slika1");
        Host.Drag("slajder", new Vector3(x, Y("slajder"), 0f));
        Assert.Equal(level, PlayerPrefs.GetInt("PuzzleLEvel"));
        Assert.Equal(pieces, Text("PuzzleModeNumb"));
    }

    // Job 6
    [Fact]
    public void SettingsSwitchMusicAndEffectsAndTheJukeboxPlaysASong()
    {
        Enter();
        Tap("settingsButton");
        // The settings sit at y -1.5 when open and 48.5 when closed.
        Assert.Equal(-1.5f, Y("SettingsContainer"), 3);
        // The first music tap turns sound ON, so music starts off; the first effects tap turns
        // effects OFF.
        Tap("SettingsContainer/MusicEffect");
        Assert.Equal("ON", PlayerPrefs.GetString("Sound"));
        Assert.True(Music.isPlaying);
        Tap("SettingsContainer/MusicEffect");
        Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));
        Assert.False(Music.isPlaying);
        Tap("SettingsContainer/SoundEffect");
        Assert.Equal("OFF", PlayerPrefs.GetString("Effect"));
        Tap("SettingsContainer/JukeBoxOption");
        Tap("SongData2/PlayMusic2");
        Assert.Equal("Song2", Music.clip.name);
        Assert.True(Music.isPlaying);
        // Song2 saves SongNum 1, one less than the song's number.
        Assert.Equal(1, PlayerPrefs.GetInt("SongNum"));
        Tap("SongData3/PlayMusic3"); // not bought: nothing changes
        Assert.Equal("Song2", Music.clip.name);
        Assert.Equal(1, PlayerPrefs.GetInt("SongNum"));
        float jukebox = Y("JukeBoxGamesContainer");
        Host.Key(KeyCode.Escape); // back from the jukebox, no tap just before
        Host.Wait(0.3f);
        Assert.NotEqual(jukebox, Y("JukeBoxGamesContainer"));
        Tap("SettingsContainer/JukeBoxOption");
        Tap("settingsButton"); // back from the jukebox to the settings
        Tap("settingsButton");
        Assert.Equal(48.5f, Y("SettingsContainer"), 3);
    }

    // Job 7
    [Fact]
    public void TappingALanguageLocalizesAndSavesIt()
    {
        // Cleared so the checks read the strings the tap loads, not ones an earlier test left.
        Lokalizacija.xmlHolder = null;
        Enter();
        Tap("settingsButton");
        Tap("SettingsContainer/Jezik01");
        Assert.Equal(1, PlayerPrefs.GetInt("Jezik"));
        // The stored text holds a backslash and an n as two characters, not a line break.
        Assert.Equal("Da li želiš da se\\nvratiš u meni", Lokalizacija.xmlHolder.ChildNodes[21].InnerText);
        Tap("SettingsContainer/Jezik00");
        // The default of -1 means only a saved 0 passes, not a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt("Jezik", -1));
        Assert.Equal("Do you want to go\\nback to the menu", Lokalizacija.xmlHolder.ChildNodes[21].InnerText);
    }

    // Job 8
    [Fact]
    public void TheQuitPanelLeadsBackToTheMenusGamePanel()
    {
        Enter();
        Tap("DugmeZaIzlaz");
        Assert.True(Active("QuitPanel"));
        Tap("QuitPanel/NoQuit");
        Assert.False(Active("QuitPanel"));
        Host.Key(KeyCode.Escape);
        Assert.True(Active("QuitPanel"));
        Host.Click("QuitPanel/QuitToMenu");
        Assert.Equal("Menu", Scene);
        Assert.True(MenuManager.ukljuciMinigamePanel);
        Assert.True(Active("GamePanel"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void QuitToMenuFirstClosesTheSettingsOrTheStartOptions(bool settings)
    {
        Enter();
        if (settings) Tap("settingsButton");
        Tap("DugmeZaIzlaz");
        if (!settings) Tap("down/slika1"); // the quit panel does not stop taps on the pictures
        // A plain click, so the scene is read before the 0.2 s wait: with settings open the app
        // stays on the gallery, with start options open it goes through SplashPage.
        Host.Click("QuitPanel/QuitToMenu");
        Assert.False(Active("QuitPanel"));
        Assert.Equal(settings ? "GalleryPage" : "SplashPage", Scene);
        Host.Wait(0.2f);
        Assert.Equal("GalleryPage", Scene);
        Assert.Equal(48.5f, Y("SettingsContainer"), 3);
        Assert.False(Active("StartOptions"));
        Assert.False(MenuManager.ukljuciMinigamePanel);
    }

    // Job 9
    [Fact]
    public void AboutHelpLinksAndShare()
    {
        Enter();
        Tap("aboutButton");
        Assert.Equal(0f, Y("AboutContainer"), 3);
        Host.Key(KeyCode.Escape);
        Assert.Equal(100f, Y("AboutContainer"), 3);
        string log = Output(() =>
        {
            Tap("settingsButton");
            Tap("SettingsContainer/HelpOption");
            Tap("SettingsContainer/PrivacyPolicy");
            Tap("SettingsContainer/rate");
            Tap("More");
            Tap("Pro");
        });
        Assert.Equal(0f, Y("HelpGamesContainer"), 3);
        Assert.Contains("[OpenURL] https://privacy.example/policy/", log);
        Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=APP_ID", log);
        Assert.Contains("[OpenURL] https://play.google.com/store/apps/dev?id=DEVELOPER_ID", log);
        // Exactly one png is in the data path: the shared copy of picture 1.
        string shared = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
        Texture2D picture = new Texture2D(2, 2), saved = new Texture2D(2, 2);
        picture.LoadImage(File.ReadAllBytes(Slike + "1.png"));
        saved.LoadImage(File.ReadAllBytes(shared));
        // Pixels are compared rather than bytes, so the saved png need not be encoded like the
        // source.
        Assert.Equal(picture.GetPixels(0, 0, picture.width, picture.height), saved.GetPixels(0, 0, saved.width, saved.height));
        Assert.Contains("file://" + shared, log);
        Assert.Contains("[Android] currentActivity.startActivity", log);
    }
}
