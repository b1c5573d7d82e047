/*
 * Drives the tile puzzle scene. Picking a difficulty chooses one of three level arrays, and a
 * stored delegate builds each level by clearing both tables and instantiating tile and finish
 * prefabs. Progress for each difficulty is kept in PlayerPrefs under the key held in
 * keyToOverride, and lastPlayedLevel is written back when TileScript raises OnLevelFinished.
 * Medium is unlocked through a rewarded video, and hard once the stored medium progress reaches
 * the end of its list; both states are saved as 0/1 flags. SelectDificulty must run before
 * OnLevelFinished or LoadNextLevel, because it sets the progress key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelControler : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static LevelControler Instance;
	public LevelsDataHolder levels;
	public int lastMadeLevel;

	/// <summary>
	/// Taken from this GameObject in Awake, so the script must sit on the camera it drives.
	/// </summary>
	public static Camera mainCamera;
	public Color mainTileColor;
	public static float dragTreshold;
	public Transform gameBg;
	public AudioSource AudSrc;
	public AudioClip clickSnd;
	public AudioClip WinSnd;
	public AudioClip PomeraSnd;
	public AudioClip Win2Snd;
	public AudioClip notEnoughCoinsSnd;

	public Text trenutniNivo;

	public GameObject small_evenTilePrefab;
	public GameObject small_oddTilePrefab;
	public GameObject small_finishTilePrefab;
	public GameObject large_evenTilePrefab;
	public GameObject large_oddTilePrefab;
	public GameObject large_finishTilePrefab;

	public GameObject smallTableObj;
	public GameObject largeTableObj;
	public TableInfo smallTable;
	public TableInfo largeTable;
	/// <summary>
	/// Set by the level loaders to smallTable or largeTable, depending on the level's width.
	/// </summary>
	public static TableInfo currentTable;

	public GameObject levelFinishedMenu;
	public GameObject selectDificultMenu;

	public delegate void LoadNextLevelHolder ();
	/// <summary>
	/// Holds the loader for the current difficulty, so LoadNextLevel and Reset can rebuild levels
	/// without knowing which difficulty is active; Awake defaults it to easy.
	/// </summary>
	LoadNextLevelHolder loadNextLevelMethodHolder;

	/// <summary>
	/// OnLevelStarted is raised only by LoadNextLevel, not for the first level built by
	/// SelectDificulty.
	/// </summary>
	public static event System.Action OnLevelStarted;
	public static event System.Action OnDificultySelected;

	public Text UkupancoinText;
	public int UkupancoinInt;
	public Text coinText;
	public int coinInt;

	public int completedNum;
	public GameObject[] starsChild;

	public Image energySprite;

	public GameObject medDifLock;
	public GameObject ThanksForWatching;
	public GameObject NoRewardVideo;
	/// <summary>
	/// 0 means locked and 1 means unlocked; the value is stored under a PlayerPrefs key of the same
	/// name.
	/// </summary>
	public int mediumUnlockedInt;

	public GameObject hardDifLock;
	public GameObject NotUnlockedHardYet;
	public int hardUnlockedInt;

	/// <summary>
	/// PlayerPrefs key for the active difficulty's progress; it stays null until SelectDificulty
	/// receives 0, 1 or 2.
	/// </summary>
	string keyToOverride;
	/// <summary>
	/// Index of the next level to build; each loader reads it and then increments it, and 1000
	/// marks a finished list.
	/// </summary>
	public int lastPlayedLevel;
	public GameObject ClosePanelGO;

	void Awake()
	{
		Instance = this;
		mainCamera = GetComponent<Camera>();
		selectDificultMenu.SetActive(true);
		levelFinishedMenu.SetActive(false);
		loadNextLevelMethodHolder = LoadNewEasyLevel;
		completedNum = 0;

		// A missing key counts as locked. Stored values other than 0 or 1 leave the lock object in
		// its scene state.
		if (PlayerPrefs.HasKey("mediumUnlockedInt"))
		{
			mediumUnlockedInt = PlayerPrefs.GetInt("mediumUnlockedInt");
		}
		else
		{
			mediumUnlockedInt = 0;
		}

		if (mediumUnlockedInt == 0)
		{
			medDifLock.SetActive(true);
		}
		else if (mediumUnlockedInt == 1)
		{
			medDifLock.SetActive(false);
		}


		if (PlayerPrefs.HasKey("hardUnlockedInt"))
		{
			hardUnlockedInt = PlayerPrefs.GetInt("hardUnlockedInt");
		}
		else
		{
			hardUnlockedInt = 0;
		}

		if (hardUnlockedInt == 0)
		{
			hardDifLock.SetActive(true);
		}
		else if (hardUnlockedInt == 1)
		{
			hardDifLock.SetActive(false);
		}

		Debug.Log ("hardUnlockedInt je " + PlayerPrefs.GetInt("hardUnlockedInt"));

		
		// Subscribed here and removed in OnDisable.
		TileScript.OnLevelFinished += OnLevelFinished;
		// Multi-touch is off only while this controller is active; OnDisable turns it back on.
		Input.multiTouchEnabled = false;

		ImgFillAmountDisplay();
	}

	private void OnEnable()
	{
		coinText.text = coinInt.ToString();
		// When no total is stored, 100 is shown, which matches the starting value DragCube
		// assumes.
		UkupancoinText.text = PlayerPrefs.GetInt("Coins", 100).ToString();
	}

	/// <summary>
	/// Refreshes the bar a second time after 0.11 s, so it shows energyLeft as it stands after that
	/// delay.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForSeconds(0.11f);
		ImgFillAmountDisplay();
	}

	public void ImgFillAmountDisplay()
	{
		// Dividing by 10f maps energy onto the 0 to 1 fill range; an energyLeft of 7 gives 0.7.
		energySprite.fillAmount = EnergyControl.energyLeft / 10f;
		Debug.Log("energySprite.fillAmount je " + energySprite.fillAmount);
	}

	public void ClickFun()
	{
		AudSrc.PlayOneShot(clickSnd);
	}
	public void WinFun()
	{
		AudSrc.PlayOneShot(WinSnd);
	}

	public void Win2Fun()
	{
		AudSrc.PlayOneShot(Win2Snd);
	}

	public void PomeraFun()
	{
		AudSrc.PlayOneShot(PomeraSnd);
	}

	/// <summary>
	/// This only starts the video or shows the no-video panel; the unlock itself is done by
	/// OdgledaoVideoMedDif or UnockMediumDificulty.
	/// </summary>
	public void watchToUnlockMediumDif()
	{
		if (adsUnity.IMA_rewardVideo)
		{
			adsUnity.ShowRewardVide0("UnlockMed");
			Debug.Log("Pokrenuo video da otkljuca medium level");

		}
		else
		{
			Debug.Log("Upali panel - nema video");
			NoRewardVideo.SetActive(true);
		}
	}

	/// <summary>
	/// Saves the unlock and shows the thanks panel but leaves medDifLock visible;
	/// UnockMediumDificulty also hides the lock and that panel.
	/// </summary>
	public void OdgledaoVideoMedDif()
	{
		ThanksForWatching.SetActive(true);
		mediumUnlockedInt = 1;
		PlayerPrefs.SetInt("mediumUnlockedInt", 1);
		PlayerPrefs.Save();
	}

	public void UnockMediumDificulty()
	{
		mediumUnlockedInt = 1;
		PlayerPrefs.SetInt("mediumUnlockedInt", 1);
		PlayerPrefs.Save();
		Debug.Log("mediumUnlockedInt je " + PlayerPrefs.GetInt("mediumUnlockedInt"));
		medDifLock.SetActive(false);
		ThanksForWatching.SetActive(false);
	}

	/// <summary>
	/// Acts only while hard is locked; starting the hard difficulty itself goes through
	/// SelectDificulty(2).
	/// </summary>
	public void OpenHardDif()
	{
		if (hardUnlockedInt == 0)
		{
			Debug.Log("Upali panel - nije otkljucan");
			NotUnlockedHardYet.SetActive(true);
		}
	}

	/// <summary>
	/// difID 0, 1 and 2 select easy, medium and hard. Any other value leaves the key and
	/// lastPlayedLevel as they were and reruns the loader already held.
	/// </summary>
	public void SelectDificulty (int difID)
	{
		if(OnDificultySelected != null)
		{
			Debug.Log ("hehe");
			OnDificultySelected();
		}

		selectDificultMenu.SetActive(false);

		if (difID == 0)
		{
			keyToOverride = "LastEasyLevel";
			// GetInt returns 0 for a missing key, so a new player starts at index 0.
			lastPlayedLevel = PlayerPrefs.GetInt(keyToOverride);
			// Past the end of the list, 1000 is used, so the loader picks random levels; for
			// example, with 20 easy levels a stored 20 becomes 1000.
			if (lastPlayedLevel >= levels.easyLevels.Length)
			{
				lastPlayedLevel = 1000;
			}
			loadNextLevelMethodHolder = LoadNewEasyLevel;
		}
		else if (difID == 1)
		{
			keyToOverride = "LastMediumLevel";
			lastPlayedLevel = PlayerPrefs.GetInt(keyToOverride);
			if (lastPlayedLevel >= levels.mediumLevels.Length)
			{
				lastPlayedLevel = 1000;
				// Finishing the medium list unlocks hard here as well as in OnLevelFinished.
				hardUnlockedInt = 1;
				PlayerPrefs.SetInt("hardUnlockedInt",1);
				PlayerPrefs.Save();
				Debug.Log("Otkljucan hard level !!!");
			}
			loadNextLevelMethodHolder = LoadNewMediumLevel;
			int mediumCurrentLevel = PlayerPrefs.GetInt("LastMediumLevel");
			Debug.Log("mediumCurrentLevel je " + mediumCurrentLevel);
		}
		else if(difID == 2)
		{
			keyToOverride = "LastHardLevel";
			lastPlayedLevel = PlayerPrefs.GetInt(keyToOverride);
			if (lastPlayedLevel >= levels.hardLevels.Length)
			{
				lastPlayedLevel = 1000;
			}
			loadNextLevelMethodHolder = LoadNewHardLevel;

		}

		// The loader increments lastPlayedLevel, so the label shows the 1-based number of the
		// level just built: a stored 3 builds index 3 and displays 4.
		loadNextLevelMethodHolder();
		trenutniNivo.text = lastPlayedLevel.ToString();
		Debug.Log("Trenutni 1 je " + lastPlayedLevel);

		ImgFillAmountDisplay();

	}

	public void NotEnCoinsFun()
	{
		AudSrc.PlayOneShot(notEnoughCoinsSnd);
	}

	public void OnLevelFinished()
	{
		// lastPlayedLevel has already been incremented by the loader, so the saved value points to
		// the following level.
		PlayerPrefs.SetInt(keyToOverride, lastPlayedLevel);
		levelFinishedMenu.SetActive(true);

		// This checks the stored medium progress whatever difficulty is being played.
		int mediumCurrentLevel = PlayerPrefs.GetInt("LastMediumLevel");
		Debug.Log("mediumCurrentLevel je " + mediumCurrentLevel);
		if (mediumCurrentLevel >= levels.mediumLevels.Length)
		{
			hardUnlockedInt = 1;
			PlayerPrefs.SetInt("hardUnlockedInt", 1);
			PlayerPrefs.Save();
			Debug.Log("Ovde otkljucan hard level");
		}

		ImgFillAmountDisplay();

	}
	public void LoadNextLevel()
	{
		
		if(OnLevelStarted != null)
		{
			OnLevelStarted();
		}

		loadNextLevelMethodHolder();
		trenutniNivo.text = lastPlayedLevel.ToString();
		ImgFillAmountDisplay();
	}

	public void Reset()
	{
		// The step back cancels the loader's increment, so the same level is rebuilt: 5 becomes 4,
		// index 4 is built, and the value returns to 5. From 1000 or above, a new random level is
		// picked instead.
		lastPlayedLevel --;
		loadNextLevelMethodHolder();
		trenutniNivo.text = lastPlayedLevel.ToString();
	}


	#region Btns;
	public void GoToMainMenu()
	{
		// Shows an interstitial ad before loading build index 0.
		adsUnity.ShowInterstitial("SlidePuzzleQuit");
		MenuManager.ukljuciMinigamePanel = true;
		Application.LoadLevel(0);
	}
	public void GoToMenuPuzzle()
	{
		adsUnity.ShowInterstitial("SlidePuzzleQuit");
		Application.LoadLevel(10);
	}

	void Update()
	{
  		// Escape leaves to the main menu while the difficulty menu is open; otherwise it toggles
  		// ClosePanelGO.
  		if(Input.GetKeyDown(KeyCode.Escape))
  		{
			if(selectDificultMenu.activeInHierarchy)
			{
				GoToMainMenu();
			}
			else if(!ClosePanelGO.activeInHierarchy)
			{
				ClosePanelGO.SetActive(true);
			}
			else if(ClosePanelGO.activeInHierarchy)
			{
				ClosePanelGO.SetActive(false);
			}
  		}
	}



	#endregion

	#region LoadLevels
	public void LoadNewEasyLevel()
	{
		// Destroy is deferred to the end of the frame, so childCount does not shrink during these
		// loops and every old tile is removed before the new ones count.
		for (int i = 0; i < smallTableObj.transform.childCount; i++)
		{
			Destroy(smallTableObj.transform.GetChild(i).gameObject);
		}
		for (int i = 0; i < largeTableObj.transform.childCount; i++)
		{
			Destroy(largeTableObj.transform.GetChild(i).gameObject);
		}
		// The index is read before the increment; an index past the end falls back to a random
		// level.
		int level = lastPlayedLevel;
		lastPlayedLevel ++;
		if (level >= levels.easyLevels.Length)
		{
			level = Random.Range(0,levels.easyLevels.Length);
		}
		Transform tileParent = null;
		// Width 6 selects the large table; any other width uses the small one, along with that
		// table's camera size and background scale.
		if (levels.easyLevels[level].width == 6)
		{
			smallTableObj.SetActive(false);
			largeTableObj.SetActive(true);
			tileParent = largeTableObj.transform;
			currentTable = largeTable;
			gameBg.localScale = new Vector3(currentTable.bgScale,currentTable.bgScale,currentTable.bgScale);
			mainCamera.orthographicSize = currentTable.camSize;
			// Each TileInfo gets the odd or even prefab according to isOdd, and TileScript.Init
			// receives its data.
			for (int i = 0; i < levels.easyLevels[level].tileInfos.Length; i++)
			{
				if(levels.easyLevels[level].tileInfos[i].isOdd)
				{
					Instantiate(large_oddTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.easyLevels[level].tileInfos[i]);
				}
				else
				{
					Instantiate(large_evenTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.easyLevels[level].tileInfos[i]);
				}
			}
			GameObject finish = Instantiate(large_finishTilePrefab,tileParent);
			finish.transform.position = levels.easyLevels[level].finishPosition;
			finish.transform.rotation = levels.easyLevels[level].finishRotation;
			// The scale is reset to one after the tile is parented under the table.
			finish.transform.localScale = Vector3.one;
		}
		else
		{
			smallTableObj.SetActive(true);
			largeTableObj.SetActive(false);
			tileParent = smallTableObj.transform;
			currentTable = smallTable;
			gameBg.localScale = new Vector3(currentTable.bgScale,currentTable.bgScale,currentTable.bgScale);
			mainCamera.orthographicSize = currentTable.camSize;
			for (int i = 0; i < levels.easyLevels[level].tileInfos.Length; i++)
			{
				if(levels.easyLevels[level].tileInfos[i].isOdd)
				{
					Instantiate(small_oddTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.easyLevels[level].tileInfos[i]);
				}
				else
				{
					Instantiate(small_evenTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.easyLevels[level].tileInfos[i]);
				}
			}
			GameObject finish = Instantiate(small_finishTilePrefab,tileParent);
			finish.transform.position = levels.easyLevels[level].finishPosition;
			finish.transform.rotation = levels.easyLevels[level].finishRotation;
			finish.transform.localScale = Vector3.one;
		}
		// The finished menu is hidden 0.22 s after the new level is built.
		StartCoroutine(_FinishMenuOff());
	}
	/// <summary>
	/// Same steps as LoadNewEasyLevel, using mediumLevels.
	/// </summary>
	public void LoadNewMediumLevel()
	{
		for (int i = 0; i < smallTableObj.transform.childCount; i++)
		{
			Destroy(smallTableObj.transform.GetChild(i).gameObject);
		}
		for (int i = 0; i < largeTableObj.transform.childCount; i++)
		{
			Destroy(largeTableObj.transform.GetChild(i).gameObject);
		}
		int level = lastPlayedLevel;
		lastPlayedLevel ++;
		if (level >= levels.mediumLevels.Length)
		{
			level = Random.Range(0,levels.mediumLevels.Length);
		}
		Transform tileParent = null;
		if (levels.mediumLevels[level].width == 6)
		{
			smallTableObj.SetActive(false);
			largeTableObj.SetActive(true);
			tileParent = largeTableObj.transform;
			currentTable = largeTable;
			gameBg.localScale = new Vector3(currentTable.bgScale,currentTable.bgScale,currentTable.bgScale);
			mainCamera.orthographicSize = currentTable.camSize;
			for (int i = 0; i < levels.mediumLevels[level].tileInfos.Length; i++)
			{
				if(levels.mediumLevels[level].tileInfos[i].isOdd)
				{
					Instantiate(large_oddTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.mediumLevels[level].tileInfos[i]);
				}
				else
				{
					Instantiate(large_evenTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.mediumLevels[level].tileInfos[i]);
				}
			}
			GameObject finish = Instantiate(large_finishTilePrefab,tileParent);
			finish.transform.position = levels.mediumLevels[level].finishPosition;
			finish.transform.rotation = levels.mediumLevels[level].finishRotation;
			finish.transform.localScale = Vector3.one;
		}
		else
		{
			smallTableObj.SetActive(true);
			largeTableObj.SetActive(false);
			tileParent = smallTableObj.transform;
			currentTable = smallTable;
			gameBg.localScale = new Vector3(currentTable.bgScale,currentTable.bgScale,currentTable.bgScale);
			mainCamera.orthographicSize = currentTable.camSize;
			for (int i = 0; i < levels.mediumLevels[level].tileInfos.Length; i++)
			{
				if(levels.mediumLevels[level].tileInfos[i].isOdd)
				{
					Instantiate(small_oddTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.mediumLevels[level].tileInfos[i]);
				}
				else
				{
					Instantiate(small_evenTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.mediumLevels[level].tileInfos[i]);
				}
			}
			GameObject finish = Instantiate(small_finishTilePrefab,tileParent);
			finish.transform.position = levels.mediumLevels[level].finishPosition;
			finish.transform.rotation = levels.mediumLevels[level].finishRotation;
			finish.transform.localScale = Vector3.one;
		}
		StartCoroutine(_FinishMenuOff());
	}
	/// <summary>
	/// Same steps as LoadNewEasyLevel, using hardLevels.
	/// </summary>
	public void LoadNewHardLevel()
	{
		for (int i = 0; i < smallTableObj.transform.childCount; i++)
		{
			Destroy(smallTableObj.transform.GetChild(i).gameObject);
		}
		for (int i = 0; i < largeTableObj.transform.childCount; i++)
		{
			Destroy(largeTableObj.transform.GetChild(i).gameObject);
		}
		int level = lastPlayedLevel;
		lastPlayedLevel ++;
		if (level >= levels.hardLevels.Length)
		{
			level = Random.Range(0,levels.hardLevels.Length);
		}
		Transform tileParent = null;
		if (levels.hardLevels[level].width == 6)
		{
			smallTableObj.SetActive(false);
			largeTableObj.SetActive(true);
			tileParent = largeTableObj.transform;
			currentTable = largeTable;
			gameBg.localScale = new Vector3(currentTable.bgScale,currentTable.bgScale,currentTable.bgScale);
			mainCamera.orthographicSize = currentTable.camSize;
			for (int i = 0; i < levels.hardLevels[level].tileInfos.Length; i++)
			{
				if(levels.hardLevels[level].tileInfos[i].isOdd)
				{
					Instantiate(large_oddTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.hardLevels[level].tileInfos[i]);
				}
				else
				{
					Instantiate(large_evenTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.hardLevels[level].tileInfos[i]);
				}
			}
			GameObject finish = Instantiate(large_finishTilePrefab,tileParent);
			finish.transform.position = levels.hardLevels[level].finishPosition;
			finish.transform.rotation = levels.hardLevels[level].finishRotation;
			finish.transform.localScale = Vector3.one;
		}
		else
		{
			smallTableObj.SetActive(true);
			largeTableObj.SetActive(false);
			tileParent = smallTableObj.transform;
			currentTable = smallTable;
			gameBg.localScale = new Vector3(currentTable.bgScale,currentTable.bgScale,currentTable.bgScale);
			mainCamera.orthographicSize = currentTable.camSize;
			for (int i = 0; i < levels.hardLevels[level].tileInfos.Length; i++)
			{
				if(levels.hardLevels[level].tileInfos[i].isOdd)
				{
					Instantiate(small_oddTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.hardLevels[level].tileInfos[i]);
				}
				else
				{
					Instantiate(small_evenTilePrefab,tileParent).GetComponent<TileScript>().Init(levels.hardLevels[level].tileInfos[i]);
				}
			}
			GameObject finish = Instantiate(small_finishTilePrefab,tileParent);
			finish.transform.position = levels.hardLevels[level].finishPosition;
			finish.transform.rotation = levels.hardLevels[level].finishRotation;
			finish.transform.localScale = Vector3.one;
		}
		StartCoroutine(_FinishMenuOff());
	}

	#endregion

	private void OnDisable()
	{
		TileScript.OnLevelFinished -= OnLevelFinished;
		Input.multiTouchEnabled = true;
	}

	IEnumerator _FinishMenuOff()
	{
		yield return new WaitForSeconds(0.22f);

		levelFinishedMenu.SetActive(false);

	}
}
