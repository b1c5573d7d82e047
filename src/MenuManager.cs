/*
 * Drives the portrait main menu: settings, the minigame chooser, the quit dialog, audio on/off and
 * the buttons that launch each minigame. Awake starts Sacekaj, which reopens the chooser when a
 * minigame set ukljuciMinigamePanel before returning, or otherwise shows the Interstitital panel,
 * then applies saved audio and shows the banner. Audio is one saved value, 0.5 for on and 0 for
 * off, mirrored to the mixer's "Volume" as 0 or -80 dB. Each game button stores a static WhatGame
 * code and loads the same scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class MenuManager : MonoBehaviour
{
    public AudioMixer mix;
    //MenuAnimators
    public Animator bacgroundAnim;
    public Animator settingsPanelAnim;
    public Animator chooseGamePanelAnim;
    public GameObject SettingsPanel;
    public GameObject GamePanel;
    public GameObject QuitPanel;

    public GameObject Interstitital;
    //ManuSound
    public AudioSource MenuSource;
    public AudioSource EffectsSource;
    public AudioClip Click;
    public AudioClip Correct;
    public AudioClip Wrong;
    public float AudioLevelSound;
    //Toggle
    public Toggle AudioSwitch;
    //Text
    public Text coinsText;

    /// <summary>
    /// Runs synchronously up to its first yield during Awake, so the panel choice is made before
    /// Start. Idle is played one short wait after the chooser panel is activated.
    /// </summary>
    IEnumerator Sacekaj()
    {
        
        if (ukljuciMinigamePanel == true)
            {
               

                Interstitital.SetActive(false);
                ClickFunc();
                GamePanel.SetActive(true);
                yield return new WaitForSeconds(0.01f);
                chooseGamePanelAnim.Play("Idle");
                ukljuciMinigamePanel = true;

            }
            else
            {
                Interstitital.SetActive(true);

            }

                // Audio is loaded again here on top of Start's call, and the banner appears only
                // after a further half second.
                yield return new WaitForSeconds(0.02f);

                LoadAudioSettings();

                    yield return new WaitForSeconds(0.5f);


                adsUnity.ShowBanner(); 
    }
    public void Awake()
    {
        Screen.orientation = ScreenOrientation.Portrait;


        // WhatLevel is reset to 0 every time the menu scene loads.
        PlayerPrefs.SetInt("WhatLevel", 0);
        PlayerPrefs.Save();

        StartCoroutine("Sacekaj");
        
    }

    public void CloseInterStitial()
    {
        Interstitital.SetActive(false);
    }


    public void Start()
    {

        LoadAudioSettings();
        TextWrite();
    }

    public static int WhatGame =0;
    /// <summary>
    /// Static so it outlives scene loads; the chooser sets it when opened and clears it when
    /// closed.
    /// </summary>
    public static bool ukljuciMinigamePanel;

    public void OpenSettings()
    {
        bacgroundAnim.Play("FadeOut");
        settingsPanelAnim.Play("_settingsFadeIn");
        ClickFunc();
        SettingsPanel.SetActive(true);
    }

    public void CloseSettings()
    {
        settingsPanelAnim.Play("_settingsFadeOut");
        bacgroundAnim.Play("FadeIn");
        BounceFunc();
        SettingsPanel.SetActive(false);
    }

    public void OpenGamePanel()
    {
        ClickFunc();
        GamePanel.SetActive(true);
        chooseGamePanelAnim.Play("FadeIn");
        ukljuciMinigamePanel = true;

    }

    public void CloseGamePanel()
    {
        BounceFunc();
        GamePanel.SetActive(false);
        chooseGamePanelAnim.Play("FadeOut");
        ukljuciMinigamePanel =false;
    }

    public void OpenQuit()
    {
        ClickFunc();
        QuitPanel.SetActive(true);
    }

    public void CloseQuit()
    {
        ClickFunc();
        QuitPanel.SetActive(false);
    }

    public void AppQuit()
    {
        
        Application.Quit();
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    public void Privacy()
    {
        Application.OpenURL("https://apps.example/privacy/");
    }

    /// <summary>
    /// Share and Rate call methods on the Android activity and do nothing in the editor.
    /// </summary>
    public void share_Adroid()
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
                {


                    currentActivity.Call("Share", string.Empty);

                }

            }

        }

    }

    public void Rate()
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
                {


                    currentActivity.Call("Rate", string.Empty);

                }

            }

        }
    }

    public void Update()
    {

        // Escape opens the quit dialog when no panel is showing; otherwise it closes one panel,
        // checked in the order quit, settings, chooser, interstitial.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SettingsPanel.activeInHierarchy == false && GamePanel.activeInHierarchy == false && QuitPanel.activeInHierarchy == false && Interstitital.activeInHierarchy == false)
            {
                OpenQuit();
            }
            else if (QuitPanel.activeInHierarchy == true)
            {
                CloseQuit();
            }
            else if (SettingsPanel.activeInHierarchy == true)
            {
                CloseSettings();
            }
            else if (GamePanel.activeInHierarchy == true)
            {
                CloseGamePanel();
            }
            else if (Interstitital.activeInHierarchy == true)
            {
                Interstitital.SetActive(false);
                BounceFunc();
            }

        }
    }

    public void TextWrite()
    {
        // Reads the balance from the Coins singleton, which must exist before Start runs.
        coinsText.text = Coins.instance.value.ToString();
    }

    public void AudioTurnOnOff()
    {
        // On stores 0.5 and sets the mixer to 0 dB; off stores 0 and -80 dB, the mixer's floor.
        if(AudioSwitch.isOn == true)
        {
            AudioLevelSound = 0.5f;
            mix.SetFloat("Volume", 0);
            MenuSource.volume = AudioLevelSound;
            EffectsSource.volume = AudioLevelSound;
            MenuSource.volume = AudioLevelSound;
            PlayerPrefs.SetFloat("AudioLevel", AudioLevelSound);

        }
        else
        {
            mix.SetFloat("Volume",  -80);
            AudioLevelSound = 0f;
            MenuSource.volume = AudioLevelSound;
            EffectsSource.volume = AudioLevelSound;
            MenuSource.volume = AudioLevelSound;
            PlayerPrefs.SetFloat("AudioLevel", AudioLevelSound);
        }
    }

    public void LoadAudioSettings()
    {
        // The default of 0.5 means a first launch starts with sound on.
        AudioLevelSound = PlayerPrefs.GetFloat("AudioLevel", 0.5f);

        // Exact float comparison: any stored value other than 0.5, including 0, is treated as off
        // and applied to both sources as is.
        if (AudioLevelSound == 0.5f)
        {
            Debug.Log("Ovdeeee");
            mix.SetFloat("Volume", 0);

            AudioSwitch.isOn = true;
            MenuSource.volume = AudioLevelSound;
            EffectsSource.volume = AudioLevelSound;
            PlayerPrefs.SetFloat("AudioLevel", AudioLevelSound);
        }
        else
        {
            Debug.Log("Ovdeeee1");
            AudioSwitch.isOn = false;
            MenuSource.volume = AudioLevelSound;
            EffectsSource.volume = AudioLevelSound;
            PlayerPrefs.SetFloat("AudioLevel", AudioLevelSound);
        	mix.SetFloat("Volume", -80);
        }
    }

    /// <summary>
    /// Assigning the clip and calling Play restarts the shared effects source, so a new effect cuts
    /// off one still playing.
    /// </summary>
    public void ClickFunc()
    {
        EffectsSource.clip = Click;
        EffectsSource.Play();
    }
    public void BounceFunc()
    {
        EffectsSource.clip = Correct;
        EffectsSource.Play();
    }
    public void WrongFunc()
    {
        EffectsSource.clip = Wrong;
        EffectsSource.Play();
    }

    public void OpenBojanke()
    {
        adsUnity.ShowInterstitial("BojankeUlaz");
        Debug.Log("OvdeMath");
        WhatGame = 1;
        // Every game loads build index 9; WhatGame, a static that survives the load, is what tells
        // the games apart.
        SceneManager.LoadScene(9);
       
    }

    public void OpenMagicCube()
    {
        // The saved CoinMagic entry is deleted before this game opens; OpenWordlink does the same
        // for CoinWord.
        PlayerPrefs.DeleteKey("CoinMagic");
        adsUnity.ShowInterstitial("MagicCube");
        Debug.Log("OvdeMath");
        WhatGame = 2;
        SceneManager.LoadScene(9);
        
    }

    public void OpenWordlink()
    {
        PlayerPrefs.DeleteKey("CoinWord");
        adsUnity.ShowInterstitial("WordLink");
        Debug.Log("OvdeMath");
        WhatGame = 3;
        SceneManager.LoadScene(9);
       
    }


    public void OpenMath()
    {
        adsUnity.ShowInterstitial("MathGame");
        Debug.Log("OvdeMath");
        WhatGame = 4;
        SceneManager.LoadScene(9);
        
    }

    public void OpenMemory()
    {
        adsUnity.ShowInterstitial("OpenMemory");
        Debug.Log("OpenMemory");
        WhatGame = 5;
        SceneManager.LoadScene(9);
        
    }
    public void OpenPuzzle()
    {
        adsUnity.ShowInterstitial("OpenPuzzle");
        Debug.Log("OpenPuzzle");
        WhatGame = 6;
        SceneManager.LoadScene(9);
    }

    public void OpenSlidePuzzle()
    {
        adsUnity.ShowInterstitial("OpenSlidePuzzle");
        Debug.Log("lidePuzzle");
        // Slide puzzle uses code 10, not the next number in sequence.
        WhatGame = 10;
        SceneManager.LoadScene(9);
    }

   


}
