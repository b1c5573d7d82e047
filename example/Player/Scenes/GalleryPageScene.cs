// Scene: GalleryPage, the jigsaw's picture gallery. GalleryScene, PomeranjeStranice and PodesiScenu
// work by raycasts on named objects, so every tappable object has a BoxCollider; nearer ones (smaller
// z: pictures 0, the overlay "trans" -1, corner buttons -2, settings -3, start options -4, about -5,
// jukebox and help -6, the unlock dialog -40 when shown) take the tap. The camera stands at z -100 so
// that the unlock dialog is in front of it.
using System;
using System.Collections.Generic;
using UnityEngine;
using static JigsawKit;

public static class GalleryPageScene
{
    const int Pictures = 20, FreePictures = 5, Songs = 3;

    public static void Build()
    {
        // PodesiScenu first: its Start runs before GalleryScene's, which may open the start options.
        PodesiScenu settings = Kit.Add<PodesiScenu>("SetSettings");
        settings.sprajtovi = Sprites("sprajt", 0, 50);

        Camera cam = Kit.MainCamera();
        cam.transform.position = new Vector3(0f, 0f, -100f);
        GalleryScene gallery = cam.gameObject.AddComponent<GalleryScene>();
        PomeranjeStranice pages = cam.gameObject.AddComponent<PomeranjeStranice>();
        pages.bojeLinija = Sprites("boja", 0, 5);
        pages.maskeZaSlike = Sprites("", 1, 20); // named "1".."20": Setlook reads the number

        Kit.Add<Jezici>("Language");
        AudioScript audio = Kit.Obj("AudioHolder", null, 0f, 0f, typeof(AudioSource), typeof(AudioScript)).GetComponent<AudioScript>();
        audio.pesme = new AudioClip[Songs];
        for (int i = 0; i < Songs; i++) audio.pesme[i] = Kit.Clip("Song" + (i + 1), 60f);
        audio.efekti = new[] { Kit.Clip("Click", 0.2f) };
        Kit.Add<Resize>("Resize");

        // The overlay that swallows taps behind open panels: drawn never, its collider on when needed.
        GameObject trans = Put("trans", null, 0f, 0f, -1f, typeof(MeshRenderer));
        trans.GetComponent<Renderer>().enabled = false;
        BoxCollider block = trans.AddComponent<BoxCollider>();
        block.size = new Vector3(20f, 12f, 0.1f);
        block.enabled = false;

        // The pages: 20 pictures in rows of 4, scrolled by dragging; each with its solved mark and lock.
        GameObject down = Put("down", null, 0f, -14.5f, 0f);
        BoxCollider area = down.AddComponent<BoxCollider>();
        area.center = new Vector3(0f, 13f, 0.5f);
        area.size = new Vector3(8f, 12f, 0.1f);
        for (int i = 1; i <= Pictures; i++)
        {
            GameObject slika = Put("slika" + i, down.transform, -3f + 2f * ((i - 1) % 4), 18f - 2.5f * ((i - 1) / 4), 0f, typeof(SpriteRenderer));
            slika.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            slika.AddComponent<BoxCollider>().size = new Vector3(4f, 3f, 1f);
            Mark("Presao", slika.transform, -1.5f, 1f, false);
            Mark("Kupi", slika.transform, 1.5f, 1f, i > FreePictures);
            if (i > FreePictures) gallery.zakljucaneSlike.Add(slika);
        }

        // Corner and side buttons, each with its pressed-state picture.
        Button("DugmeZaIzlaz", null, -7f, 4.4f, -2f);
        Button("aboutButton", null, 7f, 4.4f, -2f);
        Mark("SettingsPhoto", Button("settingsButton", null, 7.8f, -0.5f, -2f).transform, 0f, 0f, false);
        Mark("MorePhoto", Button("More", null, 7.8f, -2f, -2f).transform, 0f, 0f, false);
        Mark("ProPhoto", Button("Pro", null, 7.8f, -3.5f, -2f).transform, 0f, 0f, false);
        Put("CoinsText", null, 0f, 4.6f, -2f, typeof(TextMesh));
        Put("Footer", null, 0f, -5.6f, 0f);
        settings.CloseBTN = Kit.Obj("CLOSE");

        // Settings: rests at y 48.5 and slides 50 down to open.
        Transform panel = Put("SettingsContainer", null, 0f, 48.5f, -3f).transform;
        Switch("MusicEffect", panel, -3f, 4f, "musicIcon");
        Switch("SoundEffect", panel, 0f, 4f, "soundicon");
        Button("JukeBoxOption", panel, 3f, 4f, 0f);
        Switch("HelpOption", panel, -3f, 2f, null);
        Switch("PrivacyPolicy", panel, 0f, 2f, null);
        Button("rate", panel, 3f, 2f, 0f);
        for (int j = 0; j < 2; j++) Button("Jezik0" + j, panel, -3f + 3f * j, 0f, 0f).tag = "Jezik";
        settings.googlePlay = Put("googlePlay", panel, 3f, 0f, 0f, typeof(SpriteRenderer));

        // Panels that the settings slide in: the jukebox (40 down), help (60 down) and about (100 down).
        Transform juke = Put("JukeBoxGamesContainer", null, 0f, 40f, -6f).transform;
        for (int i = 1; i <= Songs; i++)
        {
            Transform song = Put("SongData" + i, juke, -3f + 3f * (i - 1), -3.5f, 0f).transform;
            Button("PlayMusic" + i, song, 0f, 0f, 0f);
            Mark("NijeKupljeno", song, 0.4f, 0.4f, i == Songs); // the last song is not bought
        }
        Put("HelpGamesContainer", null, 0f, 60f, -6f);
        Put("credit", Put("AboutContainer", null, 0f, 100f, -5f).transform, 0f, 0f, 0f, typeof(TextMesh));

        // The start options of a picture: preview with its mask, difficulty slider, piece style, play.
        GameObject start = Put("StartOptions", null, 0f, 0f, -4f);
        Transform so = start.transform;
        Put("PrevewSlike", so, 0f, 1.5f, 0f, typeof(MeshRenderer));
        Put("maskaZaIgru", so, 0f, 1.5f, -0.1f, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = pages.maskeZaSlike[0];
        Button("slajder", so, -2.18f, -1.2f, 0f);
        Put("boja", so, 0f, -1.2f, 0.1f, typeof(SpriteRenderer));
        Put("PuzzleModeNumb", so, 3f, -1.2f, 0f, typeof(TextMesh));
        Mark("checkClassic1", Button("Oble", so, -2f, -2.8f, 0f).transform, 0f, 0f, true);
        Mark("checkElegant1", Button("Ravne", so, 2f, -2.8f, 0f).transform, 0f, 0f, true);
        GameObject play = Button("FirstPlayButton", so, 0f, -4f, 0f);
        Green(play.transform);
        gallery.startOptions = Kit.Hidden(start);
        gallery.playDugme = play;

        // The unlock dialog, parked out of view until a locked picture is tapped.
        Transform ask = Put("PitalicaVideo", null, 0f, 150f, 0f).transform;
        Put("PremiumName", Put("Dialog", ask, 0f, 1f, 0f).transform, 0f, 0f, 0f, typeof(TextMesh));
        GameObject watch = Button("WatchButton", ask, 0f, -1.5f, 0f);
        Green(watch.transform);
        Put("watchvideo1", watch.transform, 0f, 0f, -0.1f, typeof(TextMesh));
        Transform watchNew = Put("WatchButtonNew", ask, 0f, -3f, 0f).transform;
        Put("watchvideo1", watchNew, 0f, 0f, 0f, typeof(TextMesh));
        Put("watchvideo2", watchNew, 0f, -0.5f, 0f, typeof(TextMesh));
        Button("dialogZatvoriPV", ask, 3f, 2f, 0f);

        // The quit panel (UI), away from the tappable objects.
        settings.QuitPanel = Kit.Hidden(Kit.Obj("QuitPanel"));
        Kit.Button("QuitToMenu", settings.QuitPanel.transform, () => settings.QuitToMenu(), -5.5f, -4.3f);
        Kit.Button("NoQuit", settings.QuitPanel.transform, () => settings.NoQuit(), 5.5f, -4.3f);
    }
}
