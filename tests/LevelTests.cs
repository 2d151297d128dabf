using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void CareerLevelPlayedToCompletion()
    {
        // The setup seeds 5000 cash; by the end the saved cash and the on-screen total both read
        // 9000.
        Begin(4, () => PlayerPrefs.SetInt("playerCash", 5000));
        Run("send Levels startLevel 3", "wait 0.1");
        Assert.Equal("myOffroad", Scene);
        Assert.True(Active("Objective"));
        Assert.Equal("Level 4: drive the load to the destination", TextOf("ObjectiveText"));
        Assert.Contains("Audio Objective plays objective4", Output);
        Run("send Game readForGame");
        // Right after readForGame the level-4 intro plays while the start button and car camera
        // stay hidden.
        Assert.True(Active("Intro4") && !Active("StartButton") && !Active("CarCam"));
        Run("wait 5.1");
        // Waiting 5.1 seconds passes the 5-second intro, so the start button, car camera and
        // running timer are all expected to be up.
        Assert.True(Active("StartButton") && Active("CarCam") && !Active("Intro4") && !TimeManager.isTimerPaused);
        Run("send Game showCarCanves", "wait 1.1");
        Assert.True(Active("Controls") && !Active("StartButton"));
        Run("enter Destination Truck", "wait 1.1");
        // The finish camera shows and the truck is made kinematic 1.1 seconds after it reaches the
        // destination, but the Complete panel is still hidden, so the two steps come in that
        // order.
        Assert.True(Active("FinishCam") && Obj("Truck").GetComponent<Rigidbody>().isKinematic && !Active("Complete"));
        Run("wait 2");
        Assert.True(Active("Complete") && Active("Star3"));
        Assert.Equal("Cash Earned 9000", TextOf("Cash"));
        // Finishing level four unlocks level five (1), records three stars and stores the new cash
        // total.
        Assert.Equal((1, 3, 9000), (PlayerPrefs.GetInt("levelFive"), PlayerPrefs.GetInt("levelFourStars"), PlayerPrefs.GetInt("playerCash")));
        // Exactly one interstitial is expected for the whole level, so completing it must not
        // trigger the ad more than once.
        Assert.Equal(1, Count(Output, "AdMob Interstitial Show"));
        Run("send Game nextLevel", "wait 0.1");
        // nextLevel returns to level selection with currentLevel 4, where the Level5 button must
        // now be open.
        Assert.Equal(("levelSelection", 4), (Scene, PlayerPositionManager.currentLevel));
        Assert.True(Open("Level5"));
    }

    [Fact]
    public void ChallengeOpponentIsReleasedAfterTheIntroAndCanWin()
    {
        Begin(5, () => SocailManager.MODE_NAME = "chanllageMode");
        Run("send Challenges startLevel 0", "wait 0.1");
        // A time scale of 0 right after the challenge loads means the game waits for readForGame
        // before time runs.
        Assert.Equal(("chanllageMode", 0f), (Scene, Time.timeScale));
        Assert.Equal("challenge1", Obj("Objective").GetComponent<AudioSource>().clip.name);
        var opponent = Obj("Opponent").GetComponent<Rigidbody>();
        Run("send Game readForGame", "wait 4.9");
        // At 4.9 seconds after readForGame the opponent is still held; by 5.1 seconds it is
        // released, so the release falls at the end of the 5-second intro.
        Assert.True(opponent.isKinematic);
        Run("wait 0.2");
        Assert.False(opponent.isKinematic);
        // After a restart only 1.1 seconds are waited, so the second start is expected to skip the
        // intro and release the opponent at once.
        Run("send Game restartGame", "wait 0.1", "send Game readForGame", "wait 1.1");
        Assert.False(Obj("Opponent").GetComponent<Rigidbody>().isKinematic);
        Run("enter Destination OpponentFront");
        // The opponent reaching the destination first shows OpponentWon and stops time at 0.
        Assert.True(Active("OpponentWon"));
        Assert.Equal(0f, Time.timeScale);
        Run("hit Destination Truck");
        // A hit by the player's truck still completes the level afterwards, unlocking challenge
        // two as clevelTwo = 1.
        Assert.True(Active("Complete"));
        Assert.Equal(1, PlayerPrefs.GetInt("clevelTwo"));
        Run("send Game nextLevel");
        // nextLevel from challenge 0 goes to challenge selection with currentLevel 1.
        Assert.Equal(("clevelSelection", 1), (Scene, PlayerPositionManager.currentLevel));
    }

    [Fact]
    public void PauseResumeRestartWithoutIntroAndTimesUpOnce()
    {
        Begin(7);
        Run("send Game readForGame", "wait 5.1", "send Game pauseGame");
        Assert.True(Active("Pause") && TimeManager.isTimerPaused);
        // Pausing slows time to 0.1 rather than stopping it at 0.
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Contains("Chartboost showInterstitial", Output);
        Run("send Game resumeGame");
        Assert.True(!Active("Pause") && !TimeManager.isTimerPaused && Time.timeScale == 1);
        Run("send Game pauseGame", "send Game resumeGame", "send Game pauseGame", "send Game resumeGame");
        // Three pauses have happened in all; the first is expected to show the interstitial seen
        // above and the next two one video ad each, giving a count of 2.
        Assert.Equal(2, Count(Output, "AdColony ShowAd adcolony-zone"));
        Run("send Game restartGame", "wait 0.1");
        Assert.Equal("myOffroad", Scene);
        Run("send Game readForGame");
        // After a restart, readForGame brings up the start button immediately, without another
        // intro.
        Assert.True(Active("StartButton") && !TimeManager.isTimerPaused);
        // Cutting the time limit to half a second makes the timer run out within the next wait of
        // 1 second.
        TimeManager.maxTime = 0.5f;
        Run("wait 1", "wait 10");
        Assert.True(Active("TimesUp") && TimeManager.isTimerPaused);
        Assert.Equal(("Time's UP", 0.1f), (TextOf("Timer"), Time.timeScale));
        // The further 10 seconds must not repeat the time-out: the interstitial stays at a single
        // show.
        Assert.Equal(1, Count(Output, "AdMob Interstitial Show"));
        Run("send Game levelFailed", "send Game backToMain");
        Assert.Equal("startMenu", Scene);
        Assert.Contains("AppLovin ShowInterstitial", Output);
    }

    [Fact]
    public void AdsPayTheRewardedVideoAndReachBannerAndVungle()
    {
        Begin(1, () => PlayerPrefs.SetInt("playerCash", 1000));
        var menu = Obj("Menu");
        Run("send Ads ShowRewardBasedVideo");
        // A rewarded video adds 5000 to the seeded 1000, in both the static cash field and the
        // saved prefs.
        Assert.Equal((6000, 6000), (Kaizen.PLAYER_CASH, PlayerPrefs.GetInt("playerCash")));
        Run("wait 2.1");
        // 2.1 seconds later the start menu has been loaded again, since the Menu object is a new
        // one.
        Assert.True(Obj("Menu") != menu && Scene == "startMenu");
        Assert.Equal(2, Count(Output, "RewardBasedVideo LoadAd"));
        Run("send Ads HideBanner", "send Ads showBanner", "send Ads OnApplicationPause true", "send Ads OnApplicationPause false");
        Assert.Contains("AdMob Banner Destroy", Output);
        Assert.Equal(2, Count(Output, "AdMob Banner Show"));
        Assert.Contains("Vungle onPause", Output);
        Assert.Contains("Vungle onResume", Output);

        // The level starts offline and the connection comes back only after loading, so two
        // level-complete ad requests are expected to open exactly one interstitial.
        Begin(7, () => Application.internetReachability = NetworkReachability.NotReachable);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Run("send Ads ShowLevelCompleteAd", "send Ads ShowLevelCompleteAd");
        Assert.Equal(1, Count(Output, "HandleInterstitialOpened"));
    }

    [Theory]
    [InlineData(2, "nightSky", false, 1f)]
    [InlineData(3, "rainSky", true, 0.1f)]
    public void LevelWeather(int level, string sky, bool rain, float grip)
    {
        // The level number is set before scene 7 loads, so the scene's setup reads it.
        Begin(0, () => PlayerPositionManager.currentLevel = level);
        Load(7);
        Run("wait 2.1");
        Assert.Equal(sky, RenderSettings.skybox.name);
        Assert.Equal((rain, false, 0f), (Active("Rain"), Active("Crows"), Obj("Sun").GetComponent<Light>().intensity));
        // In both cases the sun is off and the crows are hidden; only the rain and wheel grip
        // differ, with 1 for the night sky and 0.1 in the rain.
        Assert.Equal(grip, Obj("Wheel").GetComponent<WheelCollider>().sidewaysFriction.extremumValue);
    }

    [Theory]
    [InlineData(0, 3, "LowWater", false, 200f)]
    [InlineData(1, 3, "HighWater", true, 500f)]
    [InlineData(1, 2, null, true, 500f)]
    public void WaterAndTreesByMemoryAndLevel(int highEnd, int level, string water, bool trees, float far)
    {
        // highEnd is set after Begin but before Load, so the loaded scene sees the chosen memory
        // class.
        Begin(0, () => PlayerPositionManager.currentLevel = level);
        RamManager.highEnd = highEnd;
        Load(7);
        Frames(1);
        // SingleOrDefault throws if both water objects are active, so this also checks that at
        // most one of them is on; null means neither is.
        Assert.Equal(water, new[] { "LowWater", "HighWater" }.SingleOrDefault(Active));
        Assert.Equal((trees, trees), (Active("Trees"), Active("BigBoat")));
        // A high-end device is expected to get trees, the big boat and a 500 far clip plane; a
        // low-end one gets neither and 200.
        Assert.Equal(far, Obj("CarCam").GetComponent<Camera>().farClipPlane);
    }

    [Fact]
    public void CheckpointOpensTheNextAndTheWheelMeshFollowsTheWheel()
    {
        Begin(9);
        Run("enter Check1 Truck");
        // Entering the first checkpoint destroys it, which makes Obj return null through the
        // destroyed-object equality, and opens the second.
        Assert.True(Obj("Check1") == null && Active("Check2"));
        Assert.Contains("Audio Check1 plays checkpoint", Output);
        Run("wait 0.1");
        // After 0.1 seconds the wheel mesh is expected at y = -0.18, compared to three decimal
        // places.
        Assert.Equal(-0.18f, Obj("WheelMesh").transform.localPosition.y, 3);
    }
}
