// Stand-in for the rewarded-ads service (UnityEngine.Advertisements): no ad network is reached. Initialize makes it
// ready, and Show logs that an ad was shown and reports it watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;
        internal static void Reset() => ready = false;
        public static void Initialize(string gameId, bool testMode) => ready = true;
        public static bool IsReady() => ready;

        public static void Show(string zoneId, ShowOptions options)
        {
            Console.WriteLine("[ads] rewarded ad shown");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
