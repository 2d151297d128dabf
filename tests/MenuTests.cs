using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashOpensTheStartMenuAfterFourSecondsAndKeepsTheAds()
    {
        Begin();
        var ads = Kaizen.Ads;
        Run("wait 3.9");
        // The splash is still up at 3.9 seconds and the start menu is in by 4.1, so the switch
        // falls at 4 seconds.
        Assert.Equal("splash", Scene);
        Run("wait 0.2");
        Assert.Equal("startMenu", Scene);
        // The Ads object from the splash survives the scene change as the same live instance.
        Assert.True(ads && Kaizen.Ads == ads && Active("Ads"));
        // highEnd is 1 only when the reported memory exceeds 2048 MB.
        Assert.Equal(SystemInfo.systemMemorySize > 2048 ? 1 : 0, RamManager.highEnd);
    }

    [Fact]
    public void MainMenuChoosesModesEnvironmentLinkNameAndQuit()
    {
        Begin(1);
        Run("send Menu gotoLevel myOffroad");
        // myOffroad does not leave the start menu; it opens the mode panel, and choosing a mode
        // there goes on to the shop.
        Assert.Equal("startMenu", Scene);
        Assert.True(Active("Modes"));
        Run("send Menu selectMode chanllageMode");
        Assert.Equal(("shop", "chanllageMode"), (Scene, SocailManager.MODE_NAME));

        Begin(1);
        Run("send Menu showEnvSelection", "send Menu gotoLevel freeDrive");
        Assert.Equal(("shop", "freeDrive"), (Scene, SocailManager.MODE_NAME));

        Begin(1);
        Run("send Menu openThisLink https://example.org/game", "send Menu getUserName", "send Menu quitGame");
        Assert.Contains("OpenURL https://example.org/game", Output);
        Assert.Contains(PlayerPrefs.All, p => p.Key == "playerName");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void MusicStaysThroughTheMenusOnceAndGoesAtLevelSelection()
    {
        Begin(1);
        var music = Obj("Music");
        Run("wait 0.1", "send Menu gotoLevel freeDrive", "wait 0.1", "send Shop backToMain", "wait 0.1");
        Assert.Equal("startMenu", Scene);
        // After two scene changes there must still be exactly one Music root, the original one, so
        // returning to the menu adds no duplicate.
        Assert.Equal(new[] { music }, Engine.RootObjects.Where(o => o.name == "Music"));
        Load(4);
        Run("wait 0.1");
        // The music object is gone once scene 4 has loaded.
        Assert.Null(Obj("Music"));
    }

    [Fact]
    public void FlyCamHeadsForItsNextWaypoint()
    {
        Begin(1);
        var cam = Obj("FlyCam").transform;
        float before = (WaypointCam.waypoints[0].position - cam.position).magnitude;
        Run("wait 1");
        // Within one second the fly camera must close in by more than 5 units on its first
        // waypoint.
        Assert.True((WaypointCam.waypoints[0].position - cam.position).magnitude < before - 5);
    }

    [Fact]
    public void ShopColourTintsTheBodyAndTheLevelAppliesIt()
    {
        Begin(2);
        Run("send Shop setColor 2");
        // Colour choice 2 tints the body pure blue.
        Assert.Equal(new Color(0, 0, 1), Scenes.Body.color);
        // The body is reset to white before loading level 9, so a blue body afterwards shows that
        // the level reapplied the stored colour.
        Scenes.Body.color = Color.white;
        Load(9);
        Assert.Equal(new Color(0, 0, 1), Scenes.Body.color);
    }

    [Fact]
    public void WatchedAdUnlocksAColour()
    {
        Begin(2);
        Run("wait 0.1");
        Assert.False(Open("Color3"));
        Run("send Locks watchAdToUnlock colorThree");
        Assert.True(Active("WatchAd"));
        Run("send Locks ShowRewardedVideo");
        Assert.Equal(1, PlayerPrefs.GetInt("colorThree"));
        Assert.True(Open("Color3"));
        // Only the colour being watched for unlocks: the ad panel closes and Color4 stays locked.
        Assert.False(Active("WatchAd") || Open("Color4"));
    }

    [Fact]
    public void SkippedAdOrNoInternetKeepsTheColourLocked()
    {
        Begin(2);
        Run("wait 0.1", "send Locks watchAdToUnlock colorTwo");
        Advertisement.result = ShowResult.Skipped;
        Run("send Locks ShowRewardedVideo");
        // A skipped ad leaves the colour locked and writes no PlayerPrefs entry at all.
        Assert.False(Open("Color2") || PlayerPrefs.All.Any());
        Application.internetReachability = NetworkReachability.NotReachable;
        Run("send Locks ShowRewardedVideo");
        Assert.True(Active("NoInternet"));
        // Without internet, the no-internet panel shows and no second ad is requested, so the ad
        // show count stays 1.
        Assert.Equal(1, Count(Output, "UnityAds Show"));
    }

    [Theory]
    [InlineData("myOffroad", "vehicleSelection")]
    [InlineData("chanllageMode", "clevelSelection")]
    [InlineData("freeDrive", "newLoading")]
    public void ShopExitGoesByMode(string mode, string scene)
    {
        Begin(2);
        SocailManager.MODE_NAME = mode;
        Run("send Shop gotoLevel vehicleSelection");
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void VehicleChoiceWrapsAndTheLevelShowsThatTruck()
    {
        Begin(3);
        Run("send Vehicles moveLeft");
        // Moving left from the first truck wraps around to the third, along with its description.
        Assert.True(Active("Vehicle3") && Active("About3") && !Active("Vehicle1") && !Active("About1"));
        Run("send Vehicles moveRight");
        Assert.True(Active("Vehicle1") && !Active("Vehicle3"));
        Run("send Vehicles vehiclesSelection 2");
        Assert.Equal("levelSelection", Scene);
        Load(9);
        // vehiclesSelection 2 is expected to pick the third truck, so the index counts from zero.
        Assert.True(Active("Model3") && !Active("Model1") && !Active("Model2"));
    }
}
