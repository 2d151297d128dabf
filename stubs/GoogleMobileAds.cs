// Stand-in for Google Mobile Ads (AdMob, GoogleMobileAds.Api). No ad network is reachable: each call
// is printed, a load succeeds at once (or fails when the host has set the device offline), and a
// full-screen ad that is shown opens and closes.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine("AdMob Initialize " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize(0, 0);
        public AdSize(int width, int height) { }
    }

    public enum AdPosition { Top }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    /// <summary>What the AdMob formats share in this stand-in: the unit, the load and the events.</summary>
    public abstract class AdMobAd
    {
        readonly string kind;
        protected string unitId;
        protected bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected AdMobAd(string kind, string unitId)
        {
            this.kind = kind;
            this.unitId = unitId;
        }

        protected void Load(string unit)
        {
            Console.WriteLine("AdMob " + kind + " LoadAd " + unit);
            // The load finishes inside the call, raising OnAdLoaded or OnAdFailedToLoad before
            // LoadAd returns, whereas the real SDK loads over the network and reports later.
            loaded = UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.NotReachable;
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
        }

        public bool IsLoaded() => loaded;

        public void LoadAd(AdRequest request) => Load(unitId);

        public void Destroy()
        {
            Console.WriteLine("AdMob " + kind + " Destroy " + unitId);
            loaded = false;
        }

        /// <summary>Shows a loaded full-screen ad: it opens, rewarded runs in between, then it closes.</summary>
        protected void ShowFullScreen(Action rewarded = null)
        {
            Console.WriteLine("AdMob " + kind + " Show " + unitId + (loaded ? "" : ": not loaded"));
            if (!loaded) return;
            loaded = false;
            // OnAdClosed follows OnAdOpening at once, whereas a real ad stays open until the user
            // closes it.
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            rewarded?.Invoke();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : AdMobAd
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("Banner", adUnitId) { }
        public void Show() => Console.WriteLine("AdMob Banner Show " + unitId);
    }

    public class InterstitialAd : AdMobAd
    {
        public InterstitialAd(string adUnitId) : base("Interstitial", adUnitId) { }
        public void Show() => ShowFullScreen();
    }

    public class NativeExpressAdView : AdMobAd
    {
        public NativeExpressAdView(string adUnitId, AdSize size, AdPosition position) : base("NativeExpress", adUnitId) { }
    }

    public class RewardBasedVideoAd : AdMobAd
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() : base("RewardBasedVideo", null) { }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            unitId = adUnitId;
            Load(adUnitId);
        }

        public void Show() => ShowFullScreen(() =>
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward is always type reward with amount 1 here, whereas the real SDK reports
            // the amount set for the ad unit.
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
        });

        internal static void Reset() => Instance = new RewardBasedVideoAd();
    }
}
