// Stand-ins for the Google plug-ins the scripts call: GoogleMobileAd (interstitial ads), GoogleAnalytics, and the
// Google Play games sign-in and leaderboards (UnionAssets.FLE). No Google service is reached: sign-in is local,
// boards keep what this player submitted, and what would appear on screen is logged.
using System;
using System.Collections.Generic;
using System.Linq;

public static class GoogleMobileAd
{
    static Dictionary<string, Action> listeners = new Dictionary<string, Action>();
    internal static void Reset() => listeners = new Dictionary<string, Action>();

    static void Fire(string name) { if (listeners.TryGetValue(name, out var a)) a(); }

    public static void Init() { }
    public static void AddTestDevice(string deviceId) { }
    public static void addEventListener(string name, Action listener) =>
        listeners[name] = listeners.TryGetValue(name, out var a) ? a + listener : listener;
    public static void LoadInterstitialAd() => Fire("on_interstitial_ad_loaded");

    public static void ShowInterstitialAd()
    {
        Console.WriteLine("[ads] interstitial shown");
        Fire("on_interstitial_ad_opened");
    }
}

public static class GoogleAnalytics
{
    public static void StartTracking() => Console.WriteLine("[analytics] tracking started");
}

namespace UnionAssets.FLE
{
    public class SA_Singleton<T> where T : new()
    {
        static T single;
        public static T instance => single ??= new T();
        internal static void Drop() => single = default;
    }

    public enum UM_ConnectionState { UNDEFINED, CONNECTING, CONNECTED, DISCONNECTED }

    public class UM_GameServiceManager
    {
        const string LocalPlayer = "local player";
        readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();
        internal static void Reset() => SA_Singleton<UM_GameServiceManager>.Drop();

        public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.DISCONNECTED;

        public void Connect()
        {
            ConnectionSate = UM_ConnectionState.CONNECTED;
            Console.WriteLine("[games] signed in as " + LocalPlayer);
        }

        Dictionary<string, long> Board(string id) => boards.TryGetValue(id, out var b) ? b : boards[id] = new Dictionary<string, long>();

        /// <summary>Keeps each player's best on the board.</summary>
        public void SubmitScore(string leaderboardId, long score)
        {
            var board = Board(leaderboardId);
            if (!board.TryGetValue(LocalPlayer, out var best) || score > best) board[LocalPlayer] = score;
        }

        /// <summary>One more than the number of better scores, or 0 when this player has none on the board.</summary>
        public int GetCurrentPlayerRank(string leaderboardId)
        {
            var board = Board(leaderboardId);
            return board.TryGetValue(LocalPlayer, out var mine) ? 1 + board.Values.Count(s => s > mine) : 0;
        }

        public void ShowLeaderBoardUI(string leaderboardId) => Console.WriteLine("[games] leaderboard " + leaderboardId + ": "
            + string.Join(", ", Board(leaderboardId).OrderByDescending(p => p.Value).Select(p => p.Key + " " + p.Value)));

        public void ShowLeaderBoardsUI()
        {
            Console.WriteLine("[games] leaderboards");
            foreach (var id in boards.Keys.ToList()) ShowLeaderBoardUI(id);
        }
    }
}
