/*
 * Builds and runs one jigsaw puzzle scene. Start reads the level, mode and image, cuts the image
 * into a grid of pieces (each under its own parent tagged PuzzlePieceParent) and scatters them
 * with a timed animation. The static AllPuzzlePieces holds each piece's data by row-major index.
 * The instance dictionary maps piece names to solved positions and shrinks as
 * ProveriPozicijuKomada snaps groups or LoadGame_Continue restores placed pieces. Update drives
 * the scatter and hint animations, handles dialog clicks by raycast, and starts the win sequence
 * once that dictionary is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class Puzzle : MonoBehaviour
{
    /// <summary>
    /// Keyed by row-major index r * brojKomX + c and filled in RasporediElemente. Because it is
    /// static it outlives a scene reload, so Init clears it before pieces are added again with Add,
    /// which throws on a repeated key.
    /// </summary>
    public static Dictionary<int, PuzzleData.PuzzlePieceData> AllPuzzlePieces = new Dictionary<int, PuzzleData.PuzzlePieceData>();
    /// <summary>
    /// Set in Awake to the most recently awoken Puzzle.
    /// </summary>
    public static Puzzle instance;
    public GameObject QuitPanel;
    public static int grupaZadnja;
    public bool bPomocSlika = true; // dali zelimo skicu u pozadini (ukljucena t.j. ukljuceno)
    public int razmak = 2;  // udaljenost izmedju svaki 2 komadica
    public static int brojKomX = 4; // koliko komadica je na x osi
    public static int brojKomY = 0; // koliko komadica je na y osi
    public static int ukupanBrKom = 0;   // ukupan broj komadica 16 (4*4)
    private int dist = 200; // sa kojim menjamo brojeve
    /// <summary>
    /// Static flag set by ProveraKraja when one parent is left and by the A key in Update, and
    /// reset in Init.
    /// </summary>
    private static bool bSveSlozeno = false; // dali je slagalica presla?
    public GameObject komadic;  // prefab za komadice slagalice
    public GameObject ContinueDialog;
    public GameObject Loading;
    public GameObject rotate;
    public GameObject procenti;
    public Vector3 offsetBack = new Vector3(0, 0, 0); //  koliko dela pozadina ispred ili iza komadica slagalice
    public Vector3 offsetPart = new Vector3(0, 0, 0);   // koliko dela pozadina ispred ili iza svakog komadica slagalice

    public GameObject AudioHolder;
    public AudioSource Muzika;
    public AudioSource winSound;
    public AudioSource MuzikaStartMenu;
    public AudioSource SpojMuz;
    private PuzzleData.Strana StrGore, StrDole, StrLevo, StrDesno;
    public bool bPomoc;
    /// <summary>
    /// Depth values used as z for scattered pieces. PromesajKomadice lowers maxVisinaKomadica to
    /// the z of the last piece it places; for example, 16 pieces give -1.1 - 15 * 0.05 = -1.85.
    /// </summary>
    static public float maxVisinaKomadica = -1.2f;
    static public float minVisinaKomadica = -0.9f;
    static public float pocetnaVisinaKomadica = -1.1f;
    static public float KorakPomeranja = 0.05f;
    static public float opsegPomerajaX = 0;
    static public float opsegPomerajaY = 0;
    private Vector3 skalePiece, skalePiece2, posPiece, posPiece2;
    private GameObject rbPom1, rbPom2;
    /// <summary>
    /// Names of parent objects gathered by CountChildren, which removes and then re-adds each name
    /// so a repeated call keeps one entry per parent.
    /// </summary>
    private List<string> list = new List<string>();

    /// <summary>
    /// Names of the four corner pieces, added in RasporediElemente.
    /// </summary>
    public List<string> ivica = new List<string>();
    private bool bSound = true;    // true -> sound is ON, false -> sound is OFF
    /// <summary>
    /// Names of every piece in the first or last row or column, corners included.
    /// </summary>
    public List<string> saStrane = new List<string>();
    static public bool madeMove = false; // flag to check if user made some move or not
    /// <summary>
    /// Maps a four-letter side code, ordered top, right, bottom, left, to a cell of an 8 by 8 grid.
    /// PopuniMapuKomadica fills it and RasporediElemente reads it to pick the _DecalTex offset.
    /// </summary>
    private Dictionary<string, Vector2> mapaKomadica; // map with R,U,I
    /// <summary>
    /// Piece name to solved world position. Entries are removed when a piece is snapped or restored
    /// as placed, and an empty dictionary while PosAreSet is true starts the win sequence in
    /// Update.
    /// </summary>
    public Dictionary<string, Vector3> dictionary = new Dictionary<string, Vector3>();
    private Vector3 poc_poz;
    private Vector3 kraj_poz;
    /// <summary>
    /// Image name read in Start. It is used as the Resources path suffix and inside the PlayerPrefs
    /// keys written on completion.
    /// </summary>
    private string nazSl = " ";

    // scale of every game object in the scene
    private float scaleX, scaleY;
    // pozadina
    public GameObject slika_pozadina;
    // pozadina1 i pozadina2
    public GameObject pozadina1, pozadina2;
    // slika iz resource foldera u vidu Texture2D
    public static Texture2D IMG;

    public static Texture IMG1;

    /// <summary>
    /// True when the PlayerPrefs Mode is "ravne"; every side is then flat and each piece uses the
    /// code IIII.
    /// </summary>
    public bool modeSet; // dali je klacanje ukljuceno ili na ravno?
    private RaycastHit hitInfo;
    /// <summary>
    /// Name of the object under the pointer at press, or a single space when nothing was hit; reset
    /// on release.
    /// </summary>
    public string clickedOn;
    public bool pomeraj;
    public Vector3 pomeramo;
    float vel;
    Transform rod;
    #region parametri za skrolovanje
    public float prva_raz, zadnja_raz, granica_levo, granica_desno, opsegVazenja;
    public int brojCh;
    public float Sx, Sy;
    Camera cam;
    float CamHeight;
    float CamWidth;
    public float pocetnaPozZaSkrol, velicinaLinije, krajnjaPozZaSkrol;
    public bool take;
    Vector3 pomTrans;
    #endregion
    /// <summary>
    /// Level read from PuzzleLEvel in Init; it selects brojKomX.
    /// </summary>
    private int iLevel;
    private int iIzabraniJezik;

    // slider - mouse move, start position and finish
    public Vector3 mousePocPos, mouseZavPos;

    public bool startSwipe;
    /// <summary>
    /// Armed in Start right before the first shuffle; while it stays true an empty dictionary
    /// counts as a finished puzzle.
    /// </summary>
    public bool PosAreSet = false;

    public GameObject ekranZaKraj;
    public void Awake()
    {
        instance = this;
    }
    public void OpenQuit()
    {
        QuitPanel.SetActive(true);
    }
    public void NoQuit()
    {
        QuitPanel.SetActive(false);
    }
    /// <summary>
    /// Loads SplashPage and shows an interstitial ad. Outside the editor it also calls
    /// callFlurry_single on the current Android activity, reached through the UnityPlayer class.
    /// </summary>
    public void GoToSplash()
    {
        Application.LoadLevel("SplashPage");
        adsUnity.ShowInterstitial("GoToSplash");
        if (!Application.isEditor)
        {
            using (AndroidJavaClass of = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject _pcontext = of.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    _pcontext.Call("callFlurry_single", "GoToSplash");
                }
            }
        }
    }

    private void Start()
    {
        // Only one touch is reported, so the mouse-button checks in Update follow a single finger.
        Input.multiTouchEnabled = false;
        // Init must run first: it creates mapaKomadica, which PopuniMapuKomadica fills and
        // RasporediElemente reads, and it clears AllPuzzlePieces before new pieces are added.
        Init();
        PopuniMapuKomadica();
        // Sets the shader float _BW to 0 and tints the slika_ispod object white at 30% alpha.
        GameObject.Find("slika_ispod").GetComponent<Renderer>().material.SetFloat("_BW", 0);
        GameObject.Find("slika_ispod").GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.3f);
        nazSl = PlayerPrefs.GetString("NazivSlike", "1");
        // Category 102 keeps its images as TextAsset bytes; LoadImage decodes them and replaces
        // the placeholder 2x2 size with the image's own. Other categories load a Texture2D
        // directly. A phone image from Postavi.teks overrides both.
        if (ClickCategory.kategorijaBrojPuzli == 102)
        {
            if (PodesiScenu.SetPhoneImage == false)
            {

                Puzzle.IMG = new Texture2D(2, 2);
                Puzzle.IMG.LoadImage(Resources.Load<TextAsset>(SelectCategory.nameCategoryResources + nazSl).bytes);
            }
            else
            {
                Puzzle.IMG = Postavi.teks;
            }
        }
        else
        {
            if (PodesiScenu.SetPhoneImage == false)
            {

                Puzzle.IMG = (Texture2D)Resources.Load(SelectCategory.nameCategoryResources + nazSl);
            }
            else
            {
                Puzzle.IMG = Postavi.teks;
            }
        }
        // Any other Mode, including the default "oble", gives shaped sides.
        if (PlayerPrefs.GetString("Mode", "oble") == "ravne")
            modeSet = true;
        else
            modeSet = false;

        // Rows follow the image aspect. For 4 columns and a 1024x768 image, ceil(4 * 768 / 1024) =
        // 3 rows, so 12 pieces; the count is stored as broj_komada for LoadingRotate.
        brojKomY = (int)Mathf.Ceil((float)brojKomX * IMG.height / IMG.width);
        ukupanBrKom = brojKomX * brojKomY;
        Debug.Log("Broj komada je:" + ukupanBrKom);
        PlayerPrefs.SetInt("broj_komada", ukupanBrKom);
        Debug.Log("Ukupan broj komada " + ukupanBrKom + " !!!! " + iLevel);
        // Needs IMG loaded and mapaKomadica filled.
        RasporediElemente(brojKomX, brojKomY); // grupisemo komadice po roditeljima

        iIzabraniJezik = PlayerPrefs.GetInt("Jezik", 0);
        PodesiJezik();

        madeMove = true;
        PosAreSet = true;
        // Needs AllPuzzlePieces filled by RasporediElemente.
        PromesajKomadiceGoreDole();

        // Objects tagged TekstExitPuzzle are raised to sorting order 2.
        GameObject[] exit = GameObject.FindGameObjectsWithTag("TekstExitPuzzle");
        foreach (GameObject ex in exit)
        {
            Debug.Log(ex.name);
            ex.GetComponent<Renderer>().sortingOrder = 2;
        }
    }

    /// <summary>
    /// Shows or hides the language images, runs JeziciGame.Lokalizuj for the chosen language, then
    /// refreshes the images again. Any exception, such as a null JeziciGame component, is
    /// swallowed.
    /// </summary>
    void PodesiJezik()
    {
        try
        {
            SetJezik_slika();
            JeziciGame jGame = (JeziciGame)transform.GetComponent(typeof(JeziciGame));
            jGame.Lokalizuj(iIzabraniJezik);
            SetJezik_slika();
        }
        catch { }

    }

    /// <summary>
    /// Languages 19 and 15 load a texture named after each Jezik_slika-tagged object from
    /// prevodi/thai_menu or prevodi/arapski_menu. Every other language hides those objects.
    /// </summary>
    private void SetJezik_slika()
    {
        tekstSlika = GameObject.FindGameObjectsWithTag("Jezik_slika");

        foreach (GameObject slikaJez in tekstSlika)
        {
            slikaJez.transform.GetComponent<Renderer>().enabled = true;
            if (iIzabraniJezik == 19)
            {
                slikaJez.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + slikaJez.transform.name);
            }
            else if (iIzabraniJezik == 15)
            {
                slikaJez.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + slikaJez.transform.name);
            }

            else
            {
                slikaJez.transform.GetComponent<Renderer>().enabled = false;
            }
        }
    }

    void Init()
    {
        try
        {
            iIzabraniJezik = PlayerPrefs.GetInt("Jezik", 0);
        }
        catch { }

        // podesavanja za nivo
        try
        {
            // Levels 1 to 10 give 2, 3, 4, 5, 7, 9, 11, 12, 14 and 16 columns. Any other value
            // leaves the static brojKomX as it was (4 on first load), and the catch falls back to
            // 3.
            iLevel = PlayerPrefs.GetInt("PuzzleLEvel", 1);
            switch (iLevel)
            {
                case 1: brojKomX = 2; break;
                case 2: brojKomX = 3; break;
                case 3: brojKomX = 4; break;
                case 4: brojKomX = 5; break;
                case 5: brojKomX = 7; break;
                case 6: brojKomX = 9; break;
                case 7: brojKomX = 11; break;
                case 8: brojKomX = 12; break;
                case 9: brojKomX = 14; break;
                case 10: brojKomX = 16; break;
            }
        }
        catch
        {
            brojKomX = 3; // default
        }
        // podesavanja zvuka
        bSound = (PlayerPrefs.GetString("Sound", "OFF") == "ON") ? true : false;
        // column and row on one animal picture
        mapaKomadica = new Dictionary<string, Vector2>();
        // These statics survive scene reloads, so they are reset for each new game.
        bSveSlozeno = false;
        Puzzle.AllPuzzlePieces.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        // Spins the rotate object at 500 degrees per second about z.
        rotate.transform.Rotate(new Vector3(0, 0, Time.deltaTime * 500));
        if (Input.GetKeyDown(KeyCode.A))
        {
            bSveSlozeno = true;
        }
        // Each frame advances the hint animation while bPomoc is set and the scatter animation
        // while bAnimRazmestanje is set.
        if (bPomoc)
            PomocAnim();
        if (bAnimRazmestanje)
            AnimacijaPomeranjaKomadica();

        // StartCoroutine runs AnimcijaKraj up to its first yield at once, and that part clears
        // PosAreSet, so this start fires only once per finished puzzle.
        if (dictionary.Count == 0)
        {
            if (PosAreSet)
                StartCoroutine(AnimcijaKraj());
        }


        // On press, records the pointer and the name of the object hit. A second raycast checks
        // for the dialog buttons by object name.
        if (Input.GetMouseButtonDown(0))
        {
            clickedOn = " ";
            mousePocPos = Input.mousePosition;
            clickedOn = RaycastFunct(Input.mousePosition);
            RaycastHit hit;
            hit = new RaycastHit();

            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                imeObjekta = hit.transform.name;

                if (imeObjekta == "ContinueButton")
                {
                    // The click sound plays only when Effect is ON (the default) and the sound is
                    // not already playing.
                    if ((PlayerPrefs.GetString("Effect", "ON") == "ON") && !SpojMuz.isPlaying)
                    {
                        SpojMuz.loop = false;
                        SpojMuz.Play();
                    }
                    // LoadingRotate hides this dialog, shows the loading panel and restores the
                    // saved game.
                    StartCoroutine("LoadingRotate");
                }
                if (imeObjekta == "PlayAgainButton")
                {
                    if ((PlayerPrefs.GetString("Effect", "ON") == "ON") && !SpojMuz.isPlaying)
                    {
                        SpojMuz.loop = false;
                        SpojMuz.Play();
                    }
                    ContinueDialog.SetActive(false);
                    PromesajKomadiceGoreDole();
                    Debug.Log("CLICK PLAY AGAIN");
                }
                // dialogZatvoriContinue also closes the dialog and scatters the pieces again from
                // where they stand.
                if ((imeObjekta == "PlayAgainButton") || (imeObjekta == "dialogZatvoriContinue"))
                {
                    if ((PlayerPrefs.GetString("Effect", "ON") == "ON") && !SpojMuz.isPlaying)
                    {
                        SpojMuz.loop = false;
                        SpojMuz.Play();
                    }
                    ContinueDialog.SetActive(false);
                    PromesajKomadiceGoreDole();
                    Debug.Log("CLICK PLAY AGAIN");
                }
            }
        }
        if (startSwipe)
        {
            // swipe odredjivanje

        }
        // On release over a piece (name containing pp_r), the values ProveriPozicijuKomada needs
        // are captured.
        if (Input.GetMouseButtonUp(0))
        {
            if (clickedOn.Contains("pp_r"))
            {
                float mojX = GameObject.Find(clickedOn).transform.parent.position.x;
                float mojY = GameObject.Find(clickedOn).transform.parent.position.y;
                Debug.Log("Dugme gore");

                try
                {
                    // Keeps the released piece's name with its solved position and its current
                    // position, both with z forced to 5 so the later distance compares only x and
                    // y. A name missing from the dictionary throws here and is skipped.
                    imeDela = GameObject.Find(clickedOn).transform.name;
                    value = new Vector3(dictionary[imeDela].x, dictionary[imeDela].y, 5f);
                    pom1 = new Vector3(GameObject.Find(imeDela).transform.position.x, GameObject.Find(imeDela).transform.position.y, 5f);
                }
                catch { }
            }

            clickedOn = " ";
        }
    }
    /// <summary>
    /// Set on release and consumed by ProveriPozicijuKomada, which resets imeDela afterwards.
    /// </summary>
    string imeDela;
    Vector3 value, pom1;
    void OnApplicationPause(bool pauseStatus)
    {
    }
    void OnApplicationQuit()
    {
    }
    //--------------------------------------------------
    // increases size of image by times
    public void SetHelp()
    {
        // A hint starts only when no hint and no scatter animation is running.
        if (bPomoc == false && (bAnimRazmestanje == false))
            PrikaziPomoc();
        Debug.Log("Call Help!");
    }
    // helper funciton to set sound flag
    void PressButtonAction(string _btnName)
    {
        // Maps a button name to its action; btnShare, btnWallpaper and btnMoreGames do nothing.
        switch (_btnName)
        {
            case "btnHelp++":
                SetHelp();
                break;
            case "btnBack":
                Application.LoadLevel("GalleryPage");
                break;
            case "btnPlay":
                Application.LoadLevel("GamePage");
                break;
            case "btnSave":
                StartCoroutine(SaveToSD());
                break;
            case "btnShare": break;
            case "btnWallpaper": break;
            case "btnFace": StartCoroutine(Facebook()); break;
            case "btnMoreGames": break;
        }
    }

    /// <summary>
    /// Builds every piece row by row. It picks side shapes that match the neighbours, picks the
    /// decal cell, sizes and places the piece on pozadina2, names it and wraps it in its own
    /// parent. It then records the piece in dictionary, ivica, saStrane and AllPuzzlePieces. Scale
    /// and layout read the static brojKomX and brojKomY rather than the parameters.
    /// </summary>
    public void RasporediElemente(int _brojKomX, int _brojKomY)
    {
        // odradi korekciju skaliranja

        float koef = (float)IMG.width / (float)IMG.height;
        float prozor_koef = pozadina2.transform.localScale.x / pozadina2.transform.localScale.y;
        Debug.Log(koef + " " + prozor_koef);

        // koef is width / height, clamped to at least 0.69, so very tall images are sized as if
        // they had that ratio.
        if (koef < 0.69f)
            koef = 0.69f;


        // An image wider than pozadina2's ratio is fitted by width, otherwise by height. For
        // example, pozadina2 at 20x10 (ratio 2) and a 1024x768 image (1.333) fit by height: 10 *
        // 1.333 / (4 * 16.2) ≈ 0.206 for 4 columns.
        if (koef > prozor_koef)
        {
            scaleX = pozadina2.transform.localScale.x / (brojKomX * 16.2f);
            scaleY = scaleX;
        }
        else
        {
            scaleX = (pozadina2.transform.localScale.y) * koef / (brojKomX * 16.2f);
            scaleY = scaleX;
        }
        Debug.Log("sc " + scaleX);
        // row and column
        int broj = 0;
        // broj counts pieces in row-major order, so it always equals r * brojKomX + c.
        for (int r = 0; r < brojKomY; r++)
        {
            for (int c = 0; c < brojKomX; c++)
            {

                if (modeSet)
                {
                    StrDole = PuzzleData.Strana.ravno;
                    StrGore = PuzzleData.Strana.ravno;
                    StrLevo = PuzzleData.Strana.ravno;
                    StrDesno = PuzzleData.Strana.ravno;
                }
                else
                {
                    // Outer edges are flat. Inner top and left sides are the opposite of the
                    // bottom and right of pieces already built above (broj - brojKomX) and to the
                    // left (broj - 1). Inner bottom and right sides are random, since
                    // Random.Range(0, 2) with ints yields 0 or 1.
                    StrDole = PuzzleData.Strana.ispupcenje;
                    StrGore = PuzzleData.Strana.ispupcenje;
                    StrLevo = PuzzleData.Strana.ispupcenje;
                    StrDesno = PuzzleData.Strana.ispupcenje;
                    // setujemo boju gore
                    if (r == 0)
                    {
                        StrGore = PuzzleData.Strana.ravno;
                    }
                    else
                    {
                        // A bump on the bottom of the piece above becomes a dent here; anything
                        // else becomes a bump.
                        if (AllPuzzlePieces[broj - brojKomX].komadic.GetComponent<CombineSides>().StrDole == PuzzleData.Strana.ispupcenje)
                            StrGore = PuzzleData.Strana.udubljenje;
                        else StrGore = PuzzleData.Strana.ispupcenje;
                    }

                    // setujemo boju dole
                    if (r == (brojKomY - 1))
                    {
                        StrDole = PuzzleData.Strana.ravno;
                    }
                    else
                    {
                        int ran = Mathf.FloorToInt(Random.Range(0, 2));
                        if (ran == 0)
                            StrDole = PuzzleData.Strana.ispupcenje;
                        else
                            StrDole = PuzzleData.Strana.udubljenje;
                    }


                    // postavljamo stranu levo
                    if (c == 0)
                    {
                        StrLevo = PuzzleData.Strana.ravno;
                    }
                    else
                    {
                        // Same rule against the right side of the piece to the left.
                        if (AllPuzzlePieces[broj - 1].komadic.GetComponent<CombineSides>().StrDesno == PuzzleData.Strana.ispupcenje)

                            StrLevo = PuzzleData.Strana.udubljenje;
                        else
                            StrLevo = PuzzleData.Strana.ispupcenje;

                    }

                    // postavljamo stranu desnu

                    if (c == (brojKomX - 1))
                    {
                        StrDesno = PuzzleData.Strana.ravno;
                    }
                    else
                    {
                        int ran = Mathf.FloorToInt(Random.Range(0, 2));

                        if (ran == 0)
                            StrDesno = PuzzleData.Strana.ispupcenje;
                        else
                            StrDesno = PuzzleData.Strana.udubljenje;
                    }
                }
                // setujemo drag prema mapi komadica
                string myIdKomadica = string.Empty;
                // Letters follow the order top, right, bottom, left. A top-left piece with a bump
                // on the right and a dent below gives RIUR.
                if (modeSet)
                {
                    myIdKomadica = "IIII";
                }
                else
                {
                    DodajSlovo(ref myIdKomadica, StrGore);
                    DodajSlovo(ref myIdKomadica, StrDesno);
                    DodajSlovo(ref myIdKomadica, StrDole);
                    DodajSlovo(ref myIdKomadica, StrLevo);
                }

                // instanciramo komadic
                GameObject my = Instantiate(komadic) as GameObject;
                // podesavamo ivice svakog komadica
                my.GetComponent<CombineSides>().KreirajKomadic(StrGore, StrDole, StrLevo, StrDesno, brojKomX, brojKomY, c, r);

                // podesavamo texturu Mesh Renderer-a iz MeshFilter-a koji prikazuje tu texturu
                my.transform.GetComponent<Renderer>().material.mainTexture = IMG;

                // podesavamo pocetnu prikazanu povrsinu iz texture an Renderer (kolona i red) - PODESAVANJE NA KREIRANJU KOMADICA
                float barX, barY;
                float offX, offY;
                // Tiling of _DecalTex is brojKomX/16 by brojKomY/16. The offset selects the
                // mapaKomadica cell in 0.125 steps, shifted by -c/16 and +r/16 for the grid
                // position.
                barX = brojKomX / 16.0f;
                barY = brojKomY / 16.0f;
                offX = 0.5f * 0.0625f; // 0.0625 is 1/16 of width or part
                offY = (15 - brojKomY) / 16.0f + 0.0625f * 0.5f;

                // A code missing from mapaKomadica throws KeyNotFoundException here.
                Vector2 pom = mapaKomadica[myIdKomadica];

                // Worked example: code RIIR is cell (2, 0). At c = 0, r = 0 with 4 rows, x =
                // 0.03125 + 0.25 = 0.28125 and y = 11/16 + 0.03125 = 0.71875.
                float davajX = offX + 0.125f * pom.x - c / 16.0f;
                float davajY = offY - 0.125f * pom.y + r / 16.0f;
                my.transform.GetComponent<Renderer>().material.SetTextureScale("_DecalTex", new Vector2(barX, barY));
                my.transform.GetComponent<Renderer>().material.SetTextureOffset("_DecalTex", new Vector2(davajX, davajY));

                // podesavamo velicinu i poziciju komadica
                my.transform.localScale = new Vector3(scaleX, scaleY, 0.1f);
                // postavljamo poziciju objektata
                my.transform.position = (new Vector3(c * razmak * scaleX, -r * razmak * scaleY, -1f) +
                                            pozadina2.transform.position - new Vector3((brojKomX - 1) * razmak * scaleX, -(brojKomY - 1) * razmak * scaleY, -1) * 0.5f);
                // menjamo naziv komadica da bi kasnije mogao lako da se nadje
                my.name = "pp_r" + broj.ToString().PadLeft(2, '0') + "_x" + c.ToString().PadLeft(2, '0') + "_y" + r.ToString().PadLeft(2, '0');

                // napravicemo se roditelja koji ce u sebi drzati komade slagalice
                GameObject roditelj = new GameObject("par_" + broj.ToString().PadLeft(3, '0'));
                roditelj.tag = "PuzzlePieceParent";
                // na početku neka se roditelji nalaze na istom mestu gde i njihova deca
                roditelj.transform.position = my.transform.position;
                my.transform.parent = roditelj.transform;
                Sx = my.transform.localScale.x;
                Sy = my.transform.localScale.y;


                Vector3 poz = my.transform.position;
                // Solved position is recorded at creation, before any scatter moves the piece.
                dictionary.Add(my.name, poz);

                if ((r == 0 && c == 0) || (c == 0 && r == brojKomY - 1) || (r == 0 && c == brojKomX - 1) || (c == brojKomX - 1 && r == brojKomY - 1))
                {
                    ivica.Add(my.name);
                }
                if ((r == 0 || c == 0 || r == brojKomY - 1 || c == brojKomX - 1))
                {
                    saStrane.Add(my.name);
                }
                // stavljamo u niz komadica
                var ppd = new PuzzleData.PuzzlePieceData(my, my.transform.position, broj, c, r, razmak, scaleX, scaleY, StrGore, StrDole, StrLevo, StrDesno);
                Puzzle.AllPuzzlePieces.Add(broj, ppd);
                broj++;
            }
            // napunimo pozadinu slike
            if (bPomocSlika)
            {
                // Places slika_pozadina just in front of pozadina2 and scales it to the whole
                // grid, brojKomX * razmak * scaleX wide.
                slika_pozadina.transform.position = pozadina2.transform.position + new Vector3(0, 0, -.1f);
                slika_pozadina.transform.localScale = new Vector3(scaleX * brojKomX * razmak, scaleY * brojKomY * razmak, 1);
            }
            try
            {
                // podloga is made 5 units larger than the grid on each axis; if it is missing, the
                // exception is ignored.
                GameObject podloga = GameObject.Find("podloga");
                podloga.transform.localScale = new Vector3(scaleX * brojKomX * razmak + 5, scaleY * brojKomY * razmak + 5, -1f);
            }
            catch { }
        }
    }
    #region Functions
    /// <summary>
    /// Scatters pieces into two bands near the top and bottom of the camera view. After shuffling a
    /// copy of the piece list, each slot gets a random x inside the view with a 1.4 margin and a y
    /// 1.7 to 1.85 below the top edge. That y is negated for odd slots, and z is random between
    /// -2.9 and -1.1. AnimacijaPomeranjaKomadica then performs the move.
    /// </summary>
    public void PromesajKomadiceGoreDole()
    {
        float i, n;
        // pomeramo dole u levo i desno Puslze
        float kraj = Random.Range(Camera.main.ViewportToWorldPoint(Vector3.zero).x + 2f, Camera.main.ViewportToWorldPoint(Vector3.one).x - 2f);
        float kraj1 = Random.Range(Camera.main.ViewportToWorldPoint(Vector3.zero).y, Camera.main.ViewportToWorldPoint(Vector3.zero).y - 3.5f);
        // Since properties are set on AllPuzzlePieces entries through its indexer, PuzzlePieceData
        // is a reference type. This array therefore holds the same objects, and targets set
        // through it change those entries.
        PuzzleData.PuzzlePieceData[] svi = new PuzzleData.PuzzlePieceData[ukupanBrKom];  // moramo napraviti novi jer zbog mesanja gore dole ne seira ispravno po zautavljanju
        for (int c = 0; c < ukupanBrKom; c++)
        {
            svi[c] = AllPuzzlePieces[c];    // pronadji njegovo trenutno stanje(PUZZLE PIECE)
        }
        // 100 random swaps. With int arguments Random.Range excludes the upper bound, so indices
        // stay in range; an index may be swapped with itself.
        for (int c = 0; c < 100; c++)
        {
            int prvi = Mathf.FloorToInt(Random.Range(0, ukupanBrKom));  // random prvi
            var pom = svi[prvi];										// sacuvajU ga
            int drugi = Mathf.FloorToInt(Random.Range(0, ukupanBrKom)); // random drugi
            svi[prvi] = svi[drugi];  									// prvi dobija vrednost drugog
            svi[drugi] = pom;											// drugi dobija vrednost sacuvanog
        }
        for (int c = 0; c < ukupanBrKom; c++)
        {
            i = Random.Range(Camera.main.ViewportToWorldPoint(Vector3.zero).x + 1.4f, Camera.main.ViewportToWorldPoint(Vector3.one).x - 1.4f);
            n = Random.Range(Camera.main.ViewportToWorldPoint(Vector3.one).y - 1.7f, Camera.main.ViewportToWorldPoint(Vector3.one).y - 1.85f);
            if (c % 2 == 0)
            {
                n *= 1; // uzimamo pozitivan broj
            }
            else
            {
                n *= -1; // uzimamo negativan broj
            }
            // The current position becomes the start of the lerp.
            svi[c].PocetnaPozicijaRoditelja = svi[c].TrenutnaPozicijaRoditelja;
            svi[c].ZadataPozicijaRoditelja = new Vector3(i, n, Random.Range(-1.1f, -2.9f));
        }
        bAnimRazmestanje = true;
        fVreme = 0;
    }

    /// <summary>
    /// Scatters pieces around pozadina2 rather than the view. x lies within kraj + 1.25 either
    /// side, kraj being a quarter of pozadina2's width plus 0.2. Pieces far out in x take any y in
    /// the band; the rest take a random sign and a magnitude of kraj1 ± 1.5, keeping them above or
    /// below the middle. Each later slot gets z 0.05 lower.
    /// </summary>
    public void PromesajKomadice()
    {
        float i, n;

        // pomeramo dole u levo i desno Puslze
        float kraj = pozadina2.transform.localScale.x / 4 + 0.2f;
        float kraj1 = pozadina2.transform.localScale.y / 3.3f + 0.2f;

        PuzzleData.PuzzlePieceData[] svi = new PuzzleData.PuzzlePieceData[ukupanBrKom];  // moramo napraviti novi jer zbog mesanja gore dole ne seira ispravno po zautavljanju
        for (int c = 0; c < ukupanBrKom; c++)
        {
            svi[c] = AllPuzzlePieces[c];    // pronadji njegovo trenutno stanje(PUZZLE PIECE)
        }
        for (int c = 0; c < 100; c++)
        {
            int prvi = Mathf.FloorToInt(Random.Range(0, ukupanBrKom));  // random prvi
            var pom = svi[prvi];										// sacuvajU ga
            int drugi = Mathf.FloorToInt(Random.Range(0, ukupanBrKom)); // random drugi
            svi[prvi] = svi[drugi];  									// prvi dobija vrednost drugog
            svi[drugi] = pom;											// drugi dobija vrednost sacuvanog
        }
        for (int c = 0; c < ukupanBrKom; c++)
        {
            // pomeraj na x osi
            i = Random.Range(-kraj - 1.25f, kraj + 1.25f);
            if (Mathf.Abs(i) > pozadina2.transform.localScale.x - 2f)
            {
                n = Random.Range(-kraj1 - 1.75f, kraj1 + 1.75f);
            }
            else
            {
                // Mathf.Sign returns 1 for 0, so a zero draw places the piece above.
                n = Mathf.Sign(Random.Range(-kraj1, kraj1)) * Random.Range(kraj1 - 1.5f, kraj1 + 1.5f);
            }
            svi[c].PocetnaPozicijaRoditelja = svi[c].TrenutnaPozicijaRoditelja;
            svi[c].ZadataPozicijaRoditelja = new Vector3(i, n, Puzzle.pocetnaVisinaKomadica - c * Puzzle.KorakPomeranja);
            Puzzle.maxVisinaKomadica = Puzzle.pocetnaVisinaKomadica - c * Puzzle.KorakPomeranja;
        }
        bAnimRazmestanje = true;
        fVreme = 0;
    }

    /// <summary>
    /// Scatter animation flag and its elapsed time, both reset by the shuffle methods.
    /// </summary>
    bool bAnimRazmestanje = false;
    float fVreme = 0;
    void AnimacijaPomeranjaKomadica()
    {
        // Vector3.Lerp clamps t to 0..1, so pieces reach their targets after one second. The flag
        // drops after 1.1 s, leaving a few frames held at the target.
        fVreme += Time.deltaTime;
        for (int i = 0; i < ukupanBrKom; i++)
        {
            AllPuzzlePieces[i].TrenutnaPozicijaRoditelja = Vector3.Lerp(AllPuzzlePieces[i].PocetnaPozicijaRoditelja,
                                                            AllPuzzlePieces[i].ZadataPozicijaRoditelja, fVreme);
        }
        if (fVreme > 1.1)
            bAnimRazmestanje = false;
    }
    GameObject[] tekstSlika;
    float tPomoc;
    public bool bKraj;
    float cekanje;
    int broj_komada_ukupno;
    int broj_procenta;
    private static Dictionary<string, int> dt;

    /// <summary>
    /// Shows fake progress while restoring a saved game: random percentages in rising ranges with
    /// one-second pauses, then LoadGame_Continue, then a wait set by the stored piece count. The
    /// wait is 3 s for 4 to 25 pieces, 6 s for 49 to 121, and 12 s otherwise (for example, 36
    /// pieces).
    /// </summary>
    IEnumerator LoadingRotate()
    {
        ContinueDialog.SetActive(false);
        Loading.SetActive(true);
        broj_procenta = Random.Range(0, 20);
        procenti.GetComponent<TextMesh>().text = broj_procenta.ToString() + " %";
        yield return new WaitForSeconds(1f);
        broj_procenta = Random.Range(20, 50);
        procenti.GetComponent<TextMesh>().text = broj_procenta.ToString() + " %";
        yield return new WaitForSeconds(1f);
        // vreme cekanja zavisi od broja komada
        broj_komada_ukupno = PlayerPrefs.GetInt("broj_komada", 1);
        if (broj_komada_ukupno >= 4 && broj_komada_ukupno <= 25)
            cekanje = 3f;
        else if (broj_komada_ukupno >= 49 && broj_komada_ukupno <= 121)
            cekanje = 6f;
        else
            cekanje = 12f;
        Debug.Log("Cekanje je: " + cekanje);
        broj_procenta = Random.Range(50, 70);
        procenti.GetComponent<TextMesh>().text = broj_procenta.ToString() + " %";
        // Runs synchronously between the two percentage updates.
        LoadGame_Continue();
        broj_procenta = Random.Range(70, 95);
        procenti.GetComponent<TextMesh>().text = broj_procenta.ToString() + " %";
        yield return new WaitForSeconds(cekanje);
        procenti.GetComponent<TextMesh>().text = "100 %";
        yield return new WaitForSeconds(1f);
        Loading.SetActive(false);
    }

    /// <summary>
    /// Marks the image as completed in PlayerPrefs under its name and ClickCategory.num_category,
    /// then plays the win sound and waits 1.4 s. It then clears saved-game state through
    /// PodesiScenu.BrisiSve and a few keys, and shows ekranZaKraj with the image in
    /// GallerySetPhoto.
    /// </summary>
    IEnumerator AnimcijaKraj()
    {
        Debug.Log("Presao puzzlu: " + nazSl);
        PlayerPrefs.SetString(nazSl + "_" + ClickCategory.num_category, "presao" + ClickCategory.num_category);
        PlayerPrefs.SetString("Continue", "0_" + ClickCategory.num_category);
        Debug.Log("Puzla predjena: " + PlayerPrefs.GetString(nazSl + "_" + ClickCategory.num_category, "presao"));

        PosAreSet = false;

        // Only built-in images are marked, and only when the stored value is still gubitak (the
        // default), changing it to pobeda.
        if ((PodesiScenu.SetPhoneImage == false) && (PlayerPrefs.GetString("Sastavljena" + nazSl, "gubitak") == "gubitak"))
            PlayerPrefs.SetString("Sastavljena" + nazSl, "pobeda");
        if ((PlayerPrefs.GetString("Effect", "ON") == "ON") && !winSound.isPlaying)
        {
            winSound.loop = false;
            winSound.Play();
        }
        yield return new WaitForSeconds(1.4f);

        GameObject.Find("SetSettings").GetComponent<PodesiScenu>().BrisiSve();
        PlayerPrefs.SetString("LoadGame", "No");
        PlayerPrefs.SetString("Scena", "Home");
        PlayerPrefs.SetString("Staza", "nema");

        bKraj = true;
        int AB = Random.Range(1, 3);
        PlayerPrefs.SetInt("AB_testing", 1);
        if (PlayerPrefs.GetInt("AB_testing", 1) == 1)
        {
        }
        ekranZaKraj.SetActive(true);
        // Category 102 images are decoded from TextAsset bytes again here; others load as a Sprite
        // and are shown at half scale.
        if (ClickCategory.kategorijaBrojPuzli == 102)
        {
            Texture2D myTX = new Texture2D(2, 2);
            myTX.LoadImage(Resources.Load<TextAsset>(SelectCategory.nameCategoryResources + nazSl).bytes);
            GameObject.Find("GallerySetPhoto").transform.GetComponent<SpriteRenderer>().sprite = Sprite.Create(myTX, new Rect(0, 0, myTX.width, myTX.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            GameObject.Find("GallerySetPhoto").transform.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load(SelectCategory.nameCategoryResources + nazSl, typeof(Sprite));
            GameObject.Find("GallerySetPhoto").transform.localScale = new Vector3(0.5f, 0.5f, 1);
        }
    }

    private string imeObjekta = string.Empty;
    private string imefajla = string.Empty;
    private string putanjaf = "/Puzzle/";
    /// <summary>
    /// Sets bSveSlozeno when exactly one object tagged PuzzlePieceParent is left in the scene.
    /// </summary>
    public static void ProveraKraja()
    {
        GameObject[] roditeljDeca = GameObject.FindGameObjectsWithTag("PuzzlePieceParent");
        if (roditeljDeca.Length == 1)
        {
            bSveSlozeno = true;

        }
    }

    /// <summary>
    /// Picks a random loose piece and a neighbour still loose, then sets bPomoc so PomocAnim pulses
    /// the two in turn. Any exception cancels the hint silently.
    /// </summary>
    void PrikaziPomoc()
    {
        try
        {
            GameObject[] roditeljDeca = GameObject.FindGameObjectsWithTag("PuzzlePieceParent");
            List<GameObject> nesredjeniDecaRoditelji = new List<GameObject>();
            List<PuzzleData.PuzzlePieceData> susedi = new List<PuzzleData.PuzzlePieceData>();
            for (int i = 0; i < roditeljDeca.Length; i++)
            {
                // A loose piece is a parent with exactly one child whose collider is still
                // enabled; snapped pieces have it disabled.
                if ((roditeljDeca[i].transform.childCount == 1) && roditeljDeca[i].transform.GetChild(0).GetComponent<BoxCollider>().enabled)
                {
                    // proveravamo z osu 
                    if (roditeljDeca[i].transform.position.z > 5)
                    {
                        roditeljDeca[i].transform.position = new Vector3(roditeljDeca[i].transform.position.x, roditeljDeca[i].transform.position.y, 5.0f);
                    }
                    nesredjeniDecaRoditelji.Add(roditeljDeca[i]);
                }
            }
            // At least two loose pieces are needed.
            if (nesredjeniDecaRoditelji.Count > 1)
            {
                // uzimamo nasumicno random roditelja za citanje
                int i = Mathf.FloorToInt(Random.Range(0, nesredjeniDecaRoditelji.Count));
                GameObject mojTrenutniKomadic = nesredjeniDecaRoditelji[i];
                int mojRedniBroj = mojTrenutniKomadic.transform.GetChild(0).GetComponent<PuzzlePiece>().redniBroj;
                skalePiece = Puzzle.AllPuzzlePieces[mojRedniBroj].komadic.transform.localScale;
                // iz liste komadica izbacujemo komadce vec na mestu i one kojima se svi okolini komadici ne nalaze na mestu
                // treba od svih komadica (roditelja) pronaci one koji mogu biti madi uz nas komadic i da se oni nalaze na svom mestu

                try
                {
                    // redX is checked before adding indices - 1 and + 1. Up and down use ±
                    // brojKomX. An index outside AllPuzzlePieces throws KeyNotFoundException, and
                    // the empty catch treats that as no neighbour.
                    if (Puzzle.AllPuzzlePieces[mojRedniBroj].redX > 0)
                        susedi.Add(Puzzle.AllPuzzlePieces[mojRedniBroj - 1]);
                }
                catch { }

                try
                {
                    if (Puzzle.AllPuzzlePieces[mojRedniBroj + 1].redX > 0)
                        susedi.Add(Puzzle.AllPuzzlePieces[mojRedniBroj + 1]);
                }
                catch { }

                try
                {
                    susedi.Add(Puzzle.AllPuzzlePieces[mojRedniBroj - brojKomX]);
                }
                catch { }

                try
                {
                    susedi.Add(Puzzle.AllPuzzlePieces[mojRedniBroj + brojKomX]);
                }
                catch { }
                int m = 0;
                i = Mathf.FloorToInt(Random.Range(0, susedi.Count));


                // The first neighbour whose collider is still enabled becomes the partner. If none
                // qualifies, bPomoc stays false.
                for (; m < susedi.Count; m++)
                {
                    int broj = susedi[m].redniBroj;
                    if (Puzzle.AllPuzzlePieces[broj].komadic.transform.GetComponent<BoxCollider>().enabled)
                    {
                        skalePiece = Puzzle.AllPuzzlePieces[broj].komadic.transform.localScale;
                        // Pulse target is 20% larger.
                        skalePiece2 = skalePiece * 1.2f;
                        rbPom1 = Puzzle.AllPuzzlePieces[mojRedniBroj].komadic;
                        rbPom2 = Puzzle.AllPuzzlePieces[broj].komadic;
                        posPiece = rbPom1.transform.position;
                        posPiece2 = rbPom2.transform.position;
                        bPomoc = true;
                        break;
                    }
                }
            }
        }
        catch { };
    }
    void PomocAnim()
    {
        // Timeline in half-second phases. Vector3.Slerp clamps t, so each grow or shrink completes
        // in the first 0.25 s of its phase.
        tPomoc += Time.deltaTime;
        if (tPomoc < 0.5f)
        {
            // Phase 1: the chosen piece comes to the front (z offset -6, partner -5) and grows.
            rbPom1.transform.position = posPiece + new Vector3(0, 0, -6f);	// prilagodjavamo mu da se nalazi ispred svih ostalih sa nesredjenim ivicama
            rbPom2.transform.position = posPiece2 + new Vector3(0, 0, -5f);
            rbPom1.transform.localScale = Vector3.Slerp(skalePiece, skalePiece2, tPomoc * 4);
        }
        else if (tPomoc < 1)
        {
            // Phase 2: the chosen piece shrinks while the partner grows; after 0.625 s their depth
            // order swaps so the partner is in front.
            rbPom1.transform.localScale = Vector3.Slerp(skalePiece, skalePiece2, 1 - (tPomoc - 0.5f) * 4);
            rbPom2.transform.localScale = Vector3.Slerp(skalePiece, skalePiece2, (tPomoc - 0.5f) * 4);
            if (tPomoc > 0.625f)
            {
                rbPom1.transform.position = posPiece + new Vector3(0, 0, -5f);
                rbPom2.transform.position = posPiece2 + new Vector3(0, 0, -6f);
            }
        }
        else if (tPomoc < 1.5f)
        {
            // Phase 3: the partner shrinks back.
            rbPom1.transform.localScale = skalePiece;
            rbPom2.transform.localScale = Vector3.Slerp(skalePiece2, skalePiece, (tPomoc - 1) * 4);
        }
        else
        {
            // End: scales restored, timer reset, and both pieces left at their recorded positions
            // with z offset -0.2.
            rbPom2.transform.localScale = skalePiece;
            bPomoc = false;
            tPomoc = 0;

            rbPom1.transform.position = posPiece + new Vector3(0, 0, -.2f);
            rbPom2.transform.position = posPiece2 + new Vector3(0, 0, -.2f);
        }
    }

    void PopuniMapuKomadica()
    {
        // Fills 64 codes. Add throws on a duplicate key, so this must run once for each
        // mapaKomadica that Init creates.
        mapaKomadica.Add("IIII", new Vector2(0, 0));
        mapaKomadica.Add("IUII", new Vector2(0, 1));
        mapaKomadica.Add("IIIU", new Vector2(0, 2));
        mapaKomadica.Add("UUIU", new Vector2(0, 3));
        mapaKomadica.Add("RIII", new Vector2(0, 4));
        mapaKomadica.Add("IIRI", new Vector2(0, 5));
        mapaKomadica.Add("IRII", new Vector2(0, 6));
        mapaKomadica.Add("IIIR", new Vector2(0, 7));

        mapaKomadica.Add("UUUU", new Vector2(1, 0));
        mapaKomadica.Add("IIUI", new Vector2(1, 1));
        mapaKomadica.Add("UIII", new Vector2(1, 2));
        mapaKomadica.Add("UIUU", new Vector2(1, 3));
        mapaKomadica.Add("RIIU", new Vector2(1, 4));
        mapaKomadica.Add("IIRU", new Vector2(1, 5));
        mapaKomadica.Add("URII", new Vector2(1, 6));
        mapaKomadica.Add("UIIR", new Vector2(1, 7));

        mapaKomadica.Add("RIIR", new Vector2(2, 0));
        mapaKomadica.Add("RUIR", new Vector2(2, 1));
        mapaKomadica.Add("RIUR", new Vector2(2, 2));
        mapaKomadica.Add("RUUR", new Vector2(2, 3));
        mapaKomadica.Add("RUII", new Vector2(2, 4));
        mapaKomadica.Add("IURI", new Vector2(2, 5));
        mapaKomadica.Add("IRUI", new Vector2(2, 6));
        mapaKomadica.Add("IIUR", new Vector2(2, 7));


        mapaKomadica.Add("RRII", new Vector2(3, 0));
        mapaKomadica.Add("RRIU", new Vector2(3, 1));
        mapaKomadica.Add("RRUI", new Vector2(3, 2));
        mapaKomadica.Add("RRUU", new Vector2(3, 3));
        mapaKomadica.Add("RUIU", new Vector2(3, 4));
        mapaKomadica.Add("IURU", new Vector2(3, 5));
        mapaKomadica.Add("URUI", new Vector2(3, 6));
        mapaKomadica.Add("UIUR", new Vector2(3, 7));

        mapaKomadica.Add("IIRR", new Vector2(4, 0));
        mapaKomadica.Add("UIRR", new Vector2(4, 1));
        mapaKomadica.Add("IURR", new Vector2(4, 2));
        mapaKomadica.Add("UURR", new Vector2(4, 3));
        mapaKomadica.Add("RIUI", new Vector2(4, 4));
        mapaKomadica.Add("UIRI", new Vector2(4, 5));
        mapaKomadica.Add("IRIU", new Vector2(4, 6));
        mapaKomadica.Add("IUIR", new Vector2(4, 7));

        mapaKomadica.Add("IRRI", new Vector2(5, 0));
        mapaKomadica.Add("URRI", new Vector2(5, 1));
        mapaKomadica.Add("IRRU", new Vector2(5, 2));
        mapaKomadica.Add("URRU", new Vector2(5, 3));
        mapaKomadica.Add("RIUU", new Vector2(5, 4));
        mapaKomadica.Add("UIRU", new Vector2(5, 5));
        mapaKomadica.Add("URIU", new Vector2(5, 6));
        mapaKomadica.Add("UUIR", new Vector2(5, 7));

        mapaKomadica.Add("IIUU", new Vector2(6, 0));
        mapaKomadica.Add("UIIU", new Vector2(6, 1));
        mapaKomadica.Add("IUUI", new Vector2(6, 2));
        mapaKomadica.Add("UUII", new Vector2(6, 3));
        mapaKomadica.Add("RUUI", new Vector2(6, 4));
        mapaKomadica.Add("UURI", new Vector2(6, 5));
        mapaKomadica.Add("IRUU", new Vector2(6, 6));
        mapaKomadica.Add("IUUR", new Vector2(6, 7));

        mapaKomadica.Add("IUIU", new Vector2(7, 0));
        mapaKomadica.Add("UIUI", new Vector2(7, 1));
        mapaKomadica.Add("IUUU", new Vector2(7, 2));
        mapaKomadica.Add("UUUI", new Vector2(7, 3));
        mapaKomadica.Add("RUUU", new Vector2(7, 4));
        mapaKomadica.Add("UURU", new Vector2(7, 5));
        mapaKomadica.Add("URUU", new Vector2(7, 6));
        mapaKomadica.Add("UUUR", new Vector2(7, 7));

    }

    /// <summary>
    /// Appends I, U or R for ispupcenje, udubljenje or ravno; any other value appends nothing.
    /// </summary>
    void DodajSlovo(ref string _rec, PuzzleData.Strana _strana)
    {
        string rec = string.Empty;
        switch (_strana)
        {
            case PuzzleData.Strana.ispupcenje:
                rec = "I";
                break;
            case PuzzleData.Strana.udubljenje:
                rec = "U";
                break;
            case PuzzleData.Strana.ravno:
                rec = "R";
                break;
        }
        _rec += rec;
    }

    IEnumerator SaveToSD()
    {
        // Yielding null defers the file work to the next frame.
        yield return null;
        // Writes IMG as a PNG under persistentDataPath/Puzzle/, using the first unused name
        // Dragon1.png, Dragon2.png and so on. Outside the editor it then passes the path to the
        // Android activity's SaveToSD method.
        if (!Directory.Exists(Application.persistentDataPath + putanjaf))
            Directory.CreateDirectory(Application.persistentDataPath + putanjaf);
        // napravimo od texture2D PNG fajl
        byte[] bytes = IMG.EncodeToPNG();
        int red_broj = 1;
        string ime = "Dragon";
        bool exists = true;
        while (exists)
        {
            if (File.Exists(Application.persistentDataPath + putanjaf + ime + red_broj.ToString() + ".png"))
                red_broj++;
            else exists = false;
        }
        imefajla = Application.persistentDataPath + putanjaf + ime + red_broj.ToString() + ".png";
        File.WriteAllBytes(Application.persistentDataPath + putanjaf + ime + red_broj.ToString() + ".png", bytes);
        if (!Application.isEditor)
        {
            using (AndroidJavaClass of = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject _pcontext = of.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    _pcontext.Call("SaveToSD", imefajla);
                }
            }
        }
    }

    IEnumerator Facebook()
    {
        // Same steps as SaveToSD, but it always overwrites Facebook.png and calls the activity's
        // facebook method.
        yield return null;
        // moramo proveriti da li postoji direktorijum za PUZZLE, ako ne sa napravi i u taj direktorijum sacuvaj sliku.
        if (!Directory.Exists(Application.persistentDataPath + putanjaf))
            Directory.CreateDirectory(Application.persistentDataPath + putanjaf);
        // napravimo od texture2D PNG fajl
        byte[] bytes = IMG.EncodeToPNG();
        string ime = "Facebook";
        File.WriteAllBytes(Application.persistentDataPath + putanjaf + ime + ".png", bytes);
        imefajla = Application.persistentDataPath + putanjaf + ime + ".png";
        if (!Application.isEditor)
        {
            using (AndroidJavaClass of = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject _pcontext = of.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    _pcontext.Call("facebook", imefajla);
                }
            }
        }
    }

    private string RaycastFunct(Vector3 mousePosition)
    {
        // Returns the name of the first collider under the pointer, or a single space when nothing
        // is hit. The ray is built from Input.mousePosition, the same value Update passes in.
        hitInfo = new RaycastHit();
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
        {
            return hitInfo.transform.name;
        }
        return " ";
    }


    public void RasporediNaSkali()
    {
        // Shuffles a copy of the piece list. For each slot it computes x and y values from
        // pozadina2's scale, copies the current parent position into PocetnaPozicijaRoditelja,
        // keeps the parent transform in rod, and lowers maxVisinaKomadica by 0.05 per slot.
        float i, n;

        // pomeramo dole u levo i desno Puslze
        float kraj = pozadina2.transform.localScale.x / 3.0f + 95f;
        float kraj1 = pozadina2.transform.localScale.y / 4.5f + 10f;
        int myRow = 0, myColumn = 0;
        PuzzleData.PuzzlePieceData[] svi = new PuzzleData.PuzzlePieceData[ukupanBrKom];  // moramo napraviti novi jer zbog mesanja gore dole ne seira ispravno po zautavljanju
        for (int c = 0; c < ukupanBrKom; c++)
        {
            svi[c] = AllPuzzlePieces[c];    // pronadji njegovo trenutno stanje(PUZZLE PIECE)
        }
        for (int c = 0; c < 100; c++)
        {
            int prvi = Mathf.FloorToInt(Random.Range(0, ukupanBrKom));  // random prvi
            var pom = svi[prvi];							
            int drugi = Mathf.FloorToInt(Random.Range(0, ukupanBrKom)); // random drugi
            svi[prvi] = svi[drugi];  
            svi[drugi] = pom;								
        }
        for (int c = 0; c < ukupanBrKom; c++)
        {
            // pomeraj na x osi
            i = Random.Range(-kraj - 50f, kraj + 50f);
            if (Mathf.Abs(i) > pozadina2.transform.localScale.x - 300)
            {
                n = Random.Range(-kraj1, kraj1);
            }
            else
            {
                n = Mathf.Sign(Random.Range(-8f, 8f)) * Random.Range(kraj1 - 100, kraj1 + 400);
            }
            svi[c].PocetnaPozicijaRoditelja = svi[c].TrenutnaPozicijaRoditelja;
            rod = svi[c].komadic.transform.parent;
            Puzzle.maxVisinaKomadica = Puzzle.pocetnaVisinaKomadica - c * Puzzle.KorakPomeranja;
        }

    }
    int brojDece(Transform a)
    {
        // Refreshes the camera size fields: orthographic size 5 at 16:9 gives height 10 and width
        // about 17.8. It then counts children of a whose name contains par and whose first child's
        // MeshRenderer is enabled.
        cam = Camera.main;
        CamHeight = 2f * cam.orthographicSize;
        CamWidth = CamHeight * cam.aspect;

        int ind = 0;
        foreach (Transform child in a)
        {
            if (child.name.Contains("par"))
            {
                if (child.GetChild(0).GetComponent<MeshRenderer>().enabled == true)
                    ind++;
            }
        }
        return ind;
    }
    public int CountChildren(Transform a)
    {
        // Measures the par children of a and lines Kontejner up for scrolling. It sets
        // granica_levo and granica_desno and calls NewRange, then returns the number of par
        // children.
        granica_desno = 0;
        zadnja_raz = 0;
        // Kontejner's x is reset to 0 first, so the child positions read below do not include an
        // earlier shift.
        GameObject.Find("Kontejner").transform.position = new Vector3(0,
                                                        GameObject.Find("Kontejner").transform.position.y,
                                                        GameObject.Find("Kontejner").transform.position.z);

        bool mo = false;
        foreach (Transform child in a)
        {
            if (child.name.Contains("par"))
            {
                list.Remove(child.name);
            }
        }
        cam = Camera.main;
        CamHeight = 2f * cam.orthographicSize;
        CamWidth = CamHeight * cam.aspect;
        int ind = 0;
        foreach (Transform child in a)
        {
            if (child.name.Contains("par"))
            {
                list.Add(child.name);
                ind++;
                if (!mo)
                {
                    Debug.Log("Position first" + child.position.x);
                    Debug.Log("Local position " + child.localPosition.x);
                    // prva_raz is the x of the first par child in hierarchy order, and zadnja_raz
                    // the x of the last.
                    prva_raz = child.position.x;
                    mo = true;
                }
                zadnja_raz = child.position.x;
            }

        }
        Debug.Log("Local position last " + zadnja_raz);
        // Shifts Kontejner so the first child lands 120 units right of the camera's left edge: new
        // x = -prva_raz - CamWidth / 2 + 120.
        GameObject.Find("Kontejner").transform.position = new Vector3(GameObject.Find("Kontejner").transform.position.x +
                                                                        prva_raz * (-1) - CamWidth / 2 + 120,
                                                       GameObject.Find("Kontejner").transform.position.y,
                                                       GameObject.Find("Kontejner").transform.position.z);

        granica_levo = GameObject.Find("Kontejner").transform.position.x + 70;
        // Both branches give -zadnja_raz - 25; zadnja_raz = 300 gives -325 and -300 gives 275.
        if (zadnja_raz < 0)
            granica_desno = Mathf.Abs(zadnja_raz) - 25;
        else
            granica_desno = (zadnja_raz * (-1)) - 25;
        Debug.Log("granica levo " + granica_levo + " granica desno " + granica_desno + " " + ind);
        NewRange();
        return ind;
    }
    // fja za novu graciu
    void NewRange()
    {
        // Width of the scroll range: granica_desno - granica_levo in three sign cases, and
        // granica_levo - granica_desno when granica_desno is negative and granica_levo is not. For
        // example, -30 and 50 give 80.
        if (granica_desno >= 0)
        {
            if (granica_levo < 0)
                opsegVazenja = Mathf.Abs(granica_levo) + granica_desno;
            else opsegVazenja = granica_desno - granica_levo;
        }
        else
        {
            if (granica_levo < 0)
                opsegVazenja = Mathf.Abs(granica_levo) - Mathf.Abs(granica_desno);
            else opsegVazenja = Mathf.Abs(granica_desno) + granica_levo;
        }
    }
    #region Game From Continue
    public void LoadGame_Continue()
    {
        // Restores a saved game: regroups pieces under saved parents, removes parents left empty,
        // then restores saved positions or marks pieces as placed.
        Loading.SetActive(true);
        GameObject[] roditelji = GameObject.FindGameObjectsWithTag("PuzzlePieceParent");
        for (int i = 0; i < roditelji.Length; i++)
        {
            GameObject[] deca = GameObject.FindGameObjectsWithTag("PuzzlePiece");
            for (int j = 0; j < deca.Length; j++)
            {
                string deciIme = deca[j].name;
                // A key of parent name plus piece name with any stored value means that piece
                // belonged to that parent.
                if (PlayerPrefs.GetString(roditelji[i].name + deciIme, "nemaIme") != "nemaIme")
                {
                    deca[j].transform.parent = roditelji[i].transform;
                    Debug.Log(roditelji[i].name + deciIme);
                }

            }
        }
        // brisemo prazne roditelje childCount
        for (int i = 0; i < roditelji.Length; i++)
        {
            if (roditelji[i].transform.childCount == 0)
            {
                // Destroy takes effect at the end of the frame, so the searches below can still
                // see these parents during this call.
                Destroy(roditelji[i]);
            }
        }
        // citamo iz PlayerPrefs pozicije komadica
        GameObject[] decaA = GameObject.FindGameObjectsWithTag("PuzzlePiece");
        for (int j = 0; j < decaA.Length; j++)
        {
            Debug.Log(PlayerPrefs.GetFloat(decaA[j].transform.name + "X", -1100));
            // -1100 is the default when no X was saved, so anything above -500 counts as a saved
            // position. Parent and piece positions are read from name + X, Y and Z keys, keeping
            // the current value for any key absent. A piece with no saved X is taken as placed:
            // its collider goes off and it sits at z 1.6.
            if (PlayerPrefs.GetFloat(decaA[j].transform.name + "X", -1100) > -500)
            {
                string PIme = decaA[j].transform.parent.name;

                float prX = GameObject.Find(PIme).transform.position.x;
                float prY = GameObject.Find(PIme).transform.position.y;
                float prZ = GameObject.Find(PIme).transform.position.z;
                prX = PlayerPrefs.GetFloat(GameObject.Find(PIme).transform.name + "X", prX);
                prY = PlayerPrefs.GetFloat(GameObject.Find(PIme).transform.name + "Y", prY);
                prZ = PlayerPrefs.GetFloat(GameObject.Find(PIme).transform.name + "Z", prZ);

                GameObject.Find(PIme).transform.position = new Vector3(prX, prY, prZ);

                float tX = GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.position.x;
                float tY = GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.position.y;
                float tZ = GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.position.z;
                tX = PlayerPrefs.GetFloat(GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.name + "X", tX);
                tY = PlayerPrefs.GetFloat(GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.name + "Y", tY);
                tZ = PlayerPrefs.GetFloat(GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.name + "Z", tZ);
                GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.position = new Vector3(tX, tY, tZ);
            }
            else
            {
                // ako je na sredini
                decaA[j].transform.GetComponent<BoxCollider>().enabled = false;
                GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.position = new Vector3(GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.position.x,
                                                                                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[j].transform.position.y,
                                                                                                    1.6f);
                // Removing it from dictionary counts it as placed for the win check in Update.
                dictionary.Remove(decaA[j].transform.name);
            }
        }
    }
    #endregion

    public bool ProveriPozicijuKomada()
    {
        // Snaps the whole group of the released piece when it was dropped within 0.31 of its
        // solved spot, and returns whether it did. For example, pom1 (1.0, 2.0) and value (1.2,
        // 2.2) are 0.283 apart, so they snap.
        bool ret = false;
        if (dictionary.ContainsKey(imeDela))
        {
            float dist = Vector3.Distance(pom1, value);
            if (dist < 0.31f)
            {

                ret = true;
                int i = GameObject.Find(imeDela).transform.parent.childCount;
                string name = GameObject.Find(imeDela).transform.parent.name;
                for (int j = 0; j < i; j++)
                {
                    // imeDela is reused for each sibling. Every sibling shares the same parent, so
                    // each lookup stays within the group.
                    imeDela = GameObject.Find(imeDela).transform.parent.GetChild(j).name;

                    // Each sibling goes to its solved position at z 5, loses its collider and
                    // leaves the dictionary. The parent is set to z 5 if it was above 6, else to
                    // 4.
                    GameObject.Find(imeDela).transform.position = new Vector3(dictionary[imeDela].x, dictionary[imeDela].y, 5.0f);
                    GameObject.Find(imeDela).transform.GetComponent<BoxCollider>().enabled = false;
                    Vector3 parentPos = GameObject.Find(imeDela).transform.parent.position;
                    if (parentPos.z > 6)
                    {
                        parentPos.z = 5.0f;
                    }
                    else
                    {
                        parentPos.z = 4.0f;
                    }
                    Vector3 pom = new Vector3(parentPos.x, parentPos.y, parentPos.z);
                    GameObject.Find(imeDela).transform.parent.position = pom;
                    dictionary.Remove(imeDela);
                }
                // Plays the AudioSource on the last piece handled, when effects are on and it is
                // not already playing.
                if (!(PlayerPrefs.GetString("Effect", "ON") == "ON") || GameObject.Find(imeDela).transform.GetComponent<PuzzlePiece>().GetComponent<AudioSource>().isPlaying)
                { }
                else
                    GameObject.Find(imeDela).transform.GetComponent<PuzzlePiece>().GetComponent<AudioSource>().Play();
            }
            else
            {
                ret = false;
            }
        }
        // Cleared so the next release starts fresh.
        clickedOn = " ";
        imeDela = " ";
        return ret;
    }
    #endregion

}
