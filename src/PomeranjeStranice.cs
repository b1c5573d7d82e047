/*
 * Drives drag-scrolling of several scene containers and a ten-step difficulty slider, and keeps
 * the chosen difficulty in PlayerPrefs. Each fixed step while GalleryScene reports a swipe,
 * FixedUpdate measures the vertical drag and checks the name GalleryScene stores in imeObjekta. It
 * then moves the matching container, or the slider, to follow the pointer's world position, but
 * only while that position is inside a fixed range. Moving the slider calls zamenaTezine, which
 * snaps it to a stop and saves the level with its label and sprites; PodesiSlajder performs the
 * reverse step from the saved level. The remaining public methods pass a "down"/"down1" object and
 * a child name to GalleryScene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every scene object it touches is looked up by name with GameObject.Find on each use, so renaming
/// any of them in the scene breaks the matching branch.
/// </summary>
public class PomeranjeStranice : MonoBehaviour {

    /// <summary>
    /// Cached in Start; FixedUpdate reads this before its try block, so Start must have found the
    /// component on "Main Camera".
    /// </summary>
    GalleryScene glScene;
    /// <summary>
    /// Cached in Start from the "SetSettings" object; used for drag positions when the current
    /// scene is not "GalleryPage".
    /// </summary>
    PodesiScenu podScene;
    /// <summary>
    /// Vertical drag distance in screen pixels: recorded start y minus recorded end y. It is
    /// positive when the pointer has moved down. It is static so every instance shares one value,
    /// and it is reset to 0 in Start and on any step without a swipe.
    /// </summary>
    public static float pomerajKlika = 0;
    /// <summary>
    /// Static and shared; Start sets it to false.
    /// </summary>
    public static bool pomeramoStranicu;
    /// <summary>
    /// Last y used for the AboutBack drag, compared each step to tell whether the drag went up or
    /// down. Start sets it to -10 or -14 depending on the category.
    /// </summary>
    public float staraVrednost = -14f;

    /// <summary>
    /// Indexed 0 to 4 by zamenaTezine and PodesiSlajder, so it needs at least five sprites.
    /// </summary>
    public Sprite[] bojeLinija;
    /// <summary>
    /// Indexed 0 to 19: entries 0 to 9 are used when Mode is "oble" (also the default), and entries
    /// 10 to 19 for any other mode, one per slider level.
    /// </summary>
    public Sprite[] maskeZaSlike;

    // Use this for initialization
    void Start () {

        // A category value of 20 selects the "down" layout elsewhere in this class; here it only
        // picks the starting comparison value for the AboutBack drag.
        if (ClickCategory.kategorijaBrojPuzli == 20)
        {
            staraVrednost = -10f;
        }
        else
        {
            staraVrednost = -14f;
        }

        // Both lookups throw if the named object or component is absent, and glScene is then left
        // null.
        glScene = GameObject.Find("Main Camera").GetComponent<GalleryScene>();
        podScene = GameObject.Find("SetSettings").GetComponent<PodesiScenu>();

        // Clears the shared static state, because static values outlive scene loads.
        pomerajKlika = 0f;
        pomeramoStranicu = false;
    }

    /// <summary>
    /// Runs once per physics step, so Time.deltaTime here is the fixed step (0.02 s by default).
    /// </summary>
    private void FixedUpdate()
    {
        // Work happens only while a swipe is active and an object name other than a single space
        // is recorded; otherwise the else branch zeroes the drag distance.
        if ((glScene.bMouseSwipe) && (glScene.imeObjekta != " "))
        {
            try
            {

                // Accumulates swipe time in the shared GalleryScene counter; with a 0.02 s step,
                // 50 steps add 1.
                GalleryScene.canScroll += Time.deltaTime;
                // On the gallery page the drag is measured from GalleryScene's recorded positions;
                // on any other scene it is measured from PodesiScenu's.
                if (PodesiScenu.scene == "GalleryPage")
                {
                    // Example: start y 400 and end y 380 give pomerajKlika = 20, which passes
                    // every threshold below (1.5, 2 and 5).
                    pomerajKlika = glScene.mousePocPos.y - glScene.mouseZavPos.y;
                }
                else
                {
                    pomerajKlika = podScene.mousePocPos.y - podScene.mouseZavPos.y;
                }
                if (glScene.bMouseSwipe)
                {
                    // While vreme differs from 1.1 and is at most 1.3, it grows by twice the step
                    // (0.04 per step at 0.02 s). Any other value, including exactly 1.1, is set to
                    // 1.1. Example: 1.28 becomes 1.32, and on the next step it is reset to 1.1.
                    if ((glScene.vreme != 1.1f) && (glScene.vreme <= 1.3f))
                    {
                        glScene.vreme += Time.deltaTime * 2;
                    }
                    else
                    {
                        glScene.vreme = 1.1f;
                    }

                    // The end position is refreshed only after pomerajKlika was computed, so on
                    // the gallery page the drag distance uses the previous step's pointer
                    // position.
                    glScene.mouseZavPos = Input.mousePosition;
                    // A hit on the gallery container or any object whose name contains "level"
                    // scrolls the gallery, but only once the drag exceeds 1.5 pixels, so taps do
                    // not move it.
                    if (((glScene.imeObjekta == "GalleryLevels")||(glScene.imeObjekta.Contains("level"))) && (Mathf.Abs(pomerajKlika) > 1.5f))
                    {
                        // Pointer position in world space plus the offset stored in GalleryScene;
                        // only its y component is used below.
                        Vector3 po = Camera.main.ScreenToWorldPoint(Input.mousePosition) + glScene.offset;
                        // The upper limit shrinks as GalleryScene.brojOtkljucanih grows. Example:
                        // with 5 the container moves only while 0.25 < y < 1.25.
                        if ((po.y < (6.25f / GalleryScene.brojOtkljucanih)) && (po.y > 0.25f))
                        {
                            // Only y changes. A pointer outside the range is ignored rather than
                            // clamped, so the container stays at its last in-range position.
                            GameObject.Find("GalleryContainer").transform.position = new Vector3(GameObject.Find("GalleryContainer").transform.position.x, po.y, GameObject.Find("GalleryContainer").transform.position.z);
                        }
                    }
                    // Same pattern for the more-games list, with a fixed range of 1.1 to 2.5
                    // exclusive.
                    if (((glScene.imeObjekta == "MoreGames") || (glScene.imeObjekta.Contains("moreGames"))) && (Mathf.Abs(pomerajKlika) > 1.5f))
                    {
                        Vector3 po = Camera.main.ScreenToWorldPoint(Input.mousePosition) + glScene.offset;
                        if ((po.y < 2.5f) && (po.y > 1.1f))
                        {
                            GameObject.Find("MoreGamesContainer").transform.position = new Vector3(GameObject.Find("MoreGamesContainer").transform.position.x, po.y, GameObject.Find("MoreGamesContainer").transform.position.z);
                        }
                    }
                    // The slider has no drag threshold; any movement while it is the hit object
                    // moves it.
                    if (glScene.imeObjekta == "slajder")
                    {
                        Vector3 po = Camera.main.ScreenToWorldPoint(Input.mousePosition) + glScene.offset;
                        // Strict bounds, so the pointer can never place the slider exactly at
                        // -2.18 or 2.18. Those two ends are reached only through zamenaTezine's
                        // snapping.
                        if ((po.x < 2.18f) && (po.x > -2.18f))
                        {
                            // Moves the slider horizontally to the pointer, then zamenaTezine
                            // snaps it to a stop in the same step, so while dragging it jumps
                            // between the ten stops.
                            GameObject.Find("slajder").transform.position = new Vector3(po.x, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                            zamenaTezine();
                        }
                    }

                    //kategorijaBrojPuzli
                    if(ClickCategory.kategorijaBrojPuzli == 20)
                    {
                        // Category 20 drags the "down" object, with a higher threshold of 5
                        // pixels, when it or any object named with "slika" is hit.
                        if (((glScene.imeObjekta == "down")||((glScene.imeObjekta.Contains("slika")))) && (Mathf.Abs(pomerajKlika) > 5f))
                        {
                            Vector3 po = Camera.main.ScreenToWorldPoint(Input.mousePosition) + glScene.offset;
                            // Lower bound inclusive, upper exclusive: y from -14.5 up to just
                            // under -9.39533.
                            if ((po.y >= -14.5f) && (po.y < (-9.39533f)))
                            {
                                GameObject.Find("down").transform.position = new Vector3(GameObject.Find("down").transform.position.x, po.y, GameObject.Find("down").transform.position.z);
                            }
                        }
                    }
                    else
                    {
                        // Other categories drag "down1" instead, with a 2-pixel threshold and a
                        // much taller range of -49 up to just under 10.9.
                        if (((glScene.imeObjekta == "down1")||((glScene.imeObjekta.Contains("slika")))) && (Mathf.Abs(pomerajKlika) > 2f))
                        {
                            Vector3 po = Camera.main.ScreenToWorldPoint(Input.mousePosition) + glScene.offset;

                            if ((po.y >= -49f) && (po.y < (10.9f)))
                            {
                                GameObject.Find("down1").transform.position = new Vector3(GameObject.Find("down1").transform.position.x, po.y, GameObject.Find("down1").transform.position.z);
                            }
                        }
                    }
                    
                    // Dragging the about panel also flips the AboutScroll indicator between 90 and
                    // 270 degrees, based on the drag direction compared with staraVrednost.
                    if ((glScene.imeObjekta == "AboutBack") && (Mathf.Abs(pomerajKlika) > 2f))
                    {
                        Vector3 po = Camera.main.ScreenToWorldPoint(Input.mousePosition) + glScene.offset;
                        // In range: the panel follows the pointer. Out of range: the panel stays
                        // put and only the indicator logic runs.
                        if((po.y >= -7f)&& (po.y < (15.9f)))
                        {
                            GameObject.Find("AboutBack").transform.position = new Vector3(GameObject.Find("AboutBack").transform.position.x, po.y, GameObject.Find("AboutBack").transform.position.z);
                            // Re-reads y from the transform so the comparison uses the value
                            // actually stored on the panel.
                            po.y = GameObject.Find("AboutBack").transform.position.y;
                            // Panel moved down since the last step: an indicator below 180 degrees
                            // (for example 90) is turned to 270. The next branch turns it back to
                            // 90 on an upward move.
                            if (staraVrednost > po.y)
                            {
                                if (GameObject.Find("AboutScroll").transform.eulerAngles.z < 180)
                                {
                                    GameObject.Find("AboutScroll").transform.eulerAngles = new Vector3(0,0,270);
                                }
                            }else
                            if (staraVrednost < po.y)
                            {
                                if (GameObject.Find("AboutScroll").transform.eulerAngles.z > 180)
                                {
                                    GameObject.Find("AboutScroll").transform.eulerAngles = new Vector3(0, 0, 90);
                                }
                            }
                        }else
                        {
                            // Outside the range the mapping is reversed. Pointer below the last
                            // value turns an indicator above 180 to 90, and pointer above it turns
                            // one below 180 to 270. Here po.y is the pointer's y, not the panel's.
                            if (staraVrednost > po.y)
                            {
                                if (GameObject.Find("AboutScroll").transform.eulerAngles.z > 180)
                                {
                                    GameObject.Find("AboutScroll").transform.eulerAngles = new Vector3(0, 0, 90);
                                }
                            }
                            else if (staraVrednost < po.y)
                            {
                                if (GameObject.Find("AboutScroll").transform.eulerAngles.z < 180)
                                {
                                    GameObject.Find("AboutScroll").transform.eulerAngles = new Vector3(0, 0, 270);
                                }
                            }
                        }
                        
                        // Updated on every AboutBack step, in range or not, so the next step
                        // compares against this step's y.
                        staraVrednost = po.y;
                    }

                    // Background list: 1.5-pixel threshold and range -1.5 to 1.8 exclusive.
                    if (((glScene.imeObjekta == "Backgrounds")|| (glScene.imeObjekta.Contains("BackgroundBlock"))) && (Mathf.Abs(pomerajKlika) > 1.5f))
                    {
                        Vector3 po = Camera.main.ScreenToWorldPoint(Input.mousePosition) + glScene.offset;
                        if ((po.y < (1.8f)) && (po.y > (-1.5f)))
                        {
                            GameObject.Find("BackgroundGamesContainer").transform.position = new Vector3(GameObject.Find("BackgroundGamesContainer").transform.position.x, po.y, GameObject.Find("BackgroundGamesContainer").transform.position.z);
                        }
                    }
                }

            }
            catch(System.Exception ee)
            {
                // Any exception, such as a NullReferenceException from GameObject.Find finding no
                // object with a given name, is logged. The rest of that step's moves are skipped,
                // and the next step tries again.
                Debug.Log(ee);
            }
        }else
        {
            // Without an active swipe the shared drag distance is zeroed, so readers of
            // pomerajKlika see 0 between swipes.
            pomerajKlika = 0;
        }
    }

    /// <summary>
    /// Fetches GalleryScene afresh instead of using glScene, so this does not depend on Start
    /// having run.
    /// </summary>
    public void CheckAnimationB()
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().setP(false);
    }

    public void CheckAnimationE()
    {
        GameObject.Find("Main Camera").GetComponent<GalleryScene>().setP(true);
    }

    /// <summary>
    /// Picks the object "down" or "down1" followed by GalleryScene.broj and passes it, br and the
    /// child name "slikaB" to MoveChild. Example: broj 3 names "down3" for category 20, otherwise
    /// "down13".
    /// </summary>
    public void changeLayerB(int br)
    {
        //kategorijaBrojPuzli
        if (ClickCategory.kategorijaBrojPuzli == 20)
        {
            GameObject.Find("Main Camera").GetComponent<GalleryScene>().MoveChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaB");
        }
        else
        {
            GameObject.Find("Main Camera").GetComponent<GalleryScene>().MoveChild(GameObject.Find("down1" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaB");
        }
    }

    /// <summary>
    /// Same as changeLayerB but with the child name "slikaA".
    /// </summary>
    public void changeLayerA(int br)
    {
        //kategorijaBrojPuzli
        if (ClickCategory.kategorijaBrojPuzli == 20)
        {
            GameObject.Find("Main Camera").GetComponent<GalleryScene>().MoveChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaA");
        }
        else
        {
            GameObject.Find("Main Camera").GetComponent<GalleryScene>().MoveChild(GameObject.Find("down1" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaA");
        }
    }

    /// <summary>
    /// Same object choice as changeLayerA, but it calls RenderChild with "slikaA".
    /// </summary>
    public void RenderLayerA(int br)
    {
        //kategorijaBrojPuzli
        if (ClickCategory.kategorijaBrojPuzli == 20)
        {
            GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaA");
        }
        else
        {
            GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down1" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaA");
        }
    }

    /// <summary>
    /// Same object choice, calling RenderChild with "slikaB".
    /// </summary>
    public void RenderLayerB(int br)
    {
        //kategorijaBrojPuzli
        if (ClickCategory.kategorijaBrojPuzli == 20)
        {
            GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaB");
        }
        else
        {
            GameObject.Find("Main Camera").GetComponent<GalleryScene>().RenderChild(GameObject.Find("down1" + GameObject.Find("Main Camera").GetComponent<GalleryScene>().broj), br, "slikaB");
        }
    }

    public void changeLayerABBack(int br)
    {
    }

    /// <summary>
    /// Snaps the slider to one of ten stops and stores the level in PlayerPrefs under "PuzzleLEvel"
    /// as 1 to 10. It also sets the line sprite, the number text and the mask sprite. Stops sit
    /// 0.484 apart from -2.18, with the last band ending at 2.18. Each band snaps to its left stop
    /// except the last, which snaps to 2.18. Example: x = 0.5 falls in (0.24, 0.724], so level 6 is
    /// saved, "81" is shown, the slider goes to 0.24, bojeLinija[2] is used and the mask is 5 or
    /// 15. Positions outside [-2.18, 2.18] change nothing.
    /// </summary>
    public void zamenaTezine()
    {

    Debug.Log("zzz"+ PlayerPrefs.GetInt("PuzzleLEvel", 1));

        // The ifs run in order and each re-reads the position. A snap lands exactly on the next
        // band's exclusive lower edge (for example -1.696 is not > -1.696), so at most one level
        // is applied per call.
        if (GameObject.Find("slajder").transform.position.x >= -2.18f)
        {
            if (GameObject.Find("slajder").transform.position.x <= -1.696f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 1);
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[0];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "4";
                // The first band snaps to -2.18, the left end of the track, which the drag bounds
                // in FixedUpdate never allow directly.
                GameObject.Find("slajder").transform.position = new Vector3(-2.18f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                // An unset Mode counts as "oble" and takes mask index level minus 1; any other
                // stored mode takes level plus 9.
                if (PlayerPrefs.GetString("Mode", "oble")=="oble")
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[0];
                } else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[10];
                }
                Debug.Log("PrviLevel");
            }
        }

        // Each band below follows the same pattern: level, line sprite, label, snap position and
        // two mask indices. PodesiSlajder must use the same values per level, or reloading a saved
        // level will not match what dragging shows.
        if (GameObject.Find("slajder").transform.position.x > -1.696f)
        {
            if (GameObject.Find("slajder").transform.position.x <= -1.212f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 2);
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[0];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "9";
                GameObject.Find("slajder").transform.position = new Vector3(-1.696f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                if (PlayerPrefs.GetString("Mode", "oble") == "oble")
                {
                    Debug.Log("PrviLevelasdasd");
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[1];
                }
                else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[11];
                    Debug.Log("PrviLevel");
                }
            }
        }

        if (GameObject.Find("slajder").transform.position.x > -1.212f)
        {
            if (GameObject.Find("slajder").transform.position.x <= -0.728f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 3);
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[0];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "16";
                GameObject.Find("slajder").transform.position = new Vector3(-1.212f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                if (PlayerPrefs.GetString("Mode", "oble") == "oble")
                {
                    Debug.Log("PrviLeveasdasdlasdasd");
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[2];
                }
                else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[12];
                }
            }
        }

        if (GameObject.Find("slajder").transform.position.x > -0.728f)
        {
            if (GameObject.Find("slajder").transform.position.x <= -0.244f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 4);
                // From level 4 the line sprite changes to bojeLinija[1]. Levels 1 to 3 share index
                // 0, 4 to 5 use 1, 6 to 7 use 2, level 8 uses 3, and 9 to 10 use 4.
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[1];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "25";
                GameObject.Find("slajder").transform.position = new Vector3(-0.728f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                if (PlayerPrefs.GetString("Mode", "oble") == "oble")
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[3];
                }
                else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[13];
                }
            }
        }

        if (GameObject.Find("slajder").transform.position.x > -0.244f)
        {
            if (GameObject.Find("slajder").transform.position.x <= 0.24f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 5);
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[1];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "49";
                GameObject.Find("slajder").transform.position = new Vector3(-0.244f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                if (PlayerPrefs.GetString("Mode", "oble") == "oble")
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[4];
                }
                else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[14];
                }
            }
        }

        if (GameObject.Find("slajder").transform.position.x > 0.24f)
        {
            if (GameObject.Find("slajder").transform.position.x <= 0.724f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 6);
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[2];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "81";
                GameObject.Find("slajder").transform.position = new Vector3(0.24f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                if (PlayerPrefs.GetString("Mode", "oble") == "oble")
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[5];
                }
                else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[15];
                }
            }
        }

        if (GameObject.Find("slajder").transform.position.x > 0.724f)
        {
            if (GameObject.Find("slajder").transform.position.x <= 1.208f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 7);
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[2];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "121";
                GameObject.Find("slajder").transform.position = new Vector3(0.724f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                if (PlayerPrefs.GetString("Mode", "oble") == "oble")
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[6];
                }
                else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[16];
                }
            }
        }

        if (GameObject.Find("slajder").transform.position.x > 1.208f)
        {
            if (GameObject.Find("slajder").transform.position.x <= 1.692f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 8);
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[3];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "169";
                GameObject.Find("slajder").transform.position = new Vector3(1.208f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                if (PlayerPrefs.GetString("Mode", "oble") == "oble")
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[7];
                }
                else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[17];
                }
            }
        }

        // This band is narrower, (1.692, 2], because the last stop is at 2.18 rather than 2.176.
        if (GameObject.Find("slajder").transform.position.x > 1.692f)
        {
            if (GameObject.Find("slajder").transform.position.x <= 2f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 9);
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[4];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "225";
                GameObject.Find("slajder").transform.position = new Vector3(1.692f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                if (PlayerPrefs.GetString("Mode", "oble") == "oble")
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[8];
                }
                else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[18];
                }
            }
        }

        // The last band, (2, 2.18], snaps right to the track end instead of to its left edge.
        if (GameObject.Find("slajder").transform.position.x > 2f)
        {
            if (GameObject.Find("slajder").transform.position.x <= 2.18f)
            {
                PlayerPrefs.SetInt("PuzzleLEvel", 10);
                GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[4];
                GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "289";
                GameObject.Find("slajder").transform.position = new Vector3(2.18f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
                if (PlayerPrefs.GetString("Mode", "oble") == "oble")
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[9];
                }
                else
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[19];
                }
            }
        }
    }

    /// <summary>
    /// Restores the slider from the saved level, default 1, using the same position, line sprite,
    /// label and mask per level as zamenaTezine. A stored value outside 1 to 10 matches no branch
    /// and leaves everything unchanged.
    /// </summary>
    public void PodesiSlajder()
    {
        Debug.Log("yyy" + PlayerPrefs.GetInt("PuzzleLEvel", 1));

        // Each branch re-reads PlayerPrefs; a match moves only the slider's x and keeps its y and
        // z.
        if (PlayerPrefs.GetInt("PuzzleLEvel", 1)==1)
        {
            GameObject.Find("slajder").transform.position = new Vector3(-2.18f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[0];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "4";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[0];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[10];
            }
        }

        if (PlayerPrefs.GetInt("PuzzleLEvel", 1) == 2)
        {
            GameObject.Find("slajder").transform.position = new Vector3(-1.696f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[0];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "9";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[1];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[11];

            }
        }

        if (PlayerPrefs.GetInt("PuzzleLEvel", 1) == 3)
        {
            GameObject.Find("slajder").transform.position = new Vector3(-1.212f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[0];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "16";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[2];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[12];
            }
        }

        if (PlayerPrefs.GetInt("PuzzleLEvel", 1) == 4)
        {
            GameObject.Find("slajder").transform.position = new Vector3(-0.728f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[1];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "25";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[3];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[13];
            }
        }

        if (PlayerPrefs.GetInt("PuzzleLEvel", 1) == 5)
        {
            GameObject.Find("slajder").transform.position = new Vector3(-0.244f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[1];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "49";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[4];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[14];
            }
        }

        if (PlayerPrefs.GetInt("PuzzleLEvel", 1) == 6)
        {
            GameObject.Find("slajder").transform.position = new Vector3(0.24f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[2];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "81";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[5];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[15];
            }
        }

        if (PlayerPrefs.GetInt("PuzzleLEvel", 1) == 7)
        {
            GameObject.Find("slajder").transform.position = new Vector3(0.724f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[2];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "121";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[6];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[16];
            }
        }

        if (PlayerPrefs.GetInt("PuzzleLEvel", 1) == 8)
        {
            GameObject.Find("slajder").transform.position = new Vector3(1.208f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[3];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "169";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[7];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[17];
            }
        }

        if (PlayerPrefs.GetInt("PuzzleLEvel", 1) == 9)
        {
            GameObject.Find("slajder").transform.position = new Vector3(1.692f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[4];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "225";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[8];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[18];
            }
        }

        // Level 10 places the slider at 2.18, the right end, matching the snap in zamenaTezine's
        // last band.
        if (PlayerPrefs.GetInt("PuzzleLEvel", 1) == 10)
        {
            GameObject.Find("slajder").transform.position = new Vector3(2.18f, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z);
            GameObject.Find("boja").GetComponent<SpriteRenderer>().sprite = bojeLinija[4];
            GameObject.Find("PuzzleModeNumb").GetComponent<TextMesh>().text = "289";
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[9];
            }
            else
            {
                GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = maskeZaSlike[19];
            }
        }
    }
}
