// Scene: Menu. MenuManager with its panels, animators, sources and sound switch; the coin total;
// the click-sound helpers (sndPlay, zainter) and ReklameRade.
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class MenuScene
{
    public static void Build()
    {
        GameObject root = Kit.Obj("MenuManager");
        MenuManager menu = root.AddComponent<MenuManager>();
        Kit.Obj("Coins", null, 0f, 0f, typeof(Coins));

        menu.mix = new AudioMixer { name = "Mixer" };
        menu.bacgroundAnim = Kit.Add<Animator>("Background");
        menu.MenuSource = Kit.Source("MenuSource");
        menu.EffectsSource = Kit.Source("EffectsSource");
        menu.Click = Kit.Clip("Click", 0.2f);
        menu.Correct = Kit.Clip("Correct", 0.4f);
        menu.Wrong = Kit.Clip("Wrong", 0.4f);
        menu.coinsText = Kit.Label("CoinsText", null, "", 6f, 4.5f);

        // The main screen's buttons.
        Kit.Button("OpenSettings", null, () => menu.OpenSettings(), -6f, 4.5f);
        Kit.Button("OpenGamePanel", null, () => menu.OpenGamePanel(), 0f, 0f);
        Kit.Button("OpenQuit", null, () => menu.OpenQuit(), -6f, -4.5f);
        Kit.Button("MoreGames", null, () => menu.MoreGames(), -2f, -3f);
        Kit.Button("Share", null, () => menu.share_Adroid(), 0f, -3f);
        Kit.Button("Rate", null, () => menu.Rate(), 2f, -3f);

        // Settings: the sound switch (its change calls AudioTurnOnOff) and the privacy link.
        menu.SettingsPanel = Kit.Hidden(Kit.Obj("SettingsPanel", null, 0f, 0f, typeof(Image), typeof(Animator)));
        menu.settingsPanelAnim = menu.SettingsPanel.GetComponent<Animator>();
        Transform settings = menu.SettingsPanel.transform;
        GameObject audioSwitch = Kit.Obj("AudioSwitch", settings, 0f, 1f, typeof(Image));
        menu.AudioSwitch = audioSwitch.AddComponent<Toggle>();
        menu.AudioSwitch.onValueChanged.AddListener(on => menu.AudioTurnOnOff());
        Kit.Button("Privacy", settings, () => menu.Privacy(), 0f, -1f);
        Kit.Button("CloseSettings", settings, () => menu.CloseSettings(), 3f, 3f);

        // The minigame panel: one button per game.
        menu.GamePanel = Kit.Hidden(Kit.Obj("GamePanel", null, 0f, 0f, typeof(Image), typeof(Animator)));
        menu.chooseGamePanelAnim = menu.GamePanel.GetComponent<Animator>();
        Transform games = menu.GamePanel.transform;
        Kit.Button("OpenBojanke", games, () => menu.OpenBojanke(), -3f, 2f);
        Kit.Button("OpenMagicCube", games, () => menu.OpenMagicCube(), 0f, 2f);
        Kit.Button("OpenWordlink", games, () => menu.OpenWordlink(), 3f, 2f);
        Kit.Button("OpenMath", games, () => menu.OpenMath(), -3f, 0f);
        Kit.Button("OpenMemory", games, () => menu.OpenMemory(), 0f, 0f);
        Kit.Button("OpenPuzzle", games, () => menu.OpenPuzzle(), 3f, 0f);
        Kit.Button("OpenSlidePuzzle", games, () => menu.OpenSlidePuzzle(), 0f, -2f);
        Kit.Button("CloseGamePanel", games, () => menu.CloseGamePanel(), 3f, 3f);

        menu.QuitPanel = Kit.Hidden(Kit.Obj("QuitPanel", null, 0f, 0f, typeof(Image)));
        Kit.Button("AppQuit", menu.QuitPanel.transform, () => menu.AppQuit(), -1f, 0f);
        Kit.Button("CloseQuit", menu.QuitPanel.transform, () => menu.CloseQuit(), 1f, 0f);

        // Active when the scene opens: the Awake coroutine shows or hides it. It lies beside the menu's
        // buttons, which stay in reach (Escape closes it after the other panels).
        menu.Interstitital = Kit.Obj("Interstitital", null, 5f, 1f, typeof(Image));
        Kit.Button("CloseInterStitial", menu.Interstitital.transform, () => menu.CloseInterStitial(), 1f, 1f);

        // Click-sound helpers, each with its own source and a button per method.
        sndPlay snd = Kit.Add<sndPlay>("SndPlay");
        snd.AudSrc = snd.gameObject.AddComponent<AudioSource>();
        snd.Snd1 = Kit.Clip("Snd1", 0.5f);
        snd.Snd2 = Kit.Clip("Snd2", 1f);
        Kit.Button("PlaySound1", snd.transform, () => snd.PlaySound1(), -2f, -4.5f);
        Kit.Button("PlaySound2", snd.transform, () => snd.PlaySound2(), 0f, -4.5f);
        zainter za = Kit.Add<zainter>("Zainter");
        za.Zvuk = za.gameObject.AddComponent<AudioSource>();
        za.Pesma = Kit.Clip("Pesma", 2f);
        Kit.Button("ZaKlike", za.transform, () => za.ZaKlike(), 2f, -4.5f);
        Kit.Add<ReklameRade>("ReklameRade").displayWarningText = true;
    }
}
