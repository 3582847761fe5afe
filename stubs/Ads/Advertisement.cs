// Stand-in for the Unity Ads network (UnityEngine.Advertisements): no network and no ad content. An
// ad is ready after Initialize; a shown one is used up until the next Initialize.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string game;
        static bool ready;

        public static void Initialize(string gameId, bool testMode)
        {
            game = gameId;
            ready = true;
        }

        public static bool IsReady() { return ready; }

        public static void Show()
        {
            if (!ready) return;
            ready = false;
            System.Console.WriteLine("ad: Unity Ads video " + game);
        }
    }
}
