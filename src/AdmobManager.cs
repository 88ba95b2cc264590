/*
 * Loads one interstitial ad when the scene starts and shows it when ShowInter is called. A failed
 * load is only written to the log.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour
{
    private const string INTERSTITIAL_AD_UNIT_ID = "interstitial-ad-unit-id";

    private InterstitialAd interstitial;

    // Use this for initialization
    void Start()
    {
        interstitial = new InterstitialAd(INTERSTITIAL_AD_UNIT_ID);
        interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log(args.Message);
    }

    public void ShowInter()
    {
        // If the ad has not loaded yet, the call does nothing.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
