using System;
using System.IO;
using System.Linq;
using PuzzleData;
using UnityEngine;
using Xunit;

public class GamePageTests : GameTest
{
    /// <summary>Category 1 chosen as ClickCategory does, picture and level saved as the gallery does,
    /// then scene 8 and its one-second deal.</summary>
    static void Open(string picture = "1", int level = 1, int category = 1)
    {
        // Only num_category follows the argument; the picture and text folders are category 1's in
        // every case.
        ClickCategory.num_category = category;
        ClickCategory.kategorijaBrojPuzli = 20;
        SelectCategory.nameCategoryResources = "BrojFoldera/01_Christmas_Greetings_Puzzles/Start/Slike/";
        SelectCategory.lokCategoryResources = "BrojFoldera/01_Christmas_Greetings_Puzzles/Lokalizacija/";
        PodesiScenu.introScene = true;
        PodesiScenu.SetPhoneImage = false;
        GalleryScene.nextZakljucan = false;
        PlayerPrefs.SetString("NazivSlike", picture);
        // Level 0 saves nothing, leaving PuzzleLEvel unset as on a first run.
        if (level > 0) PlayerPrefs.SetInt("PuzzleLEvel", level);
        Start(8);
        Host.Wait(1.2f);
    }

    static GameObject Piece(int n) { return Puzzle.AllPuzzlePieces[n].komadic; }
    static Vector3 Home(int n) { return Puzzle.AllPuzzlePieces[n].PocetnaPozicija; }
    /// <summary>
    /// razmak times scaleX of piece 0: the offset between neighbouring centres used by the drags
    /// below.
    /// </summary>
    static float Step { get { return Puzzle.AllPuzzlePieces[0].razmak * Puzzle.AllPuzzlePieces[0].scaleX; } }
    static void Drag(int n, float x, float y) { Host.Drag(Piece(n).name, new Vector3(x, y, 0f)); }
    /// <summary>
    /// Each group of joined pieces has one parent with this tag, so before any join there is one
    /// per piece.
    /// </summary>
    static int Groups { get { return GameObject.FindGameObjectsWithTag("PuzzlePieceParent").Length; } }
    static int Shown { get { return GameObject.FindGameObjectsWithTag("PuzzlePiece").Count(p => p.GetComponent<MeshRenderer>().enabled); } }
    /// <summary>
    /// Compares x and y only, through the Vector2 conversion that drops z, since joining changes
    /// depth; the tolerance is 0.01.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector2.Distance(expected, actual) < 0.01f, expected + " != " + actual); }

    /// <summary>Every piece of a 2 x 2 game dragged home, then the end screen's wait.</summary>
    static void Solve(int category = 1)
    {
        Open("1", 1, category);
        for (int n = 0; n < 4; n++) Drag(n, Home(n).x, Home(n).y);
        Host.Wait(1.5f);
    }

    /// <summary>
    /// Level 0 deals the same 2 x 2 as level 1; level 3 is 4 x 3 and level 10 is 16 x 12.
    /// </summary>
    [Theory]
    [InlineData(0, "oble", 2, 2)] // first run: no level saved, as the start options show it
    [InlineData(3, "ravne", 4, 3)]
    [InlineData(10, "oble", 16, 12)]
    public void Building_CutsThePictureIntoTheLevelGridAndDealsIntoTheBands(int level, string mode, int columns, int rows)
    {
        PlayerPrefs.SetString("Mode", mode);
        Open("1", level);
        Assert.Equal(columns * rows, GameObject.FindGameObjectsWithTag("PuzzlePiece").Length);
        Assert.Equal(columns * rows, Groups);
        for (int n = 0; n < columns * rows; n++)
        {
            int c = n % columns, r = n / columns;
            GameObject p = Piece(n);
            // With 4 columns, piece 5 is column 1, row 1: pp_r05_x01_y01 under par_005.
            Assert.Equal($"pp_r{n:00}_x{c:00}_y{r:00}", p.name);
            Assert.Equal($"par_{n:000}", p.transform.parent.name);
            CombineSides s = p.GetComponent<CombineSides>();
            if (mode == "ravne") Assert.All(new[] { s.StrGore, s.StrDole, s.StrLevo, s.StrDesno }, side => Assert.Equal(Strana.ravno, side));
            else
            {
                // In oble only the outer sides are flat, and where two pieces touch, their facing
                // sides must differ.
                Assert.Equal(r == 0, s.StrGore == Strana.ravno);
                Assert.Equal(r == rows - 1, s.StrDole == Strana.ravno);
                Assert.Equal(c == 0, s.StrLevo == Strana.ravno);
                Assert.Equal(c == columns - 1, s.StrDesno == Strana.ravno);
                if (c > 0) Assert.NotEqual(Piece(n - 1).GetComponent<CombineSides>().StrDesno, s.StrLevo);
                if (r > 0) Assert.NotEqual(Piece(n - columns).GetComponent<CombineSides>().StrDole, s.StrGore);
            }
            Vector3 at = p.transform.parent.position;
            // Dealing puts every group 3.149 to 3.301 above or below the centre line and within
            // 7.5 of it across.
            Assert.InRange(Mathf.Abs(at.y), 3.149f, 3.301f);
            Assert.InRange(Mathf.Abs(at.x), 0f, 7.5f);
        }
    }

    [Fact]
    public void Dragging_MovesTheGroup_JoinsNeighbours_AndSnapsHome()
    {
        Open();
        // Piece 1 is moved alone first so that piece 0 can be dropped one Step to its left.
        Drag(1, 3f, 0f);
        float depth = Puzzle.minVisinaKomadica + Puzzle.KorakPomeranja;
        Drag(0, 3f - Step, 0f); // beside its right neighbour
        Assert.Equal(3, Groups);
        Assert.Same(Piece(1).transform.parent, Piece(0).transform.parent);
        Assert.Equal(depth, Piece(0).transform.parent.position.z, 3); // one step above the last merge, not 5 nearer

        // Dragging either piece moves the whole group and keeps the Step between them.
        Drag(0, -4.5f, 0f);
        Near(new Vector3(-4.5f, 0f), Piece(0).transform.position);
        Near(new Vector3(-4.5f + Step, 0f), Piece(1).transform.position);

        // 0.2 off home is within the snap distance and the whole group snaps; snapped pieces lose
        // their colliders and leave the dictionary, which falls from 4 to 2.
        Drag(0, Home(0).x + 0.2f, Home(0).y);
        foreach (int n in new[] { 0, 1 })
        {
            Near(Home(n), Piece(n).transform.position);
            Assert.False(Piece(n).GetComponent<BoxCollider>().enabled);
            Assert.False(Puzzle.instance.dictionary.ContainsKey(Piece(n).name));
        }
        Assert.Equal(2, Puzzle.instance.dictionary.Count);
    }

    /// <summary>
    /// Both sides of the snap distance: 0.3 off snaps, 0.32 off stays loose and draggable.
    /// </summary>
    [Theory]
    [InlineData(0.3f, true)]
    [InlineData(0.32f, false)]
    public void Dropping_SnapsHomeOnlyWithin031(float off, bool snaps)
    {
        Open();
        Drag(3, Home(3).x, Home(3).y - off);
        Assert.Equal(!snaps, Puzzle.instance.dictionary.ContainsKey(Piece(3).name));
        Assert.Equal(!snaps, Piece(3).GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void Finishing_SavesTheWin_ShowsTheEndScreen_AndNextOpensTheNextPicture()
    {
        Open();
        for (int n = 0; n < 4; n++) Drag(n, Home(n).x, Home(n).y);
        Assert.True(Puzzle.instance.winSound.isPlaying);
        // Saved on the last drop, before the end screen's wait.
        Assert.Equal("presao1", PlayerPrefs.GetString("1_1"));
        Assert.Equal("pobeda", PlayerPrefs.GetString("Sastavljena1"));
        Assert.Equal("0_1", PlayerPrefs.GetString("Continue"));
        Host.Wait(1.5f);
        Assert.Equal("1", Find("ekranZaKraj/GallerySetPhoto").GetComponent<SpriteRenderer>().sprite.name);

        // Saved by hand so that Next goes straight to picture 2's start options in the gallery.
        PlayerPrefs.SetString("slika2", "otkljucan");
        Host.Click("NextGame");
        Assert.Equal("GalleryPage", Application.loadedLevelName);
        Assert.Equal("2", PlayerPrefs.GetString("NazivSlike"));
        // Continue goes from 0_1 after the win to 2_1 once picture 2 is opened.
        Assert.Equal("2_1", PlayerPrefs.GetString("Continue"));
        Assert.True(GalleryScene.instance.startOptions.activeInHierarchy);
    }

    [Fact]
    public void Next_AfterTheLastPictureUnlocksAndOpensTheFirst()
    {
        Solve();
        // Picture 20 is the last of the 20: Next wraps to picture 1 and writes no key for a 21st.
        PlayerPrefs.SetString("NazivSlike", "20");
        Host.Click("NextGame");
        Host.Click("WatchButtonNew");
        Assert.Equal("GalleryPage", Application.loadedLevelName);
        Assert.Equal("1", PlayerPrefs.GetString("NazivSlike"));
        Assert.Equal("otkljucan", PlayerPrefs.GetString("slika1"));
        Assert.False(PlayerPrefs.HasKey("slika21"));
        Host.Wait(0.3f);
        Assert.True(GalleryScene.instance.startOptions.activeInHierarchy);
        Host.Click("FirstPlayButton");
        Host.Wait(1.2f);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("PuzzlePiece").Length);
    }

    [Fact]
    public void Next_ToALockedPicture_AsksToUnlockIt_AndTheVideoUnlocksIt()
    {
        Solve();
        // Without otkljucan saved for slika2, Next stays on GamePage and brings the video dialog
        // forward to z -1250.
        Host.Click("NextGame");
        Assert.Equal("GamePage", Application.loadedLevelName);
        Assert.Equal(new Vector3(0f, 0f, -1250f), Find("PitalicaVideo").transform.position);

        Host.Click("WatchButtonNew");
        Assert.Equal("GalleryPage", Application.loadedLevelName);
        Assert.Equal("2", PlayerPrefs.GetString("NazivSlike"));
        Assert.Equal("otkljucan", PlayerPrefs.GetString("slika2"));
    }

    [Fact]
    public void Finishing_ThePictureInAnotherCategoryKeepsItsMarkInTheFirst()
    {
        Solve(1);
        // Solving picture 1 of category 2 must leave the solved mark on category 1's picture 1.
        Solve(2);
        Start(6);
        Assert.True(Find("down/slika1/Presao").GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void PlayAgain_DealsANewGame()
    {
        Solve();
        Host.Click("PlayAgain");
        Host.Wait(1.2f);
        Assert.Equal("GamePage", Application.loadedLevelName);
        Assert.Equal(4, Puzzle.instance.dictionary.Count);
        Assert.False(Puzzle.instance.ekranZaKraj.activeSelf);
    }

    [Fact]
    public void Aids_ThePictureSwitch_EdgesOnly_AndCornersOnly()
    {
        Open("1", 3); // 4 x 3: 10 border pieces, 4 of them corners
        Host.Click("EdgeSettingsOptions");
        Host.Click("HintOption");
        Assert.False(Puzzle.instance.slika_pozadina.activeSelf);
        Host.Click("EdgeSettingsOptions");
        Host.Click("HintOption");
        Assert.True(Puzzle.instance.slika_pozadina.activeSelf);

        Host.Click("EdgeSettingsOptions");
        Host.Click("EdgeOption");
        Assert.Equal(10, Shown);
        // Corners replace edges, and a second corner tap shows all 12 again.
        Host.Click("CornerOption");
        Assert.Equal(4, Shown);
        Host.Click("CornerOption");
        Assert.Equal(12, Shown);
    }

    [Fact]
    public void Help_PulsesOneLoosePieceThenALooseNeighbour()
    {
        Open("1", 3);
        Vector3 size = Piece(0).transform.localScale;
        // The pulsed piece is the one scaled more than 10% past its normal size; Single fails if
        // none or two are.
        Func<GameObject> grown = () => Enumerable.Range(0, 12).Select(Piece).Single(p => p.transform.localScale.x > size.x * 1.1f);
        Host.Click("EdgeSettingsOptions");
        Host.Click("btnHelp");
        Host.Wait(0.2f);
        int first = grown().GetComponent<PuzzlePiece>().redniBroj;
        Host.Wait(0.5f);
        int second = grown().GetComponent<PuzzlePiece>().redniBroj;
        // On the 4-column grid a side neighbour differs by 1, and the one above or below by 4.
        Assert.Contains(Math.Abs(first - second), new[] { 1, 4 });
        Host.Wait(1f);
        // Assert.Equal uses Equals, which compares exactly rather than with the tolerant ==, so
        // each pulse must end at exactly the starting size.
        Assert.All(Enumerable.Range(0, 12), n => Assert.Equal(size, Piece(n).transform.localScale));
    }

    [Fact]
    public void Options_BackgroundMusicAndEffects()
    {
        Open();
        Host.Click("settingsChooseOptions");
        Host.Click("settingsButton");
        Host.Wait(0.3f);
        Host.Click("BackgroundBlock3");
        Assert.Equal("3", Puzzle.instance.pozadina1.GetComponent<Renderer>().material.mainTexture.name);
        Assert.True(Find("checkBackNum3").GetComponent<SpriteRenderer>().enabled);
        Host.Click("BackgroundOption");
        Assert.Equal("2", Puzzle.instance.pozadina1.GetComponent<Renderer>().material.mainTexture.name);
        Host.Wait(0.3f);
        Host.Click("MusicEffect");
        // The first tap turns music on, so it starts off; effects start on.
        Assert.Equal("ON", PlayerPrefs.GetString("Sound"));
        Assert.True(Find("AudioHolder").GetComponent<AudioSource>().isPlaying);
        Host.Click("SoundEffect");
        Assert.Equal("OFF", PlayerPrefs.GetString("Effect"));
    }

    [Fact]
    public void Back_ShowsTheQuitPanel_NoQuitClosesIt_GoToSplashLeaves()
    {
        Open();
        Host.Key(KeyCode.Escape);
        Assert.True(Puzzle.instance.QuitPanel.activeSelf);
        Host.Click("QuitPanel/NoQuit");
        Assert.False(Puzzle.instance.QuitPanel.activeSelf);
        Host.Wait(0.3f);
        Host.Key(KeyCode.Escape);
        Host.Click("QuitPanel/GoToSplash");
        Assert.Equal("SplashPage", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("RestartOption", "GamePage")]
    [InlineData("HomeOption", "GalleryPage")] // through SplashPage, which passes on to the gallery
    public void RestartAndHome_AskThroughTheExitDialog(string option, string scene)
    {
        Open();
        Puzzle game = Puzzle.instance;
        Host.Click("settingsChooseOptions");
        Host.Click(option);
        // The exit dialog sits at x 0 when shown and x 20 when hidden; No also restores its
        // default text.
        Assert.Equal(0f, Find("EndObjectContainer").transform.position.x);
        Assert.Equal(option == "HomeOption" ? "Do you want to go back to the menu?" : "Do you want to restart the puzzle?", Find("ExitText").GetComponent<TextMesh>().text);
        Host.Click("NoButton");
        Assert.Equal(20f, Find("EndObjectContainer").transform.position.x);
        Assert.Equal("Do you really want to exit?", Find("ExitText").GetComponent<TextMesh>().text);
        Host.Key(KeyCode.Escape); // the marker is gone: Back closes the settings, not a dialog already closed
        Assert.Equal(20f, Find("EndObjectContainer").transform.position.x);
        Host.Click(option);
        Host.Click("yesButton");
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(option == "HomeOption", GameObject.Find("GlavniGameObject") != null);
        // Unity's == reports a destroyed object as null although the reference remains, which
        // Assert.Null would not see.
        Assert.True(game == null); // the game that was asked about is gone
    }

    [Theory]
    [InlineData(false, "Wallpaper is set")]
    [InlineData(true, "Wallpaper is not set")] // the Puzzle folder cannot be made
    public void Wallpaper_IsSavedAndHandedToTheActivity(bool blocked, string result)
    {
        string file = Path.Combine(Application.persistentDataPath, "Puzzle", "Wallpaper.png");
        // A file named Puzzle takes the folder's path, so making the folder fails.
        if (blocked) File.WriteAllText(Path.Combine(Application.persistentDataPath, "Puzzle"), "");
        Solve();
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // The activity calls are read from console output; finally puts the old writer back even
        // if the click throws.
        Console.SetOut(output);
        try { Host.Click("SetWall"); }
        finally { Console.SetOut(console); }
        Assert.Contains("currentActivity.CheckWallpaper(\"" + result + "\")", output.ToString());
        Assert.Equal(!blocked, output.ToString().Contains("currentActivity.wallpaper(\"" + file + "\")"));
        Assert.Equal(!blocked, File.Exists(file));
    }

    /// <summary>
    /// 101 - 87 = 14 and 100 - 86 = 14, one row on the 14-column grid, so each pair are vertical
    /// neighbours.
    /// </summary>
    [Theory]
    [InlineData(87, 101, 1)]  // piece 87 above 101 joins group 101: a 2-digit piece in a 3-digit group
    [InlineData(100, 86, -1)] // piece 100 below 86 joins group 86: a 3-digit piece in a 2-digit group
    public void JoinedGroupsPastPiece100_StillDragAsOne(int moved, int target, int above)
    {
        Open("1", 9); // 14 x 11 = 154 pieces
        // The two groups are placed apart first, at x 3.5 and -3.5, so only the drag below can
        // join them.
        Puzzle.AllPuzzlePieces[target].TrenutnaPozicijaRoditelja = new Vector3(3.5f, 0f, -5f);
        Puzzle.AllPuzzlePieces[moved].TrenutnaPozicijaRoditelja = new Vector3(-3.5f, 0f, -5f);
        // Dropped one Step above or below the target, by the sign of above.
        Drag(moved, 3.5f, above * Step);
        Assert.Same(Piece(target).transform.parent, Piece(moved).transform.parent);

        // Dragging the target must carry the moved piece along, still one Step off in y.
        Drag(target, 3.5f, -1f);
        Near(new Vector3(3.5f, -1f), Piece(target).transform.position);
        Near(new Vector3(3.5f, -1f + above * Step), Piece(moved).transform.position);
    }
}
