/*
 * Checks game rules in the truck scenes 7 and 8, which these tests load as the level and challenge
 * scenes. Each test starts a run with Begin, presets statics such as the current level through its
 * before callback, then sends commands or reads TimeManager, PlayerPrefs and scene objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Theory]
    [InlineData(70f, 3)]
    [InlineData(40f, 2)]
    [InlineData(15f, 1)]
    public void StarsByTimeLeftAgainstHalfTheLevelTime(float left, int stars)
    {
        // Each case uses one time-left value per star count: 70 gives 3 stars, 40 gives 2 and 15
        // gives 1.
        Begin(7);
        TimeManager.maxTime = left;
        Assert.Equal(stars, Object.FindObjectOfType<TimeManager>().givingStars());
    }

    [Fact]
    public void LateLevelsPayTotalCashAndTheLastLevelUnlocksNothing()
    {
        // The level is set inside before, so it is already in place when scene 7 loads. Level 8
        // pays the total cash and saves levelTen, and level 9 saves only its stars and the cash.
        Begin(0, () => PlayerPositionManager.currentLevel = 8);
        Load(7);
        Run("send Game levelComplete");
        Assert.Equal("Total Cash10000", TextOf("Cash"));
        Assert.Equal((1, 10000), (PlayerPrefs.GetInt("levelTen"), PlayerPrefs.GetInt("playerCash")));
        Begin(0, () => PlayerPositionManager.currentLevel = 9);
        Load(7);
        Run("send Game levelComplete");
        Assert.Equal(new[] { "levelTenStars", "playerCash" }, PlayerPrefs.All.Select(p => p.Key));
    }

    [Fact]
    public void ChallengeLastLevelsUnlockTheLastKeyThenNothing()
    {
        // After nextLevel and a reload, PlayerPrefs is cleared, so the empty check shows the last
        // challenge level saves no key at all.
        Begin(0, () => PlayerPositionManager.currentLevel = 8);
        Load(8);
        Run("send Game levelComplete");
        Assert.Equal(new[] { "clevelTen" }, PlayerPrefs.All.Select(p => p.Key));
        Run("send Game nextLevel");
        Load(8);
        PlayerPrefs.DeleteAll();
        Run("send Game levelComplete");
        Assert.Empty(PlayerPrefs.All);
    }

    [Theory]
    [InlineData(3, false, false, false)]
    [InlineData(5, true, false, true)]
    [InlineData(8, false, true, true)]
    public void LevelKeepsItsOwnItems(int level, bool logs, bool boxes, bool extra)
    {
        Begin(0, () => PlayerPositionManager.currentLevel = level);
        Load(7);
        // One frame lets the level set up its objects before they are checked.
        Frames(1);
        Assert.Equal((logs, boxes, extra), (Active("Logs"), Active("Boxes"), Active("Extra")));
        // Level names start at 1, so level 3 keeps only Items4, and every other Items group is
        // absent.
        Assert.Equal(new[] { "Items" + (level + 1) }, Enumerable.Range(1, 10).Select(i => "Items" + i).Where(n => Obj(n) != null));
        Assert.Equal(Obj("Start" + (level + 1)).transform.position, Obj("Player").transform.position);
        Assert.False(Active("BlockOut"));
    }
}
