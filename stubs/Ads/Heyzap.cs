// Stand-in for the Heyzap network (global namespace, as AdCaller uses it): no network and no ad
// content. An interstitial is ready after start, a video after fetch of its tag; a shown one is used
// up until the next such call.
using System;
using System.Collections.Generic;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int flags) { HZInterstitialAd.ready = true; }
}

public static class HZInterstitialAd
{
    internal static bool ready;

    public static void show(string tag)
    {
        if (!ready) return;
        ready = false;
        Console.WriteLine("ad: Heyzap interstitial " + tag);
    }
}

public static class HZVideoAd
{
    static HashSet<string> fetched = new HashSet<string>();

    public static void fetch(string tag) { fetched.Add(tag); }

    public static bool isAvailable(string tag) { return fetched.Contains(tag); }

    public static void show(string tag)
    {
        if (fetched.Remove(tag)) Console.WriteLine("ad: Heyzap video " + tag);
    }
}
