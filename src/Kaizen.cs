using System;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent singleton that owns every ad network and the saved player cash; the first instance is
/// kept in Ads and later copies destroy themselves.
/// </summary>
public class Kaizen : MonoBehaviour
{
    string windowsAppID = "YOUR_WINDOWS_APP_ID";
    [Header("Unity")]
    public string UnityID;
    public string BannerID;
    public string InterstialID;
    public string RewaredVideoID;
    public string AppID;

    [Header("AdColony")]
    public string appID;     // Replace with the app ID
    public string zoneId;

    AdColony.InterstitialAd _Ad;


    [Header("vungle")]
    public string vungleAppID; //id of this app as found in vungle's account
    public string iOSAppID; //app Id in case of iOS as found in vungle's account
    public string androidAppID; //app Id in case of Android as found in vungle's account
    public string placementID; //placement Id as found in vungle's account
    private bool adInited = false; //flag to mark if everything's setup yet
    public static string vunglePlaemendID;

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private NativeExpressAdView nativeExpressAdView;
    private RewardBasedVideoAd rewardBasedVideo;
    private float deltaTime;
    private AdColony.InterstitialAd _ad;
    private bool _configured;

    [Header("Admob")]
    public bool isWithBanner = true;

    public static string OutputMessage
    {
        set
        {
            outputMessage = value;
        }
    }

    // Use this for initialization
    private void Awake()
    {
        // Unity overloads the bool test on objects, so this is also true when a previous Ads
        // instance has been destroyed.
        if (!Ads)
        {

            Ads = this;
        }
        else
        {
            // Destroy only takes effect at the end of the frame, so the duplicate returns here and
            // leaves the placement ID, persistence and cash to the kept instance.
            Destroy(gameObject);
            return;
        }
        vunglePlaemendID = this.placementID;
        // Keeps the ad SDK listeners and banner alive across scene loads; without it every scene
        // change would drop the callbacks.
        DontDestroyOnLoad(transform.gameObject);

        // Returns 0 when the key has never been saved, so a first install starts with no cash.
        PLAYER_CASH = PlayerPrefs.GetInt("playerCash");
    }
    public void Start()
    {
        // AdMob is initialised before any banner, interstitial or rewarded request is made further
        // down in Start.
        MobileAds.Initialize(AppID);
        
        #region Admob Video Reward
        // RewardBasedVideoAd is a shared instance, so the handlers are attached once here and are
        // not detached anywhere in this class.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
        #endregion
        
        // The banner is requested only at startup; once HideBanner destroys it, showBanner is the
        // only way to get it back.
        if (isWithBanner)
        {
            showBanner();
        }
        
        // Both AdMob formats are preloaded now so the first Show call has something ready.
        RequestInterstitial();
        RequestRewardBasedVideo();
        initVungle();
        CacheChartboostAd();
        
        // Unity Ads needs this before IsReady can return true in ShowUnityRewardedVideo.
        Advertisement.Initialize(UnityID);
        
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();

        #region Adcolony
        // AdColony must be configured with the zone before the request on the next line, and the
        // callbacks are registered afterwards.
        ConfigureAds();
        AdColony.Ads.RequestInterstitialAd(zoneId, null);
        RegisterForAdsCallbacks();
        #endregion



    }

    #region GameplayAds

    /// <summary>
    /// This will show chartboost interstitial ad or adcolony oninterstitial ad 
    /// </summary>
    public void ShowGamePauseAd()
    {
        
        // Chartboost is preferred when an interstitial is already cached; otherwise AdColony is
        // used, whose _ad stays null until OnRequestInterstitial has fired.
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            showChartboostAd();
        }else
        {
            ShowAdcolonyAd();
        }

        
    }
    /// <summary>
    /// This will show admob chartboost interstitianl ad when gameplay is completed.
    /// </summary>
    public void ShowLevelCompleteAd()
    {
        ShowAdMobInterstitial();
    }
    /// <summary>
    /// This will show admob chartboost interstitianl ad when gameover is complated.
    /// </summary>
    public void ShowLevelFailedAd()
    {
        ShowAdMobInterstitial();
    }

    public void ShowBackToMainAd()
    {
        showApplovinAd();
    }


    void showApplovinAd() {
        AppLovin.ShowInterstitial();
    }

    public void showChartboostAd()
    {
      ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
    }

    #endregion


    // Update is called once per frame
    private void Update()
    {
        // Exponential moving average of frame time: each frame moves it 10% toward the new delta,
        // e.g. 0.016 to 0.033 gives 0.0177.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }
    public static Kaizen Ads;
    #region AdmobBanner
    // Returns an ad request with custom ad targeting.
    private AdRequest CreateAdRequest()
    {
        // Plain request with no targeting; it is shared by banner, interstitial, native and
        // rewarded loads.
        AdRequest request = new AdRequest.Builder()
           .Build();
        return request;
    }
    // Runs ad requests with banner ads.

    private void RequestBanner()
    {
        // Clean up banner before reusing
        if (bannerView != null)
        {
            // Destroying the old view before replacing it releases its native resources, so
            // repeated showBanner calls do not stack banners.
            bannerView.Destroy();
        }
        // Create a smart banner at the top of the screen.
        bannerView = new BannerView(BannerID, AdSize.SmartBanner, AdPosition.Top);
        // Register for ad events.
        bannerView.OnAdLoaded += this.HandleAdLoaded;
        bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        bannerView.OnAdOpening += this.HandleAdOpened;
        bannerView.OnAdClosed += this.HandleAdClosed;
        bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
        // Load a banner ad.
        bannerView.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// This will hide the currently showing banner.
    /// </summary>
    public void HideBanner()
    {
        // Destroys rather than hides, so the banner has to be requested and loaded again to come
        // back.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

    /// <summary>
    /// This will show the banner. 
    /// </summary>
    public void showBanner()
    {
        RequestBanner();
        // Show is called right after LoadAd is started, before the load has finished.
        bannerView.Show();
    }

    #endregion

    #region AdmobInterstialads

    // Creates an interstitial ad and registers for ad events.
    private void RequestInterstitial()
    {
        // Clean up interstitial before using it
        if (interstitial != null)
        {
            // An AdMob interstitial can be shown only once, so each new load gets a fresh object
            // and the old one is released.
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(InterstialID);

        // Register for ad events.
        interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += this.HandleInterstitialOpened;
        interstitial.OnAdClosed += this.HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }
    #endregion

    #region NativeExpress AD
    private void RequestNativeExpressAdView()
    {
        // This ad unit is hard-coded rather than read from the inspector fields like the other
        // formats.
        string adUnitId = "ca-app-pub-3940256099942544/1072772517";

        // Clean up native express ad before using it
        if (nativeExpressAdView != null)
        {
            nativeExpressAdView.Destroy();
        }

        nativeExpressAdView = new NativeExpressAdView(
             adUnitId, new AdSize(320, 150), AdPosition.Top);

        // Register for ad events.
        nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdLoaded;
        nativeExpressAdView.OnAdFailedToLoad += this.HandleNativeExpresseAdFailedToLoad;
        nativeExpressAdView.OnAdOpening += this.HandleNativeExpressAdOpened;
        nativeExpressAdView.OnAdClosed += this.HandleNativeExpressAdClosed;
        nativeExpressAdView.OnAdLeavingApplication += this.HandleNativeExpressAdLeftApplication;

        // Load a native express ad.
        nativeExpressAdView.LoadAd(CreateAdRequest());
    }

    #endregion

    #region AdmobRewarded Videoaad
    private void RequestRewardBasedVideo()
    {
        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), RewaredVideoID);
    }

    /// <summary>
    /// This will show admob interstitial ad.
    /// </summary>
    public void ShowAdMobInterstitial()
    {
        // If the ad has not loaded, nothing is shown and a new one is requested for the next call.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            RequestInterstitial();
        }
    }
    /// <summary>
    /// /This will show reward base video of admob.
    /// </summary>
    public void ShowRewardBasedVideo()
    {
        // Falls back to Unity Ads when AdMob has nothing ready and starts a new AdMob load for the
        // next attempt.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            print("Reward based video ad is not ready yet");
            ShowUnityRewardedVideo();
            RequestRewardBasedVideo();
        }
    }

    /// <summary>
    /// This will show unity rewarded video.
    /// </summary>
    void ShowUnityRewardedVideo()
    {
        // If Unity Ads is not ready either, the call does nothing and no reward is given.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    #endregion

    #region Ads Event Handlers

    // used for Unity
    void HandleShowResult(ShowResult result)
    {
        Debug.Log("Reward");
        switch (result)
        {
            // Only a fully watched ad pays out; skipped and failed views give nothing.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                rewardPlayerNow();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    #region Banner callback handlers
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }
    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
        // Reloads straight after close, because a shown interstitial cannot be shown again.
        RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region NativeExpressAd Callback handler

    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLeftApplication event received");
    }

    #endregion

    #region RewardbasedVideoCallback Handler

    /// <summary>
    /// This is a reward base video callback
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
        // The reward type and amount from AdMob are logged only; the payout is always the fixed
        // amount in rewardPlayerNow.
        rewardPlayerNow();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion
    #endregion


    #region vungle reward ad

    /// <summary>
    /// Called when the application is paused or resumed.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        // Vungle has to be told about every pause and resume so its playback state follows the
        // app.
        if (pauseStatus)
        {
            /* NOTE: IMPORTANT TO CALL EVERY TIME WHEN APP HAS BEEN PAUSED */
            Vungle.onPause();
        }
        else
        {
            /* NOTE: IMPORTANT TO CALL EVERY TIME WHEN APP IS IN FOREGROUND */
            Vungle.onResume();
        }
    }

    /// <summary>
    /// Methos which initializes the Integration.
    /// </summary>
    void initVungle()
    {
        DebugLog("Initializing the Vungle SDK");
        // Only this one placement is registered, so ShowVungleAd can play this placement alone.
        string[] placementIDs = new string[] { placementID };
        Debug.Log("Vunge ad  placemntID is : " + placementIDs[0]);
        Vungle.init(vungleAppID, placementIDs);
        initializeEventHandlers();
    }
    
    void ShowVungleAd()
    {
        Vungle.playAd(placementID);
        Debug.Log("showing Vunge ad with placemntID : " + placementID);
    }

    void initializeEventHandlers()
    {
        //This event will be called when ad starts.
        Vungle.onAdStartedEvent += (placementID) => {
            DebugLog("Ad " + placementID + " is starting!  Pause your game  animation or sound here.");
        };
        Vungle.onAdFinishedEvent += (placementID, args) => {
            DebugLog("Ad finished - placementID " + placementID + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
        };
        Vungle.adPlayableEvent += (placementID, adPlayable) => {
            DebugLog("Ad's playable state has been changed! placementID " + placementID + ". Now: " + adPlayable);
        };
        Vungle.onLogEvent += (log) => DebugLog("Log: " + log);
        // adInited is set only once the SDK reports it has finished initialising.
        Vungle.onInitializeEvent += () => { adInited = true; DebugLog("SDK initialized"); };
    }

    /// <summary>
    /// debug logging method 
    /// </summary>
    /// <param name="message"></param>
    void DebugLog(string message)
    {
        /* logging for debug purpose */
        UnityEngine.Debug.Log("vungle  " + DateTime.Today + ": " + message);
    }
    #endregion

    #region Adcolony
    /// <summary>
    /// This is a adcolony registion
    /// </summary>

    void RegisterForAdsCallbacks()
    {
        AdColony.Ads.OnRequestInterstitial += (ad) =>
        {
            // Holds the most recently loaded AdColony ad, which ShowAdcolonyAd uses.
            _ad = ad;
        };

        AdColony.Ads.OnExpiring += (ad) =>
        {
            // An expiring ad is replaced by requesting a new one for the same zone.
            AdColony.Ads.RequestInterstitialAd(ad.ZoneId, null);
        };
    }
    void ConfigureAds()
    {
        AdColony.AppOptions appOptions = new AdColony.AppOptions();
        appOptions.UserId = "foo";

        // Enable orientation change so that ads orientation will change
        appOptions.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;
        // Configure AdColony
        AdColony.Ads.Configure(appID, appOptions, new string[] { zoneId });
    }

    /// <summary>
    /// This will show adcolony ad
    /// </summary>
    /// 
    void ShowAdcolonyAd()
    {
        // Nothing is shown until an ad has loaded; a shown ad is used up, so a fresh one is requested.
        if (_ad != null)
        {
            AdColony.Ads.ShowAd(_ad);
            _ad = null;
            AdColony.Ads.RequestInterstitialAd(zoneId, null);
        }
    }
    #endregion

    #region ChartBoostAds
    /// <summary>
    /// This will cache chartboost ad video
    /// </summary>
    void CacheChartboostAd()
    {
        // Caches now so hasInterstitial can be true when ShowGamePauseAd runs.
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        Debug.Log("Cashing ChartBost Ad now");
    }

    #endregion





    //reward Player player

    public void rewardPlayerNow()
    {
        // Adds a fixed 5000 per completed rewarded view and saves it straight away so it survives
        // a restart.
        PLAYER_CASH += 5000;
        PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
        // Both calls are delayed 2 seconds to give the ad time to close; the scene reload then
        // resets gameplay with the new cash.
        Invoke("RequestRewardBasedVideo",2);

        Invoke("reloadCurrentlevel",2);
    }

    void reloadCurrentlevel()
    {
        Application.LoadLevel(Application.loadedLevel);
    }





    #region MyRegionVariable

    static string outputMessage = string.Empty;
    public static int PLAYER_CASH = 0;
    #endregion
}
