// Scene: GamePage, the jigsaw itself. Puzzle (on "empty_LevelControl") cuts the chosen picture into
// pieces made from the prefab and deals them into the bands above and below the board; each piece
// (PuzzlePiece) drags its group by raycasts. PodesiScenu (on "SetSettings") runs the menus by
// raycasts on named objects, so every tappable object has a BoxCollider; nearer ones (smaller z:
// pieces about -9..9, the overlay "trans" -15, side menus -20, end screen -25, settings -30, exit dialog
// -40, the unlock dialog -1250 when shown) take the tap. The camera stands at z -1300 so that the
// unlock dialog is in front of it.
using System;
using UnityEngine;
using static JigsawKit;

public static class GamePageScene
{
    public static void Build()
    {
        Camera cam = Kit.MainCamera();
        cam.transform.position = new Vector3(0f, 0f, -1300f);

        // Puzzle first: its Update must see a release before the pieces' Update does.
        GameObject control = Kit.Obj("empty_LevelControl");
        Puzzle puzzle = control.AddComponent<Puzzle>();
        control.AddComponent<JeziciGame>();

        PodesiScenu settings = Kit.Add<PodesiScenu>("SetSettings");
        settings.sprajtovi = Sprites("sprajt", 0, 50);

        // The piece prefab: an active template kept out of the scene in an inactive holder.
        Transform prefabs = Kit.Hidden(Kit.Obj("Prefabs")).transform;
        GameObject piece = Kit.Obj("komadic", prefabs, 0f, 0f, typeof(MeshRenderer), typeof(BoxCollider), typeof(PuzzlePiece), typeof(CombineSides), typeof(AudioSource));
        piece.tag = "PuzzlePiece";
        piece.GetComponent<AudioSource>().clip = Kit.Clip("Spoj", 0.3f);
        puzzle.komadic = piece;

        // The board: its scale sets the piece size (a 4-column grid of a 4:3 picture is 4.4 wide).
        puzzle.pozadina2 = Put("pozadina2", null, 0f, 0f, 1f);
        puzzle.pozadina2.transform.localScale = new Vector3(40.5f, 27f, 1f);
        puzzle.pozadina1 = Put("pozadina1", null, 0f, 0f, 20f, typeof(MeshRenderer));
        puzzle.slika_pozadina = Put("slika_pozadina", null, 0f, 0f, 0.9f, typeof(MeshRenderer));
        settings.pozadina = puzzle.slika_pozadina; // the reference picture that HintOption shows
        Put("slika_ispod", null, 0f, 0f, 0.95f, typeof(MeshRenderer));

        AudioScript audio = Kit.Obj("AudioHolder", null, 0f, 0f, typeof(AudioSource), typeof(AudioScript)).GetComponent<AudioScript>();
        audio.pesme = new[] { Kit.Clip("Song1", 60f), Kit.Clip("Song2", 60f) };
        audio.efekti = new[] { Kit.Clip("Click", 0.2f) };
        puzzle.AudioHolder = audio.gameObject;
        puzzle.Muzika = Kit.Source("Muzika");
        puzzle.MuzikaStartMenu = Kit.Source("MuzikaStartMenu");
        puzzle.winSound = Kit.Source("winSound");
        puzzle.winSound.clip = Kit.Clip("Win", 2f);
        puzzle.SpojMuz = Kit.Source("SpojMuz");
        puzzle.SpojMuz.clip = Kit.Clip("Spoj", 0.3f);

        puzzle.ContinueDialog = Kit.Hidden(Kit.Obj("ContinueDialog"));
        puzzle.Loading = Kit.Hidden(Put("Loading", null, 0f, 0f, -35f));
        puzzle.rotate = Kit.Obj("rotate", puzzle.Loading.transform);
        puzzle.procenti = Kit.Obj("procenti", puzzle.Loading.transform, 0f, -1f, typeof(TextMesh));

        // The overlay that swallows taps behind open menus: drawn never, its collider on when needed.
        GameObject trans = Put("trans", null, 0f, 0f, -15f, typeof(MeshRenderer));
        trans.GetComponent<Renderer>().enabled = false;
        BoxCollider block = trans.AddComponent<BoxCollider>();
        block.size = new Vector3(20f, 12f, 0.1f);
        block.enabled = false;

        // Screen furniture that onScreenSizeChanged pins to the edges. DugmeZaIzlaz takes no taps here:
        // its press opens the quit panel and its release toggles it shut again; Back is the Escape key.
        Put("DugmeZaIzlaz", null, -7f, 4.5f, -20f);
        Put("aboutButton", null, 7f, 4.5f, -20f);
        Put("dialogZatvori", null, 8f, 4.5f, -20f, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Kit.Blank("dialogZatvori");
        Put("LevoGranica", null, -9f, 0f, 0f);
        Put("DesnoGranica", null, 9f, 0f, 0f);
        Put("Footer", null, 0f, -5.6f, 0f);
        settings.CloseBTN = Button("CLOSE", null, 0f, 4.5f, -20f);
        settings.googlePlay = Put("googlePlay", null, 0f, 8f, 0f, typeof(SpriteRenderer));

        // Left menu (aids): rests 2.2 off the left edge; the tab slides it in.
        Mark("PlaytCutsOptions", Button("EdgeSettingsOptions", null, -8.4f, 4.5f, -20f).transform, 0f, 0f, true);
        Transform left = Put("OptionMenuEdges", null, -10.6f, 0f, -20f).transform;
        Lit("btnHelp", left, 1.8f, false);
        Lit("HintOption", left, 0.6f, true); // the picture behind the board shows from the start
        Lit("EdgeOption", left, -0.6f, false);
        Lit("CornerOption", left, -1.8f, false);

        // Right menu (options): rests 2.3 off the right edge, turned so that its slide goes left.
        Button("settingsChooseOptions", null, 8.4f, 4.5f, -20f);
        Transform right = Put("SettingsContainerOptions", null, 10.7f, 0f, -20f).transform;
        right.localEulerAngles = new Vector3(0f, 180f, 0f);
        Mark("SettingsPhoto", Button("settingsButton", right, 0f, 1.2f, 0f).transform, 0f, 0f, false);
        Button("RestartOption", right, 0f, 0f, 0f);
        Button("HomeOption", right, 0f, -1.2f, 0f);

        // Settings: rests at y 50 and slides 50 down to open; music, effects and the backgrounds.
        Transform panel = Put("SettingsContainer", null, 0f, 50f, -30f).transform;
        Switch("MusicEffect", panel, -3f, 3f, "musicIcon");
        Switch("SoundEffect", panel, 0f, 3f, "soundicon");
        Button("BackgroundOption", panel, 3f, 3f, 0f);
        Transform backgrounds = Put("Backgrounds", Put("BackgroundGamesContainer", panel, 0f, 0f, 0f).transform, 0f, 0f, 0f).transform;
        for (int i = 1; i <= 10; i++)
        {
            // Backgrounds 1..8 are free ("Pozadine/1".."8"); 9 and 10 are for sale.
            Transform b = Button("BackgroundBlock" + i, backgrounds, -4f + 2f * ((i - 1) % 5), -(i - 1) / 5 * 2f, 0f).transform;
            Mark("Kupi", b, 0.3f, 0.3f, i > 8);
            Mark("checkBackNum" + i, b, -0.3f, 0.3f, false);
            Mark("backCheck", b.Find("checkBackNum" + i), 0f, 0f, false);
        }
        Put("credit", Put("AboutContainer", null, 0f, 100f, -30f).transform, 0f, 0f, 0f, typeof(TextMesh));

        // The exit dialog: rests 20 to the right and slides in; its back swallows taps behind it.
        Transform exit = Put("EndObjectContainer", null, 20f, 0f, -40f).transform;
        Put("EndObjectBack", exit, 0f, 0f, 1f, typeof(MeshRenderer), typeof(MeshCollider)).transform.localScale = new Vector3(18f, 10f, 1f);
        Put("ExitText", exit, 0f, 1.5f, 0f, typeof(TextMesh));
        Halves(Button("yesButton", exit, -2f, -1f, 0f).transform, "SetWall");
        Halves(Button("NoButton", exit, 2f, -1f, 0f).transform, "SetWall");

        // The end screen: the solved picture, next, play again and wallpaper.
        GameObject end = Put("ekranZaKraj", null, 0f, 0f, -25f);
        Put("GallerySetPhoto", end.transform, 0f, 1f, 0f, typeof(SpriteRenderer));
        Green(Button("NextGame", end.transform, 3f, -3.5f, 0f).transform);
        Halves(Button("PlayAgain", end.transform, -3f, -3.5f, 0f).transform, "Play");
        Halves(Button("SetWall", end.transform, 0f, -3.5f, 0f).transform, "SetWall");
        puzzle.ekranZaKraj = Kit.Hidden(end);

        // The unlock dialog of the next picture, parked out of view until Next finds it locked.
        Transform ask = Put("PitalicaVideo", null, 0f, 150f, 0f).transform;
        Put("PremiumName", Put("Dialog", ask, 0f, 1f, 0f).transform, 0f, 0f, 0f, typeof(TextMesh));
        Transform watchNew = Button("WatchButtonNew", ask, 0f, -1.5f, 0f).transform;
        Put("watchvideo1", watchNew, 0f, 0f, -0.1f, typeof(TextMesh));
        Put("watchvideo2", watchNew, 0f, -0.5f, -0.1f, typeof(TextMesh));
        Button("dialogZatvoriPV", ask, 3f, 2f, 0f);

        // The quit panel (UI) that Back shows.
        puzzle.QuitPanel = Kit.Hidden(Kit.Obj("QuitPanel"));
        settings.QuitPanel = puzzle.QuitPanel;
        Kit.Button("GoToSplash", puzzle.QuitPanel.transform, () => puzzle.GoToSplash(), -1.5f, 0f);
        Kit.Button("NoQuit", puzzle.QuitPanel.transform, () => puzzle.NoQuit(), 1.5f, 0f);
    }

    /// <summary>An aid switch of the left menu: its picture and its LED.</summary>
    static void Lit(string name, Transform menu, float y, bool on)
    {
        Transform t = Button(name, menu, 0f, y, 0f).transform;
        Mark("Slika", t, 0f, 0f, true);
        Mark("LED", t, 0.3f, 0.3f, on);
    }

    /// <summary>The two halves of a two-part button ("SetWall1", "SetWall2" or "Play1", "Play2").</summary>
    static void Halves(Transform button, string prefix)
    {
        Mark(prefix + "1", button, -0.25f, 0f, true);
        Mark(prefix + "2", button, 0.25f, 0f, true);
    }
}
