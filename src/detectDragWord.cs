/*
 * Acts as a drop target for a dragged word piece in a matching round shared through
 * ConnectWords.instance. When a piece's whatWord equals nameDragWord, the target takes it over:
 * the piece loses its dragword component and collider, slides and shrinks into the target, and
 * counts toward the four correct answers that finish the round. A wrong piece is hidden and sent
 * back, costs a life while a gameOver marker blinks, and Update shows it again once the mouse
 * button is released.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class detectDragWord : MonoBehaviour
{
    public GameObject gameOver;
    public string nameDragWord;
    public int numberList;
    public float retrunSpeed = 200;

    Vector3 _startPosition;
    Vector3 _endPosition;
    Coroutine _retrunToStart;

    AudioSource Src;

    GameObject usedGameobject;
    public Vector3 usedStartPosition;
    private bool doRestore;

    public void Awake()
    {
    }

    /// <summary>
    /// Every collider that enters must carry a dragword component, since it is read before any
    /// check.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    { 
        if (other.gameObject.GetComponent<dragword>().whatWord.Equals(nameDragWord))
        {

            this.gameObject.transform.GetChild(0).gameObject.SetActive(true);

            // Removing dragword stops further dragging, so its OnMouseUp no longer snaps the piece
            // back.
            Destroy(other.gameObject.GetComponent<dragword>());
            _retrunToStart = StartCoroutine(MoveFromTo(other.gameObject.transform, other.gameObject.transform.position, gameObject.transform.position, retrunSpeed));

            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;

            ConnectWords.instance.correctAnswers++;
            // Four correct matches complete the round, and the completed count is saved under
            // WordConnectInt.
            if (ConnectWords.instance.correctAnswers == 4)
            {
                Debug.Log("Completed");

                ConnectWords.instance.particleWin.SetActive(true);
                ConnectWords.instance.nextButton.SetActive(true);
                ConnectWords.instance.completedNum++;
                PlayerPrefs.SetInt("WordConnectInt", ConnectWords.instance.completedNum);

                Debug.Log("Ovde pusta zvuk");

            }
            Debug.Log("Ovde pusta zvuk   22");
            ConnectWords.instance.CorrectSndFun();

        }
        else
        {
        
            // The wrong piece is remembered so RestoreComponent can bring it back after release.
            usedGameobject = other.gameObject;
        
            usedStartPosition = usedGameobject.GetComponent<dragword>().startPosition;
        
            usedGameobject.gameObject.SetActive(false);
            usedGameobject.GetComponent<BoxCollider2D>().enabled = false;
            usedGameobject.transform.position = usedStartPosition;
        
            doRestore = true;

            StartCoroutine("TurnOffGameOver");
            Debug.Log("Kjokjnkjjknkjnknknklnnkln");

            ConnectWords.instance.WrongSndFun();

        }
    }
    public void Update()
    {
     
        // Releasing the mouse ends the blinking early and schedules the wrong piece's return; the
        // life was taken before the coroutine's first wait, so stopping it does not give one back.
        if (Input.GetMouseButtonUp(0) && doRestore)
        {
            StartCoroutine("RestoreComponent");
            doRestore = false;
            StopCoroutine("TurnOffGameOver");
            gameOver.SetActive(false);
        }
    }
    IEnumerator StartParticle()
    {
        
        ConnectWords.instance.particleWin.SetActive(true);
        yield return new WaitForSeconds(6);
        ConnectWords.instance.particleWin.SetActive(false);
    }

    /// <summary>
    /// Waits 0.2 seconds, then returns the piece to its start and re-enables it and its collider.
    /// </summary>
    IEnumerator RestoreComponent()
    {
        yield return new WaitForSeconds(.2f);

        usedGameobject.transform.position = usedStartPosition;

        usedGameobject.SetActive(true);
        usedGameobject.GetComponent<BoxCollider2D>().enabled = true;
    }
    /// <summary>
    /// Takes a life, then blinks gameOver on and off, ending on. With 3 lives the count becomes 2
    /// and the heart child at index 2 is destroyed; below 1 the game-over panel opens instead.
    /// </summary>
    IEnumerator TurnOffGameOver()
    {
       ConnectWords.instance.NumberofLifes--;
      if( ConnectWords.instance.NumberofLifes < 1)
        {
           ConnectWords.instance.gameOverPanel.SetActive(true);
        }

        else
        {
            Destroy(ConnectWords.instance.parentHearts.transform.GetChild(ConnectWords.instance.NumberofLifes).gameObject);
        }

        gameOver.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        gameOver.SetActive(false);
        yield return new WaitForSeconds(.1f);
        gameOver.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        gameOver.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        gameOver.SetActive(true);

    }
    IEnumerator MoveFromTo(Transform objectToMove, Vector3 a, Vector3 b, float speed)
    {
        // The step makes the piece cover speed units per second whatever the distance: speed 200,
        // distance 100 and a fixed step of 0.02 seconds give 0.04 per step, so 25 steps, half a
        // second.
        float step = (speed / (a - b).magnitude) * Time.fixedDeltaTime;
        float t = 0;
        while (t <= 1.0f)
        {
            t += step;


            objectToMove.position = Vector3.Lerp(a, b, t);
            objectToMove.localScale = Vector3.Lerp(new Vector3(1, 1, 1), new Vector3(.5f, .5f, .5f), t);
            yield return new WaitForFixedUpdate();

            // Scale drops under 0.6 once t passes 0.8; from then on the moving image is hidden and
            // the target shows the list entry's wordSpriteNew.
            if (objectToMove.localScale.x < .6f)
            {
                objectToMove.gameObject.GetComponent<Image>().enabled = false;

                GetComponent<Image>().sprite = ConnectWords.instance._listOfWords[numberList].wordSpriteNew;

            }

        }

        // Lerp clamps t, and this last assignment places the piece exactly on the target.
        objectToMove.position = b;
    }
}
