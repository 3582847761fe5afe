// Stand-in for the AdMob network (GoogleMobileAds.Api): no network and no ad content. An
// interstitial is ready after LoadAd; a shown one is used up until the next LoadAd.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }

    public class BannerView
    {
        string unit;
        AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            unit = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) { Console.WriteLine("ad: AdMob banner " + unit + " shows at the " + position); }
    }

    public class InterstitialAd
    {
        string unit;
        bool loaded;

        public InterstitialAd(string adUnitId) { unit = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad: AdMob interstitial " + unit);
        }
    }
}
