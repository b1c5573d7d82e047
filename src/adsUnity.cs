using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// What the scripts call for ads. A rewarded video watched to the end is handed to the handler of
/// its placement; a skipped or failed one gives no reward.
/// </summary>
public static class adsUnity
{
    /// <summary>
    /// True when the network has a rewarded video ready to show.
    /// </summary>
    public static bool IMA_rewardVideo
    {
        get { return Advertisement.IsReady("rewardedVideo"); }
    }

    public static void ShowBanner()
    {
        Advertisement.Banner.Show("banner");
    }

    public static void HideBanner()
    {
        Advertisement.Banner.Hide();
    }

    public static void ShowInterstitial(string placement)
    {
        if (!Advertisement.IsReady(placement))
        {
            Debug.Log("Interstitial " + placement + " nije spreman");
            return;
        }
        ShowOptions options = new ShowOptions();
        options.resultCallback = result => Debug.Log("Interstitial " + placement + ": " + result);
        Advertisement.Show(placement, options);
    }

    public static void ShowRewardVide0(string placement)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result => RewardVideoResult(placement, result);
        Advertisement.Show(placement, options);
    }

    static void RewardVideoResult(string placement, ShowResult result)
    {
        Debug.Log("Reward video " + placement + ": " + result);
        if (result != ShowResult.Finished)
        {
            return;
        }

        switch (placement)
        {
            case "memory":
                MemoryGame.instance.OdgledanVideo();
                break;
            case "math":
                MainMath.instance.OdgledaoVideoFun();
                break;
            case "MagicGridTime":
                MagicGrid.instance.OdgledaoVideo();
                break;
            case "UnlockMed":
                LevelControler.Instance.OdgledaoVideoMedDif();
                break;
            case "refillEnergyReward":
                EnergyControl.Instance.RefillEnergy();
                break;
            case "PuzzleNext":
                PodesiScenu.instance.OdgledaoVideo();
                break;
            default:
                Debug.Log("Nema nagrade za " + placement);
                break;
        }
    }
}
