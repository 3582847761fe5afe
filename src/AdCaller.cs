/*
 * Sets up several ad networks at start, loads a top banner once per run from scene index 0, and
 * keeps one AdMob interstitial loading. Other code asks for an interstitial by setting the
 * PlayerPrefs flags "Pause", "GameOverAd" or "ShowAd" to 1; Update polls them every frame, shows
 * the interstitial if loaded, loads a fresh one, and clears the flag. Public methods pick among
 * networks, falling back to another when the first is not ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;


public class AdCaller : MonoBehaviour
{
    InterstitialAd interstitial;
    /// <summary>
    /// Static, so it outlives scene reloads and keeps scene 0 from creating a second banner.
    /// </summary>
    public static bool banner_InGame;

    void Start()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
        Advertisement.Initialize("UNITY_ADS_GAME_ID", true);
        HeyzapAds.start("", HeyzapAds.FLAG_NO_OPTIONS);
        HZVideoAd.fetch("default");
        if (Application.loadedLevel == 0 && banner_InGame == false)
        {
            BannerView bannerView = new BannerView("ADMOB_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Top);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
            banner_InGame = true;
        }


        // Only loads the interstitial; Start runs before the first Update, which reads it.
        ShowInt();

    }

    void ShowInt()
    {
        interstitial = new InterstitialAd("ADMOB_INTERSTITIAL_AD_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    void Update()
    {
        if (PlayerPrefs.GetInt("Pause") == 1)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                ShowInt();
            }

            // Cleared even when nothing was loaded, so a request made before loading finishes is
            // dropped.
            PlayerPrefs.SetInt("Pause", 0);
        }

        if (PlayerPrefs.GetInt("GameOverAd") == 1)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                ShowInt();
            }

            PlayerPrefs.SetInt("GameOverAd", 0);
        }

        if (PlayerPrefs.GetInt("ShowAd") == 1)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                ShowInt();
            }

            PlayerPrefs.SetInt("ShowAd", 0);
        }
    }
    public void HeyzapVdo()
    {
        if (HZVideoAd.isAvailable ("default"))
        {
            HZVideoAd.show("default");
        }
        // Runs whether or not the Heyzap video was shown.
        Chartboost.showInterstitial(CBLocation.HomeScreen);
    }
    public void HeyzapInt()
    {
        HZInterstitialAd.show("default");
    }

    public void AdmobInt()
    {
        if (interstitial.IsLoaded())
        {
            // Defers showing to the next Update through the flag.
            PlayerPrefs.SetInt("ShowAd", 1);
        }
        else
        {
            HZInterstitialAd.show("default");
        }
    }

    public void ChartboostAd()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void UintyAd()
    {
        // Unity Ads first, then Heyzap video; nothing happens if neither is ready.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else if (HZVideoAd.isAvailable("default"))
        {
            HZVideoAd.show("default");

        }
    }



}
