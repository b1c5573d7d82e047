/*
 * Tracks an energy count from 0 to 10. Each level start spends one unit, and the count refills one
 * unit per hour, including time spent away. Start rebuilds the count from PlayerPrefs: it adds the
 * whole hours since the stored "lastStart" time and resumes the countdown from the saved
 * "_timerActual" minutes. Tick runs once a second through InvokeRepeating, calls EnergyTimeTick to
 * count down and persist the remaining minutes, and grants a unit when the countdown runs out.
 * OnDisable writes the count, the timestamp and the minutes-of-day marker that the next Start
 * reads; refills by reward video or by coins set the count to 10 and stop Tick.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyControl : MonoBehaviour
{
    public Text energyDisplay;
    public Text timeUntilNextDisplay;
    public Text TenCoinsPrice;
    private static System.DateTime currentDate;
    private static System.DateTime oldDate;
    private static System.TimeSpan timeDiference;
    private static System.TimeSpan oneSecond;
    public static int minutesSinceLastStart;
    /// <summary>
    /// Live countdown to the next unit; EnergyTimeTick takes one second off it on every Tick, and
    /// Start, OnLevelStarted and Tick set it afresh.
    /// </summary>
    private static System.TimeSpan timeUntilNext;

    private static string timer;

    public GameObject watchVideoButtonOnDisplay;

   
    public GameObject getMoreEnergyPanel;
    public GameObject watchVideoButton;
    public static EnergyControl Instance;
    /// <summary>
    /// Current energy, kept within 0 to 10; being public and static, other code can read it through
    /// the class.
    /// </summary>
    public static int energyLeft;
    /// <summary>
    /// Coin price of a full refill, shown in TenCoinsPrice and charged by BuyWithCoins.
    /// </summary>
    private int oduzmiCoins = 200;
    /// <summary>
    /// Minutes since local midnight when Start ran, taken from DateTimeNowInSec.
    /// </summary>
    private int _timeOnAwake;
    /// <summary>
    /// Minutes-of-day marker written by the last OnDisable under "TimeOnSave"; 0 means none was
    /// read.
    /// </summary>
    private int _timeOnSave;
    /// <summary>
    /// Minutes between that marker and this Start, used only for the countdown's leftover minutes.
    /// </summary>
    private int _timePassed;
    /// <summary>
    /// Whole minutes left on the countdown, rounded up, so 24:59 is kept as 25; defaults to 60 when
    /// nothing is stored.
    /// </summary>
    private int _timerActual;


    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        _timerActual = PlayerPrefs.GetInt("_timerActual", 60);
        _timeOnAwake = DateTimeNowInSec();
        _timeOnSave = PlayerPrefs.GetInt("TimeOnSave", 0);
        // A stored 0 means no earlier OnDisable wrote a marker, so no time is counted as passed.
        if (_timeOnSave != 0)
        {
            _timePassed = _timeOnAwake - _timeOnSave;


            Debug.Log(_timePassed + "KolkoVreme"+ _timeOnAwake + "OnAwake"+_timeOnSave + "Snimanje");
        }
        else
        {
            _timePassed = 0;
            Debug.Log(_timePassed + "KolkoVreme");
        }
        oneSecond = new System.TimeSpan(0, 0, 1);
        // lastStart holds a DateTime in ToBinary form; OnDisable also rewrites it through
        // SetQuitTime, so it marks the last disable as much as the last start.
        string lastStartTxt = PlayerPrefs.GetString("lastStart");

        /* STEP 1 = TIME PASSED SINCE LAST START METHOD */
        if (string.IsNullOrEmpty(lastStartTxt))
        {
            // No stored timestamp means a first run: energy starts full at 10 and the current time
            // becomes the reference.
            print("FIST START EVER");
            oldDate = System.DateTime.Now;

            string _temp = oldDate.ToBinary().ToString();
          
            PlayerPrefs.SetString("lastStart", _temp);
            energyLeft = 10;
            PlayerPrefs.SetInt("totalEnergy", 10);
           
            PlayerPrefs.Save();
        }

        else
        {
            // The stored binary string is parsed back into the reference DateTime that the elapsed
            // time is measured from.
            energyLeft = PlayerPrefs.GetInt("totalEnergy");

            long temp = System.Convert.ToInt64(lastStartTxt);
            oldDate = System.DateTime.FromBinary(temp);
        }

        currentDate = System.DateTime.Now;
        timeDiference = currentDate.Subtract(oldDate);
        // Total minutes away, rounded to the nearest whole minute.
        minutesSinceLastStart = Mathf.RoundToInt((float)timeDiference.TotalMinutes);

        /* STEP 2 = GAIN LIVES ACCORDINGLY */
       
    
        int energiesGained = minutesSinceLastStart / 60;
        // Integer division grants one unit per full hour away: 150 minutes adds 2, 59 adds none.
        energyLeft += energiesGained;
        

        // Anything above 10 is capped, the countdown is not started and the video offer is hidden.
        if (energyLeft >= 10)
        {
            energyLeft = 10;
            timeUntilNextDisplay.text = "FULL";

            watchVideoButtonOnDisplay.SetActive(false);
        }
        else
        {
            // The reward-video button shows only when adsUnity reports a video is available.
            if (adsUnity.IMA_rewardVideo == true)
            {
                watchVideoButtonOnDisplay.SetActive(true);
            }
            else
            {
                watchVideoButtonOnDisplay.SetActive(false);
            }

            // The countdown resumes from the saved minutes minus the minutes away beyond the whole
            // hours already added. For example, 40 saved and 15 away gives 25:00, 90 away 10:00.
            timeUntilNext = new System.TimeSpan(0, _timerActual - _timePassed % 60, 0);
            Debug.Log(string.Empty + timeUntilNext.ToString());
            // Tick's first call is immediate and subtracts a second before testing, so a 25:00
            // countdown shows 24:59 at once.
            InvokeRepeating("Tick", 0, 1);
        }



        /* STEP 3 = SAVE */
        PlayerPrefs.SetInt("totalEnergy", energyLeft);
        energyDisplay.text = energyLeft.ToString();

        print("minutes since last start: " + minutesSinceLastStart);

      

        // With oduzmiCoins at 200 the label reads "200 Coins".
        TenCoinsPrice.text = oduzmiCoins.ToString() + " Coins";

    }

    void OnEnable()
    {
        // Both events route to OnLevelStarted, so either one spends a unit; OnDisable removes both
        // handlers.
        LevelControler.OnLevelStarted += OnLevelStarted;
        LevelControler.OnDificultySelected += OnLevelStarted;
    }

    void OnLevelStarted()
    {
        // Spending from a full bar starts the hourly countdown afresh; a Tick still running from
        // the refill to 10 is cancelled first, so only one counts down.
        if (energyLeft == 10)   //dodato zbog timera kada aktivira instant nove cetvospravica da krene timer
        {
            timeUntilNext = new System.TimeSpan(0, 60, 0);
            CancelInvoke("Tick");
            InvokeRepeating("Tick", 0, 1);


        }
        else if (energyLeft <= 0)
        {

            // At 0 energy nothing is spent; the purchase panel opens and handling of the level
            // start stops here.
            GetMoreEnergy();

            return;
        }
        Debug.Log("StartLevel");
        // One unit is spent per event, and the clamp below keeps the count from going under 0.
        energyLeft--;

        if (adsUnity.IMA_rewardVideo == true)
        {
            watchVideoButtonOnDisplay.SetActive(true);
        }
        else
        {
            watchVideoButtonOnDisplay.SetActive(false);
        }


        energyLeft = Mathf.Clamp(energyLeft, 0, 10);   //kod ovoga postavlja minimalne i maksimalne vrednosti koje je moguce postici mozemo postaviti aka bilo koji float minimum i maksimum 

        energyDisplay.text = energyLeft.ToString();

        // LevelControler redraws its fill image from the new count.
        LevelControler.Instance.ImgFillAmountDisplay();
    }


    public void GetMoreEnergy()
    {

        // The video button inside the panel follows the same availability flag as the one on
        // display.
        getMoreEnergyPanel.SetActive(true);

        if (adsUnity.IMA_rewardVideo == true)
        {
            watchVideoButton.SetActive(true);
        }
        else
        {
            watchVideoButton.SetActive(false);
        }
    }

    /// <summary>
    /// Runs once a second. Only the Minutes and Seconds components are tested, so a freshly set
    /// 60-minute span (Minutes 0, Hours 1) would read as zero; EnergyTimeTick's subtraction runs
    /// first and turns it into 59:59.
    /// </summary>
    void Tick()
    {
        timeUntilNextDisplay.text = EnergyTimeTick();
        if (timeUntilNext.Minutes <= 0 && timeUntilNext.Seconds <= 0)  //menja postavljeno izmedju 2 vrednosti
        {
            // Below 10, a unit is added and a new hour begins. Tick keeps running even when this
            // reaches 10, and the next expiry lands in the else branch, which shows FULL and stops
            // the repetition.
            if (energyLeft < 10)
            {
                energyLeft++;
                energyDisplay.text = energyLeft.ToString();

                LevelControler.Instance.ImgFillAmountDisplay();

                timeUntilNext = new System.TimeSpan(0, 60, 0);
            }
            else
            {
                energyLeft = 10;
                energyDisplay.text = "10";
                timeUntilNextDisplay.text = "FULL";
                LevelControler.Instance.ImgFillAmountDisplay();
                CancelInvoke("Tick");
            }
        }
    }


    /// <summary>
    /// Takes one second off the countdown, saves the remaining whole minutes rounded up, and
    /// returns mm:ss with zero padding: 4 minutes 7 seconds reads 04:07 and stores 5.
    /// </summary>
    string EnergyTimeTick()
    {
        
        timer = string.Empty;
      
        timeUntilNext = timeUntilNext.Subtract(oneSecond);

        if (timeUntilNext.Minutes < 10)
        {
            timer = timer + "0" + timeUntilNext.Minutes.ToString() + ":";
            _timerActual = timeUntilNext.Minutes + 1;
            PlayerPrefs.SetInt("_timerActual", _timerActual);
            Debug.Log(_timerActual+"ActualTime");
        }
        else
        {
            timer = timer + timeUntilNext.Minutes.ToString() + ":";
            _timerActual = timeUntilNext.Minutes + 1;
            PlayerPrefs.SetInt("_timerActual", _timerActual);
        }
            
        if (timeUntilNext.Seconds < 10)
        {
            timer = timer +  "0" + timeUntilNext.Seconds.ToString();
        }
        else
        {
            timer = timer +  timeUntilNext.Seconds.ToString();
        }
        return timer;
    }

    /// <summary>
    /// Asks adsUnity to show a rewarded video tagged "refillEnergyReward", only when one is
    /// available.
    /// </summary>
    public void WatchVideoToRefill ()
    {
        if (adsUnity.IMA_rewardVideo == true)
        {
            adsUnity.ShowRewardVide0("refillEnergyReward");           
        }
    }
    /// <summary>
    /// Fills energy to 10, closes the panel, shows FULL and stops Tick; SetQuitTime writes the
    /// count to PlayerPrefs when OnDisable runs.
    /// </summary>
    public void RefillEnergy()
    {
        energyLeft = 10;
        Debug.Log("Dopunio Energy");
        watchVideoButtonOnDisplay.SetActive(false);
        getMoreEnergyPanel.SetActive(false);
        energyDisplay.text = "10";
        timeUntilNextDisplay.text = "FULL";
        CancelInvoke("Tick");
        LevelControler.Instance.ImgFillAmountDisplay();
    }


    public void BuyWithCoins()
    {
        // Coins defaults to 100 when it was never saved.
        int temp = PlayerPrefs.GetInt("Coins", 100);

        Debug.Log("coinsAll je " + temp);

        // For example, 350 coins buys a refill and leaves 150, while 150 coins falls to the else
        // branch and shows the not-enough-coins feedback.
        if (temp >= oduzmiCoins)
        {

            energyLeft = 10;
            watchVideoButtonOnDisplay.SetActive(false);
            getMoreEnergyPanel.SetActive(false);
            energyDisplay.text = "10";



            if (PlayerPrefs.HasKey("Coins"))
            {
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - oduzmiCoins);

            }
            else
            {
                PlayerPrefs.SetInt("Coins", 100 - oduzmiCoins);


            }

            PlayerPrefs.Save();

            timeUntilNextDisplay.text = "FULL";
            CancelInvoke("Tick");

        }

        else
        {
            Debug.Log("Nemas dovoljno coinsa!!!");

            LevelControler.Instance.NotEnCoinsFun();



        }
        // Both outcomes refresh the coin label and the fill display.
        LevelControler.Instance.UkupancoinText.text = PlayerPrefs.GetInt("Coins", 100).ToString();

        LevelControler.Instance.ImgFillAmountDisplay();
    }




    /// <summary>
    /// Saves state for the next Start: the countdown minutes, the timestamp and count through
    /// SetQuitTime, and the minutes-of-day marker. Unsubscribing here pairs with OnEnable, so a
    /// disabled object receives no level events.
    /// </summary>
    public void OnDisable()
    {
        Debug.Log("OnDisable"+ _timerActual+"Until"+ timeUntilNext.Minutes);
        PlayerPrefs.SetInt("_timerActual", _timerActual);

        LevelControler.OnLevelStarted -= OnLevelStarted;
        LevelControler.OnDificultySelected -= OnLevelStarted;
        SetQuitTime(System.DateTime.Now);
        _timeOnSave = DateTimeNowInSec();
        PlayerPrefs.SetInt("TimeOnSave", _timeOnSave);

    }


    /// <summary>
    /// Stores the time as a ToBinary string under lastStart, the form Start parses with FromBinary,
    /// together with the current count.
    /// </summary>
    public void SetQuitTime(System.DateTime timeToSave)
    {

        string _temp = timeToSave.ToBinary().ToString();

        PlayerPrefs.SetString("lastStart", _temp);

        PlayerPrefs.SetInt("totalEnergy", energyLeft);

    }


    /// <summary>
    /// Returns minutes since local midnight: 14:30 gives 14 * 60 + 30 = 870.
    /// </summary>
    private int DateTimeNowInSec()
    {
        return (System.DateTime.Now.Minute + (System.DateTime.Now.Hour * 60));
    }

}
