/*
 * Runs one grid puzzle level. The saved "WhatLevel" index, clamped to the level list, selects a
 * GridAttributes entry. That entry's cell texts fill 25 spawned cells, and its answer strings fill
 * the answer slots. A once-per-second countdown shows the watch-video or restart panel when it
 * reaches zero, and a reward video adds 11 seconds through Continue. Finishing a level saves the
 * next index, wrapping to 0, and reloads scene 2, which rebuilds from the saved value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MagicGrid : MonoBehaviour
{
    public static MagicGrid instance;

    public AudioSource AudSrc;
    public AudioClip timerSnd;
    public AudioClip GameOverSnd;
    public AudioClip ClickSnd;
    public AudioClip winSnd;

    public Text coinText;
    public int coinInt;
    public int timerMain;
    public Text timerText;

    public Text[] answersObjects;
    public GameObject square1x1;
    public Sprite DarkImage;

    public GameObject parentGrid;
    public GameObject movingGridParent;


    public int WhatLevel;
    public static int completedBr;
    public GameObject quitPanel;

    public GameObject ContinuePanel;
    public GameObject RestartPanel;
    public GameObject WatchPanel;
    public GameObject ThanksForWatching;

    public List<GridAttributes> _listGridAttributes = new List<GridAttributes>();

    public void Awake()
    {
        // A saved index past the last level is reset to 0 and saved; for example, 5 with three
        // levels gives 0.
        WhatLevel = PlayerPrefs.GetInt("WhatLevel", 0);
        if (WhatLevel > _listGridAttributes.Count - 1)
        {
            WhatLevel = 0;
            PlayerPrefs.SetInt("WhatLevel", WhatLevel);
        }
        Debug.Log(WhatLevel + "WhatLevel");
        instance = this;
        completedBr = 0;
        coinInt = PlayerPrefs.GetInt("CoinMagic", 0);
        coinText.text = coinInt.ToString();
    }

    void OnEnable()
    {
        ContinuePanel.SetActive(false);
        RestartPanel.SetActive(false);
        quitPanel.SetActive(false);
        WatchPanel.SetActive(false);
        ThanksForWatching.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        CreateGrid();
        PopulateAnswers();

        // The banner is hidden at once and again 1.5 seconds later by _ugasiBanner.
        adsUnity.HideBanner();
        StartCoroutine(_ugasiBanner());
    }

    IEnumerator _ugasiBanner()
    {
        yield return new WaitForSeconds(1.5f);
        adsUnity.HideBanner();
    }

    public void CompletedPanel()
    {
        // Reads the saved index rather than the field, then advances it; with four levels, 3
        // becomes 4 and wraps to 0.
        WhatLevel = PlayerPrefs.GetInt("WhatLevel", 0);

        WhatLevel++;
        if (WhatLevel > _listGridAttributes.Count - 1)
        {
            WhatLevel = 0;
            PlayerPrefs.SetInt("WhatLevel", WhatLevel);
        }

        PlayerPrefs.SetInt("WhatLevel", WhatLevel);
        ContinuePanel.SetActive(false);

        instance.Restart();
        Debug.Log(WhatLevel + "WhatLevel");
    }

    public void ClickFun()
    {
        AudSrc.PlayOneShot(ClickSnd);
    }

    public void CreateGrid()
    {
        // The level needs at least 25 cellAttributes; cells are named "0" to "24".
        for (int i = 0; i < 25; i++)
        {
            GameObject gridGO = Instantiate(square1x1, parentGrid.transform);
            gridGO.name = i.ToString();
            gridGO.transform.GetChild(0).GetComponent<Text>().text = _listGridAttributes[WhatLevel].cellAttributes[i];

            // These four cell indices get DarkImage instead of the prefab's sprite.
            if (i == 6 || i == 8 || i == 16 || i == 18)
            {
                gridGO.GetComponent<Image>().sprite = DarkImage;
            }
        }
        timerMain = _listGridAttributes[WhatLevel].timerGamePlay;
        // Started by name so that StopCoroutine("DecreseTimer") can stop it, and so Continue can
        // start it again.
        StartCoroutine("DecreseTimer");
    }

    IEnumerator DecreseTimer()
    {
        while (true)
        {
            // No wait comes before the first pass, so a start of 60 shows 59 at once; the value
            // stops at 0.
            if (timerMain > 0)
            {
                timerMain--;
            }
            timerText.text = timerMain.ToString();
            if (timerMain < 1)
            {
                Debug.Log("GameOver");
                StopCoroutine("DecreseTimer");
                // The video offer appears only when adsUnity reports a reward video; otherwise the
                // restart panel appears.
                if (adsUnity.IMA_rewardVideo)
                {
                    WatchPanel.SetActive(true);
                    RestartPanel.SetActive(false);
                }
                else
                {
                    RestartPanel.SetActive(true);
                    WatchPanel.SetActive(false);
                }
                AudSrc.PlayOneShot(GameOverSnd);
            }
            yield return new WaitForSeconds(1f);
            AudSrc.PlayOneShot(timerSnd);
        }
    }

    public void Update()
    {
        OpenEscapeQuit();
    }


    public void PopulateAnswers()
    {
        for (int i = 0; i < _listGridAttributes[WhatLevel].answersString.Length; i++)
        {
            // Each answer string shows its own slot, so answersObjects must hold at least as many
            // entries as there are strings.
            answersObjects[i].transform.parent.gameObject.SetActive(true);
            answersObjects[i].text = _listGridAttributes[WhatLevel].answersString[i];

            // More than four answers places the answer area at -689, and four or fewer places it
            // at -884.66. With no answers, neither position is set.
            if (_listGridAttributes[WhatLevel].answersString.Length > 4)
            {
                movingGridParent.GetComponent<RectTransform>().anchoredPosition = new Vector3(4, -689, 0);
                parentGrid.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 140, 0);
            }

            else
            {
                parentGrid.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 140, 0);
                movingGridParent.GetComponent<RectTransform>().anchoredPosition = new Vector3(4, -884.6597f, 0);
            }


        }
    }
    //Android Backbutton
    public void OpenEscapeQuit()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Pressing Escape while the restart panel is shown restarts the level instead of
            // opening the quit panel.
            if (!RestartPanel.activeInHierarchy)
            {
                OpenQuitPanel();
            }
            else
            {
                RestartPanel.SetActive(false);
                Restart();
            }
        }

    }

    public void WatchRewVideo()
    {

        if (adsUnity.IMA_rewardVideo)
        {
            adsUnity.ShowRewardVide0("MagicGridTime");
        }
        // The panel closes whether or not a video was available.
        WatchPanel.SetActive(false);
    }

    public void OdgledaoVideo()
    {
        WatchPanel.SetActive(false);
        ThanksForWatching.SetActive(true);
        Debug.Log("Odgledao video za deset sekundi");
        AudSrc.PlayOneShot(winSnd);
    }

    public void Continue()
    {
        ThanksForWatching.SetActive(false);
        Time.timeScale = 1f;
        // Adds 11 because the countdown's first pass decrements without waiting; for example, 0
        // becomes 11 and shows 10.
        timerMain += 11;
        timerText.text = timerMain.ToString();
        StartCoroutine("DecreseTimer");
    }

    public void Restart()
    {
        // Reloading scene 2 rebuilds the grid from the saved level index.
        Application.LoadLevel(2);



    }

    public void OnDisable()
    {
        // Only the field is cleared: the saved level stays, so the reload after CompletedPanel or
        // Restart shows that level; MenuManager.Awake resets it when the game is left.
        WhatLevel = 0;

    }

    public void OpenQuitPanel()
    {
        quitPanel.SetActive(true);
        // A zero time scale also stalls the countdown, since WaitForSeconds uses scaled time.
        Time.timeScale = 0f;
    }

    public void YesQuit() //Yes button from quit panel
    {
        // The time scale is restored before loading because it carries over to the next scene.
        Time.timeScale = 1f;
        MenuManager.ukljuciMinigamePanel = true;

        Application.LoadLevel(0);


    }
    public void NoQuit() //No button from quit panel
    {
        Time.timeScale = 1f;
        quitPanel.SetActive(false);


    }

}
