/*
 * Drives the level selection (scene 4), challenge selection (5) and loading (6) scenes. Each test
 * saves unlock keys in PlayerPrefs before Begin, then checks buttons through Open, the saved keys
 * and the scene that follows. Challenges use the same key names as levels, with a c prefix.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : Play
{
    /// <summary>
    /// Unlock keys for levels 2 to 10 in order, with the names used as they stand. Taking 8 of them
    /// leaves only levelTen unsaved.
    /// </summary>
    static readonly string[] Keys = { "levelTwo", "levelThere", "levelFour", "levelFive", "levelSix", "levelSeven", "levelEight", "levelNine", "levelTen" };

    [Fact]
    public void LevelSelectionShowsSavedLocksAndStartsALevelThroughLoading()
    {
        Begin(4, () => PlayerPrefs.SetInt("levelTwo", 1));
        // The short wait lets the selection scene read the saved locks before any button is
        // checked.
        Run("wait 0.1");
        Assert.True(Open("Level2"));
        Assert.False(Open("Level3"));
        // Index 1 is level 2. It goes through newLoading first, then opens the myOffroad scene
        // that Begin set as the mode.
        Run("send Levels startLevel 1");
        Assert.Equal(("newLoading", 1), (Scene, PlayerPositionManager.currentLevel));
        Run("wait 0.1");
        Assert.Equal("myOffroad", Scene);
        Assert.Equal("Level 2: drive the load to the destination", TextOf("ObjectiveText"));
    }

    [Fact]
    public void RewardedAdUnlocksTheNextLevel()
    {
        Begin(4, () => PlayerPrefs.SetInt("levelTwo", 1));
        // With only levelTwo saved, the ad saves the next key, levelThere, and opens exactly one
        // more button.
        Run("wait 0.1", "send Levels ShowRewardedVideo", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("levelThere"));
        Assert.True(Open("Level3"));
        Assert.False(Open("Level4"));
    }

    [Fact]
    public void ChallengeSelectionUsesTheChallengeKeys()
    {
        Begin(5, () => PlayerPrefs.SetInt("clevelTwo", 1));
        Run("wait 0.1");
        Assert.True(Open("Challenge2"));
        Assert.False(Open("Challenge3"));
        Run("send Challenges ShowRewardedVideo", "wait 0.1");
        Assert.Equal(new[] { "clevelThere", "clevelTwo" }, PlayerPrefs.All.Select(p => p.Key));
        Assert.True(Open("Challenge3"));
        Run("send Challenges startLevel 2");
        Assert.Equal(("newLoading", 2), (Scene, PlayerPositionManager.currentLevel));
    }

    [Fact]
    public void SelectionAdsUnlockTheLastLevelAndNothingAfterIt()
    {
        foreach (var (scene, manager, prefix) in new[] { (4, "Levels", ""), (5, "Challenges", "c") })
        {
            Begin(scene, () => { foreach (var k in Keys.Take(8)) PlayerPrefs.SetInt(prefix + k, 1); });
            // The first ad saves levelTen and brings the count to 9 keys. The second ad must add
            // nothing, so the count stays at 9.
            Run("wait 0.1", "send " + manager + " ShowRewardedVideo", "wait 0.1");
            Assert.Equal(1, PlayerPrefs.GetInt(prefix + "levelTen"));
            Run("send " + manager + " ShowRewardedVideo", "wait 0.1");
            Assert.Equal(9, PlayerPrefs.All.Count());
        }
    }

    [Fact]
    public void LoadingScreenFillsTheSliderThenOpensTheModeScene()
    {
        // The mode name chosen here is the scene the loading screen opens. The slider fills and
        // the text changes one frame before the scene switches.
        Begin(6, () => SocailManager.MODE_NAME = "freeDrive");
        Frames(1);
        Assert.Equal(1f, Obj("Slider").GetComponent<Slider>().value);
        Assert.Equal("Almost Ready", TextOf("LoadingText"));
        Assert.Equal("newLoading", Scene);
        Frames(1);
        Assert.Equal("freeDrive", Scene);
    }
}
