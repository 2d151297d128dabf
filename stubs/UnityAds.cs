// Stand-in for Unity Ads (UnityEngine.Advertisements). No ad network is reachable: each call is
// printed, and a shown ad reports Finished unless a test set another result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        /// <summary>Host member, outside the SDK's API: what the next shown ad reports.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId)
        {
            Console.WriteLine("UnityAds Initialize " + gameId);
            isInitialized = true;
        }

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("UnityAds Show " + placementId + ": " + result);
            options?.resultCallback?.Invoke(result);
        }

        internal static void Reset()
        {
            isInitialized = false;
            result = ShowResult.Finished;
        }
    }
}
