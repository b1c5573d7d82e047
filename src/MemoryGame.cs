/*
 * Runs a timed memory pair-matching game on a UI grid, with a coin shop that unlocks extra fields.
 * Choosing a category calls StartPlay, which lays out the grid for the current pickSize, builds
 * and shuffles the tiles, parents them into the grid and starts the countdown coroutine. Tiles
 * report picks through the shared fields firstGamoObj, secondGamoObj, prviKlik and drugiKlik;
 * RestoreImages or Completed then clears them. Finishing a board through Completed awards coins,
 * raises pickSize and rebuilds after a short delay, while RestartTheme rebuilds at the same size.
 * Coins and unlocked fields persist in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MemoryGame : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the last instance that woke, so only one MemoryGame should be live per
    /// scene.
    /// </summary>
    public static MemoryGame instance;
    public List<LevelWeight> _listLevelWeight = new List<LevelWeight>();
    public List<GameObject> _childGameObject = new List<GameObject>();

    /// <summary>
    /// Tile count per board size, indexed by pickSize; GenerateGrid splits it in half to form
    /// pairs.
    /// </summary>
    public int[] _LevelSize;
    public int CategoriesChoose;

    public GameObject fieldObject;

    public GameObject ParentGrid;

    public string prviKlik;
    public string drugiKlik;

    public GameObject firstGamoObj;
    public GameObject secondGamoObj;

    /// <summary>
    /// Board size index from 0 to 3. It picks the layout and timer in GenerateField and the tile
    /// count in _LevelSize, and GenerateNew's delayed rebuild adds one to it.
    /// </summary>
    public int pickSize;

    public GridLayoutGroup gridLayout;

    /// <summary>
    /// Number of pairs matched on the current board, compared against the per-size targets in
    /// Completed.
    /// </summary>
    public int completedWay;

    //TimerovIgrice

    public int TimerClass;
    public Text TimerField;

    public GameObject GameOverPanel;
    public GameObject quitPanel;
    public GameObject watchVideoPanel;
    public GameObject ThanksForWatching;
    

    //CanvasChoose

    public GameObject ChosePanelObject;

    //Game shop


    public int Coins;
    public Text CoinsText;


    public GameObject buyPanel;

    public int fieldUnlock;

    public GameObject BuyButton;
    public GameObject CloseButton;
    public GameObject TextBuy;
    public GameObject TextNoMoney;


    //FieldImages

    public List<Sprite> _fieldsImages = new List<Sprite>();
    public List<Sprite> _fieldsImages1 = new List<Sprite>();
    public List<Sprite> _fieldsImages2 = new List<Sprite>();
    public List<Sprite> _fieldsImages3 = new List<Sprite>();

    //ZvukoviIgrice
    public AudioSource AudSrc;

    public AudioClip timerSnd;
    public AudioClip ClickSnd;
    public AudioClip GameOverSnd;
    public AudioClip ThanksSnd;
    public AudioClip SpojeneSnd;
    public AudioClip CompletedSnd;
    public AudioClip ZaSlikeSnd;

    /// <summary>
    /// Guard so the timeout sound and panel fire once per timeout instead of every second while the
    /// timer sits at zero.
    /// </summary>
    bool pozvanZvuk;

    public List<LockedLevels> _LockedLevels = new List<LockedLevels>();

    public void Awake()
    {

        Screen.orientation = ScreenOrientation.Landscape;
        
        // Each sprite list is reordered once per scene load, so image assignment differs between
        // sessions.
        _fieldsImages.Shuffle1();
        _fieldsImages1.Shuffle1();
        _fieldsImages2.Shuffle1();
        _fieldsImages3.Shuffle1();



        instance = this;

        
        CheckLocked();

        // A first launch with no saved key starts the player at 100 coins.
        Coins = PlayerPrefs.GetInt("Coins", 100);
        CoinsText.text = Coins.ToString();
        pozvanZvuk = false;
        adsUnity.HideBanner();



    }

    public void CheckLocked()
    {
        for (int i = 0; i < _LockedLevels.Count; i++)
        {

            // The key for entry i is "Locked" plus i, so entry 2 reads "Locked2"; a missing key
            // gives 0, which counts as locked.
            string key = "Locked" + i.ToString();
            _LockedLevels[i].Locked = PlayerPrefs.GetInt(key, 0);

            if (_LockedLevels[i].Locked == 0)
            {
                Debug.Log("Zakljucano");
                _LockedLevels[i].LockedImage.SetActive(true);

            }
            else
            {
                _LockedLevels[i].LockedImage.SetActive(false);
                Debug.Log("Otkljucano");


            }
        }


    }

    public void ClickField(int WhatField)
    {
        Debug.Log(WhatField + "StaJe");
        BuyButton.SetActive(true);
        TextBuy.SetActive(true);

        // Prices are 300, 400 and 500 coins for fields 0 to 2; any other index leaves the previous
        // label text in place.
        if (WhatField == 0)
        {
            TextBuy.GetComponent<Text>().text = "Buy for " + "300" + " Coins";
        }
        else if (WhatField == 1)
        {
            TextBuy.GetComponent<Text>().text = "Buy for " + "400" + " Coins";
        }
        else if (WhatField == 2)
        {
            TextBuy.GetComponent<Text>().text = "Buy for " + "500" + " Coins";
        }

        CloseButton.SetActive(false);
        TextNoMoney.SetActive(false);

        buyPanel.SetActive(true);
        // Stored so BuyField knows which field the open panel is selling.
        fieldUnlock = WhatField;
    }

    /// <summary>
    /// Charges the price for the field picked in ClickField, saves the new balance, and marks the
    /// field bought under the same key that CheckLocked reads. The test is strictly greater than
    /// the price, so with exactly 300 coins field 0 shows the no-money state. Only one of the three
    /// blocks runs, because fieldUnlock does not change inside them.
    /// </summary>
    public void BuyField()
    {

        if (fieldUnlock == 0)
        {
            if (Coins > 300)
            {
                BuyButton.SetActive(true);
                TextBuy.SetActive(true);
                TextBuy.GetComponent<Text>().text = "Buy for " + "300" + " Coins";
                Coins -= 300;
                CoinsText.text = Coins.ToString();
                PlayerPrefs.SetInt("Coins", Coins);

                CloseButton.SetActive(false);
                TextNoMoney.SetActive(false);

                Debug.Log("Kupljeno");

                string key = "Locked" + fieldUnlock.ToString();
                PlayerPrefs.SetInt(key, 1);

                Debug.Log(fieldUnlock);
                _LockedLevels[fieldUnlock].LockedImage.SetActive(false);
                buyPanel.SetActive(false);


            }
            else
            {
                // Not enough coins: the buy controls give way to a close button and a no-money
                // message, and the panel stays open.
                BuyButton.SetActive(false);
                TextBuy.SetActive(false);

                CloseButton.SetActive(true);
                TextNoMoney.SetActive(true);

                Debug.Log("NemaPare");
            }
        }

        if (fieldUnlock == 1)
        {
            if (Coins > 400)
            {
                BuyButton.SetActive(true);
                TextBuy.SetActive(true);
                TextBuy.GetComponent<Text>().text = "Buy for " + "400" + " Coins";
                Coins -= 400;
                CoinsText.text = Coins.ToString();
                PlayerPrefs.SetInt("Coins", Coins);

                CloseButton.SetActive(false);
                TextNoMoney.SetActive(false);

                Debug.Log("Kupljeno");

                string key = "Locked" + fieldUnlock.ToString();
                PlayerPrefs.SetInt(key, 1);

                Debug.Log(fieldUnlock);
                _LockedLevels[fieldUnlock].LockedImage.SetActive(false);
                buyPanel.SetActive(false);


            }
            else
            {
                BuyButton.SetActive(false);
                TextBuy.SetActive(false);

                CloseButton.SetActive(true);
                TextNoMoney.SetActive(true);

                Debug.Log("NemaPare");
            }
        }

        if (fieldUnlock == 2)
        {
            if (Coins > 500)
            {
                BuyButton.SetActive(true);
                TextBuy.SetActive(true);
                TextBuy.GetComponent<Text>().text = "Buy for " + "500" + " Coins";
                Coins -= 500;
                CoinsText.text = Coins.ToString();
                PlayerPrefs.SetInt("Coins", Coins);

                CloseButton.SetActive(false);
                TextNoMoney.SetActive(false);

                Debug.Log("Kupljeno");

                string key = "Locked" + fieldUnlock.ToString();
                PlayerPrefs.SetInt(key, 1);

                Debug.Log(fieldUnlock);
                _LockedLevels[fieldUnlock].LockedImage.SetActive(false);
                buyPanel.SetActive(false);
            }
            else
            {
                BuyButton.SetActive(false);
                TextBuy.SetActive(false);

                CloseButton.SetActive(true);
                TextNoMoney.SetActive(true);

                Debug.Log("NemaPare");

            }
        }

    }

    public void ClosePanel()
    {
        buyPanel.SetActive(false);
    }

    public void _ChoseCategory(int Click)
    {
        // The category is recorded before StartPlay builds the board.
        CategoriesChoose = Click;
        StartPlay();
        ChosePanelObject.SetActive(false);

    }


    public void Update()
    {
        OpenEscapeQuit();
        
        // Logs every frame.
        Debug.Log("completedWay je " + completedWay);
    }
    public void OpenEscapeQuit()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OpenQuit();
        }
    }

    /// <summary>
    /// Sets the grid columns, padding, cell size and spacing for pickSize, and refills the
    /// countdown to 10, 20, 30 or 40 seconds. Because every rebuild path calls it, a new or
    /// restarted board also gets a full timer. A pickSize above 3 leaves both layout and timer as
    /// they were.
    /// </summary>
    public void GenerateField()
    {
        if (pickSize == 0)
        {
            gridLayout.constraintCount = 2;
            gridLayout.padding.left = 100;
            gridLayout.padding.top = 200;
            gridLayout.cellSize = new Vector2(500, 500);
            gridLayout.spacing = new Vector2(100, 100);
            TimerClass = 10;

        }
        else if (pickSize == 1)
        {

            gridLayout.constraintCount = 3;
            gridLayout.padding.left = 150;
            gridLayout.padding.top = 100;
            gridLayout.cellSize = new Vector2(350, 350);
            gridLayout.spacing = new Vector2(100, 100);
            TimerClass = 20;

        }
        else if (pickSize == 2)
        {
            gridLayout.constraintCount = 3;
            gridLayout.padding.left = 0;
            gridLayout.padding.top = 350;
            gridLayout.cellSize = new Vector2(258, 258);
            gridLayout.spacing = new Vector2(75, 75);
            TimerClass = 30;

        }
        else if (pickSize == 3)
        {
            gridLayout.constraintCount = 4;
            gridLayout.padding.left = 0;
            gridLayout.padding.top = 200;
            gridLayout.cellSize = new Vector2(258, 258);
            gridLayout.spacing = new Vector2(75, 75);
            TimerClass = 40;

        }
    }

    /// <summary>
    /// Instantiates _LevelSize[pickSize] tiles, hidden until CreateGrid shows them. With 6 tiles
    /// the half is 3: tiles 0 to 2 take their entry's fieldsNum, and tiles 3 to 5 take fieldsNum
    /// minus 3. If entries 1 and 4 hold 1 and 4, tiles 1 and 4 both end up with 1. _listLevelWeight
    /// needs at least as many entries as the tile count.
    /// </summary>
    public void GenerateGrid()
    {
        for (int i = 0; i < _LevelSize[pickSize]; i++)
        {
            GameObject LevelField = Instantiate(fieldObject);
            LevelField.SetActive(false); //PrvoStartPanel
            LevelField.name = (i).ToString();

            if (i < _LevelSize[pickSize]/ 2)
            {
                LevelField.GetComponent<ClickMemory>().numberField = _listLevelWeight[i].fieldsNum;
                _childGameObject.Add(LevelField);
            }
            else
            {
                LevelField.GetComponent<ClickMemory>().numberField = _listLevelWeight[i].fieldsNum - _LevelSize[pickSize] / 2;
                _childGameObject.Add(LevelField);

            }
        }


    }
    void Start()
    {
        adsUnity.HideBanner();


        completedWay = 0;
    }

    public void ClickSndFun()
    {
        AudSrc.PlayOneShot(ClickSnd);

    }
    public void ZaSlikeSndFun()
    {
        AudSrc.PlayOneShot(ZaSlikeSnd);

    }

    public void SpojeneSndFun()
    {
        AudSrc.PlayOneShot(SpojeneSnd);

    }
    /// <summary>
    /// The order matters: layout first, then tiles, then the shuffle, because CreateGrid parents
    /// tiles in list order and the grid places children in that order.
    /// </summary>
    public void StartPlay()
    {
        GenerateField();
        GenerateGrid();
        _childGameObject.Shuffle1();
        CreateGrid();
        StartCoroutine("StartTimer");

    }

    /// <summary>
    /// Restart goes through GenerateNew, so it also adds 50 coins and raises pickSize by one; the
    /// pair count and the picks start again from none.
    /// </summary>
    public void Restart()
    {
        GenerateNew();
        completedWay = 0;
        GameOverPanel.SetActive(false);
        firstGamoObj = null;
        secondGamoObj = null;
        prviKlik = null;
        drugiKlik = null;
    }


    /// <summary>
    /// Ticks once a second for good. WaitForSeconds runs on scaled time, so the countdown halts
    /// while OpenQuit has set timeScale to 0. At zero it shows game over if no reward video is
    /// available, or else offers the video panel.
    /// </summary>
    IEnumerator StartTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            if (TimerClass > 0)
            {
                TimerClass--;
                AudSrc.PlayOneShot(timerSnd);

            }

            TimerField.text = TimerClass.ToString();
            if (TimerClass < 1)
            {
                if (adsUnity.IMA_rewardVideo == false)
                {
                    if (pozvanZvuk == false)
                    {
                        pozvanZvuk = true;
                        AudSrc.PlayOneShot(GameOverSnd);
                        Debug.Log("GameOver");
                        GameOverPanel.SetActive(true);

                    }
                }
                else
                {
                    if (pozvanZvuk == false)
                    {

                        pozvanZvuk = true;

                        AudSrc.PlayOneShot(ThanksSnd);
                        watchVideoPanel.SetActive(true);

                        Debug.Log("WatchVideo");

                    }
                }

            }
        }

    }
    
    /// <summary>
    /// After a watched video, grants 10 more seconds and clears the guard so the next timeout can
    /// fire again.
    /// </summary>
    public void OdgledanVideo()
    {
       
        ThanksForWatching.SetActive(true);
      AudSrc.PlayOneShot(ThanksSnd);
        TimerClass = 10;
        pozvanZvuk = false;


    }

    /// <summary>
    /// Does nothing unless a reward video is available. Otherwise it requests the "memory"
    /// placement and hides the offer panel. On a device it also calls an Android activity method
    /// with an event name; that call is skipped in the editor, where there is no such activity.
    /// </summary>
    public void WatchVideo()
    {
       if(adsUnity.IMA_rewardVideo == true)
       {

       adsUnity.ShowRewardVide0("memory");
        watchVideoPanel.SetActive(false);
        
        Debug.Log("Pozvao reward video bojanke");
        
        if (!Application.isEditor)
        {
            using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
                {


                    currentActivity.Call("callFlurry_single", "memoryReward");

                }

            }
        }
       }
    }


    /// <summary>
    /// Reparents each tile into the grid and shows it. Local scale is reset to 1 because assigning
    /// transform.parent keeps world scale, which would otherwise carry the prefab's root scale into
    /// the canvas.
    /// </summary>
    public void CreateGrid()
    {
        for (int i = 0; i < _childGameObject.Count; i++)
        {
            _childGameObject[i].transform.parent = ParentGrid.transform;
            _childGameObject[i].SetActive(true);
            _childGameObject[i].transform.localScale = new Vector3(1, 1, 1);

        }


    }


    public void OpenQuit()
    {
        quitPanel.SetActive(true);

        // Pausing time also freezes the countdown and every WaitForSeconds delay in this class
        // until NoQuit or YesQuit.
        Time.timeScale = 0f;
    }

    public void NoQuit()
    {
        Time.timeScale = 1f;
        quitPanel.SetActive(false);



    }

    public void YesQuit()
    {
        // timeScale is global and survives scene loads, so it must be restored before leaving or
        // the menu would stay frozen.
        Time.timeScale = 1f;
        quitPanel.SetActive(false);
        adsUnity.ShowInterstitial("memoryQuit");
        // Static flag read by MenuManager after the load so it reopens the minigame panel.
        MenuManager.ukljuciMinigamePanel = true;
        Application.LoadLevel(0);
        
        if (!Application.isEditor)
        {
            using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity"))
                {


                    currentActivity.Call("callFlurry_single", "memoryQuit");

                }

            }
        }

    }
    public Sprite closedTileSprite;

    /// <summary>
    /// Turns both picked tiles face down again, disables their ClickMemory and re-enables their
    /// colliders so they can be clicked again, then clears both picks. Both picks must be set or
    /// this throws.
    /// </summary>
    public void RestoreImages()
    {

        if (firstGamoObj.GetComponent<Image>().sprite != closedTileSprite)
        { firstGamoObj.GetComponent<Image>().sprite = closedTileSprite; }

        firstGamoObj.GetComponent<ClickMemory>().enabled = false;
        firstGamoObj.GetComponent<BoxCollider2D>().enabled = true;
        firstGamoObj = null;
        prviKlik = null;

        if (secondGamoObj.GetComponent<Image>().sprite != closedTileSprite)
        { secondGamoObj.GetComponent<Image>().sprite = closedTileSprite; }

        secondGamoObj.GetComponent<ClickMemory>().enabled = false;
        secondGamoObj.GetComponent<BoxCollider2D>().enabled = true;
        secondGamoObj = null;
        drugiKlik = null;


    }

    /// <summary>
    /// Targets are 3, 6 and 9 pairs for pickSize 0, 1 and 2. For example, at pickSize 1 the sixth
    /// match calls GenerateNew and resets the count.
    /// </summary>
    public void Completed()
    {
        firstGamoObj = null;
        secondGamoObj = null;
        prviKlik = null;
        drugiKlik = null;

        AudSrc.PlayOneShot(SpojeneSnd);

        completedWay++;

        if (pickSize == 0 && completedWay == 3)
        {
            Debug.Log("COMPLETEDDDDD");
            GenerateNew();
            completedWay = 0;
            AudSrc.PlayOneShot(CompletedSnd);
        }
        if (pickSize == 1 && completedWay == 6)
        {
            Debug.Log("COMPLETEDDDDD");
            GenerateNew();
            completedWay = 0;
            AudSrc.PlayOneShot(CompletedSnd);
        }
        if (pickSize == 2 && completedWay == 9)
        {
            Debug.Log("COMPLETEDDDDD");
            GenerateNew();
            completedWay = 0;
            AudSrc.PlayOneShot(CompletedSnd);
        }
    }

    /// <summary>
    /// Adds and saves 50 coins, then destroys the current tiles. The rebuild waits in WaithCreate
    /// because Destroy only takes effect at the end of the frame.
    /// </summary>
    public void GenerateNew()
    {
        Coins += 50;
        CoinsText.text = Coins.ToString();
        PlayerPrefs.SetInt("Coins", Coins);

        for (int i = 0; i < _childGameObject.Count; i++)
        {
            Destroy(_childGameObject[i]);
        }
        StartCoroutine("WaithCreate");

    }

    IEnumerator WaithCreate()
    {
        yield return new WaitForSeconds(.2f);
        // The size grows only here, after the delay, so GenerateField and GenerateGrid see the
        // next board size.
        pickSize += 1;
        _childGameObject.Clear();
        GenerateField();
        GenerateGrid();
        _childGameObject.Shuffle1();
        CreateGrid();
        pozvanZvuk = false;
    }

    /// <summary>
    /// Rebuilds the board at the same pickSize with no coin reward, and shows an interstitial ad.
    /// </summary>
    public void RestartTheme()
    {
        for (int i = 0; i < _childGameObject.Count; i++)
        {
            Destroy(_childGameObject[i]);
        }
        
        completedWay = 0;
        StartCoroutine("RestartWaith");
        adsUnity.ShowInterstitial("memoryRestart");
        

    }

    IEnumerator RestartWaith()
    {
         // Picks are cleared before the delay so clicks on dying tiles cannot pair with stale
         // picks.
         firstGamoObj = null;
        secondGamoObj = null;
        drugiKlik = null;
        prviKlik = null;
        yield return new WaitForSeconds(.2f);

        _childGameObject.Clear();
        GenerateField();
        GenerateGrid();
        _childGameObject.Shuffle1();
        CreateGrid();
        GameOverPanel.SetActive(false);
        pozvanZvuk = false;

    }

    /// <summary>
    /// The 0.14 second delay leaves a mismatched second tile visible briefly before both flip back.
    /// </summary>
    IEnumerator WaithCheck()
    {
        yield return new WaitForSeconds(.14f);
        RestoreImages();
    }

    public void WaithInum()
    {
        StartCoroutine("WaithCheck");
    }


}

/// <summary>
/// Fisher–Yates shuffle in place using Unity's global random state. Range with int arguments
/// excludes the maximum, so k falls in 0..n. For 3 items, index 2 swaps with one of 0–2 and then
/// index 1 with 0–1. Lists of 0 or 1 items are left unchanged.
/// </summary>
static class ShuffleExtension1
{
    public static void Shuffle1<T>(this IList<T> list)
    {
        int n = list.Count;
        while (n > 1)
        {
            n -= 1;
            int k = UnityEngine.Random.Range(0, n + 1);
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }
}
