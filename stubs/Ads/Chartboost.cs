// Stand-in for the Chartboost network (ChartboostSDK): no network and no ad content. An interstitial
// is ready at a location after cacheInterstitial there; a shown one is used up until the next cache.
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
        string name;

        CBLocation(string name) { this.name = name; }

        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        static HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location) { cached.Add(location); }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location)) System.Console.WriteLine("ad: Chartboost interstitial " + location);
        }
    }
}
