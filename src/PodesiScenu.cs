using System.Collections;
using UnityEngine;
using System.IO;
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// One instance per scene publishes itself through the static instance field, so the component that
/// ran Awake last is the one other code reaches. Most methods look objects up by exact scene name
/// with GameObject.Find, so renaming a scene object without updating the string makes the lookup
/// return null and the next member access throw.
/// </summary>
public class PodesiScenu: MonoBehaviour
    {

        /// <summary>
        /// Assigned in Awake and replaced each time a scene with this component loads.
        /// </summary>
        public static PodesiScenu instance;
        public string save_string = string.Empty;
        /// <summary>
        /// Holds the last value passed to EnableDisableTrans and is flipped by ActivateSettings. In
        /// EnableDisableTrans, true means the trans overlay's collider is on.
        /// </summary>
        public bool bUp = true;

        /// <summary>
        /// Puzzle difficulty read from "PuzzleLEvel" in Start. btnLevel cycles it through 1 to 5.
        /// PodesiLevel accepts 1 to 7 and treats any other value as the easiest level.
        /// </summary>
        private int iLevel = 1;

        /// <summary>
        /// Name of the object hit by the most recent press. Each press resets it to a single space
        /// first, so a press on empty space matches no handler on release.
        /// </summary>
        private string imeObjekta = " ";

        public GameObject CloseBTN;
        /// <summary>
        /// Pref key of the picture after the current one, built by the NextGame handler and read to
        /// decide whether that picture is still locked.
        /// </summary>
        private string proveraOtkljucanaSlika;

        public GameObject googlePlay;

        /// <summary>
        /// Static picture number used by the unlock paths. It is one-based and wraps to 1 past the
        /// category's picture count.
        /// </summary>
        public static int redniBrojSlike = 0;
        /// <summary>
        /// Name of the object hit by the latest release. It changes only when the release ray hits
        /// something, so a release over empty space leaves the name from an earlier release.
        /// </summary>
        private string imeObjektaProvera = " ";
        public bool bDown = false;
        private GameObject[] tekstSlika;
        /// <summary>
        /// Timer that Update advances. Setting it to 0 restarts it. It rises with frame time up to
        /// 7 seconds and then jumps to 20, where it stays. ActivateSettings sets it to 0 or 20.
        /// </summary>
        private float vremeZadrskeZmajMenija;

        /// <summary>
        /// Open-panel stack. Its top entry is the panel a back press closes first. Entries are
        /// container names pushed by the option handlers, "settings" from SettingsAnim, "photo"
        /// from LevelCall, and "home" or "restart" while the exit dialog asks about leaving.
        /// </summary>
        private Stack<string> stack = new Stack<string>();
        /// <summary>
        /// Resting Y of SettingsContainer, captured in Start. SettingsAnim and vratiStranice snap
        /// the container back to this height before or after sliding it.
        /// </summary>
        public float pocetakY = 48.5f;

        /// <summary>
        /// Music flag mirroring the "Sound" pref, where "ON" means true. The pref defaults to
        /// "OFF".
        /// </summary>
        private bool bSound = false;
        /// <summary>
        /// Effect flag mirroring the "Effect" pref, which defaults to "ON". Most click sounds pass
        /// it as the first argument to PlaySoundEfect.
        /// </summary>
        public bool mEffect = false;
        /// <summary>
        /// Language index from the "Jezik" pref. SetJezik_slika gives indexes 19 and 15 their own
        /// image folders and hides the image labels for every other index.
        /// </summary>
        private int iIzabraniJezik;
        /// <summary>
        /// World-space gap between a dragged container and the press point, taken at the press. The
        /// drag code adds it back, so the container keeps its place relative to the finger instead
        /// of jumping to it.
        /// </summary>
        private Vector3 offset = new Vector3(0, 0, 0);

        /// <summary>
        /// Gate for RunExitButton. The coroutine clears it while it closes a panel and sets it
        /// again after its delay, so back presses during that window are ignored.
        /// </summary>
        public bool checkBackButton = true;

        public GameObject MENI;
        public GameObject trans;
        public GameObject transParts;
        public GameObject pozadina;
        public Texture2D IMG;
        /// <summary>
        /// Scene that RunNewScene loads once the exit dialog's yes button confirms. RestartOption
        /// sets it to "GamePage" and HomeOption to "SplashPage".
        /// </summary>
        private string ChangeScene = " ";
        /// <summary>
        /// When true, the exit dialog's yes button quits the application. Home and Restart set it
        /// to false before opening the dialog, so yes loads ChangeScene instead. Both no and back
        /// set it back to true.
        /// </summary>
        private bool izlaz = true;
        public TextMesh sd;
        public TextMesh sn;
        public TextMesh GT_LEVEL_VERY_EASY;
        public TextMesh GT_LEVEL_EASY;
        public TextMesh GT_LEVEL_MID;
        public TextMesh GT_LEVEL_HARD;
        public TextMesh GT_LEVEL_VERY_HARD;
        public TextMesh GT_LEVEL_VERY_HARD1;
        public TextMesh GT_LEVEL_VERY_HARD2;
        private string imefajla = string.Empty;
        /// <summary>
        /// Subfolder under Application.persistentDataPath that receives Wallpaper.png and the
        /// numbered CPhoto files.
        /// </summary>
        private string putanjaf = "/Puzzle/";
        /// <summary>
        /// Background number cycled from 1 to 8 by BackgroundOption and used to load "Pozadine/"
        /// plus the number.
        /// </summary>
        public int brojTeksture = 1;
        /// <summary>
        /// Inspector sprite array that the code indexes by fixed positions. Reordering or
        /// shortening it in the inspector changes which sprite each button shows, or throws an
        /// index error.
        /// </summary>
        public Sprite[] sprajtovi;
        /// <summary>
        /// Whether the full reference picture (pozadina) is shown. It is true when GamePage starts,
        /// and View and HintOption toggle it.
        /// </summary>
        public bool EOpen = false;
        /// <summary>
        /// Loaded scene name captured in Awake. Nearly every branch tests it against "GalleryPage"
        /// or "GamePage", and other scene names take the non-gallery branches.
        /// </summary>
        public static string scene;
        private GameObject proObj;
        private GameObject GalObj;
        private GameObject MoreObj;
        private GameObject ModeObj;
        private GameObject CutObj;
        public GameObject SettingsObj;
        private GameObject BackObj;
        private GameObject HelpObj;
        private GameObject JukeObj;
        private GameObject ExitObj;
        private GameObject GalleryPhotoObj;
        private GameObject aboutContainer;
        /// <summary>
        /// Static flag. While it is true, Setlook and SetlookStartMenu skip their checkbox and mask
        /// changes.
        /// </summary>
        public static bool introScene = true;
        public static bool reklameActive = false;

        /// <summary>
        /// Panel that the settings flow treats as open. It is kept in step with the stack through
        /// GetLastState and the direct assignments in each option handler.
        /// </summary>
        private enum MenuOptions
        {
            Empty, Pro, More, Gallery, Mode, Settings, Cut, BackGround, JukeBox, Home, Reset, About, HelpO, SettingEdges
        };

        /// <summary>
        /// Empty means no panel is open. The back key may open a quit panel only when this is Empty
        /// or Settings.
        /// </summary>
        private MenuOptions SetOption = MenuOptions.Empty;

        /// <summary>
        /// Recomputed every frame in Update: false while an eligible panel is open or the puzzle is
        /// finished, true otherwise.
        /// </summary>
        private bool bannerHide = true;
        /// <summary>
        /// Copy of the previous frame's bannerHide value, updated when the value changes.
        /// </summary>
        private bool bannerHideOld = true;
        private GalleryScene GLskript;
        /// <summary>
        /// True from a press until the next release. On GamePage it keeps the drag code running
        /// every frame in between.
        /// </summary>
        private bool bMouseSwipe = false;
        /// <summary>
        /// True while the exit dialog is slid in. ExitSetUp sets it, and ExitBackOption uses it to
        /// decide between closing the dialog and opening a quit panel.
        /// </summary>
        public bool exitTime = false;
        /// <summary>
        /// Set at each press and held for 0.25 seconds after release by ExitButtonRest. While it is
        /// set, the back key cannot open a quit panel.
        /// </summary>
        public bool DisableExit = false;

        private GameObject audioObj;
        public AudioScript audioSrc;

        private GameObject musicSpr, soundSpr;

        private Sprite[] textures;
        private string[] names;

        /// <summary>
        /// Camera view size in world units at the last layout. Update compares against it to re-run
        /// onScreenSizeChanged only when the view changes.
        /// </summary>
        private Vector2 lastScreenSize;

        /// <summary>
        /// Last Y seen while dragging AboutBack. It starts at -10, and comparing against it tells
        /// the drag code which way the finger is moving.
        /// </summary>
        private float staraVrednost = -10f;

        private string Credit = ClickCategory.CREDIT;

        /// <summary>
        /// Static flag. True means the picture comes from the phone (Postavi.teks) rather than from
        /// category resources. Share, Gallery and exit actions clear it before they run.
        /// </summary>
        public static bool SetPhoneImage = false;
        public GameObject checkE, checkC;

        private bool fromBackKey = false;
        public Vector3 mousePocPos;
        public Vector3 mouseZavPos;
        /// <summary>
        /// iviceActive and straniceActive are mutually exclusive piece filters set by EdgeOption
        /// and CornerOption. edgeIsOpen and optionIsOpen record whether the left and right side
        /// menus are slid out.
        /// </summary>
        public bool iviceActive = false, straniceActive = false, edgeIsOpen = false, optionIsOpen = false;
        public bool aboutActive = false;

        public static string putScene;
        // Pro panel
        public bool ProVideo = false;

        // Pitalica Video panel
        bool pitalicaVideo = false;
        /// <summary>
        /// Store key read from the "market" pref. Start uses it to pick the store badge sprite
        /// folder.
        /// </summary>
        private string market;

        /// <summary>
        /// Coin balance. Awake loads it from "Coins", or uses 100 when the key is absent. It is
        /// written back to the pref only when a purchase deducts coins.
        /// </summary>
        public int CoinsValue = 0;

        public GameObject QuitPanel;

        /// <summary>
        /// Pref key marked "otkljucan" when WatchButtonNew unlocks the next picture: "slikaN" for
        /// the 20-picture category and "slikaNx" for others.
        /// </summary>
        public string putanjaOtkljucavanje;
        /// <summary>
        /// Mask number parsed from the maskaZaIgru sprite name. If parsing fails, it keeps its
        /// previous value.
        /// </summary>
        private int brojMaske;
        private string pom_continue_string;


        /// <summary>
        /// Runs before any Start in the scene, so instance, scene and CoinsValue are ready when
        /// other components start.
        /// </summary>
        private void Awake()
        {
            instance = this;
            scene = Application.loadedLevelName;

            // Records in "Scena" which of the two scenes was entered last. Other scenes leave the
            // previous value in place.
            if (scene == "GalleryPage")
            {
                PlayerPrefs.SetString("Scena", "Home");
            }
            if (scene == "GamePage")
            {
                PlayerPrefs.SetString("Scena", "Game");
            }

            // A missing "Coins" key yields a balance of 100 in memory only. The key is first
            // written when a purchase saves the reduced balance.
            if (PlayerPrefs.HasKey("Coins"))
            {
                CoinsValue = PlayerPrefs.GetInt("Coins");
            }
            else
            {
                CoinsValue = 100;
            }

            // Some scenes lack a CoinsText object. The catch logs and lets Awake finish instead of
            // aborting.
            try
            {
                GameObject.Find("CoinsText").GetComponent<TextMesh>().text = CoinsValue.ToString();
            }
            catch (System.Exception e)
            {
                Debug.Log("JebigaNema" + e);
            }

        }

        /// <summary>
        /// Resets the per-scene flags, loads the picture texture, reads saved settings, caches
        /// panel objects, sets the sound toggle visuals, starts music if silent, lays out edge
        /// buttons, normalizes text rendering and picks the store badge. The cached objects are
        /// found by name once here, so containers created later in the scene are not picked up.
        /// </summary>
        void Start()
        {

            exitTime = false;
            checkBackButton = true;
            DisableExit = false;
            ProVideo = false;

            // Current picture number as a string, for example "7". It is appended to the
            // category's resource prefix to find the picture.
            string nazivSrednje_slike = PlayerPrefs.GetString("NazivSlike", "1");

            // The 20-picture category stores pictures as Texture2D resources. Other categories
            // store encoded image bytes in a TextAsset, which is decoded into a new texture.
            if (ClickCategory.kategorijaBrojPuzli == 20)
            {
               if (!SetPhoneImage)
                {
                    IMG = (Texture2D)Resources.Load(SelectCategory.nameCategoryResources + nazivSrednje_slike);
                }
                else
                {
                    IMG = Postavi.teks;
                }
            }
            else
            {
                if (!SetPhoneImage)
                {
                    Debug.Log("Slika iz igre");
                    // The 2x2 size is only a starting size, because LoadImage resizes the texture
                    // to the decoded image.
                    IMG = new Texture2D(2, 2);
                    ImageConversion.LoadImage(IMG, Resources.Load<TextAsset>(SelectCategory.nameCategoryResources + nazivSrednje_slike).bytes);
                }
                else
                {
                    Debug.Log("Slika iz telefona");
                    IMG = Postavi.teks;
                }
            }
            iIzabraniJezik = PlayerPrefs.GetInt("Jezik", 0);
            // Music defaults to off and effects default to on when the prefs are absent.
            bSound = PlayerPrefs.GetString("Sound", "OFF") == "ON" ? true : false;
            mEffect = PlayerPrefs.GetString("Effect", "ON") == "ON" ? true : false;
            iLevel = PlayerPrefs.GetInt("PuzzleLEvel", 1);

            // When "Podesavanja" is 0, bDown and bUp are set to their closed values.
            if (PlayerPrefs.GetInt("Podesavanja", 0) == 0)
            {
                bDown = false;
                bUp = true;
                if (bDown)
                {
                    PlayerPrefs.SetInt("Podesavanja", 1);
                }
            }

            // trans is the overlay that EnableDisableTrans switches. It must exist by this name,
            // or the first EnableDisableTrans call throws.
            trans = GameObject.Find("trans");
            transParts = GameObject.Find("tranParts");

            // Each container is cached by exact name. The option handlers later translate these
            // cached objects, so a missing name leaves a null field that throws when that option
            // is used.
            proObj = GameObject.Find("ProContainer");
            GalObj = GameObject.Find("GLContainer");
            MoreObj = GameObject.Find("MRContainer");
            ModeObj = GameObject.Find("ModeContainer");
            SettingsObj = GameObject.Find("SettingsContainer");
            CutObj = GameObject.Find("CutContainer");
            JukeObj = GameObject.Find("JukeBoxGamesContainer");
            BackObj = GameObject.Find("BackgroundGamesContainer");
            HelpObj = GameObject.Find("HelpGamesContainer");
            ExitObj = GameObject.Find("EndObjectContainer");
            GalleryPhotoObj = GameObject.Find("GalleryPhotoContainer");
            aboutContainer = GameObject.Find("AboutContainer");

            // The resting height is read from SettingsContainer's position at Start, before
            // SettingsAnim has moved it.
            if (scene == "GalleryPage")
            {
                pocetakY = (GameObject.Find("SettingsContainer")).transform.position.y;
            }
            else
            {
                pocetakY = (GameObject.Find("SettingsContainer")).transform.position.y;
            }

            // On GamePage the reference picture is shown from the start with the loaded texture.
            // Other scenes cache GalleryScene from Main Camera for the gallery actions.
            if (scene == "GamePage")
            {
                EOpen = true;
                pozadina.GetComponent<Renderer>().material.mainTexture = IMG;

                if (scene == "GalleryPage")
                {
                    GameObject.Find("AndroidSlika").transform.position = new Vector3(-15f, GameObject.Find("AndroidSlika").transform.position.y, GameObject.Find("AndroidSlika").transform.position.z);
                }
            }
            else
            {
                GLskript = (GameObject.Find("Main Camera")).GetComponent<GalleryScene>();
            }

            // Clears the three static animation flags, so SettingsAnim starts from the closed
            // state in the new scene.
            AnimationSettings.pocniAnimacijuNaDole = false;
            AnimationSettings.pocniAnimacijuNaGore = false;
            AnimationSettings.pocniAnimacijuNaDoleObrnuto = false;

            // AudioHolder must exist in every scene that uses this component, because every click
            // sound goes through audioSrc.
            audioObj = GameObject.Find("AudioHolder");
            audioSrc = audioObj.GetComponent<AudioScript>();

            musicSpr = GameObject.Find("MusicEffect");
            soundSpr = GameObject.Find("SoundEffect");

            // Each toggle uses a pair of identical side sprites. "On" uses sprite 41 with the left
            // piece turned 180 degrees on Y; "off" uses sprite 40 with the right piece turned. The
            // release handlers for MusicEffect and SoundEffect repeat this same pattern.
            if (bSound)
            {
                musicSpr.transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                musicSpr.transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];

                musicSpr.transform.Find("musicIcon").GetComponent<SpriteRenderer>().sprite = sprajtovi[4];

                bSound = true;

                musicSpr.transform.Find("SettingDugmeLevo").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                musicSpr.transform.Find("SettingDugmeDesno").transform.localEulerAngles = new Vector3(0f, 0f, 0f);

            }
            else
            {
                musicSpr.transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                musicSpr.transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                musicSpr.transform.Find("musicIcon").GetComponent<SpriteRenderer>().sprite = sprajtovi[5];

                bSound = false;

                musicSpr.transform.Find("SettingDugmeLevo").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                musicSpr.transform.Find("SettingDugmeDesno").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
            }
            if (mEffect)
            {
                soundSpr.transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                soundSpr.transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                soundSpr.transform.Find("soundicon").GetComponent<SpriteRenderer>().sprite = sprajtovi[2];

                mEffect = true;
                soundSpr.transform.Find("SettingDugmeLevo").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                soundSpr.transform.Find("SettingDugmeDesno").transform.localEulerAngles = new Vector3(0f, 0f, 0f);

            }
            else
            {
                soundSpr.transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                soundSpr.transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                soundSpr.transform.Find("soundicon").GetComponent<SpriteRenderer>().sprite = sprajtovi[3];

                mEffect = false;
                soundSpr.transform.Find("SettingDugmeLevo").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                soundSpr.transform.Find("SettingDugmeDesno").transform.localEulerAngles = new Vector3(0f, 180f, 0f);

            }

            // Music is started only when the AudioSource is silent, so a track that is already
            // playing is not restarted.
            if (!audioSrc.GetComponent<AudioSource>().isPlaying)
            {
                audioSrc.PlayBackGroundMusic(bSound);
            }

            // A new scene opens with the start options closed, whatever the last one left.
            introScene = true;
            // With introScene just set to true, Setlook makes no changes here.
            Setlook();
            // Stores the first view size before the first layout, so Update re-lays out only after
            // a real change.
            lastScreenSize = NewScreeResolution();
            onScreenSizeChanged();

            // Aspect thresholds are logged only and change no state.
            if (Camera.main.aspect >= 0.73)
            {
                Debug.Log("9:16");
            }
            else if (Camera.main.aspect >= 0.56)
            {
                Debug.Log("3:4");
            }
            else
            {
                Debug.Log(Camera.main.aspect);
            }


            // Normalizes text by tag. "Tekst" only resets the font style. "TekstFront" goes to
            // sorting layer "slika4" at order 7, "TekstHelp" to "slika4" at order 3, and
            // "TekstPro" to "slika5" at order 10. Within one layer, a higher order draws on top.
            GameObject[] objekti = GameObject.FindGameObjectsWithTag("Tekst");

            foreach (GameObject _objekat in objekti)
            {
                _objekat.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
            }

            GameObject[] tokbjekti = GameObject.FindGameObjectsWithTag("TekstFront");

            foreach (GameObject _tobjekat in tokbjekti)
            {
                _tobjekat.GetComponent<Renderer>().sortingLayerName = "slika4";
                _tobjekat.GetComponent<Renderer>().sortingOrder = 7;
                _tobjekat.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
            }

            GameObject[] hobjekti = GameObject.FindGameObjectsWithTag("TekstHelp");

            foreach (GameObject _hobjekat in hobjekti)
            {
                _hobjekat.GetComponent<Renderer>().sortingLayerName = "slika4";
                _hobjekat.GetComponent<Renderer>().sortingOrder = 3;
                _hobjekat.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
            }

            GameObject[] pobjekat = GameObject.FindGameObjectsWithTag("TekstPro");

            foreach (GameObject _pobjekat in pobjekat)
            {
                _pobjekat.GetComponent<Renderer>().sortingLayerName = "slika5";
                _pobjekat.GetComponent<Renderer>().sortingOrder = 10;
                _pobjekat.GetComponent<TextMesh>().fontStyle = FontStyle.Normal;
            }

            // The credit line comes from ClickCategory.CREDIT, read when this component was
            // created.
            GameObject.Find("credit").GetComponent<TextMesh>().text = Credit;
            bannerHide = true;
            bannerHideOld = true;

            // CloseBTN stays hidden until a side menu opens.
            CloseBTN.SetActive(false);

            // Each known store key loads its own "Market/" sprite folder and shows the first
            // sprite. An unknown key falls back to the default folder.
            market = PlayerPrefs.GetString("market", "googleplay");

            Sprite[] setPRopicture = Resources.LoadAll<Sprite>("Market/googleplay"); ;

            switch (market)
            {
                case "googleplay":
                    setPRopicture = Resources.LoadAll<Sprite>("Market/googleplay");
                    googlePlay.GetComponent<SpriteRenderer>().sprite = setPRopicture[0];
                    break;
                case "samsung":
                    setPRopicture = Resources.LoadAll<Sprite>("Market/samsung");
                    googlePlay.GetComponent<SpriteRenderer>().sprite = setPRopicture[0];
                    break;
                case "amazon":
                    setPRopicture = Resources.LoadAll<Sprite>("Market/amazon");
                    googlePlay.GetComponent<SpriteRenderer>().sprite = setPRopicture[0];
                    break;
                default:
                    setPRopicture = Resources.LoadAll<Sprite>("Market/googleplay");
                    googlePlay.GetComponent<SpriteRenderer>().sprite = setPRopicture[0];
                    break;
            }
        }

        /// <summary>
        /// Slides the left menu (OptionMenuEdges) back by 2.2 units and resets the PlaytCutsOptions
        /// rotation. The edgeIsOpen check keeps a second call from moving the menu twice. The
        /// overlay turns off only when no panel is stacked and the right menu is closed. The 2.2
        /// must match the opening move in Update.
        /// </summary>
        public void ZatvoriLevo()
        {
            Debug.Log("ZatvoriLevo");
            if (edgeIsOpen)
            {
                if (stack.Count <= 0 && !optionIsOpen)
                {
                    EnableDisableTrans(false);
                }

                edgeIsOpen = !edgeIsOpen;

                GameObject.Find("OptionMenuEdges").transform.Translate(-2.2f, 0, 0f);
                GameObject.Find("PlaytCutsOptions").transform.eulerAngles = new Vector3(0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Slides the right menu (SettingsContainerOptions) back by 2.3 units, matching the opening
        /// move in Update, and turns the overlay off. Like ZatvoriLevo, it only acts while that
        /// menu is open.
        /// </summary>
        public void ZatvoriDesno()
        {
            Debug.Log("ZatvoriDesno");

            if (optionIsOpen)
            {
                optionIsOpen = !optionIsOpen;
                EnableDisableTrans(false);
                GameObject.Find("SettingsContainerOptions").transform.Translate(-2.3f, 0f, 0f);
            }
        }

        public void OpenQuitPanel()
        {
            QuitPanel.SetActive(true);
        }


        /// <summary>
        /// Picks a destination from what is on screen. If GalleryScene's start options are showing,
        /// it loads build index 6. If SettingsContainer sits below 48.5, settings are open, so
        /// SettingsAnim closes them and the container is pinned at (0, 48.5, 0). Otherwise it
        /// raises MenuManager.ukljuciMinigamePanel and loads build index 0. GalleryScene.instance
        /// must be set for the first test.
        /// </summary>
        public void QuitToMenu()
        {
            QuitPanel.SetActive(false);
            if (GalleryScene.instance.startOptions.activeInHierarchy)
            {
                Debug.Log("NestooooLoad");
                Application.LoadLevel(6);
            }
            else if (GameObject.Find("SettingsContainer").transform.position.y < 48.5f)
            {

                Debug.Log("NestooooLoad");
                SettingsAnim();
                GameObject.Find("SettingsContainer").transform.position = new Vector3(0, 48.5f, 0);
            }
            else
            {
                Debug.Log("NestooooLoad level 0");
                MenuManager.ukljuciMinigamePanel = true;
                Application.LoadLevel(0);
            }
        }

        public void NoQuit()
        {
            QuitPanel.SetActive(false);
        }

        /// <summary>
        /// Runs every frame in this order: re-layout on view change, banner state, press handling,
        /// drag handling, timer, release handling, then the back key. Several release handlers are
        /// not exclusive, so one release can trigger more than one of them when names overlap, such
        /// as the Contains checks.
        /// </summary>
        void Update()
        {
            // Comparing the camera's world-space size detects resolution and orientation changes.
            // Layout errors are swallowed so the rest of Update still runs.
            Vector2 resizing = NewScreeResolution();
            if (lastScreenSize != resizing)
            {
                lastScreenSize = resizing;
                try
                {
                    onScreenSizeChanged();
                }
                catch (System.Exception e)
                {
                }
            }


            // The banner is shown (bannerHide false) when one of three things holds: on
            // GalleryPage the Footer is above -5 and a panel other than ProContainer is on top; on
            // GamePage the Footer is below 0 under the same stack rule; or the Puzzle on
            // empty_LevelControl reports bKraj. The Count check comes before Peek, so an empty
            // stack is never peeked.
            if ((GameObject.Find("Footer").transform.position.y > -5f && scene == "GalleryPage" && stack.Count > 0 && stack.Peek() != "ProContainer") || (GameObject.Find("Footer").transform.position.y < 0 && scene == "GamePage" && stack.Count > 0 && stack.Peek() != "ProContainer") || (scene == "GamePage" && GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().bKraj))
            {
                bannerHide = false;
            }
            else
            {
                bannerHide = true;
            }

            if (bannerHideOld != bannerHide)
            {
                bannerHideOld = bannerHide;
            }


            // Press phase. It resets the press target, blocks the back key, remembers the press
            // position and starts drag tracking. Most buttons only change their look here and act
            // on release.
            if (Input.GetMouseButtonDown(0))
            {
                imeObjekta = " ";
                DisableExit = true;
                mousePocPos = Input.mousePosition;
                if (!bMouseSwipe)
                {
                    bMouseSwipe = true;
                }

                RaycastHit hit;
                // Physics.Raycast only hits 3D colliders, so every button handled below needs a 3D
                // collider to be pressed.
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                {
                    imeObjekta = hit.transform.name;
                    Debug.Log(imeObjekta);

                    // CLOSE acts immediately on press: it closes both side menus and hides itself.
                    if (imeObjekta == "CLOSE")
                    {
                        Debug.Log("CLOSEEEEEEE");
                        ZatvoriLevo();
                        ZatvoriDesno();
                        CloseBTN.SetActive(false);
                    }

                    if (hit.transform.name == "btnBack")
                    {
                        vremeZadrskeZmajMenija = 0f;
                    }

                    // For draggable lists the offset pairs the container with the touch height.
                    // Only its Y is used later, so horizontal finger motion does not move the
                    // list.
                    if (imeObjekta == "MoreGames")
                    {
                        offset = GameObject.Find("MoreGames").transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("MoreGames").transform.parent.position.x, Input.mousePosition.y, GameObject.Find("MoreGames").transform.parent.position.z));
                    }

                    if (imeObjekta == "AboutBack")
                    {
                        offset = GameObject.Find("AboutBack").transform.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("AboutBack").transform.position.x, Input.mousePosition.y, GameObject.Find("AboutBack").transform.position.z));
                    }

                    if (imeObjekta == "Backgrounds")
                    {
                        offset = GameObject.Find("Backgrounds").transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("Backgrounds").transform.parent.position.x, Input.mousePosition.y, GameObject.Find("Backgrounds").transform.parent.position.z));
                    }

                    // Any BackgroundBlockN press drags the whole Backgrounds parent, the same as
                    // pressing the Backgrounds strip.
                    if (imeObjekta.Contains("BackgroundBlock"))
                    {
                        offset = GameObject.Find("Backgrounds").transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(GameObject.Find("Backgrounds").transform.parent.position.x, Input.mousePosition.y, GameObject.Find("Backgrounds").transform.parent.position.z));
                    }

                    // Press feedback darkens the three button parts to 75% grey. The release
                    // handler restores them to white.
                    if (imeObjekta == "FirstPlayButton")
                    {
                        GameObject.Find(imeObjekta).transform.Find("greenDesno").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenCentar").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenLevo").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                    }

                    if (imeObjekta == "NextGame")
                    {
                        GameObject.Find(imeObjekta).transform.Find("greenDesno").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenCentar").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenLevo").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                    }

                    // Acts on press and unlocks the next picture. With a reward video available it
                    // is free and the video is shown. Otherwise it costs 100 coins per picture
                    // number. For example, NazivSlike "4" gives picture 5 for 500 coins; in a
                    // 20-picture category "20" wraps to 1 for 100 coins.
                    if (imeObjekta == "WatchButtonNew")
                    {
                        Debug.Log("Ovdeeeee");
                        Debug.Log("Udjes li ovde watch button new!");
                        string watchTekst1 = "PitalicaVideo/WatchButtonNew/watchvideo1";
                        string watchTekst2 = "PitalicaVideo/WatchButtonNew/watchvideo2";

                        if (adsUnity.IMA_rewardVideo)
                        {
                            Debug.Log("Ovdeeeee");
                            GameObject.Find(watchTekst1).GetComponent<TextMesh>().text = "Watch video";
                            GameObject.Find(watchTekst2).GetComponent<TextMesh>().text = "to unlock the puzzle";
                            // Next picture number is the current one plus one. For example, "4"
                            // gives 5; after the category's last picture comes 1.
                            redniBrojSlike = ParseFast(PlayerPrefs.GetString("NazivSlike", "1")) + 1;
                            if (redniBrojSlike > ClickCategory.kategorijaBrojPuzli) redniBrojSlike = 1;
                            // Moves PitalicaVideo 150 units up, out of view.
                            GameObject.Find("PitalicaVideo").transform.Translate(0f, 150f, 0f);

                            string putanjaDugmeta;
                            // The 20-picture category names its gallery buttons "down/slikaN";
                            // other categories use "down1/slikaNx". The unlock key below follows
                            // the same N or Nx pattern.
                            if (ClickCategory.kategorijaBrojPuzli == 20)
                            {
                                putanjaDugmeta = "down/slika" + redniBrojSlike.ToString();
                            }
                            else
                            {
                                putanjaDugmeta = "down1/slika" + redniBrojSlike.ToString() + "x";
                            }
                            Debug.Log(putanjaDugmeta);

                            if (ClickCategory.kategorijaBrojPuzli == 20)
                            {
                                putanjaOtkljucavanje = "slika" + redniBrojSlike.ToString();
                            }
                            else
                            {
                                putanjaOtkljucavanje = "slika" + redniBrojSlike.ToString() + "x";
                            }

                            // Makes the unlocked picture current and marks it "otkljucan" before
                            // loading the gallery. GalleryScene.Pobeda and
                            // "Preskoci_Interstitial_Home" are set for the gallery scene to read.
                            PlayerPrefs.SetString("NazivSlike", redniBrojSlike.ToString());
                            GalleryScene.Pobeda = true;
                            PlayerPrefs.SetString(putanjaOtkljucavanje, "otkljucan");
                            PlayerPrefs.SetString("Preskoci_Interstitial_Home", "Yes");
                            // Application.LoadLevel completes on the next frame, so the video and
                            // the Android analytics call after it still run in this frame.
                            Application.LoadLevel("GalleryPage");
                            adsUnity.ShowRewardVide0("PuzzleNext");

                            // The Java bridge exists only on device, so the editor skips these
                            // calls.
                            if (!Application.isEditor)
                            {
                                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                {
                                    using (AndroidJavaObject jv = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                    {
                                        jv.Call("callFlurry_single", "PuzzleNextReward");
                                    }
                                }
                            }
                        }
                        else
                        {
                            redniBrojSlike = ParseFast(PlayerPrefs.GetString("NazivSlike", "1")) + 1;
                            if (redniBrojSlike > ClickCategory.kategorijaBrojPuzli) redniBrojSlike = 1;
                            Debug.Log(redniBrojSlike * 100 + "KolkoJeOvoBare");

                            // The balance may reach exactly zero, because the test is
                            // greater-or-equal. With too few coins, nothing is saved and
                            // splashScreen.ErrorFunc on GlavniGameObject is called instead.
                            if (CoinsValue >= redniBrojSlike * 100)
                            {
                                CoinsValue -= redniBrojSlike * 100;
                                // The displayed balance is refreshed when CoinsText exists. The
                                // pref is saved either way.
                                try
                                {
                                    GameObject.Find("CoinsText").GetComponent<TextMesh>().text = CoinsValue.ToString();
                                }
                                catch (System.Exception ex)
                                {
                                    Debug.Log("nema" + ex);
                                }
                                PlayerPrefs.SetInt("Coins", CoinsValue);
                                Debug.Log("Ovdeeeee");
                                Debug.Log("NemaVideo");
                                GameObject.Find("PitalicaVideo").transform.Translate(0f, 150f, 0f);

                                string putanjaDugmeta;
                                if (ClickCategory.kategorijaBrojPuzli == 20)
                                {
                                    putanjaDugmeta = "down/slika" + redniBrojSlike.ToString();
                                }
                                else
                                {
                                    putanjaDugmeta = "down1/slika" + redniBrojSlike.ToString() + "x";
                                }
                                Debug.Log(putanjaDugmeta);

                                if (ClickCategory.kategorijaBrojPuzli == 20)
                                {
                                    putanjaOtkljucavanje = "slika" + redniBrojSlike.ToString();
                                }
                                else
                                {
                                    putanjaOtkljucavanje = "slika" + redniBrojSlike.ToString() + "x";
                                }

                                PlayerPrefs.SetString("NazivSlike", redniBrojSlike.ToString());
                                GalleryScene.Pobeda = true;
                                PlayerPrefs.SetString(putanjaOtkljucavanje, "otkljucan");
                                PlayerPrefs.SetString("Preskoci_Interstitial_Home", "Yes");
                                Application.LoadLevel("GalleryPage");
                            }
                            else
                            {
                                Debug.Log("NemaPareZaCigare");
                                GameObject.Find("GlavniGameObject").GetComponent<splashScreen>().ErrorFunc();
                            }
                        }
                    }

                    // Settings-style buttons show a pressed state by switching both sides to
                    // sprite 40 and flipping the pair. Their release handlers switch back to
                    // sprite 41 with the opposite flip.
                    if (imeObjekta == "HelpOption")
                    {
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").localEulerAngles = new Vector3(0f, 0f, 0f);
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").localEulerAngles = new Vector3(0f, 180f, 0f);
                    }

                    if (imeObjekta == "PrivacyPolicy")
                    {
                        Debug.Log("Usao privacy policy");
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").localEulerAngles = new Vector3(0f, 0f, 0f);
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").localEulerAngles = new Vector3(0f, 180f, 0f);
                    }

                    if (imeObjekta == "ProButtonS")
                    {
                        GameObject.Find(imeObjekta).transform.Find("greenDesno").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenCentar").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenLevo").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                    }

                    if (imeObjekta == "ProVersion" || imeObjekta == "ProVersionS")
                    {
                        GameObject.Find(imeObjekta).transform.Find("greenDesno").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenCentar").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenLevo").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                    }

                    if (imeObjekta == "ProOption")
                    {
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeCentar").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                    }

                    if (imeObjekta == "WatchButton")
                    {
                        GameObject.Find(imeObjekta).transform.Find("greenDesno").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenCentar").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("greenLevo").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                    }

                    // Acts on press: it marks the picture as the phone picture and loads GamePage,
                    // whose Start then takes Postavi.teks.
                    if (hit.transform.name == "AndroidSlika")
                    {
                        SetPhoneImage = true;
                        IMG = Postavi.teks;
                        Application.LoadLevel("GamePage");
                    }

                    // Toggles the reference picture. Hiding it also clears the material texture,
                    // so the next show re-assigns IMG.
                    if (hit.transform.name == "View")
                    {
                        EOpen = !EOpen;
                        if (EOpen)
                        {
                            GameObject.Find("View").transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[0];
                            GameObject.Find("ViewBack").transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[22];
                            pozadina.SetActive(true);
                            pozadina.GetComponent<Renderer>().material.mainTexture = IMG;
                        }
                        else
                        {
                            GameObject.Find("View").transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[1];
                            GameObject.Find("ViewBack").transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[18];
                            pozadina.SetActive(false);
                            pozadina.GetComponent<Renderer>().material.mainTexture = null;
                        }
                        audioSrc.PlaySoundEfect(mEffect, 0);
                    }
                    else if (hit.transform.name == "btnLanguage")
                    {
                        vremeZadrskeZmajMenija = 0f;
                    }

                    // Flips music and saves it through PodesiMuziku, which also refreshes the
                    // image labels.
                    if (hit.transform.name == "btnSoundOnOff")
                    {
                        bSound = !bSound;
                        PodesiMuziku(bSound);
                        vremeZadrskeZmajMenija = 0f;
                        Debug.Log("zvuk");
                    }

                    // Cycles 1 to 5, so 5 goes back to 1. The level is not saved here.
                    if (hit.transform.name == "btnLevel")
                    {
                        iLevel++;
                        if (iLevel > 5)
                        {
                            iLevel = 1;
                        }
                        vremeZadrskeZmajMenija = 0f;
                    }

                    // The language number is taken from the two characters after the first five of
                    // the object name. For example, characters "15" select 15. The name must be at
                    // least seven characters long; characters that are not a number fall back to
                    // language 0.
                    if (hit.transform.tag == "Jezik")
                    {
                        if (!int.TryParse(hit.transform.name.Substring(5, 2), out iIzabraniJezik))
                        {
                            iIzabraniJezik = 0;
                        }
                        PodesiJezik();
                        vremeZadrskeZmajMenija = 0f;
                    }

                    if (imeObjekta.Contains("moreGames"))
                    {
                        GameObject.Find(imeObjekta).transform.Find("moreGamesButton").gameObject.transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[6];
                    }

                    if (hit.transform.name == "Pro")
                    {
                        GameObject.Find("ProPhoto").gameObject.transform.GetComponent<SpriteRenderer>().enabled = true;
                    }

                    // Only "More" has a highlight photo; "MoreD" shares the release action without
                    // one.
                    if (hit.transform.name == "More" || hit.transform.name == "MoreD")
                    {
                        if (hit.transform.name == "More")
                        {
                            GameObject.Find("MorePhoto").gameObject.transform.GetComponent<SpriteRenderer>().enabled = true;
                        }
                    }

                    if (hit.transform.name == "Gallery")
                    {
                        GameObject.Find("Gallery").gameObject.transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[10];
                        GameObject.Find("GalleryPhoto").gameObject.transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[18];
                    }

                    if (hit.transform.name == "settingsButton" || hit.transform.name == "settingsButtonD")
                    {
                        if (hit.transform.name == "settingsButton")
                        {
                            GameObject.Find("SettingsPhoto").gameObject.transform.GetComponent<SpriteRenderer>().enabled = true;
                        }
                    }

                    if (imeObjekta.Contains("unlock-button"))
                    {
                        GameObject.Find(imeObjekta).transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[24];
                    }

                    // HomeOptionEndGame acts on press by loading SplashPage. HomeOption waits for
                    // the release handler.
                    if (imeObjekta == "HomeOption" || imeObjekta == "HomeOptionEndGame")
                    {
                        if (imeObjekta == "HomeOptionEndGame")
                        {
                            Application.LoadLevel("SplashPage");
                        }
                    }

                    // The quit panel opens on press, so it is already up when the release handler
                    // for this button runs.
                    if (imeObjekta == "DugmeZaIzlaz")
                    {
                        Debug.Log("Ovdeeee");
                        OpenQuitPanel();
                        GameObject.Find("DugmeZaIzlaz").gameObject.transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[1];
                    }

                    if (imeObjekta == "aboutButton")
                    {
                        GameObject.Find("aboutButton").gameObject.transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[38];
                    }

                    if (imeObjekta == "NoButton")
                    {
                        GameObject.Find(imeObjekta).transform.Find("SetWall1").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SetWall2").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SetWall1").localEulerAngles = new Vector3(0f, 0f, 0f);
                        GameObject.Find(imeObjekta).transform.Find("SetWall2").localEulerAngles = new Vector3(0f, 180f, 0f);
                    }

                    if (imeObjekta == "yesButton")
                    {
                        GameObject.Find(imeObjekta).transform.Find("SetWall1").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SetWall2").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SetWall1").localEulerAngles = new Vector3(0f, 0f, 0f);
                        GameObject.Find(imeObjekta).transform.Find("SetWall2").localEulerAngles = new Vector3(0f, 180f, 0f);
                    }

                    if (imeObjekta == "btnHelp")
                    {
                        GameObject.Find("btnHelp").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("btnHelp").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[20];
                    }

                    if (imeObjekta == "PlayAgain")
                    {
                        GameObject.Find("Play1").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find("Play2").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find("Play1").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        GameObject.Find("Play2").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                    }

                    if (imeObjekta == "SetWall")
                    {
                        GameObject.Find(imeObjekta).transform.Find("SetWall1").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SetWall2").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        GameObject.Find(imeObjekta).transform.Find("SetWall1").localEulerAngles = new Vector3(0f, 0f, 0f);
                        GameObject.Find(imeObjekta).transform.Find("SetWall2").localEulerAngles = new Vector3(0f, 180f, 0f);
                    }

                    if (imeObjekta == "btnShare" || imeObjekta == "Share")
                    {
                        if (imeObjekta == "Share")
                        {
                            GameObject.Find(imeObjekta).transform.Find("blueDesno").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                            GameObject.Find(imeObjekta).transform.Find("blueCentar").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                            GameObject.Find(imeObjekta).transform.Find("blueLevo").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        }
                    }

                    if (imeObjekta == "btnShare1" || imeObjekta == "Share1")
                    {
                        if (imeObjekta == "Share1")
                        {
                            GameObject.Find(imeObjekta).transform.Find("Desno").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                            GameObject.Find(imeObjekta).transform.Find("Levo").GetComponent<SpriteRenderer>().color = new Color(0.75f, 0.75f, 0.75f, 1f);
                        }
                    }
                }
            }
            // Drag phase. It runs every frame between press and release, and only on GamePage.
            if (bMouseSwipe && scene == "GamePage")
            {

                mouseZavPos = Input.mousePosition;

                // A move of at least 2 pixels from the press point counts as a drag. The
                // MoreGamesContainer Y is applied only inside (1.1, 2.5); out-of-range frames are
                // skipped, so the list stops at its last in-range height.
                if (imeObjekta == "MoreGames" && Mathf.Abs(mousePocPos.y - mouseZavPos.y) >= 2f)
                {

                    Vector3 mouseDrag = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
                    if (mouseDrag.y < 2.5f && mouseDrag.y > 1.1f)
                    {
                        GameObject.Find("MoreGamesContainer").transform.position = new Vector3(GameObject.Find("MoreGamesContainer").transform.position.x, mouseDrag.y, GameObject.Find("MoreGamesContainer").transform.position.z);
                    }
                }
                // BackgroundGamesContainer follows the finger while the new Y is between 140 and
                // 1420.
                if (imeObjekta == "Backgrounds" || imeObjekta.Contains("BackgroundBlock") && Mathf.Abs(mousePocPos.y - mouseZavPos.y) >= 2f)
                {
                    Vector3 mouseDrag = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
                    if (mouseDrag.y < 1420 && mouseDrag.y > 140)
                    {
                        GameObject.Find("BackgroundGamesContainer").transform.position = new Vector3(GameObject.Find("BackgroundGamesContainer").transform.position.x, mouseDrag.y, GameObject.Find("BackgroundGamesContainer").transform.position.z);
                    }
                }

                // AboutBack follows the finger between -8.1 and 8.5. Inside that range, moving
                // down turns AboutScroll to 270 degrees and moving up turns it to 90, changing it
                // only when it is on the other side of 180. Beyond the range, the two directions
                // are mapped the other way round.
                if (imeObjekta == "AboutBack" && Mathf.Abs(mousePocPos.y - mouseZavPos.y) >= 2f)
                {

                    Vector3 mouseDrag = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;

                    if (mouseDrag.y >= -8.1f && mouseDrag.y < 8.5f)
                    {
                        GameObject.Find("AboutBack").transform.position = new Vector3(GameObject.Find("AboutBack").transform.position.x, mouseDrag.y, GameObject.Find("AboutBack").transform.position.z);
                        mouseDrag.y = GameObject.Find("AboutBack").transform.position.y;

                        if (staraVrednost > mouseDrag.y)
                        {

                            if (GameObject.Find("AboutScroll").transform.eulerAngles.z < 180f)
                            {
                                GameObject.Find("AboutScroll").transform.eulerAngles = new Vector3(0f, 0f, 270f);
                            }

                        }
                        else if (staraVrednost < mouseDrag.y)
                        {
                            if (GameObject.Find("AboutScroll").transform.eulerAngles.z > 180f)
                            {
                                GameObject.Find("AboutScroll").transform.eulerAngles = new Vector3(0f, 0f, 90f);
                            }
                        }
                    }
                    else if (staraVrednost > mouseDrag.y)
                    {
                        if (GameObject.Find("AboutScroll").transform.eulerAngles.z > 180f)
                        {
                            GameObject.Find("AboutScroll").transform.eulerAngles = new Vector3(0f, 0f, 90f);
                        }

                    }
                    else if (staraVrednost < mouseDrag.y)
                    {
                        if (GameObject.Find("AboutScroll").transform.eulerAngles.z < 180f)
                        {
                            GameObject.Find("AboutScroll").transform.eulerAngles = new Vector3(0f, 0f, 270f);
                        }

                    }

                    // Remembers the Y just used, either the moved position or the out-of-range
                    // drag value, for the next frame's direction test.
                    staraVrednost = mouseDrag.y;

                }
            }
            // Timer rule: it counts up while under 7 seconds, then jumps to 20 and stays there.
            // For example, a tap on btnLevel resets it to 0, and about 7 seconds later it reads
            // 20.
            if (vremeZadrskeZmajMenija < 7f)
            {
                vremeZadrskeZmajMenija += Time.deltaTime;
            }
            else if (vremeZadrskeZmajMenija < 16f)
            {
                vremeZadrskeZmajMenija = 20f;
            }

            // Release phase. A release handler performs its action only when the release ray hits
            // the same name as the press, so sliding off a button cancels it. Look resets run
            // whether or not the names match.
            if (Input.GetMouseButtonUp(0))
            {
                mouseZavPos = Input.mousePosition;
                bMouseSwipe = false;
                // ExitButtonRest is stopped and restarted by name, so rapid taps extend a single
                // 0.25 second window instead of stacking several.
                StopCoroutine("ExitButtonRest");
                StartCoroutine("ExitButtonRest", 0.25f);

                RaycastHit hitProvera;
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitProvera))
                {
                    imeObjektaProvera = hitProvera.transform.name;
                }

                // Toggles the left menu. Opening slides OptionMenuEdges 2.2 units right, turns
                // PlaytCutsOptions over and shows CloseBTN with the overlay. Closing reverses
                // this, keeps CloseBTN visible if the right menu is still open, and drops the
                // overlay only when no panel is stacked and the right menu is closed.
                if (imeObjekta == "EdgeSettingsOptions")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    if (imeObjekta == imeObjektaProvera)
                    {
                        edgeIsOpen = !edgeIsOpen;
                        if (edgeIsOpen)
                        {
                            CloseBTN.SetActive(true);
                            EnableDisableTrans(true);
                            GameObject.Find("OptionMenuEdges").transform.Translate(2.2f, 0f, 0f);
                            GameObject.Find("PlaytCutsOptions").transform.eulerAngles = new Vector3(180f, 0f, 180f);
                        }
                        else
                        {
                            if (optionIsOpen)
                            {
                                CloseBTN.SetActive(true);
                            }
                            else
                            {
                                CloseBTN.SetActive(false);
                            }
                            if (stack.Count <= 0 && !optionIsOpen)
                            {
                                EnableDisableTrans(false);
                            }
                            GameObject.Find("OptionMenuEdges").transform.Translate(-2.2f, 0f, 0f);
                            GameObject.Find("PlaytCutsOptions").transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        }
                    }
                }

                if (imeObjekta == "DugmeZaIzlaz")
                {
                    GameObject.Find("DugmeZaIzlaz").GetComponent<SpriteRenderer>().sprite = sprajtovi[1];
                    Debug.Log("Menja li ovde sprajt");
                }

                // Same toggle for the right menu with a 2.3 unit slide. The roles of optionIsOpen
                // and edgeIsOpen are swapped compared with the left menu.
                if (imeObjekta == "settingsChooseOptions")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    if (imeObjekta == imeObjektaProvera)
                    {
                        optionIsOpen = !optionIsOpen;
                        if (optionIsOpen)
                        {
                            CloseBTN.SetActive(true);
                            EnableDisableTrans(true);
                            GameObject.Find("SettingsContainerOptions").transform.Translate(2.3f, 0f, 0f);
                        }
                        else
                        {
                            if (edgeIsOpen)
                            {
                                CloseBTN.SetActive(true);
                            }
                            else
                            {
                                CloseBTN.SetActive(false);
                            }
                            if (stack.Count <= 0 && !edgeIsOpen)
                            {
                                EnableDisableTrans(false);
                            }
                            GameObject.Find("SettingsContainerOptions").transform.Translate(-2.3f, 0f, 0f);
                        }
                    }
                }

                // Both scenes open or close settings through SettingsAnim. The highlight photo is
                // hidden on release even when the action was cancelled.
                if (imeObjekta == "settingsButton" || imeObjekta == "settingsButtonD")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        if (scene == "GamePage")
                        {
                            SettingsAnim();
                        }
                        else
                        {
                            SettingsAnim();
                            Debug.Log("Setting na GalleryPage");
                        }
                    }
                    if (imeObjekta == "settingsButton")
                    {
                        GameObject.Find("SettingsPhoto").gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
                    }
                }

                // Opens the exit dialog unless it is already open, with the restart prompt
                // (localized node 22 plus "?") and GamePage as its target. It then pushes
                // "restart", sets SetOption to Reset and clears izlaz, so yes reloads instead of
                // quitting. NoButton and RunExitButton recognise the prompt by this exact text.
                if (imeObjekta == "RestartOption")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        if (!exitTime)
                        {
                            ExitSetUp(true);
                            ChangeScene = "GamePage";
                            GameObject.Find("ExitText").GetComponent<TextMesh>().text = Lokalizacija.xmlHolder.ChildNodes[22].InnerText.Replace("\\n", " ") + "?";
                        }
                        izlaz = false;
                        stack.Push("restart");
                        SetOption = MenuOptions.Reset;
                        audioSrc.PlaySoundEfect(mEffect, 0);
                    }
                    if (scene == "GamePage")
                    {
                        GameObject.Find("EndObjectBack").GetComponent<MeshCollider>().enabled = true;
                    }
                }

                // A tap, meaning less than 2 pixels of movement, on BackgroundBlockN.
                // Renderer.isVisible is true when any camera renders the object, so a rendered
                // "Kupi" child sends the player to the gallery to buy. Otherwise N, the text after
                // the 15 characters of "BackgroundBlock", selects the background. For example,
                // "BackgroundBlock3" checks checkBackNum3, clears checkBackNum1 to 10 otherwise,
                // and loads "Pozadine/3".
                if (imeObjekta.Contains("BackgroundBlock") && Math.Abs(mousePocPos.y - mouseZavPos.y) < 2d)
                {
                    if (GameObject.Find(imeObjekta).transform.Find("Kupi").transform.GetComponent<Renderer>().isVisible)
                    {
                        GalleryScene.Kupi = true;
                        Application.LoadLevel("GalleryPage");
                    }
                    else
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        // int.Parse throws if the text after the first 15 characters is not a
                        // number.
                        int brojBloka = int.Parse(imeObjekta.Remove(0, 15));
                        for (int i = 1; i <= 10; i++)
                        {
                            if (brojBloka == i)
                            {
                                Debug.Log(brojBloka);
                                GameObject.Find("checkBackNum" + i).GetComponent<SpriteRenderer>().enabled = true;
                                GameObject.Find("checkBackNum" + i).transform.Find("backCheck").GetComponent<SpriteRenderer>().enabled = true;
                            }
                            else
                            {
                                GameObject.Find("checkBackNum" + i).GetComponent<SpriteRenderer>().enabled = false;
                                GameObject.Find("checkBackNum" + i).transform.Find("backCheck").GetComponent<SpriteRenderer>().enabled = false;
                            }
                        }
                        int brojPozadine = int.Parse(GameObject.Find(imeObjekta).name.Remove(0, 15));
                        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!brojteksture" + brojPozadine);
                        Debug.Log("broj pozadine: " + brojPozadine);
                        GameObject.Find("pozadina1").GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Pozadine/" + brojPozadine.ToString());
                    }
                }

                // The left menu closes and the LED goes off on every release of btnHelp.
                // Puzzle.SetHelp runs only for a matching release.
                if (imeObjekta == "btnHelp")
                {
                    ZatvoriLevo();
                    CloseBTN.SetActive(false);
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().SetHelp();
                    }
                    GameObject.Find("btnHelp").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("btnHelp").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[49];
                }

                // A picture counts as locked when its gallery object has children and its "Kupi"
                // sprite is enabled; in that case the name is handed to GalleryScene and ProCall
                // is invoked. An unlocked picture clears the animation flags, stores "LoadGame" as
                // "No" and opens GamePage.
                if (imeObjekta == "FirstPlayButton")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        if (GameObject.Find("slika" + PlayerPrefs.GetString("NazivSlike", "1")).transform.childCount > 0 && GameObject.Find("slika" + PlayerPrefs.GetString("NazivSlike", "1")).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled)
                        {
                            GameObject.Find("Main Camera").GetComponent<GalleryScene>().imeSlikeOtkljucane = "slika" + PlayerPrefs.GetString("NazivSlike", "1");
                            Debug.Log("slika" + PlayerPrefs.GetString("NazivSlike", "1"));
                            ProCall();
                        }
                        else
                        {
                            AnimationSettings.pocniAnimacijuNaDole = false;
                            AnimationSettings.pocniAnimacijuNaGore = false;
                            AnimationSettings.pocniAnimacijuNaDoleObrnuto = false;
                            introScene = true;
                            PlayerPrefs.SetString("LoadGame", "No");
                            Application.LoadLevel("GamePage");
                        }
                    }
                    GameObject.Find(imeObjekta).transform.Find("greenDesno").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    GameObject.Find(imeObjekta).transform.Find("greenCentar").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    GameObject.Find(imeObjekta).transform.Find("greenLevo").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }

                // Writes the wallpaper through the Wallpaper coroutine and restores the button's
                // released look.
                if (imeObjekta == "btnWallpaper" || imeObjekta == "SetWall")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        Debug.Log("Wallpapaer");
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        StartCoroutine(Wallpaper());
                    }
                    GameObject.Find(imeObjekta).transform.Find("SetWall1").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SetWall2").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SetWall1").localEulerAngles = new Vector3(0f, 180f, 0f);
                    GameObject.Find(imeObjekta).transform.Find("SetWall2").localEulerAngles = new Vector3(0f, 0f, 0f);
                }

                // HomeOption opens the exit dialog with the home prompt (localized node 21 plus
                // "?") and SplashPage as its target, pushes "home" and clears izlaz.
                // HomeOptionEndGame goes straight to GalleryPage.
                if (imeObjekta == "HomeOption" || imeObjekta == "HomeOptionEndGame")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        Debug.Log("OVDEEE");
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        if (imeObjekta == "HomeOption")
                        {
                            if (!exitTime)
                            {
                                ExitSetUp(true);
                                ChangeScene = "SplashPage";
                                GameObject.Find("ExitText").GetComponent<TextMesh>().text = Lokalizacija.xmlHolder.ChildNodes[21].InnerText.Replace("\\n", " ") + "?";
                            }
                            izlaz = false;
                            stack.Push("home");
                            SetOption = MenuOptions.Home;
                        }
                        if (imeObjekta == "HomeOptionEndGame")
                        {
                            Application.LoadLevel("GalleryPage");
                        }
                    }
                    if (scene == "GamePage")
                    {
                        GameObject.Find("EndObjectBack").GetComponent<MeshCollider>().enabled = true;
                    }
                    if (imeObjekta == "HomeOptionEndGame")
                    {
                        GameObject.Find("Home1").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                        GameObject.Find("Home2").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                        GameObject.Find("Home1").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                        GameObject.Find("Home2").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                    }
                }

                if (imeObjekta == "ShareOption")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                }

                if (imeObjekta == "facebook")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                }

                if (imeObjekta == "googlePlay")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    // The store key is re-read from the pref; the badge sprite is not changed
                    // here.
                    market = PlayerPrefs.GetString("market", "googleplay");
                }

                if (imeObjekta == "googlePlus")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    Application.OpenURL("https://social.example/posts");
                }

                if (imeObjekta == "rate")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    // Opens the link held in SelectCategory.rate_link_static.
                    Application.OpenURL(SelectCategory.rate_link_static);
                }

                if (imeObjekta == "wizards")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                }

                if (imeObjekta == "btnShare" || imeObjekta == "Share")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                    }
                    GameObject.Find(imeObjekta).transform.Find("blueDesno").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    GameObject.Find(imeObjekta).transform.Find("blueCentar").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    GameObject.Find(imeObjekta).transform.Find("blueLevo").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }

                // Clears the phone flag before sharing, so Share reads the category resource named
                // by NazivSlike.
                if (imeObjekta == "btnShare1" || imeObjekta == "Share1")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        if (SetPhoneImage)
                        {
                            SetPhoneImage = false;
                        }
                        StartCoroutine(Share());
                    }
                    GameObject.Find(imeObjekta).transform.Find("Desno").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    GameObject.Find(imeObjekta).transform.Find("Levo").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }

                // Moves to the next picture. For the 20-picture category the number wraps, so "20"
                // gives 1 and key "slika1". A missing pref counts as locked because of the
                // "zakljucan" default.
                if (imeObjekta == "NextGame")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        Debug.Log("Ovdeee!Next");
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        string trenutnaSlika = PlayerPrefs.GetString("NazivSlike", "1");
                        int sledecaSlika = int.Parse(trenutnaSlika) + 1;
                        Debug.Log("slika" + sledecaSlika.ToString());

                        if (ClickCategory.kategorijaBrojPuzli == 20)
                        {
                            if (sledecaSlika > 20)
                            {
                                sledecaSlika = 1;
                            }
                            proveraOtkljucanaSlika = "slika" + sledecaSlika.ToString();
                        }
                        else if (ClickCategory.kategorijaBrojPuzli == 102)
                        {
                            proveraOtkljucanaSlika = "slika" + sledecaSlika.ToString();
                            if (sledecaSlika > 102)
                            {
                                sledecaSlika = 1;
                            }
                        }

                        Debug.Log("Provera za sliku broj " + proveraOtkljucanaSlika + " " + PlayerPrefs.GetString(proveraOtkljucanaSlika, "zakljucan"));

                        // Three outcomes. A locked picture with nextZakljucan already set opens
                        // the unlock panel. A locked picture otherwise first sets nextZakljucan
                        // and then opens it. An unlocked picture becomes current, "Continue" is
                        // saved as "N_category" (for example "5_2"), and the gallery loads.
                        if (GalleryScene.nextZakljucan && PlayerPrefs.GetString(proveraOtkljucanaSlika, "zakljucan") == "zakljucan")
                        {
                            Debug.Log("PrviZakljucan");
                            PitalicaVideo1();
                        }
                        else if (PlayerPrefs.GetString(proveraOtkljucanaSlika, "zakljucan") == "zakljucan")
                        {
                            Debug.Log("DrugiZakljucan");
                            Debug.Log("Zakljucan log usao! i sledeci treba da je zakljucan");
                            GalleryScene.nextZakljucan = true;
                            PitalicaVideo1();
                        }
                        else
                        {
                            Debug.Log("TreeciOtkljucan");
                            PlayerPrefs.SetString("NazivSlike", sledecaSlika.ToString());
                            GalleryScene.Pobeda = true;
                            PlayerPrefs.SetString("Continue", sledecaSlika.ToString() + "_" + ClickCategory.num_category);
                            PlayerPrefs.SetString("Preskoci_Interstitial_Home", "Yes");
                            Application.LoadLevel("GalleryPage");
                        }
                    }
                    GameObject.Find(imeObjekta).transform.Find("greenDesno").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    GameObject.Find(imeObjekta).transform.Find("greenCentar").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    GameObject.Find(imeObjekta).transform.Find("greenLevo").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                }

                // Only the 102-picture category re-decodes IMG here. Other categories, when not
                // using a phone picture, take the shown gallery sprite's name as the current
                // picture, so those sprite names must be picture numbers. GamePage then reloads.
                if (imeObjekta == "PlayAgain")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        string nazivSlike = PlayerPrefs.GetString("NazivSlike", "1");
                        if (ClickCategory.kategorijaBrojPuzli == 102)
                        {
                            if (!SetPhoneImage)
                            {
                                Debug.Log("Slika iz igre");
                                IMG = new Texture2D(2, 2);
                                ImageConversion.LoadImage(IMG, Resources.Load<TextAsset>(SelectCategory.nameCategoryResources + nazivSlike).bytes);
                            }
                            else
                            {
                                Debug.Log("Slika iz telefona");
                                IMG = Postavi.teks;
                            }
                        }
                        else if (!SetPhoneImage)
                        {
                            Sprite izabranaSlika = GameObject.Find("GallerySetPhoto").GetComponent<SpriteRenderer>().sprite;
                            Debug.Log(izabranaSlika.name);
                            PlayerPrefs.SetString("NazivSlike", izabranaSlika.name);
                        }
                        Application.LoadLevel("GamePage");
                    }
                    GameObject.Find("Play1").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find("Play2").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find("Play1").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                    GameObject.Find("Play2").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                }

                // Any name containing "slice" is parsed after its first five characters and saved
                // as the level. For example, "slice4" stores 4 in "PuzzleLEvel"; a name with other
                // text after "slice" makes int.Parse throw.
                if (imeObjekta.Contains("slice"))
                {
                    int brojKomada = int.Parse(imeObjekta.Remove(0, 5));
                    Debug.Log(brojKomada);
                    PlayerPrefs.SetInt("PuzzleLEvel", brojKomada);
                    Debug.Log("Slice");
                    audioSrc.PlaySoundEfect(mEffect, 0);
                }

                if (imeObjekta.Contains("unlock-button"))
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                    }
                    GameObject.Find(imeObjekta).transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[25];
                }

                // A tap, meaning less than 2 pixels of movement, on any object whose name contains
                // "level" opens the large photo through LevelCall.
                if (imeObjekta.Contains("level") && Mathf.Abs(mousePocPos.y - mouseZavPos.y) < 2f)
                {
                    LevelCall(imeObjekta);
                    Debug.Log("Ovde ne radi!");
                    audioSrc.PlaySoundEfect(mEffect, 0);
                }

                // Reverses LevelCall's 25 unit slide and removes the "photo" entry it pushed.
                if (imeObjekta == "ClosePhotoGallery")
                {
                    EnableDisableTrans(false);
                    GalleryPhotoObj.transform.Translate(-25f, 0f, 0f);
                    stack.Pop();
                }

                if (imeObjekta == "HelpOption")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        PuzzleHelp();
                    }
                    GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").localEulerAngles = new Vector3(0f, 180f, 0f);
                    GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").localEulerAngles = new Vector3(0f, 0f, 0f);
                }

                if (imeObjekta == "PrivacyPolicy")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        Debug.Log("PP!");
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        Application.OpenURL("https://privacy.example/policy/");
                    }
                    GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").localEulerAngles = new Vector3(0f, 180f, 0f);
                    GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").localEulerAngles = new Vector3(0f, 0f, 0f);
                }

                // Cycles backgrounds 1 to 8, so 8 goes back to 1. Settings colliders are disabled
                // for 0.2 seconds to absorb a double tap.
                if (imeObjekta == imeObjektaProvera && imeObjekta == "BackgroundOption")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    StartCoroutine(SettingsColliders(0.2f));
                    brojTeksture = brojTeksture + 1;
                    if (brojTeksture > 8)
                    {
                        brojTeksture = 1;
                    }
                    Debug.Log("broj pozadine: " + brojTeksture);
                    GameObject.Find("pozadina1").GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Pozadine/" + brojTeksture.ToString());
                }

                // Toggles About. Opening slides aboutContainer 100 units down and pushes its name.
                // Closing pops one entry, slides it back up, and returns SetOption to Empty when
                // the stack is then empty, or to Settings otherwise.
                if (imeObjekta == "AboutOption")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    StartCoroutine(SettingsColliders(0.2f));
                    if (SetOption == MenuOptions.About)
                    {
                        if (stack.Count > 0)
                        {
                            stack.Pop();
                        }
                        aboutContainer.transform.Translate(0f, 100f, 0f);
                        if (stack.Count == 0)
                        {
                            SetOption = MenuOptions.Empty;
                        }
                        else
                        {
                            SetOption = MenuOptions.Settings;
                        }
                    }
                    else
                    {
                        SetOption = MenuOptions.About;
                        aboutContainer.transform.Translate(0f, -100f, 0f);
                        stack.Push(aboutContainer.transform.name);
                    }
                }

                // Toggles the jukebox panel by 40 units on GalleryPage or 20000 elsewhere.
                // vratiStranice and RunExitButton undo it with the same offsets, so all three must
                // change together.
                if (imeObjekta == "JukeBoxOption")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    StartCoroutine(SettingsColliders(0.2f));
                    if (SetOption == MenuOptions.JukeBox)
                    {
                        stack.Pop();
                        if (scene == "GalleryPage")
                        {
                            JukeObj.transform.Translate(0f, 40f, 0f);
                        }
                        else
                        {
                            JukeObj.transform.Translate(0f, 20000f, 0f);
                        }
                        SetOption = MenuOptions.Settings;
                    }
                    else
                    {
                        SetOption = MenuOptions.JukeBox;
                        if (scene == "GalleryPage")
                        {
                            JukeObj.transform.Translate(0f, -40f, 0f);
                        }
                        else
                        {
                            JukeObj.transform.Translate(0f, -20000f, 0f);
                        }
                        stack.Push(JukeObj.transform.name);
                    }
                }

                // Same toggle for the cut panel, with 35 units on GalleryPage and 10000 elsewhere.
                if (imeObjekta == "CutOption")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    StartCoroutine(SettingsColliders(0.2f));
                    if (SetOption == MenuOptions.Cut)
                    {
                        stack.Pop();
                        if (scene == "GalleryPage")
                        {
                            CutObj.transform.Translate(0f, 35f, 0f);
                        }
                        else
                        {
                            CutObj.transform.Translate(0f, 10000f, 0f);
                        }
                        SetOption = MenuOptions.Settings;
                    }
                    else
                    {
                        SetOption = MenuOptions.Cut;
                        if (scene == "GalleryPage")
                        {
                            CutObj.transform.Translate(0f, -35f, 0f);
                        }
                        else
                        {
                            CutObj.transform.Translate(0f, -10000f, 0f);
                        }
                        stack.Push(CutObj.transform.name);
                    }
                }

                // Same toggle for the mode panel, with 30 units on GalleryPage and 5000 elsewhere.
                if (imeObjekta == "ModeOption")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    StartCoroutine(SettingsColliders(0.2f));
                    if (SetOption == MenuOptions.Mode)
                    {
                        stack.Pop();
                        if (scene == "GalleryPage")
                        {
                            ModeObj.transform.Translate(0f, 30f, 0f);
                        }
                        else
                        {
                            ModeObj.transform.Translate(0f, 5000f, 0f);
                        }
                        SetOption = MenuOptions.Settings;
                    }
                    else
                    {
                        SetOption = MenuOptions.Mode;
                        if (scene == "GalleryPage")
                        {
                            ModeObj.transform.Translate(0f, -30f, 0f);
                        }
                        else
                        {
                            ModeObj.transform.Translate(0f, -5000f, 0f);
                        }
                        stack.Push(ModeObj.transform.name);
                    }
                }

                // Stores the piece style in "Mode" ("oble" or "ravne") and lets Setlook swap the
                // mask to the matching set.
                if (imeObjekta.Contains("Oble") && imeObjekta == imeObjektaProvera)
                {
                    PlayerPrefs.SetString("Mode", "oble");
                    Debug.Log(PlayerPrefs.GetString("Mode", "oble"));
                    Setlook();
                    audioSrc.PlaySoundEfect(mEffect, 0);
                }

                if (imeObjekta.Contains("Ravne") && imeObjekta == imeObjektaProvera)
                {
                    PlayerPrefs.SetString("Mode", "ravne");
                    Debug.Log(PlayerPrefs.GetString("Mode", "oble"));
                    Setlook();
                    audioSrc.PlaySoundEfect(mEffect, 0);
                }

                // Hides the Pro-with-video container by 100 units, matching the back-key path in
                // ExitBackOption.
                if (imeObjekta == "dialogZatvoriS" && imeObjekta == imeObjektaProvera)
                {
                    ProVideo = false;
                    GameObject.Find("ProContainerSaVideoOpcijom").transform.Translate(0f, 100f, 0f);
                }

                // (0, 150, 0) is the parked position of the unlock panel that ExitBackOption also
                // uses.
                if (imeObjekta == "dialogZatvoriPV")
                {
                    GameObject.Find("PitalicaVideo").transform.position = new Vector3(0f, 150f, 0f);
                }

                if (imeObjekta == "dialogZatvoriPV1")
                {
                    GameObject.Find("PitalicaVideo").transform.position = new Vector3(0f, 150f, 0f);
                }

                // Despite the names, these buttons share the picture. The 20-picture category
                // shares the resource picture as PNG; others re-encode IMG to PNG.
                if (imeObjekta == "Pro" || imeObjekta == "dialogZatvori" || imeObjekta == "ProOption")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        if (SetPhoneImage)
                        {
                            SetPhoneImage = false;
                        }
                        if (ClickCategory.kategorijaBrojPuzli == 20)
                        {
                            StartCoroutine(Share());
                        }
                        else
                        {
                            StartCoroutine(Share_x());
                        }
                    }
                    if (imeObjekta == "ProOption")
                    {
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeCentar").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                        GameObject.Find(imeObjekta).transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    }
                    else
                    {
                        GameObject.Find("ProPhoto").gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
                    }
                }

                // The phone flag is cleared before the gallery toggles, so gallery pictures come
                // from resources.
                if (imeObjekta == "Gallery")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    if (SetPhoneImage)
                    {
                        SetPhoneImage = false;
                    }
                    GalleryCall();
                    GameObject.Find("Gallery").gameObject.transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[11];
                    GameObject.Find("GalleryPhoto").gameObject.transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[19];
                }

                // Store key values lead to the same developer page, so the key changes nothing
                // here.
                if (imeObjekta == "More" || imeObjekta == "MoreD")
                {
                    if (imeObjekta == "More")
                    {
                        GameObject.Find("MorePhoto").gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
                    }
                    if (imeObjekta == imeObjektaProvera)
                    {
                        market = PlayerPrefs.GetString("market", "googleplay");
                    }
                    switch (market)
                    {
                        case "googleplay":
                            Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
                            break;
                        default:
                            Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
                            break;
                    }
                }

                // Closes the gallery: removes its stack entry, slides GLContainer 10 units up and
                // parks the large photo at x -25.33, as GalleryCall does.
                if (imeObjekta == "CloseGallery")
                {
                    if (stack.Count > 0)
                    {
                        stack.Pop();
                    }
                    SetOption = MenuOptions.Empty;
                    GalObj.transform.Translate(0f, 10f, 0f);
                    GalleryPhotoObj.transform.position = new Vector3(-25.33f, GalleryPhotoObj.transform.position.y, GalleryPhotoObj.transform.position.z);
                    EnableDisableTrans(false);
                }

                if (imeObjekta == "CloseMoreGames")
                {
                    SetOption = MenuOptions.Empty;
                    MoreObj.transform.Translate(0f, 20f, 0f);
                }

                // Unlocks the current picture, not the next one. With a video available it is
                // free; otherwise it costs 100 coins per picture number, so NazivSlike "3" costs
                // 300. In both cases, "slikaN" is marked "otkljucan" and the "Kupi" overlay under
                // "down/slikaN" is hidden.
                if (imeObjekta == "WatchButton")
                {
                    if (imeObjekta == imeObjektaProvera && adsUnity.IMA_rewardVideo)
                    {
                        GameObject.Find("PitalicaVideo/WatchButton/watchvideo1").GetComponent<TextMesh>().text = "Watch video";
                        GameObject.Find("PitalicaVideo/Dialog/PremiumName").GetComponent<TextMesh>().text = "Unlock for free";
                        redniBrojSlike = ParseFast(PlayerPrefs.GetString("NazivSlike", "1"));
                        GameObject.Find("PitalicaVideo").transform.Translate(0f, 150f, 0f);
                        string putanjaDugmeta = "down/slika" + redniBrojSlike.ToString();
                        string imeSlike = "slika" + redniBrojSlike.ToString();
                        Debug.Log(imeSlike + "KojaPutanja");
                        PlayerPrefs.SetString(imeSlike, "otkljucan");
                        GameObject.Find(putanjaDugmeta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled = false;
                        adsUnity.ShowRewardVide0("PuzzleNext");

                        if (!Application.isEditor)
                        {
                            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (AndroidJavaObject jv = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    jv.Call("callFlurry_single", "PuzzleNextReward");
                                }
                            }
                        }
                    }
                    else
                    {
                        redniBrojSlike = ParseFast(PlayerPrefs.GetString("NazivSlike", "1"));
                        if (CoinsValue >= redniBrojSlike * 100)
                        {
                            CoinsValue -= redniBrojSlike * 100;
                            GameObject.Find("CoinsText").GetComponent<TextMesh>().text = CoinsValue.ToString();
                            PlayerPrefs.SetInt("Coins", CoinsValue);
                            GameObject.Find("PitalicaVideo").transform.Translate(0f, 150f, 0f);
                            string putanjaDugmeta = "down/slika" + redniBrojSlike.ToString();
                            string imeSlike = "slika" + redniBrojSlike.ToString();
                            Debug.Log(imeSlike + "KojaPutanja");
                            PlayerPrefs.SetString(imeSlike, "otkljucan");
                            GameObject.Find(putanjaDugmeta).transform.Find("Kupi").GetComponent<SpriteRenderer>().enabled = false;
                        }
                        else
                        {
                            Debug.Log("NEMAPAREEEEEEEEEEEEEEEEEEEEEEEE");
                            GameObject.Find("GlavniGameObject").GetComponent<splashScreen>().ErrorFunc();
                        }
                    }
                }

                // "PlayMusic" is 9 characters, so "PlayMusic3" refers to SongData3. A rendered
                // "NijeKupljeno" child means the song is locked, which sends GamePage players to
                // the gallery to buy. Otherwise the song number minus one, here 2, is played and
                // saved as the zero-based "SongNum".
                if (imeObjekta.Contains("PlayMusic"))
                {
                    if (GameObject.Find("SongData" + int.Parse(imeObjekta.Remove(0, 9))).transform.Find("NijeKupljeno").GetComponent<Renderer>().isVisible)
                    {
                        if (scene == "GamePage")
                        {
                            Application.LoadLevel("GalleryPage");
                            GalleryScene.Kupi = true;
                        }
                        else
                        {
                            Debug.Log("Poziv za pro");
                        }
                    }
                    else
                    {
                        Debug.Log(int.Parse(imeObjekta.Remove(0, 9)));
                        audioSrc.SetNewSong(int.Parse(imeObjekta.Remove(0, 9)) - 1);
                        PlayerPrefs.SetInt("SongNum", int.Parse(imeObjekta.Remove(0, 9)) - 1);
                    }
                }

                if (imeObjekta == "MusicEffect")
                {
                    // A mismatched release returns from Update, which also skips every later
                    // release handler and the back-key check for this frame.
                    if (imeObjekta != imeObjektaProvera)
                    {
                        return;
                    }
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    // The saved pref, not bSound, decides the current state, so the toggle follows
                    // what was last stored.
                    if (PlayerPrefs.GetString("Sound", "OFF") == "ON")
                    {
                        audioSrc.PlayBackGroundMusic(false);
                        PlayerPrefs.SetString("Sound", "OFF");
                        musicSpr.transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        musicSpr.transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        musicSpr.transform.Find("musicIcon").GetComponent<SpriteRenderer>().sprite = sprajtovi[5];
                        bSound = false;
                        musicSpr.transform.Find("SettingDugmeLevo").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        musicSpr.transform.Find("SettingDugmeDesno").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                    }
                    else
                    {
                        audioSrc.PlayBackGroundMusic(true);
                        PlayerPrefs.SetString("Sound", "ON");
                        musicSpr.transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                        musicSpr.transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                        musicSpr.transform.Find("musicIcon").GetComponent<SpriteRenderer>().sprite = sprajtovi[4];
                        bSound = true;
                        musicSpr.transform.Find("SettingDugmeLevo").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                        musicSpr.transform.Find("SettingDugmeDesno").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                    }
                }

                if (imeObjekta == "SoundEffect")
                {
                    // Like MusicEffect, a mismatch ends this frame's Update early.
                    if (imeObjekta != imeObjektaProvera)
                    {
                        return;
                    }
                    if (PlayerPrefs.GetString("Effect", "ON") == "ON")
                    {
                        PlayerPrefs.SetString("Effect", "OFF");
                        soundSpr.transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        soundSpr.transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];
                        soundSpr.transform.Find("soundicon").GetComponent<SpriteRenderer>().sprite = sprajtovi[3];
                        mEffect = false;
                        soundSpr.transform.Find("SettingDugmeLevo").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                        soundSpr.transform.Find("SettingDugmeDesno").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                    }
                    else
                    {
                        PlayerPrefs.SetString("Effect", "ON");
                        soundSpr.transform.Find("SettingDugmeLevo").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                        soundSpr.transform.Find("SettingDugmeDesno").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                        soundSpr.transform.Find("soundicon").GetComponent<SpriteRenderer>().sprite = sprajtovi[2];
                        mEffect = true;
                        // The click plays only when effects are being turned on; turning them off
                        // is silent.
                        audioSrc.PlaySoundEfect(true, 0);
                        soundSpr.transform.Find("SettingDugmeLevo").transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                        soundSpr.transform.Find("SettingDugmeDesno").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                    }
                }

                // Shows an interstitial, then either quits (on GalleryPage or when izlaz is true)
                // or loads ChangeScene through RunNewScene.
                if (imeObjekta == "yesButton")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        adsUnity.ShowInterstitial("QuitGamePage");
                        Debug.Log("Yes!");
                        if (scene == "GalleryPage" || izlaz)
                        {
                            Application.Quit();
                        }
                        else
                        {
                            RunNewScene();
                        }
                    }
                    GameObject.Find(imeObjekta).transform.Find("SetWall1").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SetWall2").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SetWall1").localEulerAngles = new Vector3(0f, 180f, 0f);
                    GameObject.Find(imeObjekta).transform.Find("SetWall2").localEulerAngles = new Vector3(0f, 0f, 0f);
                }

                // Closes the exit dialog. The prompt text shows whether Home or Restart opened it.
                // A "home" or "restart" entry on top is popped; otherwise the top entry is popped
                // after the back key. The prompt then reverts to the quit text (node 55) and izlaz
                // returns to true, so the next dialog means quit again.
                if (imeObjekta == "NoButton")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        Debug.Log("No!");
                        ExitSetUp(false);
                        if (GameObject.Find("ExitText").GetComponent<TextMesh>().text == Lokalizacija.xmlHolder.ChildNodes[22].InnerText.Replace("\\n", " ") + "?" || GameObject.Find("ExitText").GetComponent<TextMesh>().text == Lokalizacija.xmlHolder.ChildNodes[21].InnerText.Replace("\\n", " ") + "?")
                        {
                            if (stack.Count > 0 && (stack.Peek() == "home" || stack.Peek() == "restart"))
                            {
                                if (scene == "GalleryPage")
                                {
                                    EnableDisableTrans(true);
                                }
                                if (stack.Count > 0)
                                {
                                    stack.Pop();
                                }
                                Debug.Log("Ovde 1");
                            }
                            else
                            {
                                fromBackKey = true;
                                if (stack.Count > 0)
                                {
                                    stack.Pop();
                                }
                                if (scene == "GalleryPage")
                                {
                                    EnableDisableTrans(false);
                                }
                                Debug.Log("Ovde 2");
                            }
                        }
                        GameObject.Find("ExitText").GetComponent<TextMesh>().text = Lokalizacija.xmlHolder.ChildNodes[55].InnerText.Replace("\\n", " ") + "?";
                        if (scene == "GamePage")
                        {
                            GameObject.Find("EndObjectBack").GetComponent<MeshCollider>().enabled = true;
                        }
                        izlaz = true;
                    }
                    GameObject.Find(imeObjekta).transform.Find("SetWall1").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SetWall2").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find(imeObjekta).transform.Find("SetWall1").localEulerAngles = new Vector3(0f, 180f, 0f);
                    GameObject.Find(imeObjekta).transform.Find("SetWall2").localEulerAngles = new Vector3(0f, 0f, 0f);
                }

                // Clearing DisableExit before ExitBackOption lets the back routine act during this
                // release, which would otherwise still be inside the 0.25 second block.
                if (imeObjekta == "DugmeZaIzlaz" || imeObjekta == "CloseExitSetup")
                {
                    if (imeObjekta == imeObjektaProvera)
                    {
                        Debug.Log("Dugme za izlaz kliknuto");
                        DisableExit = false;
                        ExitBackOption();
                        if (SetPhoneImage)
                        {
                            SetPhoneImage = false;
                        }
                    }
                    GameObject.Find("DugmeZaIzlaz").gameObject.transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[1];
                }

                // Same About toggle as AboutOption, from the top-bar button, with its sprite reset
                // on every release.
                if (imeObjekta == "aboutButton")
                {
                    Debug.Log("About button!");
                    if (imeObjekta == imeObjektaProvera)
                    {
                        audioSrc.PlaySoundEfect(mEffect, 0);
                        StartCoroutine(SettingsColliders(0.2f));
                        if (SetOption == MenuOptions.About)
                        {
                            if (stack.Count > 0)
                            {
                                stack.Pop();
                            }
                            aboutContainer.transform.Translate(0f, 100f, 0f);
                            if (stack.Count == 0)
                            {
                                SetOption = MenuOptions.Empty;
                            }
                            else
                            {
                                SetOption = MenuOptions.Settings;
                            }
                        }
                        else
                        {
                            SetOption = MenuOptions.About;
                            aboutContainer.transform.Translate(0f, -100f, 0f);
                            stack.Push(aboutContainer.transform.name);
                        }
                    }
                    GameObject.Find("aboutButton").gameObject.transform.GetComponent<SpriteRenderer>().sprite = sprajtovi[39];
                }

                // Toggles the corner filter. Pieces are hidden by disabling both MeshRenderer and
                // BoxCollider, so hidden pieces cannot be picked. Turning it on first restores
                // every hidden piece and clears the edge filter, then hides each active piece
                // whose name is not in Puzzle.ivica. Turning it off restores all of them. Nothing
                // happens when no "PuzzlePiece" objects exist.
                if (imeObjekta == imeObjektaProvera && imeObjekta == "CornerOption")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    straniceActive = !straniceActive;
                    if (GameObject.FindGameObjectsWithTag("PuzzlePiece").Length > 0)
                    {
                        if (straniceActive)
                        {
                            for (int i = 0; i < GameObject.FindGameObjectsWithTag("PuzzlePiece").Length; i++)
                            {
                                if (!GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled)
                                {
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled = true;
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<BoxCollider>().enabled = true;
                                }
                            }
                            straniceActive = true;
                            iviceActive = false;
                            GameObject.Find("EdgeOption").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("EdgeOption").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[43];
                        }
                        if (straniceActive)
                        {
                            for (int i = 0; i < GameObject.FindGameObjectsWithTag("PuzzlePiece").Length; i++)
                            {
                                if (!GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().ivica.Contains(GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.name) && GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<BoxCollider>().enabled)
                                {
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled = false;
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<BoxCollider>().enabled = false;
                                }
                            }
                            GameObject.Find("CornerOption").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("CornerOption").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[44];
                        }
                        else
                        {
                            for (int i = 0; i < GameObject.FindGameObjectsWithTag("PuzzlePiece").Length; i++)
                            {
                                if (!GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled)
                                {
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled = true;
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<BoxCollider>().enabled = true;
                                }
                            }
                            GameObject.Find("CornerOption").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("CornerOption").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[45];
                        }
                    }
                }

                // Toggles the edge filter in the same way, keeping pieces listed in
                // Puzzle.saStrane and clearing the corner filter. brojIvica counts every piece
                // outside saStrane, including pieces already hidden, and is only logged.
                if (imeObjekta == imeObjektaProvera && imeObjekta == "EdgeOption")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                    int brojIvica = 0;
                    iviceActive = !iviceActive;
                    if (GameObject.FindGameObjectsWithTag("PuzzlePiece").Length > 0)
                    {
                        if (iviceActive)
                        {
                            Debug.Log("Aktivan je help");
                            for (int i = 0; i < GameObject.FindGameObjectsWithTag("PuzzlePiece").Length; i++)
                            {
                                if (!GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled)
                                {
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled = true;
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<BoxCollider>().enabled = true;
                                }
                            }
                            iviceActive = true;
                            straniceActive = false;
                            GameObject.Find("CornerOption").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("CornerOption").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[45];
                        }
                        if (iviceActive)
                        {
                            for (int i = 0; i < GameObject.FindGameObjectsWithTag("PuzzlePiece").Length; i++)
                            {
                                Debug.Log(GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.name);
                                if (!GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().saStrane.Contains(GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.name))
                                {
                                    if (GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<BoxCollider>().enabled)
                                    {
                                        GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled = false;
                                        GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<BoxCollider>().enabled = false;
                                    }
                                    brojIvica++;
                                }
                            }
                            GameObject.Find("EdgeOption").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("EdgeOption").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[42];
                        }
                        else
                        {
                            for (int i = 0; i < GameObject.FindGameObjectsWithTag("PuzzlePiece").Length; i++)
                            {
                                if (!GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled)
                                {
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<MeshRenderer>().enabled = true;
                                    GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.GetComponent<BoxCollider>().enabled = true;
                                }
                            }
                            GameObject.Find("EdgeOption").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("EdgeOption").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[43];
                        }
                    }
                    Debug.Log("Ivice " + brojIvica);
                }

                // Closes the left menu and toggles the reference picture. It is shown when EOpen
                // becomes true or when the LED was off, so the first use after another toggle
                // always shows it.
                if (imeObjekta == imeObjektaProvera && imeObjekta == "HintOption")
                {
                    ZatvoriLevo();
                    CloseBTN.SetActive(false);
                    EOpen = !EOpen;
                    if (EOpen || !GameObject.Find("HintOption").transform.Find("LED").GetComponent<SpriteRenderer>().enabled)
                    {
                        GameObject.Find("HintOption").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("HintOption").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[46];
                        pozadina.SetActive(true);
                        pozadina.GetComponent<Renderer>().material.mainTexture = IMG;
                    }
                    else
                    {
                        GameObject.Find("HintOption").transform.Find("LED").GetComponent<SpriteRenderer>().enabled = false;
                        GameObject.Find("HintOption").transform.Find("Slika").GetComponent<SpriteRenderer>().sprite = sprajtovi[47];
                        pozadina.SetActive(false);
                        pozadina.GetComponent<Renderer>().material.mainTexture = null;
                    }
                    audioSrc.PlaySoundEfect(mEffect, 0);
                }
            }

            // In Unity, the Android back button arrives as KeyCode.Escape, so hardware back goes
            // through ExitBackOption.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.Log("Escapeee");
                ExitBackOption();
                Debug.Log("Back!!!!");
            }

        }

        /// <summary>
        /// Handles a back press by closing the most specific thing open. The order is: Pro video
        /// panel (gallery), unlock panel, GamePage side menus when nothing is stacked (left first),
        /// About, then either a quit panel, closing the exit dialog, or popping the top stacked
        /// panel through RunExitButton. Each branch returns or falls through, so one press closes
        /// one layer.
        /// </summary>
        private void ExitBackOption()
        {

			// The click sound plays only while the scene's main interactive collider is enabled
			// (HomeOption on GamePage, "down" or "down1" on GalleryPage), and not when the last
			// press was one of the exit buttons.
			if (ClickCategory.kategorijaBrojPuzli == 20)
            {
				if ((scene == "GamePage" && GameObject.Find("HomeOption").GetComponent<Collider>().enabled) || (scene == "GalleryPage" && GameObject.Find("down").GetComponent<Collider>().enabled))
				{
					if (imeObjekta != "DugmeZaIzlaz" && imeObjekta != "CloseExitSetup")
					{
						audioSrc.PlaySoundEfect(mEffect, 0);
					}
				}
			}
            else if ((scene == "GamePage" && GameObject.Find("HomeOption").GetComponent<Collider>().enabled) || (scene == "GalleryPage" && GameObject.Find("down1").GetComponent<Collider>().enabled))
            {
                if (imeObjekta != "DugmeZaIzlaz" && imeObjekta != "CloseExitSetup")
                {
                    audioSrc.PlaySoundEfect(mEffect, 0);
                }
            }

            if (ProVideo && scene == "GalleryPage")
            {
                ProVideo = false;
                GameObject.Find("ProContainerSaVideoOpcijom").transform.Translate(0, 100f, 0f);
            }
            else if (pitalicaVideo)
            {
                Debug.Log("Izadji pitalica!");
                pitalicaVideo = false;
                GameObject.Find("PitalicaVideo").transform.position = new Vector3(0, 150f, 0f);
            }
            else
            {
                // The side menus close one per press, left before right, and only when no panel is
                // stacked on GamePage.
                if (stack.Count == 0 && scene == "GamePage")
                {
                    if (edgeIsOpen)
                    {
                        if (stack.Count <= 0 && !optionIsOpen)
                        {
                            EnableDisableTrans(false);
                        }
                        GameObject.Find("OptionMenuEdges").transform.Translate(-2.2f, 0, 0f);
                        GameObject.Find("PlaytCutsOptions").transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        edgeIsOpen = false;
                        return;
                    }
                    else if (optionIsOpen)
                    {
                        if (stack.Count <= 0 && !edgeIsOpen)
                        {
                            EnableDisableTrans(false);
                        }
                        GameObject.Find("SettingsContainerOptions").transform.Translate(-2.3f, 0f, 0f);
                        optionIsOpen = false;
                        return;
                    }
                }

                // About closes ahead of anything else, and SetOption falls back to Settings while
                // other entries remain.
                if (aboutActive || SetOption == MenuOptions.About)
                {
                    aboutContainer.transform.Translate(0, 100, 0f);
                    aboutActive = false;
                    if (stack.Count > 0)
                    {
                        stack.Pop();
                    }

                    if (stack.Count == 0)
                    {
                        SetOption = MenuOptions.Empty;
                    }
                    else
                    {
                        SetOption = MenuOptions.Settings;
                    }
                    return;
                }

                // DisableExit stays true during and just after a touch, so a tap and the back key
                // do not both open the quit panel; a settings sub-panel or the exit dialog closes
                // either way.
                if (!DisableExit && (SetOption == MenuOptions.Empty || SetOption == MenuOptions.Settings) && !exitTime)
                {
                    Debug.Log("Back dugme!");

                    // On GalleryPage the start options close first; only a press with them hidden
                    // opens the quit panel.
                    if (scene == "GalleryPage" && SetOption == MenuOptions.Empty && !exitTime)
                    {
                        if (GalleryScene.instance.startOptions.activeInHierarchy)
                        {
                            GalleryScene.instance.startOptions.SetActive(false);
                        }
                        else
                        {
                            OpenQuitPanel();
                        }
                    }

                    Debug.Log("Cu se Ubijem Covece");

                    // On GamePage, back toggles Puzzle's quit panel instead of this component's.
                    if (scene == "GamePage")
                    {
                        if (!Puzzle.instance.QuitPanel.activeInHierarchy)
                        {
                            Puzzle.instance.OpenQuit();
                        }
                        else
                        {
                            Puzzle.instance.QuitPanel.SetActive(false);
                        }
                    }
                }
                else if (SetOption == MenuOptions.Empty && exitTime)
                {
                    ExitSetUp(false);
                }
                else if (checkBackButton)
                {
                    StartCoroutine(RunExitButton(0.3f));
                }
            }
        }

        /// <summary>
        /// Applies the chosen language through the Jezici component on "Language", saves it in
        /// "Jezik", and refreshes the image-based labels that text localization does not cover.
        /// </summary>
        void PodesiJezik()
        {

            Jezici GT_Jezici = (Jezici)((GameObject.Find("Language").transform).GetComponent(typeof(Jezici)));

            GT_Jezici.Lokalizuj(iIzabraniJezik);


            PlayerPrefs.SetInt("Jezik", iIzabraniJezik);
            SetJezik_slika();
        }

        /// <summary>
        /// For each "Jezik_slika" object, languages 19 and 15 load a texture from their own folder
        /// under "prevodi/", named after the object plus a suffix. Every other language hides these
        /// objects. Q_MUSIC appends "ON" or "OFF" (for example "Q_MUSICON"), Q_LEVEL appends the
        /// level suffix (level 3 gives "Q_LEVEL_MEDIUM"), and the other names use no suffix.
        /// </summary>
        void SetJezik_slika()
        {
            tekstSlika = GameObject.FindGameObjectsWithTag("Jezik_slika");

            foreach (GameObject _tekstSlika in tekstSlika)
            {
                // The sound suffix follows the saved pref rather than bSound.
                string pom_slika_sound = PlayerPrefs.GetString("Sound", "OFF") == "ON" ? "ON" : "OFF";
                // Level 1, or any value outside 2 to 5, maps to "_VERY_EASY".
                string pom_slika_level = "_VERY_EASY";
                if (iLevel == 2)
                {
                    pom_slika_level = "_EASY";
                }
                if (iLevel == 3)
                {
                    pom_slika_level = "_MEDIUM";
                }
                if (iLevel == 4)
                {
                    pom_slika_level = "_HARD";
                }
                if (iLevel == 5)
                {
                    pom_slika_level = "_VERY_HARD";
                }

                (_tekstSlika.transform).GetComponent<Renderer>().enabled = true;
                if (iIzabraniJezik == 19)
                {
                    if (_tekstSlika.name == "Q_MUSIC")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name + pom_slika_sound);

                    }

                    if (_tekstSlika.name == "Q_LEVEL")
                    {

                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name + pom_slika_level);
                    }

                    if (_tekstSlika.name == "Q_LANG")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name);
                    }
                    if (_tekstSlika.name == "Q_RESTORE")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name);

                    }
                    if (_tekstSlika.name == "Q_BUY")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name);
                    }

                    if (_tekstSlika.name == "Q_BUY2")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name);
                    }

                    if (_tekstSlika.name == "Q_BuyAll")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name);

                    }
                    if (_tekstSlika.name == "Q_BuyOne")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name);

                    }
                    if (_tekstSlika.name == "Q_PriceAll")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name);

                    }
                    if (_tekstSlika.name == "Q_PriceOne")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name);
                    }
                    if (_tekstSlika.name == "Q_RemoveAdds")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/thai_menu/" + (_tekstSlika.transform).name);
                    }
                }
                else if (iIzabraniJezik == 15)
                {
                    if (_tekstSlika.name == "Q_MUSIC")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name + pom_slika_sound);

                    }

                    if (_tekstSlika.name == "Q_LEVEL")
                    {

                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name + pom_slika_level);
                    }

                    if (_tekstSlika.name == "Q_LANG")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name);
                    }
                    if (_tekstSlika.name == "Q_RESTORE")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name);

                    }
                    if (_tekstSlika.name == "Q_BUY")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name);
                    }

                    if (_tekstSlika.name == "Q_BUY2")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name);
                    }

                    if (_tekstSlika.name == "Q_BuyAll")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name);

                    }
                    if (_tekstSlika.name == "Q_BuyOne")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name);

                    }
                    if (_tekstSlika.name == "Q_PriceAll")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name);

                    }
                    if (_tekstSlika.name == "Q_PriceOne")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name);
                    }
                    if (_tekstSlika.name == "Q_RemoveAdds")
                    {
                        _tekstSlika.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("prevodi/arapski_menu/" + (_tekstSlika.transform).name);
                    }
                }
                else
                {
                    (_tekstSlika.transform).GetComponent<Renderer>().enabled = false;
                }
            }
        }

        /// <summary>
        /// Hides all seven level labels, shows the one for iLevel and saves the level. Levels 5, 6
        /// and 7 all show the VERY_HARD label; any other value shows VERY_EASY. If a label is
        /// unassigned, the catch shows VERY_EASY and saves level 1.
        /// </summary>
        void PodesiLevel()
        {
            try
            {
                TextMesh GTformat_VERY_EASY = GT_LEVEL_VERY_EASY;
                TextMesh GTformat_EASY = GT_LEVEL_EASY;
                TextMesh GTformat_MID = GT_LEVEL_MID;
                TextMesh GTformat_HARD = GT_LEVEL_HARD;
                TextMesh GTformat_VERY_HARD = GT_LEVEL_VERY_HARD;
                TextMesh GTformat_VERY_HARD1 = GT_LEVEL_VERY_HARD1;
                TextMesh GTformat_VERY_HARD2 = GT_LEVEL_VERY_HARD2;

                GTformat_VERY_EASY.GetComponent<Renderer>().enabled = false;
                GTformat_EASY.GetComponent<Renderer>().enabled = false;
                GTformat_MID.GetComponent<Renderer>().enabled = false;
                GTformat_HARD.GetComponent<Renderer>().enabled = false;
                GTformat_VERY_HARD.GetComponent<Renderer>().enabled = false;
                GTformat_VERY_HARD1.GetComponent<Renderer>().enabled = false;
                GTformat_VERY_HARD2.GetComponent<Renderer>().enabled = false;

                string pom_slika_level1 = "EASY";
                switch (iLevel)
                {
                    case 1:
                        pom_slika_level1 = "VERY_EASY";
                        GTformat_VERY_EASY.GetComponent<Renderer>().enabled = true;
                        break;
                    case 2:
                        pom_slika_level1 = "EASY";
                        GTformat_EASY.GetComponent<Renderer>().enabled = true;
                        break;
                    case 3:
                        pom_slika_level1 = "MEDIUM";
                        GTformat_MID.GetComponent<Renderer>().enabled = true;
                        break;
                    case 4:
                        pom_slika_level1 = "HARD";
                        GTformat_HARD.GetComponent<Renderer>().enabled = true;
                        break;
                    case 5:
                        pom_slika_level1 = "VERY_HARD";
                        GTformat_VERY_HARD.GetComponent<Renderer>().enabled = true;
                        break;
                    case 6:
                        pom_slika_level1 = "VERY_HARD";
                        GTformat_VERY_HARD.GetComponent<Renderer>().enabled = true;
                        break;
                    case 7:
                        pom_slika_level1 = "VERY_HARD";
                        GTformat_VERY_HARD.GetComponent<Renderer>().enabled = true;
                        break;
                    default:
                        pom_slika_level1 = "VERY_EASY";
                        GTformat_VERY_EASY.GetComponent<Renderer>().enabled = true;
                        break;
                }

                PlayerPrefs.SetInt("PuzzleLEvel", iLevel);
                SetJezik_slika();
            }
            catch
            {
                TextMesh GTformat_VERY_EASY = GT_LEVEL_VERY_EASY;
                GTformat_VERY_EASY.GetComponent<Renderer>().enabled = true;
                iLevel = 1;

                PlayerPrefs.SetInt("PuzzleLEvel", iLevel);
            }
        }


        /// <summary>
        /// Shows sd when music is on and sn when it is off, and saves "Sound". If either label is
        /// missing, the catch shows the GT_SOUND_ON text and saves "ON". Image labels are refreshed
        /// either way.
        /// </summary>
        void PodesiMuziku(bool _bSound)
        {
            try
            {
                string pom_slika = "OFF";
                if (_bSound)
                {
                    pom_slika = "ON";
                    sd.GetComponent<Renderer>().enabled = true;
                    sn.GetComponent<Renderer>().enabled = false;
                }
                else
                {
                    sd.GetComponent<Renderer>().enabled = false;
                    sn.GetComponent<Renderer>().enabled = true;
                }
                PlayerPrefs.SetString("Sound", pom_slika);
                Debug.Log(pom_slika);
            }
            catch
            {
                TextMesh GTformat_OFF = (TextMesh)(GameObject.Find("GT_SOUND_ON").GetComponent(typeof(TextMesh)));
                GTformat_OFF.GetComponent<Renderer>().enabled = true;
                PlayerPrefs.SetString("Sound", "ON");
            }
            SetJezik_slika();
        }

        /// <summary>
        /// Flips bDown and bUp together. The trans overlay is drawn and collides while bUp is
        /// false. Opening (bDown true) restarts the timer at 0; closing sets it to 20.
        /// </summary>
        void ActivateSettings()
        {
            Debug.Log("zmaj kliknut");
            bDown = !bDown;
            bUp = !bUp;

            if (bUp)
            {
                trans.GetComponent<Renderer>().enabled = false;
                trans.GetComponent<Collider>().enabled = false;
                Debug.Log(MENI.transform.position);
            }
            else
            {
                trans.GetComponent<Renderer>().enabled = true;
                trans.GetComponent<Collider>().enabled = true;
                Debug.Log(MENI.transform.position);
            }
            if (bDown)
            {
                vremeZadrskeZmajMenija = 0f;
            }
            else
            {
                vremeZadrskeZmajMenija = 20f;
            }
        }
        /// <summary>
        /// The piece count argument is not read. The call asks the PomeranjeStranice on Main
        /// Camera, or on one of its parents, to run PodesiSlajder.
        /// </summary>
        public static void PodesiIzbor(int brojKomada)
        {
            (GameObject.Find("Main Camera").GetComponentInParent<PomeranjeStranice>()).PodesiSlajder();
        }

        /// <summary>
        /// Pops every stack entry and slides each known container back by its scene-specific
        /// offset, using the same offsets as the option handlers. A "settings" entry resets the
        /// settings animation and height only when settings is true; "photo", "home", "restart" and
        /// unknown entries are dropped without moving anything. It always ends with SetOption
        /// Empty.
        /// </summary>
        void vratiStranice(bool settings)
        {
            while (stack.Count > 0)
            {
                string objekt = stack.Pop();

                switch (objekt)
                {
                    case "ProContainer":
                        proObj.transform.Translate(0f, 100f, 0f);
                        EnableDisableTrans(false);
                        break;
                    case "ModeContainer":
                        if (scene == "GalleryPage")
                        {
                            ModeObj.transform.Translate(0f, 30f, 0f);
                        }
                        else
                        {
                            ModeObj.transform.Translate(0f, 5000f, 0f);
                        }
                        break;
                    case "GalleryContainer":
                        GalObj.transform.Translate(0f, 10f, 0f);
                        GalleryPhotoObj.transform.position = new Vector3(-25.33f, GalleryPhotoObj.transform.position.y, GalleryPhotoObj.transform.position.z);
                        EnableDisableTrans(false);
                        break;
                    // The more-games list uses 20 units in both scenes. On GamePage, closing it
                    // also turns the overlay on and re-shows the More sprite.
                    case "MoreGamesContainer":
                        if (scene == "GamePage")
                        {
                            EnableDisableTrans(true);
                            GameObject.Find("More").GetComponent<SpriteRenderer>().enabled = true;
                        }

                        if (scene == "GalleryPage")
                        {
                            MoreObj.transform.Translate(0f, 20f, 0f);
                        }
                        else
                        {
                            MoreObj.transform.Translate(0f, 20f, 0f);
                        }
                        break;
                    case "CutContainer":
                        if (scene == "GalleryPage")
                        {
                            CutObj.transform.Translate(0f, 35f, 0f);
                        }
                        else
                        {
                            CutObj.transform.Translate(0f, 10000f, 0f);
                        }
                        break;
                    case "HelpGamesContainer":
                        HelpObj.transform.Translate(0f, 60f, 0f);
                        break;
                    case "BackgroundGamesContainer":
                        if (scene == "GalleryPage")
                        {
                            BackObj.transform.Translate(0f, 45f, 0f);
                        }
                        else
                        {
                            BackObj.transform.Translate(0f, 20f, 0f);
                        }
                        break;
                    case "JukeBoxGamesContainer":
                        if (scene == "GalleryPage")
                        {
                            JukeObj.transform.Translate(0f, 40f, 0f);
                        }
                        else
                        {
                            JukeObj.transform.Translate(0f, 20000f, 0f);
                        }
                        break;
                    case "AboutContainer":

                        aboutContainer.transform.Translate(0, 100, 0f);

                        break;

                    case "settings":
                        if (settings)
                        {
                            AnimationSettings.Reset();
                            EnableDisableTrans(false);
                            SettingsObj.transform.position = new Vector3(SettingsObj.transform.position.x, pocetakY, SettingsObj.transform.position.z);
                            AnimationSettings.pocniAnimacijuNaDole = false;
                            AnimationSettings.pocniAnimacijuNaGore = true;
                            AnimationSettings.pocniAnimacijuNaDoleObrnuto = false;
                        }
                        break;
                    default:
                        break;
                }
            }
            SetOption = MenuOptions.Empty;
        }

        /// <summary>
        /// Maps the top entry to a MenuOptions value. Entries without a mapping, such as the cut,
        /// jukebox, help, background, photo, home and restart entries, and an empty stack, give
        /// Empty.
        /// </summary>
        private MenuOptions GetLastState()
        {
            if (stack.Count > 0)
            {
                string a = stack.Peek();

                switch (a)
                {
                    case "ProContainer":
                        return MenuOptions.Pro;
                    case "ModeContainer":
                        return MenuOptions.Mode;
                    case "GalleryContainer":
                        return MenuOptions.Gallery;
                    case "MoreGamesContainer":
                        return MenuOptions.More;
                    case "AboutContainer":
                        return MenuOptions.About;
                    case "settings":
                        return MenuOptions.Settings;
                    default:
                        return MenuOptions.Empty;
                }
            }
            return MenuOptions.Empty;
        }

        /// <summary>
        /// The overlay is never drawn; only its collider changes. It therefore takes presses
        /// without being visible while vred is true.
        /// </summary>
        public void EnableDisableTrans(bool vred)
        {
            bUp = vred;
            if (bUp)
            {
                trans.GetComponent<Renderer>().enabled = false;
                trans.GetComponent<Collider>().enabled = true;
            }
            else
            {
                trans.GetComponent<Renderer>().enabled = false;
                trans.GetComponent<Collider>().enabled = false;
            }
        }

        /// <summary>
        /// Marks the Classic check for "oble" mode, or the Elegant check for the other mode once
        /// introScene is false.
        /// </summary>
        public static void SetlookStartMenu()
        {
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                GameObject.Find("StartcheckClassic").GetComponent<Renderer>().enabled = true;
                GameObject.Find("StartcheckElegant").GetComponent<Renderer>().enabled = false;
            }
            else if (!introScene)
            {
                GameObject.Find("StartcheckElegant").GetComponent<Renderer>().enabled = true;
                GameObject.Find("StartcheckClassic").GetComponent<Renderer>().enabled = false;
            }
        }

        /// <summary>
        /// Swaps the game mask between two sets by its numeric sprite name. "oble" turns masks 11
        /// to 20 into maskeZaSlike[number - 11], so "13" becomes index 2. The other mode turns
        /// masks 1 to 10 into maskeZaSlike[number + 9], so "3" becomes index 12. Both steps run
        /// only after introScene is false.
        /// </summary>
        public void Setlook()
        {
            if (PlayerPrefs.GetString("Mode", "oble") == "oble")
            {
                if (!introScene)
                {
                    GameObject.Find("checkClassic1").GetComponent<SpriteRenderer>().sprite = sprajtovi[41];
                    GameObject.Find("checkElegant1").GetComponent<SpriteRenderer>().sprite = sprajtovi[40];

                    GameObject.Find("checkClassic1").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
                    GameObject.Find("checkElegant1").transform.localEulerAngles = new Vector3(0f, 0f, 0f);

                    // Convert.ToInt32 throws if the sprite name is not a number, and this branch
                    // has no catch.
                    int brojMaskeOble = Convert.ToInt32(GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite.name);

                    if (brojMaskeOble >= 11 && brojMaskeOble <= 20)
                    {
                        GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = GameObject.Find("Main Camera").GetComponentInParent<PomeranjeStranice>().maskeZaSlike[brojMaskeOble - 11];
                    }
                }
            }
            else if (!introScene)
            {
                try
                {
                    // In this branch a parse failure is caught, and brojMaske keeps its earlier
                    // value.
                    brojMaske = Convert.ToInt32(GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite.name);
                }
                catch (System.Exception e)
                {
                    Debug.Log("JebigaNema" + e);
                }

                if (brojMaske >= 1 && brojMaske <= 10)
                {
                    GameObject.Find("maskaZaIgru").GetComponent<SpriteRenderer>().sprite = GameObject.Find("Main Camera").GetComponentInParent<PomeranjeStranice>().maskeZaSlike[(brojMaske + 9)];
                }
            }
        }


        /// <summary>
        /// Disables the settings colliders, waits, then re-enables them, which absorbs double taps
        /// during a slide. Overlapping runs each re-enable at their own end.
        /// </summary>
        private IEnumerator SettingsColliders(float time)
        {
            ActiveColliders(false);
            yield return new WaitForSeconds(time);
            ActiveColliders(true);
        }

        /// <summary>
        /// Switches the settings button, the gallery's More button and GalleryScene.setP, and every
        /// direct child of SettingsContainer that has a collider. Grandchildren are not visited,
        /// because iterating a Transform yields only its direct children.
        /// </summary>
        private void ActiveColliders(bool tr)
        {
            GameObject.Find("settingsButton").GetComponent<Collider>().enabled = tr;

            if (scene == "GalleryPage")
            {
                GameObject.Find("More").GetComponent<Collider>().enabled = tr;
                GameObject.Find("Main Camera").GetComponent<GalleryScene>().setP(tr);

            }

            foreach (Transform elt in GameObject.Find("SettingsContainer").transform)
            {
                if (elt.GetComponent<Collider>() != null)
                {
                    elt.GetComponent<Collider>().enabled = tr;
                }
            }
        }

        /// <summary>
        /// Slides the exit dialog in (tr true) or out by 10 units on GalleryPage and 20 elsewhere,
        /// so open and close calls must pair. While it is open the settings colliders are off; on
        /// GalleryPage the overlay follows tr, and on GamePage the EndObjectBack collider follows
        /// tr.
        /// </summary>
        private void ExitSetUp(bool tr)
        {
            if (scene == "GalleryPage")
            {
                ExitObj.transform.Translate(tr ? -10f : 10f, 0, 0f);
            }
            else
            {
                ExitObj.transform.Translate(tr ? -20f : 20f, 0, 0f);
                if (scene == "GamePage")
                {
                    GameObject.Find("EndObjectBack").GetComponent<MeshCollider>().enabled = tr;
                }
            }

            if (scene == "GalleryPage")
            {
                EnableDisableTrans(tr);
            }
            exitTime = tr;

            ActiveColliders(!tr);
        }

        /// <summary>
        /// Opens or closes the settings container. On GamePage, opening slides it 50 down, turns
        /// the overlay on and pushes "settings". Closing from a sub-panel returns to Settings,
        /// while closing from Settings itself unwinds the stack and slides it 50 up. GalleryPage
        /// does the same from pocetakY and also moves the Footer 1.3 units, so open and close must
        /// pair.
        /// </summary>
        private void SettingsAnim()
        {
            StartCoroutine(SettingsColliders(0.25f));
            if (scene == "GamePage")
            {
                AnimationSettings.Reset();

                if (!AnimationSettings.pocniAnimacijuNaGore)
                {
                    if (SetOption == MenuOptions.About || SetOption == MenuOptions.HelpO)
                    {
                        // About or Help open during an open call is unwound first, so settings
                        // starts from an empty stack.
                        vratiStranice(false);
                    }
                    AnimationSettings.pocniAnimacijuNaDoleObrnuto = false;
                    AnimationSettings.pocniAnimacijuNaDole = false;
                    AnimationSettings.pocniAnimacijuNaGore = true;
                    SettingsObj.transform.Translate(0f, -50f, 0f);
                    EnableDisableTrans(true);
                    stack.Push("settings");
                    SetOption = MenuOptions.Settings;

                    Debug.Log("Animiramo na gore!");
                }
                else if (SetOption == MenuOptions.Settings || SetOption == MenuOptions.Mode || SetOption == MenuOptions.Cut || SetOption == MenuOptions.BackGround || SetOption == MenuOptions.JukeBox || SetOption == MenuOptions.More || SetOption == MenuOptions.About || SetOption == MenuOptions.HelpO || SetOption == MenuOptions.Pro)
                {
                    if (SetOption == MenuOptions.Mode || SetOption == MenuOptions.Cut || SetOption == MenuOptions.BackGround || SetOption == MenuOptions.JukeBox || SetOption == MenuOptions.More || SetOption == MenuOptions.About || SetOption == MenuOptions.HelpO || SetOption == MenuOptions.Pro)
                    {
                        // vratiStranice(false) pops the existing "settings" entry without touching
                        // the container, so "settings" is pushed again to keep the panel on the
                        // stack.
                        vratiStranice(false);
                        stack.Push("settings");
                        SetOption = MenuOptions.Settings;
                        AnimationSettings.pocniAnimacijuNaDoleObrnuto = false;
                        AnimationSettings.pocniAnimacijuNaDole = false;
                        AnimationSettings.pocniAnimacijuNaGore = true;
                    }
                    else
                    {
                        vratiStranice(false);
                        // Back at the settings level, the remaining stack decides SetOption. The
                        // overlay is dropped only if neither side menu is open.
                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }
                        AnimationSettings.pocniAnimacijuNaDoleObrnuto = true;
                        AnimationSettings.pocniAnimacijuNaGore = false;
                        AnimationSettings.pocniAnimacijuNaDole = false;
                        if (!edgeIsOpen && !optionIsOpen)
                        {
                            EnableDisableTrans(false);
                        }
                        Debug.Log("Animiramo na dole!");
                        SettingsObj.transform.Translate(0f, 50f, 0f);
                    }
                }
            }
            else
            {
                if (!AnimationSettings.pocniAnimacijuNaDole)
                {
                    // Opening on GalleryPage first snaps the container to its resting height, so
                    // the 50 unit slide always starts from the same place.
                    SettingsObj.transform.position = new Vector3(SettingsObj.transform.position.x, pocetakY, SettingsObj.transform.position.z);
                    AnimationSettings.Reset();
                    if (SetOption == MenuOptions.About || SetOption == MenuOptions.HelpO)
                    {
                        vratiStranice(false);
                    }
                    EnableDisableTrans(true);
                    stack.Push("settings");
                    SetOption = MenuOptions.Settings;
                    AnimationSettings.pocniAnimacijuNaDole = true;
                    AnimationSettings.pocniAnimacijuNaGore = false;
                    Debug.Log("Animiramo na dole!");
                    if (scene == "GalleryPage")
                    {
                        SettingsObj.transform.Translate(0f, -50f, 0f);
                    }

                    GameObject.Find("Footer").transform.Translate(0, 1.3f, 0f);
                }
                else
                {
                    if (SetOption == MenuOptions.Settings || SetOption == MenuOptions.Mode || SetOption == MenuOptions.Cut || SetOption == MenuOptions.BackGround || SetOption == MenuOptions.JukeBox || SetOption == MenuOptions.More || SetOption == MenuOptions.About || SetOption == MenuOptions.HelpO || SetOption == MenuOptions.Pro)
                    {
                        if (SetOption == MenuOptions.Mode || SetOption == MenuOptions.Cut || SetOption == MenuOptions.BackGround || SetOption == MenuOptions.JukeBox || SetOption == MenuOptions.More || SetOption == MenuOptions.About || SetOption == MenuOptions.HelpO || SetOption == MenuOptions.Pro)
                        {
                            vratiStranice(false);
                            stack.Push("settings");
                            SetOption = MenuOptions.Settings;
                            AnimationSettings.pocniAnimacijuNaDole = true;
                            AnimationSettings.pocniAnimacijuNaGore = false;
                            Debug.Log("JEDANDVAAA");
                        }
                        else
                        {
                            Debug.Log("DvaJedan");
                            vratiStranice(false);
                            AnimationSettings.Reset();
                            if (!edgeIsOpen || !optionIsOpen)
                            {
                                EnableDisableTrans(false);
                            }
                            SetOption = GetLastState();
                            AnimationSettings.pocniAnimacijuNaDole = false;
                            AnimationSettings.pocniAnimacijuNaGore = true;
                            Debug.Log("Animiramo na gore!");
                            SettingsObj.transform.position = new Vector3(SettingsObj.transform.position.x, pocetakY, SettingsObj.transform.position.z);

                            GameObject.Find("Footer").transform.Translate(0, -1.3f, 0f);
                        }
                    }

                }
            }

            Debug.Log("Animiramo gotova animacija!");
            Debug.Log("Animiramo!");
        }

        /// <summary>
        /// Closes only the top stacked panel, using the same per-container offsets as the option
        /// handlers, then picks SetOption from whatever remains. Stack.Peek on an empty stack
        /// throws; the catch logs it, and the gate still reopens after the delay.
        /// </summary>
        private IEnumerator RunExitButton(float time)
        {
            checkBackButton = false;


            try
            {
                Debug.Log(stack.Peek());
                switch (stack.Peek())
                {
                    // Reverses LevelCall's 25 unit slide and removes the overlay it enabled.
                    case "photo":
                        EnableDisableTrans(false);
                        GalleryPhotoObj.transform.Translate(-25f, 0f, 0f);
                        stack.Pop();

                        break;
                    case "HelpGamesContainer":
                        StartCoroutine(SettingsColliders(0.2f));
                        stack.Pop();
                        HelpObj.transform.Translate(0f, 60f, 0f);
                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }
                        break;
                    case "BackgroundGamesContainer":
                        StartCoroutine(SettingsColliders(0.2f));
                        stack.Pop();
                        if (scene == "GalleryPage")
                        {
                            BackObj.transform.Translate(0f, 45f, 0f);
                        }
                        else
                        {
                            BackObj.transform.Translate(0f, 20f, 0f);
                        }
                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }
                        break;
                    case "ProContainer":
                        StartCoroutine(SettingsColliders(0.2f));
                        stack.Pop();
                        proObj.transform.Translate(0f, 100f, 0f);
                        EnableDisableTrans(false);
                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }
                        break;
                    case "MoreGamesContainer":
                        StartCoroutine(SettingsColliders(0.2f));
                        stack.Pop();
                        if (scene == "GalleryPage")
                        {
                            MoreObj.transform.Translate(0f, 20f, 0f);
                        }
                        else
                        {
                            MoreObj.transform.Translate(0f, 20f, 0f);
                            GameObject.Find("More").GetComponent<SpriteRenderer>().enabled = true;
                        }
                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }
                        break;
                    case "GalleryContainer":
                        StartCoroutine(SettingsColliders(0.2f));
                        stack.Pop();
                        GalObj.transform.Translate(0f, 10f, 0f);
                        GalleryPhotoObj.transform.position = new Vector3(-25.33f, GalleryPhotoObj.transform.position.y, GalleryPhotoObj.transform.position.z);
                        EnableDisableTrans(false);
                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }


                        break;
                    case "CutContainer":
                        StartCoroutine(SettingsColliders(0.2f));
                        stack.Pop();
                        if (scene == "GalleryPage")
                        {
                            CutObj.transform.Translate(0f, 35f, 0f);
                        }
                        else
                        {
                            CutObj.transform.Translate(0f, 10000f, 0f);
                        }
                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }


                        break;
                    case "JukeBoxGamesContainer":
                        StartCoroutine(SettingsColliders(0.2f));
                        stack.Pop();
                        if (scene == "GalleryPage")
                        {
                            JukeObj.transform.Translate(0f, 40f, 0f);
                        }
                        else
                        {
                            JukeObj.transform.Translate(0f, 20000f, 0f);
                        }
                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }


                        break;

                    case "AboutContainer":

                        StartCoroutine(SettingsColliders(0.2f));
                        stack.Pop();
                        aboutContainer.transform.Translate(0, 100, 0f);

                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }

                        break;
                    case "ModeContainer":
                        StartCoroutine(SettingsColliders(0.2f));
                        stack.Pop();
                        if (scene == "GalleryPage")
                        {
                            ModeObj.transform.Translate(0f, 30f, 0f);
                        }
                        else
                        {
                            ModeObj.transform.Translate(0f, 5000f, 0f);
                        }
                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }


                        break;
                    // Closes the exit dialog opened by Restart or Home, restores the quit prompt
                    // (node 55) and sets izlaz back to true, as NoButton does.
                    case "restart":
                        stack.Pop();
                        ExitSetUp(false);
                        if (GameObject.Find("ExitText").GetComponent<TextMesh>().text == Lokalizacija.xmlHolder.ChildNodes[22].InnerText.Replace("\\n", " ") + "?" || GameObject.Find("ExitText").GetComponent<TextMesh>().text == Lokalizacija.xmlHolder.ChildNodes[21].InnerText.Replace("\\n", " ") + "?")
                        {
                            EnableDisableTrans(true);
                        }
                        if (scene == "GamePage")
                        {
                            GameObject.Find("EndObjectBack").GetComponent<MeshCollider>().enabled = true;
                        }
                        GameObject.Find("ExitText").GetComponent<TextMesh>().text = Lokalizacija.xmlHolder.ChildNodes[55].InnerText.Replace("\\n", " ") + "?";
                        izlaz = true;

                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }

                        break;
                    case "home":
                        stack.Pop();
                        ExitSetUp(false);
                        if (GameObject.Find("ExitText").GetComponent<TextMesh>().text == Lokalizacija.xmlHolder.ChildNodes[22].InnerText.Replace("\\n", " ") + "?" || GameObject.Find("ExitText").GetComponent<TextMesh>().text == Lokalizacija.xmlHolder.ChildNodes[21].InnerText.Replace("\\n", " ") + "?")
                        {
                            EnableDisableTrans(true);
                        }
                        if (scene == "GamePage")
                        {
                            GameObject.Find("EndObjectBack").GetComponent<MeshCollider>().enabled = true;
                        }
                        GameObject.Find("ExitText").GetComponent<TextMesh>().text = Lokalizacija.xmlHolder.ChildNodes[55].InnerText.Replace("\\n", " ") + "?";
                        izlaz = true;

                        if (stack.Count > 0)
                        {
                            SetOption = GetLastState();
                        }
                        else
                        {
                            SetOption = MenuOptions.Empty;
                        }

                        break;
                    // With "settings" on top, SettingsAnim takes its close path.
                    case "settings":
                        SettingsAnim();
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                Debug.Log("Greska sa back dugmetom");
            }
            yield return new WaitForSeconds(time);
            checkBackButton = true;
        }

        /// <summary>
        /// Keeps the back key from opening a quit panel until time seconds after a release.
        /// </summary>
        private IEnumerator ExitButtonRest(float time)
        {
            DisableExit = true;
            yield return new WaitForSeconds(time);
            DisableExit = false;
        }

        /// <summary>
        /// Clears the animation flags, saves "LoadGame" as "No" and loads ChangeScene. When the
        /// target is the gallery, the phone flag is cleared, and GalleryScene.Pobeda is set when
        /// the prompt shows node 54.
        /// </summary>
        private void RunNewScene()
        {
            AnimationSettings.pocniAnimacijuNaDole = false;
            AnimationSettings.pocniAnimacijuNaGore = false;
            AnimationSettings.pocniAnimacijuNaDoleObrnuto = false;
            if (ChangeScene == "GalleryPage")
            {
                if (SetPhoneImage)
                {
                    SetPhoneImage = false;
                }
                if (GameObject.Find("ExitText").GetComponent<TextMesh>().text == Lokalizacija.xmlHolder.ChildNodes[54].InnerText.Replace("\\n", " ") + "?")
                {
                    GalleryScene.Pobeda = true;
                }
            }



            PlayerPrefs.SetString("LoadGame", "No");
            Application.LoadLevel(ChangeScene);
        }

        /// <summary>
        /// Loads every sprite of the jukebox sheet, with names[i] holding the name of textures[i].
        /// </summary>
        private void SpriteResLoader()
        {
            textures = Resources.LoadAll<Sprite>("MusicSprite/JukeboxGraphic");
            names = new string[textures.Length];

            for (int i = 0; i < names.Length; i++)
            {
                names[i] = textures[i].name;
            }
        }

        /// <summary>
        /// On GamePage, numbers the Playlist children from 1. PlayMusicN gets sprite 35 when the
        /// zero-based "SongNum" equals N - 1 and sprite 34 otherwise, so with SongNum 0 only
        /// PlayMusic1 shows sprite 35. There must be one PlayMusicN object per child.
        /// </summary>
        private void SetPlayList()
        {
            if (scene == "GamePage")
            {
                Sprite spr;
                GameObject CPlaylist = GameObject.Find("Playlist");
                int i = 1;
                foreach (Transform pesma in CPlaylist.transform)
                {
                    if (PlayerPrefs.GetInt("SongNum", 0) == i - 1)
                    {
                        spr = sprajtovi[35];
                    }
                    else
                    {
                        spr = sprajtovi[34];
                    }
                    GameObject.Find("PlayMusic" + i).transform.Find("playicon").GetComponent<SpriteRenderer>().sprite = spr;
                    i++;
                }
            }
        }

        /// <summary>
        /// distanceToLeft is the full view width. The exit button sits one eighth in from the left
        /// edge and the about button one eighth in from the right, so a view from x -5 to 5 puts
        /// them at -3.75 and 3.75. On GalleryPage both hug the top with a 0.05 margin. On GamePage
        /// they keep the exit button's height, dialogZatvori is inset by half its width from the
        /// right edge, and the two boundary markers move to the edges.
        /// </summary>
        public void onScreenSizeChanged()
        {
            float distanceToLeft = Camera.main.ViewportToWorldPoint(Vector3.one).x - Camera.main.ViewportToWorldPoint(Vector3.zero).x;

            if (scene == "GalleryPage")
            {
                GameObject.Find("DugmeZaIzlaz").GetComponent<Transform>().position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.zero).x + (distanceToLeft / 8), Camera.main.ViewportToWorldPoint(Vector3.one).y - (GameObject.Find("DugmeZaIzlaz").GetComponent<Renderer>().bounds.size.y / 2) - 0.05f, GameObject.Find("DugmeZaIzlaz").transform.position.z);
                GameObject.Find("aboutButton").GetComponent<Transform>().position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.zero).x + (distanceToLeft / 8) + distanceToLeft * 3f / 4f, Camera.main.ViewportToWorldPoint(Vector3.one).y - (GameObject.Find("aboutButton").GetComponent<Renderer>().bounds.size.y / 2) - 0.05f, GameObject.Find("aboutButton").transform.position.z);
            }
            else if (scene == "GamePage")
            {
                GameObject.Find("DugmeZaIzlaz").GetComponent<Transform>().position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.zero).x + (distanceToLeft / 8), GameObject.Find("DugmeZaIzlaz").transform.position.y, GameObject.Find("DugmeZaIzlaz").transform.position.z);
                GameObject.Find("aboutButton").GetComponent<Transform>().position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.zero).x + (distanceToLeft / 8) + distanceToLeft * 3f / 4f, GameObject.Find("DugmeZaIzlaz").transform.position.y, GameObject.Find("aboutButton").transform.position.z);
                GameObject.Find("dialogZatvori").GetComponent<Transform>().position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.one).x - GameObject.Find("dialogZatvori").GetComponent<SpriteRenderer>().bounds.size.x / 2, GameObject.Find("dialogZatvori").transform.position.y, GameObject.Find("dialogZatvori").transform.position.z);
                GameObject.Find("LevoGranica").transform.position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.zero).x, GameObject.Find("LevoGranica").transform.position.y, GameObject.Find("LevoGranica").transform.position.z);
                GameObject.Find("DesnoGranica").transform.position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.one).x, GameObject.Find("DesnoGranica").transform.position.y, GameObject.Find("DesnoGranica").transform.position.z);
            }

        }
        /// <summary>
        /// For an orthographic camera the view is 2 × orthographicSize high and that times the
        /// aspect wide. For example, size 5 at aspect 0.5625 gives 5.625 by 10.
        /// </summary>
        public static Vector2 NewScreeResolution()
        {
            Camera cam = Camera.main;
            float unitHeight = 2f * cam.orthographicSize;
            float unitWidth = unitHeight * cam.aspect;

            return new Vector2(unitWidth, unitHeight);
        }

        private void SettingsPostion()
        {
        }

        /// <summary>
        /// Peeks the top entry and logs only for "photo". An empty stack is caught and logged.
        /// </summary>
        void SetSpriteRenderer()
        {
            try
            {
                switch (stack.Peek())
                {
                    case "photo":
                        Debug.Log("photo");
                        break;
                    case "BackgroundGamesContainer":
                        break;
                    case "ProContainer":
                        break;
                    case "MoreGamesContainer":
                        break;
                    case "GalleryContainer":
                        break;
                    case "CutContainer":
                        break;
                    case "JukeBoxGamesContainer":
                        break;
                    case "ModeContainer":
                        break;
                    case "restart":
                        break;
                    case "home":
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                Debug.Log("Greska");
            }
        }

        /// <summary>
        /// Waits a frame, copies IMG into an RGB24 texture (dropping alpha), encodes it as PNG and
        /// overwrites Wallpaper.png. On device it then asks the activity to set the file as
        /// wallpaper and show the success text (node 36). Any failure, including an IMG whose
        /// pixels cannot be read, shows the failure text (node 37) instead.
        /// </summary>
        private IEnumerator Wallpaper()
        {
            string WallText = " ";
            yield return null;

            try
            {
                if (!Directory.Exists(Application.persistentDataPath + putanjaf))
                {
                    Directory.CreateDirectory(Application.persistentDataPath + putanjaf);
                }

                int teksWidth = IMG.width;
                int teksHeight = IMG.height;

                Texture2D facetext = new Texture2D(teksWidth, teksHeight, TextureFormat.RGB24, false);

                Color[] pix = IMG.GetPixels(0, 0, teksWidth, teksHeight);
                facetext.SetPixels(pix);
                facetext.Apply();

                byte[] bytes = facetext.EncodeToPNG();

                string imeF = "Wallpaper";
                imefajla = Application.persistentDataPath + putanjaf + imeF + ".png";
                WallText = Lokalizacija.xmlHolder.ChildNodes[36].InnerText.Replace("\\n", " ");
                File.WriteAllBytes(Application.persistentDataPath + putanjaf + imeF + ".png", bytes);
                if (!Application.isEditor)
                {
                    using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (AndroidJavaObject playerActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            playerActivity.Call("wallpaper", new object[] { imefajla });
                            playerActivity.Call("CheckWallpaper", new object[] { WallText });
                        }
                    }
                }
            }
            catch
            {
                WallText = Lokalizacija.xmlHolder.ChildNodes[37].InnerText.Replace("\\n", " ");
                if (!Application.isEditor)
                {
                    using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (AndroidJavaObject playerActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            playerActivity.Call("CheckWallpaper", new object[] { WallText });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the Android activity to open its image picker; the picked image is not returned
        /// through this coroutine.
        /// </summary>
        private IEnumerator AddPicture()
        {
            yield return null;
            if (!Application.isEditor)
            {
                using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject playerActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        playerActivity.Call("pickImage");
                    }
                }
            }
        }

        /// <summary>
        /// Waits for the end of the frame, then writes the current picture to a file named by the
        /// current time down to the second, so two shares in the same second write to the same
        /// file. On device it sends an ACTION_SEND intent carrying the file URI and the share text,
        /// and disposes each Java object afterwards.
        /// </summary>
        private IEnumerator Share()
        {
            string shareText = ClickCategory.share_text;

            yield return new WaitForEndOfFrame();

            // The 20-picture category holds its pictures as textures, the others as bytes.
            UnityEngine.Object slika = Resources.Load(SelectCategory.nameCategoryResources + PlayerPrefs.GetString("NazivSlike", "1"));
            // A texture resource is encoded to PNG, while TextAsset bytes are written exactly as
            // stored.
            byte[] dataToSave = slika is Texture2D ? ((Texture2D)slika).EncodeToPNG() : ((TextAsset)slika).bytes;

            string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
            Debug.Log(destination);
            File.WriteAllBytes(destination, dataToSave);


            if (!Application.isEditor)
            {
                AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
                AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
                intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
                AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
                AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
                intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), shareText);
                intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
                AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("startActivity", intentObject);
                currentActivity.Dispose();
                unity.Dispose();
                uriObject.Dispose();
                uriClass.Dispose();
                intentObject.Dispose();
                intentClass.Dispose();
            }
        }

        /// <summary>
        /// Copies IMG into an RGB24 texture, encodes it as PNG and saves it under the first free
        /// CPhotoN name counting from 1. If CPhoto1 and CPhoto2 exist, it writes CPhoto3. On device
        /// the activity's Share method receives the path.
        /// </summary>
        private IEnumerator Share_x()
        {
            yield return null;
            yield return new WaitForEndOfFrame();
            Texture tex = IMG;
            int width = tex.width;
            int height = tex.height;
            Texture2D facetext = new Texture2D(width, height, TextureFormat.RGB24, false);
            Color[] pix = ((Texture2D)tex).GetPixels(0, 0, width, height);
            facetext.SetPixels(pix);
            facetext.Apply();

            if (!Directory.Exists(Application.persistentDataPath + putanjaf))
            {
                Directory.CreateDirectory(Application.persistentDataPath + putanjaf);
            }

            byte[] bytes = facetext.EncodeToPNG();
            int red_broj = 1;
            string ime = "CPhoto";
            bool exists = true;
            while (exists)
            {
                if (File.Exists(Application.persistentDataPath + putanjaf + ime + red_broj.ToString() + ".png"))
                {
                    red_broj++;
                }
                else
                {
                    exists = false;
                }
            }
            imefajla = Application.persistentDataPath + putanjaf + ime + red_broj.ToString() + ".png";
            File.WriteAllBytes(Application.persistentDataPath + putanjaf + ime + red_broj.ToString() + ".png", bytes);

            if (!Application.isEditor)
            {
                using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject playerActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        playerActivity.Call("Share", new object[] { imefajla });
                    }
                }
            }
        }


        public void ProCall()
        {
        }

        /// <summary>
        /// Loads the tapped picture into IMG and slides the large photo 25 units in with the
        /// overlay on, pushing "photo". Other "level" names use their sprite's name as the resource
        /// number. "levelP" uses the current picture, or a cropped copy of the phone image. The
        /// non-phone paths decode into the existing IMG, so IMG must already exist.
        /// </summary>
        public void LevelCall(string imeO)
        {
            Sprite izabranaSlika;
            if (imeO != "levelP")
            {
                izabranaSlika = GameObject.Find(imeO).GetComponent<SpriteRenderer>().sprite;
                ImageConversion.LoadImage(IMG, Resources.Load<TextAsset>(SelectCategory.nameCategoryResources + izabranaSlika.name).bytes);
            }
            else if (!SetPhoneImage)
            {
                ImageConversion.LoadImage(IMG, Resources.Load<TextAsset>(SelectCategory.nameCategoryResources + PlayerPrefs.GetString("NazivSlike", "1")).bytes);
                Debug.Log("Slika iz igre");
            }
            else
            {
                Debug.Log("Ucitana slika");
                izabranaSlika = Sprite.Create(Postavi.teks, new Rect(0, 0, Postavi.teks.width, Postavi.teks.height), new Vector2(0.5f, 0.5f));
                IMG = croopedTex(izabranaSlika);
            }
            EnableDisableTrans(true);
            GalleryPhotoObj.transform.Translate(25f, 0f, 0f);
            stack.Push("photo");
        }

        /// <summary>
        /// Toggles the gallery panel. With the gallery or "photo" on top, it pops the photo and
        /// then the gallery entry, slides GLContainer back up 10 units, parks the photo at x -25.33
        /// and sets SetOption from the stack size. Otherwise, on GalleryPage, it first unwinds open
        /// panels, then slides the gallery 10 down and pushes "GalleryContainer".
        /// </summary>
        public void GalleryCall()
        {
            if (stack.Count > 0)
            {
                if (SetOption == MenuOptions.Gallery || stack.Peek() == "photo")
                {
                    if (stack.Peek() == "photo")
                    {
                        stack.Pop();
                    }
                    if (stack.Count > 0)
                    {
                        stack.Pop();
                    }
                    GalObj.transform.Translate(0f, 10f, 0f);
                    GalleryPhotoObj.transform.position = new Vector3(-25.33f, GalleryPhotoObj.transform.position.y, GalleryPhotoObj.transform.position.z);
                    EnableDisableTrans(false);
                    if (stack.Count == 0)
                    {
                        SetOption = MenuOptions.Empty;
                    }
                    else
                    {
                        SetOption = MenuOptions.Settings;
                    }
                }
                else
                {
                    if (scene == "GalleryPage")
                    {
                        if (SetOption == MenuOptions.Mode || SetOption == MenuOptions.Cut || SetOption == MenuOptions.BackGround || SetOption == MenuOptions.JukeBox)
                        {
                            // Pushes an extra "settings" entry so vratiStranice(true) hits it and
                            // resets the settings container and animation while a settings
                            // sub-panel is open.
                            stack.Push("settings");
                            vratiStranice(true);
                        }
                        else
                        {
                            vratiStranice(true);
                        }
                    }
                    SetOption = MenuOptions.Gallery;
                    GalObj.transform.Translate(0f, -10f, 0f);
                    stack.Push("GalleryContainer");
                }
            }
            else if (SetOption == MenuOptions.Gallery)
            {
                if (stack.Count > 0)
                {
                    stack.Pop();
                }
                GalObj.transform.Translate(0f, 10f, 0f);
                GalleryPhotoObj.transform.position = new Vector3(-25.33f, GalleryPhotoObj.transform.position.y, GalleryPhotoObj.transform.position.z);
                EnableDisableTrans(false);
                if (stack.Count == 0)
                {
                    SetOption = MenuOptions.Empty;
                }
                else
                {
                    SetOption = MenuOptions.Settings;
                }
            }
            else
            {
                if (scene == "GalleryPage")
                {
                    if (SetOption == MenuOptions.Mode || SetOption == MenuOptions.Cut || SetOption == MenuOptions.BackGround || SetOption == MenuOptions.JukeBox)
                    {
                        stack.Push("settings");
                        vratiStranice(true);
                    }
                    else
                    {
                        vratiStranice(true);
                    }
                }
                SetOption = MenuOptions.Gallery;
                GalObj.transform.Translate(0f, -10f, 0f);
                stack.Push("GalleryContainer");
            }
        }

        /// <summary>
        /// Copies a sprite's pixels into a new texture the size of the sprite rect, reading from
        /// textureRect so sprites packed into a larger texture copy only their own area.
        /// </summary>
        public static Texture2D croopedTex(Sprite spr)
        {
            Texture2D croppedTexture = new Texture2D((int)spr.rect.width, (int)spr.rect.height);
            Color[] pixels = spr.texture.GetPixels(
                                 (int)spr.textureRect.x,
                                 (int)spr.textureRect.y,
                                 (int)spr.textureRect.width,
                                 (int)spr.textureRect.height);
            croppedTexture.SetPixels(pixels);
            croppedTexture.Apply();

            return croppedTexture;
        }

        public static IEnumerator CitajIzTelefona(string path)
        {
            Debug.Log("Citamo sliku iz telefona!");
            WWW www = new WWW("file:///" + path);

            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log(www.error);
            }
            else
            {
                Texture2D imageTexture = new Texture2D(357, 512, TextureFormat.ARGB32, false);
                www.LoadImageIntoTexture(imageTexture);
                Sprite makeSprit = Sprite.Create(imageTexture, new Rect(0, 0, imageTexture.width, imageTexture.height), new Vector2(0.5f, 0.5f));
                GalleryScene.SlikeizTelefona.Add(makeSprit);
            }
            www.Dispose();
        }

        /// <summary>
        /// Toggles the help panel by 60 units, pushing its name when opening. Closing pops one
        /// entry and restores SetOption from the remaining stack, or Empty when none remain.
        /// </summary>
        private void PuzzleHelp()
        {
            StartCoroutine(SettingsColliders(0.2f));
            if (SetOption == MenuOptions.HelpO)
            {
                if (stack.Count > 0)
                {
                    stack.Pop();
                }
                HelpObj.transform.Translate(0f, 60f, 0f);
                if (stack.Count == 0)
                {
                    SetOption = MenuOptions.Empty;
                }
                else
                {
                    SetOption = GetLastState();
                }
            }
            else
            {
                SetOption = MenuOptions.HelpO;
                HelpObj.transform.Translate(0f, -60f, 0f);
                stack.Push(HelpObj.transform.name);
            }
        }

        /// <summary>
        /// Deletes the saved X, Y and Z prefs keyed by each piece's and piece parent's name.
        /// Objects sharing a name share the same keys.
        /// </summary>
        public void BrisiSve()
        {
            for (int i = 0; i < GameObject.FindGameObjectsWithTag("PuzzlePieceParent").Length; i++)
            {
                PlayerPrefs.DeleteKey(GameObject.FindGameObjectsWithTag("PuzzlePieceParent")[i].transform.name + "X");
                PlayerPrefs.DeleteKey(GameObject.FindGameObjectsWithTag("PuzzlePieceParent")[i].transform.name + "Y");
                PlayerPrefs.DeleteKey(GameObject.FindGameObjectsWithTag("PuzzlePieceParent")[i].transform.name + "Z");
            }

            for (int i = 0; i < GameObject.FindGameObjectsWithTag("PuzzlePiece").Length; i++)
            {
                PlayerPrefs.DeleteKey(GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.name + "X");
                PlayerPrefs.DeleteKey(GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.name + "Y");
                PlayerPrefs.DeleteKey(GameObject.FindGameObjectsWithTag("PuzzlePiece")[i].transform.name + "Z");
            }
        }

        public void OdgledaoVideo()
        {
        }

        /// <summary>
        /// After 0.2 seconds, places the unlock panel at (0, 0, -40). Without a reward video it
        /// becomes a purchase offer priced at 100 × GalleryScene.StaKliknuto, so 4 reads "Unlock
        /// for 400".
        /// </summary>
        private IEnumerator OtvoriPanel()
        {
            yield return new WaitForSeconds(0.2f);
            pitalicaVideo = true;
            GameObject.Find("PitalicaVideo").transform.position = new Vector3(0, 0, -40f);

            if (!adsUnity.IMA_rewardVideo)
            {
                Debug.Log("Odloziii");
                Debug.Log(redniBrojSlike + redniBrojSlike);

                GameObject.Find("PitalicaVideo/WatchButton/watchvideo1").GetComponent<TextMesh>().text = "Buy";

                GameObject.Find("PitalicaVideo/Dialog/PremiumName").GetComponent<TextMesh>().text = "Unlock for " + (100 * GalleryScene.StaKliknuto);
            }
        }

        private IEnumerable OtvoriPanel2()
        {
            yield return new WaitForSeconds(0.1f);
            GameObject.Find("PitalicaVideo").transform.position = new Vector3(0, 0, -1250f);
        }

        /// <summary>
        /// Marks the unlock panel as open for the back key before the delayed OtvoriPanel places
        /// it.
        /// </summary>
        public void PitalicaVideo()
        {
            pitalicaVideo = true;
            StartCoroutine("OtvoriPanel");
        }

        /// <summary>
        /// Opens the unlock panel at once at z -1250. Without a reward video it shows a Buy offer
        /// priced from the next picture number, so NazivSlike "4" reads "Unlock for 500".
        /// </summary>
        public void PitalicaVideo1()
        {
            Debug.Log("Ova li je pitalica!");
            pitalicaVideo = true;
            GameObject.Find("PitalicaVideo").transform.position = new Vector3(0, 0, -1250f);



            if (!adsUnity.IMA_rewardVideo)
            {
                Debug.Log("Odloziii");
                int bonusS = int.Parse(PlayerPrefs.GetString("NazivSlike", "1"));
                Debug.Log(bonusS + "KolkoJe!!!!!!!!!!!!!!!!!!");
                GameObject.Find("PitalicaVideo/WatchButtonNew/watchvideo1").GetComponent<TextMesh>().text = "Buy";

                GameObject.Find("PitalicaVideo/Dialog/PremiumName").GetComponent<TextMesh>().text = "Unlock for " + (100 * (bonusS+1));
            }
        }

        /// <summary>
        /// Builds the number digit by digit: "12" gives 1, then 12. An empty string gives 0. A
        /// non-digit contributes -1, so "1a" gives 9. With more than about nine digits the value
        /// wraps, because C# integer arithmetic is unchecked by default.
        /// </summary>
        public static int ParseFast(string s)
        {
            int num = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char letter = s[i];
                num = 10 * num;
                num += (int)Char.GetNumericValue(letter);
            }
            return num;
        }

        static Dictionary<string, int> dq;
        static Dictionary<string, int> dr;
        static Dictionary<string, int> ds;
    }
