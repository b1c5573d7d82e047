/*
 * Runs once at launch: hides the banner, requests the splash interstitial, writes default
 * PlayerPrefs, survives scene loads and hides the banner again 1.7 seconds later. Its public
 * methods overwrite the language and market keys or play an error sound.
 */
using System.Collections;
using UnityEngine;

public class splashScreen : MonoBehaviour
{
	public AudioSource ErrorZvuk;

	public void ErrorFunc()
	{
		ErrorZvuk.Play();
	}

	private IEnumerator Dogadjaj()
	{
		yield return new WaitForSeconds(1.7f);
		adsUnity.HideBanner();
	}

	private void Start()
	{
		adsUnity.HideBanner();
		adsUnity.ShowInterstitial("SplashPuzzle");
		PlayerPrefs.SetString("Preskoci_Interstitial_Home", "Yes");
		PlayerPrefs.SetString("PrviUlazReklama", "Yes");
		PlayerPrefs.SetFloat("downPozicija", -48.5f);
		PlayerPrefs.SetString("jezik", "local_sr");
		Object.DontDestroyOnLoad(base.gameObject);
		// Mode is written only when unset, while language and market are overwritten on every
		// launch.
		if (PlayerPrefs.GetString("Mode", string.Empty) == string.Empty)
		{
			PlayerPrefs.SetString("Mode", "ravne");
		}
		PlayerPrefs.SetString("market", "googleplay");
		StartCoroutine(Dogadjaj());
	}

	public void PodesiJezik(string jezik)
	{
		PlayerPrefs.SetString("jezik", jezik);
	}

	public void MarketJe(string market)
	{
		PlayerPrefs.SetString("market", market);
	}
}
