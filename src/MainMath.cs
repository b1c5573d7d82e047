/*
 * Runs the math quiz. Both question lists are shuffled on wake. The easy list is served in order
 * until its index reaches 20; after that, medium questions are served and reshuffled whenever they
 * run out. Each question instantiates its picture and numbered answer buttons, and CorrectAnswers
 * checks them before calling DeleteQuestion or DeleteLife. Lives are heart children of ParenHearts
 * kept in step with LifeNumber, and a reward video adds one through LifePlus. The prviUlaz flag
 * stays set for the first half second after enabling and keeps question building from playing the
 * correct-answer sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMath : MonoBehaviour
{
    public GameObject starsPanel;
    public GameObject CoinsPanel;
    public Text coinsTextPanel;
    public Text correctNum;
    /// <summary>
    /// Counts right answers in the current group of five; it drives the stars and the 50-coin
    /// award.
    /// </summary>
    public int correctAnswer;
    public int moneyInt;
    public Text MoneyText;

    public GameObject ParenHearts;
    public GameObject gameOverLife;
    public GameObject watchVideoButton;
    public GameObject thanksForWatchingGO;

    /// <summary>
    /// Must equal the number of heart children, because DeleteLife destroys the child at the
    /// decremented count.
    /// </summary>
    public int LifeNumber;

    public static MainMath instance;
    public int timerBrojac;
    public int randomQuestion;
    public int randomQuestionMedium;
    public bool easyMode;

    public Text questionString;
    public GameObject parentPicture;
    public GameObject parentAnswers;
    public GameObject buttonAnswer;

    public GameObject quitPanel;
    public List<EasyQuestionsandAnswers> _listEasyQuestionsandAnswers = new List<EasyQuestionsandAnswers>();
    public List<MediumQuestionsandAnswers> _listMediumQuestionandAnswers = new List<MediumQuestionsandAnswers>();
    public GameObject heartsTopBar;
    public GameObject heartparticle;

    public Animator[] starsAnim;

    bool prviUlaz;
    public AudioSource AudSrc;
    public AudioClip CorrecAnswerSnd;
    public AudioClip WrongAnswerSnd;
    public AudioClip LifePlusSnd;
    public AudioClip ClickSnd;
    public AudioClip timerSnd;

    // Use this for initialization
    public void Awake()
    {
        instance = this;

        // Both lists are shuffled once here; only the medium list is reshuffled later.
        _listEasyQuestionsandAnswers.Shuffle1();
        _listMediumQuestionandAnswers.Shuffle1();

        easyMode = true;
        randomQuestion = 0;
        randomQuestionMedium = 0;
        instance = this;

        prviUlaz = true;
        // The first question is built in Awake, while prviUlaz is still true, so it plays no
        // sound.
        InstantiateQuestionEasy();

        adsUnity.ShowBanner();

    }

    void OnEnable()
    {
        heartparticle.SetActive(false);
        prviUlaz = true;
        // Clears prviUlaz after 0.5 seconds of scaled time.
        StartCoroutine(promenibool());
    }

    IEnumerator promenibool()
    {
        yield return new WaitForSeconds(0.5f);
        prviUlaz = false;

    }

    public void CloseCoinsPanel()
    {
        // Returns every star to its idle state for the next group of five.
        for (int i = 0; i < starsAnim.Length; i++)
        {
            starsAnim[i].Play("starFullIdle");
        }
        CoinsPanel.SetActive(false);
        adsUnity.ShowInterstitial("CalculateContinue");
        // Outside the editor, the event name is passed to a Java method on the current Android
        // activity; the using blocks dispose both Java references.
        if (!Application.isEditor)
        {
            using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {

                using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    androidJavaObject.Call("callFlurry_single", "CalculateContinue");
                }
            }
        }
    }
    //Android Backbutton
    public void Update()
    {
        OpenEscapeQuit();
    }

    public void OpenEscapeQuit()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OpenQuitPanel();
        }
    }
    public void InstantiateQuestionEasy()
    {
        Debug.Log(randomQuestion + "RandomBRoj");
        questionString.text = _listEasyQuestionsandAnswers[randomQuestion].questions;
        GameObject picture = Instantiate(_listEasyQuestionsandAnswers[randomQuestion].picture, parentPicture.transform);
        timerBrojac = _listEasyQuestionsandAnswers[randomQuestion].timerQuestion;

        // Builds the answer buttons named "1" upward, so each name matches the 1-based
        // correctAnswer; _answersClass must hold at least that many entries.
        for (int i = 0; i < _listEasyQuestionsandAnswers[randomQuestion].answers; i++)
        {
            GameObject buttonAnswerGO = Instantiate(buttonAnswer, parentAnswers.transform);
            buttonAnswerGO.name = (i + 1).ToString();
            buttonAnswerGO.transform.GetChild(0).GetComponent<Text>().text = _listEasyQuestionsandAnswers[randomQuestion]._answersClass[i].answersText;

            // The correct-answer sound plays here, once per button built, because CorrectAnswers
            // rebuilds a question only after a right answer.
            if (prviUlaz == false)
            {
                CorrAnswerFun();
            }

        }
    }

    public void InstantiateQuestionMedium()
    {
        Debug.Log(correctAnswer + "Question AnsweredMEDIUM");
        questionString.text = _listMediumQuestionandAnswers[randomQuestionMedium].questions;
        GameObject picture = Instantiate(_listMediumQuestionandAnswers[randomQuestionMedium].picture, parentPicture.transform);
        timerBrojac = _listMediumQuestionandAnswers[randomQuestionMedium].timerQuestion;

        for (int i = 0; i < _listMediumQuestionandAnswers[randomQuestionMedium].answers; i++)
        {
            GameObject buttonAnswerGO = Instantiate(buttonAnswer, parentAnswers.transform);
            buttonAnswerGO.name = (i + 1).ToString();
            buttonAnswerGO.transform.GetChild(0).GetComponent<Text>().text = _listMediumQuestionandAnswers[randomQuestionMedium]._answersClass[i].answersText;

            if (prviUlaz == false)
            {

                CorrAnswerFun();
                Debug.Log("Ide li zvuk");
            }

        }
    }

    IEnumerator DecreseTimer()
    {
        while (true)
        {
            // Waits before each decrement, so a timer of 3 logs 2, 1 and 0, then logs GameOver
            // every second from the fourth second on without stopping.
            yield return new WaitForSeconds(1f);
            timerBrojac--;
            Debug.Log(timerBrojac);
            if (timerBrojac < 0)
            {
                Debug.Log("GameOver");
            }
        }
    }

    public void DeleteQuestion()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed through the loop
        // and GetChild(0) is still the old picture.
        Destroy(parentPicture.transform.GetChild(0).gameObject);
        questionString.text = "";
        for (int i = 0; i < parentAnswers.transform.childCount; i++)
        {
            Destroy(parentAnswers.transform.GetChild(i).gameObject);
        }
        StopCoroutine("DecreseTimer");

        // Once the easy index reaches 20, questions come from the medium list.
        if (randomQuestion >= 20)
        {
            easyMode = false;
            InstantiateQuestionMedium();
        }

        else
        {
            easyMode = true;
            InstantiateQuestionEasy();
        }
    }

    public void DeleteLife()
    {
        // For example, with 3 lives LifeNumber becomes 2, and heart child 2, the last of three, is
        // destroyed.
        LifeNumber--;
        WrongAnswerFun();
        if (LifeNumber < 1)
        {
            StopCoroutine("DecreseTimer");
            // At zero lives, the video button is offered only when adsUnity reports a reward
            // video; otherwise the game-over panel is shown.
            if (adsUnity.IMA_rewardVideo)
            {
                watchVideoButton.SetActive(true);
                gameOverLife.SetActive(false);
            }
            else
            {
                watchVideoButton.SetActive(false);
                gameOverLife.SetActive(true);
            }
            Destroy(ParenHearts.transform.GetChild(LifeNumber).gameObject);
            Debug.Log("GameOverrr");
        }

        else
        {
            Destroy(ParenHearts.transform.GetChild(LifeNumber).gameObject);
        }
    }

    public void CorrAnswerFun()
    {
        if (prviUlaz == false)
        {
            AudSrc.Stop();
            AudSrc.PlayOneShot(CorrecAnswerSnd);
        }

    }

    public void WrongAnswerFun()
    {
        AudSrc.PlayOneShot(WrongAnswerSnd);
    }

    public void LifePLusFun()
    {
        AudSrc.PlayOneShot(LifePlusSnd);
    }

    public void ClickFun()
    {
        AudSrc.PlayOneShot(ClickSnd);
    }

    public void RestartApp()
    {
        // Loads scene 4 after asking for an interstitial; outside the editor, the event name is
        // then sent to the Java activity.
        adsUnity.ShowInterstitial("CalculateRestart");
        Application.LoadLevel(4);

        if (!Application.isEditor)
        {
            using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {

                using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    androidJavaObject.Call("callFlurry_single", "CalculateRestart");
                }
            }
        }

    }

    public void WatchVideo()
    {
        if (adsUnity.IMA_rewardVideo)
        {
            adsUnity.ShowRewardVide0("math");
            // The button is hidden only when a video was offered.
            watchVideoButton.SetActive(false);
            Debug.Log("Pozvao reward video");

            if (!Application.isEditor)
            {
                using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {

                    using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        androidJavaObject.Call("callFlurry_single", "mathReward");
                    }
                }
            }

        }

    }

    public void OdgledaoVideoFun()
    {
        StartCoroutine(LifePlus());
    }

    /// <summary>
    /// Runs over about 3.45 seconds: particles start after 0.11 s, a new heart and life arrive
    /// after 2.04 s more, and the particles turn off after 1.3 s more.
    /// </summary>
    IEnumerator LifePlus()
    {
        yield return new WaitForSeconds(0.11f);
        heartparticle.SetActive(true);
        yield return new WaitForSeconds(2.04f);
        // The heart and LifeNumber grow together so that DeleteLife's child index stays in step.
        GameObject heart = Instantiate(heartsTopBar, ParenHearts.transform);
        LifeNumber++;
        LifePLusFun();
        yield return new WaitForSeconds(1.3f);
        heartparticle.SetActive(false);
        Debug.Log(LifeNumber);
        Debug.Log("  Dobio jeDan zivot !!!");

    }


    //Android Backbutton
    public void OpenQuitPanel()
    {
        // A zero time scale freezes WaitForSeconds coroutines such as LifePlus until the panel
        // closes.
        Time.timeScale = 0f;
        quitPanel.SetActive(true);
    }

    public void GoToMenu() //Yes button from quit panel
    {
        adsUnity.ShowInterstitial("CalculateQuit");
        // The time scale is global and persists, so it is restored before the menu scene loads.
        Time.timeScale = 1f;
        MenuManager.ukljuciMinigamePanel = true;

        Application.LoadLevel(0);


        if (!Application.isEditor)
        {
            using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {

                using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    androidJavaObject.Call("callFlurry_single", "CalculateQuit");
                }
            }
        }

    }

    public void QuitPanelNo() //No button from quit panel
    {
        Time.timeScale = 1f;
        quitPanel.SetActive(false);
    }

}
