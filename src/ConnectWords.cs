using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Manager of the word-link game. detectDragWord counts matches and lives through instance; a
/// round ends at four matches.
/// </summary>
public class ConnectWords : MonoBehaviour
{
    public static ConnectWords instance;

    public List<WordAttributes> _listOfWords = new List<WordAttributes>();

    public int correctAnswers;
    /// <summary>
    /// Finished rounds, saved by detectDragWord under "WordConnectInt".
    /// </summary>
    public int completedNum;
    /// <summary>
    /// Must match the number of hearts under parentHearts, because a miss destroys the heart at
    /// the new NumberofLifes index.
    /// </summary>
    public int NumberofLifes;

    public GameObject particleWin;
    public GameObject nextButton;
    public GameObject gameOverPanel;
    public GameObject parentHearts;

    public AudioSource AudSrc;
    public AudioClip CorrectSnd;
    public AudioClip WrongSnd;

    public void Awake()
    {
        instance = this;
        completedNum = PlayerPrefs.GetInt("WordConnectInt", 0);
    }

    public void CorrectSndFun()
    {
        AudSrc.PlayOneShot(CorrectSnd);
    }

    public void WrongSndFun()
    {
        AudSrc.PlayOneShot(WrongSnd);
    }

    /// <summary>
    /// The next button and the game-over panel's button: scene index 3 is this game, and a reload
    /// starts a new round with every field reset.
    /// </summary>
    public void Restart()
    {
        SceneManager.LoadScene(3);
    }
}
