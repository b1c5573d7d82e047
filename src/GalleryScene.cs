/*
 * Runs a puzzle-picture gallery scene: Start marks solved pictures, parses the saved continue
 * entry, hides the Kupi overlay on pictures saved as "otkljucan" and enables the picture
 * colliders. Each frame Update lazily loads sprites for visible slots in the 102-picture category,
 * raycasts on mouse press to record the hit object's name and a drag offset, and on release may
 * resolve a press on a "slika" object into a picture choice. A chosen picture's number is saved to
 * PlayerPrefs "NazivSlike", and CallIntro then opens startOptions with a preview of that picture.
 * ActivatePhoto unlocks a picture, and the static fields (instance, Pobeda, StaKliknuto,
 * nextZakljucan) are shared with other scene scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System;
using System.Linq;
using System.Diagnostics;

public class GalleryScene : MonoBehaviour
{
    public static float canScroll = 0;
    public static bool Kupi = false;
    /// <summary>
    /// When true at Start, the gallery reopens the intro panel for the picture saved in
    /// "NazivSlike", then clears the flag so it happens once.
    /// </summary>
    public static bool Pobeda = false;
    public static float brojOtkljucanih = 1;
    public int broj = -1;
    /// <summary>
    /// Name of the object hit by the current press; a single space means nothing was hit, and the
    /// release handler returns early on it.
    /// </summary>
    public string imeObjekta = " ";
    /// <summary>
    /// Picture that ActivatePhoto unlocks; "empty" makes ActivatePhoto search zakljucaneSlike for
    /// the first locked one instead.
    /// </summary>
    public string imeSlikeOtkljucane = "empty";
    public static List<Sprite> SlikeizTelefona = new List<Sprite>();
    /// <summary>
    /// False after choosing slika1 or slika12 and true after any other picture in the 20-picture
    /// category; other categories leave it unchanged.
    /// </summary>
    public static bool nextZakljucan = false;
    /// <summary>
    /// Read once when the component is created, so later changes to
    /// ClickCategory.kategorijaBrojPuzli do not change this loop bound used by Update.
    /// </summary>
    public int values = ClickCategory.kategorijaBrojPuzli;
    private string slika_continue = string.Empty;
    public bool bUp = true;
    public Vector3 offset = new Vector3(0, 0, 0);
    private string objName = " ";
    public int backChange = -1;
    /// <summary>
    /// Pictures whose unlock state lives in PlayerPrefs under their own object name.
    /// </summary>
    public List<GameObject> zakljucaneSlike = new List<GameObject>();
    /// <summary>
    /// Prefix that OsveziPredjene joins with a picture number to build paths such as
    /// "slika5/Presao".
    /// </summary>
    string nazivSlike = "slika";
    /// <summary>
    /// Holds the texture last decoded by UcitajSprajt; CallIntro decodes into its own local texture
    /// instead.
    /// </summary>
    public Texture2D txTMP;

    /// <summary>
    /// Set in Awake; if more than one instance exists, the last one to wake is kept.
    /// </summary>
    public static GalleryScene instance;
    /// <summary>
    /// Number of the picture last chosen in the 20-picture category, from 1 to 20.
    /// </summary>
    public static int StaKliknuto;
    private bool allBack;
    private bool movepage;
    private RaycastHit hitInfo;
    public bool bMouseSwipe;
    public Vector3 mousePocPos;
    public Vector3 mouseZavPos;
    private bool click_continue;
    public string naziv_slike;
    private GameObject trans;
    public int count;
    public GameObject startOptions;
    private int brojUcitanihSlika;
    public GameObject ProButton;
    public GameObject playDugme;
    public GameObject down_active_48;
    private string pom_string_continue;
    private string kategorija;
    private string redni_broj_slike;
    private int kategorija_int;
    private static Dictionary<string, int> dp;

    //provera Otkljucane

    public void ProveriOtkljucane() {

        // Only hides overlays, never shows them, so a picture relocked in PlayerPrefs keeps a
        // hidden Kupi until RenderChild or the scene shows it again.
        for (int i = 0; i < zakljucaneSlike.Count; i++) {

            // A picture with no saved entry gets the default value, which is never "otkljucan", so
            // it counts as locked.
            string koji_string = PlayerPrefs.GetString(zakljucaneSlike[i].transform.name, "zakljucane");

            // A picture with children must have a child named "Kupi", otherwise Find returns null
            // and the GetComponent call throws.
            if(koji_string == "otkljucan" && zakljucaneSlike[i].transform.childCount > 0) { 

                if (zakljucaneSlike[i].transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {

                    zakljucaneSlike[i].transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled = false;
                }
            }
        }

    }//

    /// <summary>
    /// Opens the intro panel, then marks a picture "otkljucan" in PlayerPrefs and refreshes the
    /// overlays so its Kupi sprite disappears at once.
    /// </summary>
    public void ActivatePhoto() {

       
        CallIntro();

        // With no picture chosen, the first entry in zakljucaneSlike still saved as (or defaulting
        // to) "zakljucan" is unlocked. For example, with slika2 saved "otkljucan" and slika3 never
        // saved, slika3 is chosen; if every entry is unlocked, "slika7" is used.
        if (imeSlikeOtkljucane.Equals("empty")) {
            imeSlikeOtkljucane = "slika7";
            for (int i = 0; i < zakljucaneSlike.Count; i++) {
                if (PlayerPrefs.GetString(zakljucaneSlike[i].transform.name, "zakljucan").Equals("zakljucan")) {
                    imeSlikeOtkljucane = zakljucaneSlike[i].transform.name;
                    break;
                }
            }
        }
        // The unlock key is the object name, the key that ProveriOtkljucane reads.
        PlayerPrefs.SetString(imeSlikeOtkljucane, "otkljucan");
        ProveriOtkljucane();//
    }//

    /// <summary>
    /// Shows the start panel for the picture whose number is in PlayerPrefs "NazivSlike", with
    /// settings and More inputs turned off while it is open.
    /// </summary>
    public void CallIntro() {

        PodesiScenu.introScene = false;

        // Records a fresh start and stores the current object name under "Staza", which Update
        // compares with the next clicked picture.
        PlayerPrefs.SetString("LoadGame", "No");
        PlayerPrefs.SetString("Staza", imeObjekta);
        GameObject.Find("settingsButton").GetComponent<Collider>().enabled = false;
        GameObject.Find("More").GetComponent<Collider>().enabled = false;

        // The exit button only becomes clickable when its renderer is already showing.
        if (GameObject.Find("DugmeZaIzlaz").GetComponent<Renderer>().enabled == true) {
            GameObject.Find("DugmeZaIzlaz").GetComponent<Collider>().enabled = true;
        }
        

        startOptions.SetActive(true);
        // The saved puzzle level defaults to 1 when none was stored.
        PodesiScenu.PodesiIzbor(PlayerPrefs.GetInt("PuzzleLEvel",1));
        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().Setlook();

        // load image and assign
        if (ClickCategory.kategorijaBrojPuzli == 20) {

            // The 20-picture category keeps pictures as texture assets; other categories keep raw
            // image bytes in a TextAsset, decoded below.
            GameObject.Find("PrevewSlike").GetComponent<Renderer>().material.mainTexture = 
            (Texture)Resources.Load(SelectCategory.nameCategoryResources + PlayerPrefs.GetString("NazivSlike","1"));
        }

        else { 
            // The 2x2 size is only a placeholder; LoadImage resizes the texture to the decoded
            // image. A missing resource makes Resources.Load return null and the .bytes access
            // throw.
            Texture2D txTMP = new Texture2D(2, 2);
            txTMP.LoadImage(Resources.Load<TextAsset>(SelectCategory.nameCategoryResources+ PlayerPrefs.GetString("NazivSlike", "1")).bytes);
                
            GameObject.Find("PrevewSlike").GetComponent<Renderer>().material.mainTexture = txTMP;
        }

        // The interstitial request runs after the preview is set, on every CallIntro call.
        adsUnity.ShowInterstitial("SlikaPuzzle");
    }//

    // start funkcija

	float picticker = -0.2f;
	/// <summary>
	/// Order matters: solved markers, the continue entry and unlock overlays are refreshed before
	/// setP turns on the picture colliders, and only then may a pending Pobeda reopen the intro.
	/// </summary>
	void Start () {

        adsUnity.HideBanner();
       

        OsveziPredjene();
        OsveziContinue();
        
        ProveriOtkljucane();
        Input.multiTouchEnabled = false;
        Resize.InitSize();
        count = 0;
        setP(true);

       // The 20-picture category loads every sprite at start, one per object "slika1" to
       // "slika20"; the 102-picture category instead loads sprites on demand in Update.
       if (ClickCategory.kategorijaBrojPuzli == 20) {

            for(int i=1; i <=  ClickCategory.kategorijaBrojPuzli; i++) {

                GameObject.Find("slika" + i.ToString()).gameObject.GetComponent<SpriteRenderer>().sprite =
                (Sprite)Resources.Load(SelectCategory.nameCategoryResources + i.ToString(), typeof(Sprite));
            }

       }

        // Returning here with Pobeda set reopens the intro for the last picture, since
        // "NazivSlike" still holds its number.
        if (Pobeda) { // Ovde vratiti iz scena igre u scenu Galerije

            if (PodesiScenu.SetPhoneImage) {

                UnityEngine.Debug.Log("Pobeda sa slikom iz telefona");
            }

            Pobeda = false;

            CallIntro();
        }

        // postavi sloj za prikaz
        playDugme.GetComponent<Renderer>().sortingLayerName = "slika4";
        // Puts the play button on sorting layer "slika4" at order 12 so it draws above the picture
        // sprites on that layer.
        playDugme.GetComponent<Renderer>().sortingOrder = 12; // zagarantujem totalno prikazivanje dugmeta
	}


    /// <summary>
    /// Builds a sprite for object "slika"+koji from the TextAsset bytes of the same resource
    /// number, using the full texture and a centred pivot.
    /// </summary>
    IEnumerator UcitajSprajt(string koji) {
		// Waits one frame before decoding, so starting this from Update does not decode inside
		// that Update call.
		yield return null;
		
        txTMP = new Texture2D(2, 2);

        txTMP.LoadImage(Resources.Load<TextAsset>(SelectCategory.nameCategoryResources+ koji).bytes);
        GameObject.Find("slika"+koji).gameObject.GetComponent<SpriteRenderer>().sprite = (Sprite.Create(txTMP, new Rect(0.0f, 0.0f, txTMP.width, txTMP.height), new Vector2(0.5f, 0.5f)));
        GameObject.Find("slika" + koji).gameObject.GetComponent<SpriteRenderer>().sprite = (Sprite.Create(txTMP, new Rect(0.0f, 0.0f, txTMP.width, txTMP.height), new Vector2(0.5f, 0.5f)));

        yield return null;
    }

	/// <summary>
	/// Game time of the last visibility scan in Update; starting at 0 delays the first scan until
	/// 0.2 s of game time have passed.
	/// </summary>
	float tmpTime = 0;
    public void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Each frame: lazy sprite loading for the 102-picture category, press handling that records
    /// the hit name and drag offset, and release handling that turns a press into a picture choice.
    /// </summary>
    void Update()
    {
        if (ClickCategory.kategorijaBrojPuzli == 102) {

		// With picticker at -0.2, a scan runs once more than 0.2 s have passed: tmpTime 1.0 and
		// Time.time 1.25 give -0.25, which is below -0.2.
		if (tmpTime - Time.time < picticker) {

            tmpTime = Time.time;

            for (int i = 1; i <= values; i++)
            {
				SpriteRenderer tmp=GameObject.Find("slika" + i.ToString()).gameObject.GetComponent<SpriteRenderer>();
				// Only slots that are on screen and still empty start a load, so scrolling loads
				// pictures as they come into view.
				if (tmp.isVisible && tmp.sprite==null) {
					StartCoroutine (UcitajSprajt(i.ToString()));
				}
			}
		} 
	}
        // A press resets the scroll and swipe state and records where the pointer went down, which
        // the release compares against.
        if (Input.GetMouseButtonDown(0))
        {
            mousePocPos = Input.mousePosition;
            canScroll = 0;
            imeObjekta = " ";
            vreme = 0;
            mousePocPos = Input.mousePosition;
            bMouseSwipe = true;

            hitInfo = new RaycastHit();
            // Only colliders are hit, so objects whose colliders setP or CallIntro turned off
            // cannot be selected.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
            {
                UnityEngine.Debug.Log(hitInfo.transform.name);

                imeObjekta = hitInfo.transform.name;

				// In the 102-picture category one trailing "x" is removed, so a hit on "slika37x"
				// is handled as "slika37".
				if (ClickCategory.kategorijaBrojPuzli == 102 && imeObjekta.Substring(imeObjekta.Length-1, 1).Equals("x")) {
					imeObjekta = imeObjekta.Substring (0, imeObjekta.Length - 1);
				}
				
				//pomera se slika o kojoj je reč
				if (imeObjekta.Contains("AboutBack"))
				{
					// Each offset is taken between an object and the pointer's world point at that
					// object's own x and z, so only the pointer's vertical position counts; the
					// slider below uses the pointer's x instead.
					offset = GameObject.Find("AboutBack").transform.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("AboutBack").transform.position.x, Input.mousePosition.y, GameObject.Find("AboutBack").transform.position.z));
				}

                // The 20-picture category scrolls the "down" container; other categories scroll
                // "down1". Contains("down") also matches "down1".
                if (ClickCategory.kategorijaBrojPuzli == 20) {
                    if (imeObjekta.Contains("down") || imeObjekta.Contains("slika"))
                    {
                        offset = GameObject.Find("down").transform.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("down").transform.position.x, Input.mousePosition.y, GameObject.Find("down").transform.position.z));
                    }
                }
                else {
                    if (imeObjekta.Contains("down1") || imeObjekta.Contains("slika"))
                    {
                        offset = GameObject.Find("down1").transform.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("down1").transform.position.x, Input.mousePosition.y, GameObject.Find("down1").transform.position.z));
                    }
                }

                // slajder

                if (imeObjekta == "slajder")
                {
                    UnityEngine.Debug.Log("Slide");
                    offset = GameObject.Find("slajder").transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, GameObject.Find("slajder").transform.position.y, GameObject.Find("slajder").transform.position.z));
                }
				// GalleryLevels

				if (imeObjekta=="GalleryLevels" || imeObjekta.Contains("level")) {
					offset = GameObject.Find("GalleryLevels").transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("GalleryLevels").transform.parent.position.x, Input.mousePosition.y, GameObject.Find("GalleryLevels").transform.parent.position.z));

				}

				if(imeObjekta=="Backgrounds"){
					offset = GameObject.Find("Backgrounds").transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("Backgrounds").transform.parent.position.x, Input.mousePosition.y, GameObject.Find("Backgrounds").transform.parent.position.z));
				}

                // MoreGames

                if (imeObjekta == "MoreGames" || imeObjekta.Contains("moreGames")) {

                    offset = GameObject.Find("MoreGames").transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("MoreGames").transform.parent.position.x, Input.mousePosition.y, GameObject.Find("MoreGames").transform.parent.position.z));
                
                }
            
            }
        }

        // The release decides whether the press becomes a picture choice, then clears the press
        // state at the end.
        if (Input.GetMouseButtonUp(0))
        {
            mouseZavPos = Input.mousePosition;

            if (imeObjekta == " ") {

                canScroll = 0f;
                // This early return skips the resets at the end of the release handler.
                return;
            }

            else if (bMouseSwipe) {

                UnityEngine.Debug.Log(imeObjekta);
                mouseZavPos = Input.mousePosition;

               
                if (imeObjekta == "DugmeZaIzlaz") {

                    UnityEngine.Debug.Log("Ovdeeee");
                    // Swaps the exit button to the second sprite held by PodesiScenu.instance.
                    GameObject.Find("DugmeZaIzlaz").gameObject.transform.GetComponent<SpriteRenderer>().sprite = PodesiScenu.instance.sprajtovi[1];

                }

                if (ClickCategory.kategorijaBrojPuzli == 20) {

                    // In the 20-picture category a vertical move of more than 5 pixels either way
                    // replaces the name with the parent's name; for a picture under "down", as
                    // setP expects, that name matches the empty "down" branch below and no picture
                    // opens.
                    if (mousePocPos.y - mouseZavPos.y > 5 || (mousePocPos.y - mouseZavPos.y < -5)) {

                        if (imeObjekta.Contains("slika")) {
                            imeSlikeOtkljucane = "empty";
                            imeObjekta = GameObject.Find(imeObjekta).transform.parent.name;
                        }
                    }
                }

                else {

                    // In other categories a move shorter than 6 pixels replaces the name with the
                    // parent's name of the object found by that name; the picture branch runs only
                    // if that parent name still contains "slika".
                    if (System.Math.Abs(Vector3.Distance(mousePocPos, mouseZavPos)) < 6) // mali pokret u odnosu na dodir ekrana ( klik )
                    {

                        if (imeObjekta.Contains("slika")) {
                            imeSlikeOtkljucane = "empty";
                            imeObjekta = GameObject.Find(imeObjekta).transform.parent.name;
                        }
                    }
                }

                // A press that ends on either scroll container selects nothing.
                if (imeObjekta.Contains("down") || imeObjekta.Contains("down1"))
                {

                }

                
                else if (imeObjekta.Contains("slika"))
                {

                    UnityEngine.Debug.Log("Kliknuo sliku1 " + imeObjekta);
                    GameObject.Find("SetSettings").GetComponent<PodesiScenu>().audioSrc.PlaySoundEfect(GameObject.Find("SetSettings").GetComponent<PodesiScenu>().mEffect, 0);

                    // Set when a locked picture shows the video prompt, which stops CallIntro from
                    // opening below.
                    bool gm = false;

                    if (ClickCategory.kategorijaBrojPuzli == 20) {

                        UnityEngine.Debug.Log("Kliknuo sliku2 " + imeObjekta);

                        // Each picture saves its own number and sets StaKliknuto; slika2 to
                        // slika20 first check whether their Kupi overlay is still showing and, if
                        // so, call PodesiScenu.PitalicaVideo instead of opening the intro.
                        switch (imeObjekta) {
                            // slika1 has no Kupi check, so it always opens directly.
                            case "slika1": nextZakljucan = false;  PlayerPrefs.SetString("NazivSlike", "1"); StaKliknuto = 1; break;
                            case "slika2":
                              

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    // An enabled Kupi sprite is how a still-locked picture is
                                    // recognised; ProveriOtkljucane hides it once the picture is
                                    // unlocked.
                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "2"); StaKliknuto = 2; break;

                            case "slika3":
                             

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }

                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "3"); StaKliknuto = 3; break;
                            case "slika4":
                               

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "4"); StaKliknuto = 4; break;
                            case "slika5":
                              

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "5"); StaKliknuto = 5; break;
                            case "slika6":
                               

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }

                                nextZakljucan = true;  UnityEngine.Debug.Log("Slika 6 da li je sledeci zakljucan! " + nextZakljucan); PlayerPrefs.SetString("NazivSlike", "6"); StaKliknuto = 6; break;
                            case "slika7":
                                

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "7"); StaKliknuto = 7; break;
                            case "slika8":
                               

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "8"); StaKliknuto = 8; break;
                            case "slika9":
                              

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "9"); StaKliknuto = 9; break;
                            case "slika10":
                                

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "10"); StaKliknuto = 10; break;
                            case "slika11":
                                

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "11"); StaKliknuto = 11; break;
                            case "slika12":
                                

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                // slika12 is the only picture besides slika1 that sets
                                // nextZakljucan to false.
                                nextZakljucan = false; PlayerPrefs.SetString("NazivSlike", "12"); StaKliknuto = 12; break;
                            case "slika13":
                               

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "13"); StaKliknuto = 13; break;
                            case "slika14":
                               

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "14"); StaKliknuto = 14; break;
                            case "slika15":
                               

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "15"); StaKliknuto = 15; break;
                            case "slika16":
                               

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "16"); StaKliknuto = 16; break;
                            case "slika17":
                                

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "17"); StaKliknuto = 17; break;
                            case "slika18":
                               

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "18"); StaKliknuto = 18; break;
                            case "slika19":
                                

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "19"); StaKliknuto = 19; break;
                            case "slika20":
                                

                                if (GameObject.Find(imeObjekta).transform.childCount > 0) {

                                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled == true) {
                                        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().PitalicaVideo();
                                        gm = true;
                                    }
                                }
                                nextZakljucan = true; PlayerPrefs.SetString("NazivSlike", "20"); StaKliknuto = 20; break;
                        }
                    }
                    else {
                        // The other categories store the number from the name ("slika37x" gives "37").
                        PlayerPrefs.SetString("NazivSlike", imeObjekta.Substring(5).TrimEnd('x'));
                    }

                    // Remembered so that a later ActivatePhoto call unlocks exactly this picture
                    // instead of searching for the first locked one.
                    imeSlikeOtkljucane = imeObjekta;

                    UnityEngine.Debug.Log(PlayerPrefs.GetString("NazivSlike", "1"));
                    // Combines picture and category numbers, e.g. picture 7 in category 2 gives
                    // "7_2", the same form as the solved keys read by OsveziPredjene.
                    naziv_slike = PlayerPrefs.GetString("NazivSlike", "1") + "_" + ClickCategory.num_category;
                    UnityEngine.Debug.Log("Continue slika je Gallery: " + PlayerPrefs.GetString("Continue", string.Empty));
                    
                    setP(true);

                    // Whether or not "Staza" already holds this name, CallIntro runs; only a shown
                    // video prompt skips it.
                    if (gm == false) { 

                        if (PlayerPrefs.GetString("Staza", "nema") != imeObjekta) { // ako je nova slika

                            UnityEngine.Debug.Log("Prvo");

                            CallIntro();
                        }

                        else if (PlayerPrefs.GetString("Staza", "nema") == imeObjekta) {

                            UnityEngine.Debug.Log("Prvo");
                            CallIntro();
                        }
                    }
                }
            }

          // Clears the paging, swipe and scroll flags and restores the single-space sentinel, so
          // the next release without a new hit returns early.
          PomeranjeStranice.pomeramoStranicu = false; // zaustavlja se 

            bMouseSwipe = false;
            ActivePageMove = false;
            rollNow = false;
            canScroll = 0f;
            imeObjekta = " ";
        }
    }

    float startLerp;
    bool startNow;

    float rotationAngle;
    Quaternion startRotationPos;
    public bool ActivePageMove, rollNow;

    // gallery scene - event setp

    public void setP(bool tr) {

        // Turns picture colliders on or off in the active scroll container, chosen the same way as
        // in Update.
        if (ClickCategory.kategorijaBrojPuzli == 20) { 
            foreach (Transform child in GameObject.Find("down").transform)
            {
                if (child.name.Contains("slika"))
                {
                    child.GetComponent<Collider>().enabled = tr;
                }
            }
        }

        else
        { 
            foreach (Transform child in GameObject.Find("down1").transform)
            {
                if (child.name.Contains("slika"))
                {
                    child.GetComponent<Collider>().enabled = tr;
                }
            }
        }

        // The settings and More colliders follow tr in both directions.
        GameObject.Find("settingsButton").GetComponent<Collider>().enabled = tr;
        GameObject.Find("More").GetComponent<Collider>().enabled = tr;

            // The exit button collider is only ever turned on here, and only when its renderer is
            // visible; passing false leaves it as it was.
            if (tr == true) {
                if (GameObject.Find("DugmeZaIzlaz").GetComponent<Renderer>().enabled == tr) {
                    GameObject.Find("DugmeZaIzlaz").GetComponent<Collider>().enabled = tr;
                }
            }
    }
    //  events change leyer

    public void MoveChild(GameObject go, int br, string slika) {

        // Any exception is caught and logged as "greska", so children handled before it keep their
        // new sorting order.
        try { 

        // Every child whose name contains the text in slika gets sorting order br, and so does its
        // Kupi overlay when it has children.
        foreach (Transform child in go.transform)
        {
            if (child.name.Contains(slika))
            {
                child.GetComponent<SpriteRenderer>().GetComponent<Renderer>().sortingOrder = br;

                   
                    if (child.transform.childCount > 0) {

                        // Children with any child are expected to have one named "Kupi"; a missing
                        // one throws and ends the loop through the catch below.
                        child.transform.Find("Kupi").transform.GetComponent<SpriteRenderer>().GetComponent<Renderer>().sortingOrder = br;
                    }
            }
        }
        }
        catch { UnityEngine.Debug.Log("greska");}

    }

    // gallery scene - enabled disabled child on level btn

    public void RenderChild(GameObject go, int br, string slika) {

        // Exceptions are logged as "greska", leaving children processed before the failure already
        // changed.
        try
        {
        foreach (Transform child in go.transform)
        {
            if (child.name.Contains(slika))
            {

                // br 0 hides the matching picture and any other value shows it.
                if (br == 0)
                {
                    child.GetComponent<Renderer>().enabled = false;
                }
                else
                {
                    child.GetComponent<Renderer>().enabled = true;
                }

                // Showing also turns the Kupi overlay back on whether or not the picture is
                // unlocked; ProveriOtkljucane hides it again for unlocked ones.
                if (child.transform.childCount > 0) {

                    if (br == 0)
                    {
                            child.transform.Find("Kupi").transform.GetComponent<SpriteRenderer>().enabled = false;
                    }
                    else
                    {
                            child.transform.Find("Kupi").transform.GetComponent<SpriteRenderer>().enabled = true;
                    }
                }

            }
        }
        }
        catch { UnityEngine.Debug.Log("greska"); }

    }

    public float vreme = 0;

    /// <summary>
    /// The continue value has the form "&lt;picture&gt;_&lt;category&gt;", with "0_1" used when it
    /// is empty. The split width follows the digit count of its picture part. For example, "12_3"
    /// gives "12" and "3".
    /// </summary>
    public void OsveziContinue() {
      
        // An empty or missing entry becomes "0_1": picture "0", category "1".
        pom_string_continue = PlayerPrefs.GetString("Continue", string.Empty);

        if (pom_string_continue == string.Empty)
        {
            pom_string_continue = "0_1";
        }

        // The underscore position sets the width of the picture part: "105_2" has it at index 3
        // and gives "105" and "2".
        if (pom_string_continue.IndexOf('_') == 2) {

            redni_broj_slike = pom_string_continue.Substring(0, 2);
            kategorija = pom_string_continue.Substring(3, pom_string_continue.Length - 3);

        }

        else if(pom_string_continue.IndexOf('_') == 3) {

            redni_broj_slike = pom_string_continue.Substring(0, 3);
            kategorija = pom_string_continue.Substring(4, pom_string_continue.Length - 4);
        }

        else {

            // Any other position, including a missing underscore, is read as a one-digit picture
            // with the category after index 1, so "0_1" gives "0" and "1".
            redni_broj_slike = pom_string_continue.Substring(0, 1);
            kategorija = pom_string_continue.Substring(2, pom_string_continue.Length - 2);
        }


        // Set to 1 whatever category the saved entry names.
        kategorija_int = 1; // ova kategorija obican mode
        UnityEngine.Debug.Log("Osvezavanje predjenih!");
    }

    /// <summary>
    /// Shows or hides each picture's "Presao" marker from its saved solved state; category sizes
    /// other than 20 and 102 leave the markers untouched.
    /// </summary>
    public void OsveziPredjene() {

			if (ClickCategory.kategorijaBrojPuzli == 20) {

				for (int i = 1; i <= ClickCategory.kategorijaBrojPuzli; i++) {

						// A solved picture is saved under its number and category as key, with
						// "presao" plus the category number as value. For example, key "5_2" with
						// value "presao2" marks picture 5 of category 2; a save under the bare
						// number "5" is still read.
						if (PlayerPrefs.GetString (i + "_" + ClickCategory.num_category, PlayerPrefs.GetString (i.ToString (), "nije")).Equals ("presao" + ClickCategory.num_category)) {
							// Find with "slikaN/Presao" looks up the child "Presao" under
							// "slikaN"; a missing object makes the GetComponent call throw.
							GameObject.Find (nazivSlike + i.ToString () + "/Presao").GetComponent<Renderer> ().enabled = true;
						} 
                        
                        else {

							GameObject.Find (nazivSlike + i.ToString () + "/Presao").GetComponent<Renderer> ().enabled = false;
						}
				}
			}


			else if (ClickCategory.kategorijaBrojPuzli == 102) {

				// The 102-picture category uses objects with a trailing "x", so picture 37 in
				// category 2 reads key "37_2" against "presao2" and toggles "slika37x/Presao".
				for (int i = 1; i <= ClickCategory.kategorijaBrojPuzli; i++) {

					if (PlayerPrefs.GetString (i + "_" + ClickCategory.num_category, PlayerPrefs.GetString (i.ToString (), "nije")).Equals ("presao" + ClickCategory.num_category)) {
						GameObject.Find (nazivSlike + i.ToString () + "x/Presao").GetComponent<Renderer> ().enabled = true;
					} else {

						GameObject.Find (nazivSlike + i.ToString () + "x/Presao").GetComponent<Renderer> ().enabled = false;
					}
				}
			}

    }
    
}
