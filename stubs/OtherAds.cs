// Stand-ins for the AdColony, Chartboost, Vungle and AppLovin SDKs. No ad network is reachable: each
// call is printed. Chartboost keeps its cached interstitials and AdColony hands a requested ad to
// its handlers at the end of the frame, and shows an ad once; Vungle's and AppLovin's calls only print.
using System;
using System.Collections.Generic;

namespace AdColony
{
    public enum AdOrientationType { AdColonyOrientationAll }

    public class AppOptions
    {
        public string UserId;
        public AdOrientationType AdOrientation;
    }

    public class AdOptions { }

    public class InterstitialAd
    {
        public string ZoneId;
        internal bool shown;
    }

    public static class Ads
    {
        public static event Action<InterstitialAd> OnRequestInterstitial, OnExpiring;

        public static void Configure(string appId, AppOptions appOptions, string[] zoneIds) =>
            Console.WriteLine("AdColony Configure " + appId + " zones " + string.Join(",", zoneIds));

        public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
        {
            Console.WriteLine("AdColony RequestInterstitialAd " + zoneId);
            requested.Add(new InterstitialAd { ZoneId = zoneId });
        }

        static readonly List<InterstitialAd> requested = new List<InterstitialAd>();

        /// <summary>The host's end of frame: each requested ad has loaded.</summary>
        internal static void Deliver()
        {
            var ads = requested.ToArray();
            requested.Clear();
            // Every request becomes a loaded ad at the next EndFrame; none fails or expires, since
            // OnExpiring is never raised here.
            foreach (var ad in ads) OnRequestInterstitial?.Invoke(ad);
        }

        public static void ShowAd(InterstitialAd ad)
        {
            Console.WriteLine("AdColony ShowAd " + (ad == null ? "(no ad)" : ad.shown ? "(already shown)" : ad.ZoneId));
            // ShowAd only marks the ad as shown. None of AdColony's open or close events follow,
            // as they would with the real SDK.
            if (ad != null) ad.shown = true;
        }

        internal static void Reset()
        {
            OnRequestInterstitial = OnExpiring = null;
            requested.Clear();
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            Console.WriteLine("Chartboost cacheInterstitial");
            cached.Add(location);
        }

        public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

        public static void showInterstitial(CBLocation location) =>
            Console.WriteLine("Chartboost showInterstitial" + (cached.Remove(location) ? "" : ": none cached"));

        internal static void Reset() => cached.Clear();
    }
}

public class AdFinishedEventArgs : EventArgs
{
    public bool WasCallToActionClicked, IsCompletedView;
}

public static class Vungle
{
    public static event Action<string> onAdStartedEvent, onLogEvent;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<string, bool> adPlayableEvent;
    public static event Action onInitializeEvent;

    public static void init(string appId, string[] placements) => Console.WriteLine("Vungle init " + appId + " " + string.Join(",", placements));
    /// <summary>
    /// playAd only prints here; onAdFinishedEvent and the other events are never raised, whereas
    /// Vungle reports when the ad has finished.
    /// </summary>
    public static void playAd(string placementId) => Console.WriteLine("Vungle playAd " + placementId);
    public static void onPause() => Console.WriteLine("Vungle onPause");
    public static void onResume() => Console.WriteLine("Vungle onResume");

    internal static void Reset()
    {
        onAdStartedEvent = onLogEvent = null;
        onAdFinishedEvent = null;
        adPlayableEvent = null;
        onInitializeEvent = null;
    }
}

public static class AppLovin
{
    public static void InitializeSdk() => Console.WriteLine("AppLovin InitializeSdk");
    public static void PreloadInterstitial() => Console.WriteLine("AppLovin PreloadInterstitial");
    public static void ShowInterstitial() => Console.WriteLine("AppLovin ShowInterstitial");
}
