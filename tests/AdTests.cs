/*
 * Checks the lines printed under "ad:" as scenes start, preference flags are set and ad button
 * messages arrive; each test reads the accumulated output through Seen.
 */
using UnityEngine;
using Xunit;

public class AdTests : Play
{
    [Fact]
    public void MainMenuShowsABannerAndLoadsAnInterstitial()
    {
        Start(0, "wait 0.1", "pref Pause 1", "wait 0.1");
        Assert.Equal(new[] { "ad: AdMob banner ADMOB_BANNER_AD_UNIT_ID shows at the Top",
            "ad: AdMob interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID" }, Seen("ad:"));
        Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
        Start(1, "pref level 1", "wait 0.1");
        // Output is not cleared between the two starts, so the slice from index 2 skips the menu's
        // banner and interstitial and looks only at what level 1 printed.
        Assert.DoesNotContain("banner", string.Join("\n", Seen("ad:")[2..]));
    }

    [Fact]
    public void EachAdFlagShowsAFreshInterstitialAndIsReset()
    {
        Start(1, "pref level 1", "wait 0.1", "pref GameOverAd 1", "wait 0.1", "pref ShowAd 1", "wait 0.1");
        Assert.Equal(new[] { "ad: AdMob interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID", "ad: AdMob interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID" }, Seen("ad:"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameOverAd"));
        Assert.Equal(0, PlayerPrefs.GetInt("ShowAd"));
    }

    [Fact]
    public void AdButtonsFallBackAsTheirCodeSays()
    {
        // Seven messages are expected to give six ad lines after the menu's banner, in this order,
        // so one of them prints no ad.
        Start(0, "wait 0.1", "send AdCaller UintyAd", "send AdCaller UintyAd", "send AdCaller HeyzapVdo",
            "send AdCaller AdmobInt", "send AdCaller AdmobInt", "send AdCaller HeyzapInt", "send AdCaller ChartboostAd");
        Assert.Equal(new[] { "ad: AdMob banner ADMOB_BANNER_AD_UNIT_ID shows at the Top", "ad: Unity Ads video UNITY_ADS_GAME_ID",
            "ad: Heyzap video default", "ad: AdMob interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID",
            "ad: AdMob interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID", "ad: Heyzap interstitial default",
            "ad: Chartboost interstitial Default" }, Seen("ad:"));
    }
}
