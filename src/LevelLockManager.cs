/*
 * Shows which of levels two to ten are open, using nine flags from PlayerPrefs: a locked level's
 * button is disabled, and an open level loses its lock child. Awake reads the flags and Start
 * copies them into levelLocks before lockUnlock applies them. Watching a Unity rewarded video to
 * the end opens one more level by writing its flag and reloading the scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLockManager : MonoBehaviour {
    public GameObject[] buttons;
    /// <summary>
    /// Each field holds a PlayerPrefs flag for one of levels two to ten. Zero, which is also what a
    /// missing key returns, means locked; any other value means unlocked.
    /// </summary>
    int levelTwo ;
    int levelThree ;
    int levelFour ;
    int levelFive ;
    int levelSix ;
    int levelSeven ;
    int levelEight ;
    int levelNine ;
    int levelTen;
    /// <summary>
    /// Count of nonzero flags, filled in by lockUnlock. The ad reward uses it to pick which flag to
    /// set.
    /// </summary>
    int howManyUnlockedlevels = 0;
    private int[] levelLocks = new int[9];

    void Awake() {
         levelTwo = PlayerPrefs.GetInt("levelTwo");
         // Level three is read from the key "levelThere", the same key unlockLevels writes, so
         // both must change together.
         levelThree = PlayerPrefs.GetInt("levelThere");
         levelFour = PlayerPrefs.GetInt("levelFour");
         levelFive = PlayerPrefs.GetInt("levelFive");
         levelSix = PlayerPrefs.GetInt("levelSix");
         levelSeven = PlayerPrefs.GetInt("levelSeven");
         levelEight = PlayerPrefs.GetInt("levelEight");
         levelNine = PlayerPrefs.GetInt("levelNine");
         levelTen = PlayerPrefs.GetInt("levelTen");
        GameManager.isShowingAnimation = true;
        // Needs Kaizen.Ads to have been set by the ads object's Awake in an earlier scene whenever
        // the SDK is not yet initialized.
        if (!Advertisement.isInitialized) {
            Advertisement.Initialize(Kaizen.Ads.UnityID);
        }
    }

    void Start() {
        // Entry i here pairs with buttons[i], so buttons needs at least nine entries.
        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThree;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;
        lockUnlock();
    }



    void lockUnlock() {
       for(int i=0; i<levelLocks.Length; i++) {
            int num = levelLocks[i];
            // A locked level's button stops responding. An unlocked level keeps its button and
            // loses child 1, which must exist.
            if (num == 0) {
                Debug.Log("value of num is now  " + num);
                buttons[i].transform.GetComponent<Button>().interactable = false;
            }
            else {
                Destroy(buttons[i].transform.GetChild(1).gameObject);
                howManyUnlockedlevels++;
            }
        }
    }


    public void startLevel(int levelNumber) {
        // Stores the chosen level in a static field that PlayerPositionManager reads once the
        // level scene loads.
        PlayerPositionManager.currentLevel = levelNumber;
        Application.LoadLevel("newLoading");
    }
    public void backToMain() {
        Application.LoadLevel("startMenu");
    }
    /// <summary>
    /// This is the star recieved function
    /// </summary>
    /// <param name="OnStarsArray"></param>
    /// <param name="number"></param>
    public void starRecieved(GameObject[] OnStarsArray, int number) {
        // Turns on the first number stars; number must not exceed the array length.
        for(int i=0; i< number; i++) {
            OnStarsArray[i].SetActive(true);
        }
    }

   public void backToShop() {
        Application.LoadLevel("startMenu");
    }
    /// <summary>
    /// This will show reward base video of unity
    /// </summary>
    public void ShowRewardedVideo() {
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        } else {
            // If no rewarded video is ready, nothing is shown and the SDK is initialized again for
            // a later attempt.
            Advertisement.Initialize(Kaizen.Ads.UnityID);
        }
    }

    void HandleShowResult(ShowResult result) {
        Debug.Log("Reward");
        switch (result) {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                unlockLevels(howManyUnlockedlevels);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


    /// <summary>
    /// Sets the flag at the index equal to the unlocked count. This is the next level only when
    /// unlocks run in order: with levels two and three open the count is 2, so "levelFour" is set.
    /// A count of 9 matches no case, but the scene still reloads so that Awake and Start read the
    /// flags again.
    /// </summary>
    void unlockLevels(int number) {
        switch (number) {
            case 0:
                PlayerPrefs.SetInt("levelTwo", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("levelThere", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("levelFour", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFive", 1);
                break;
            case 4:
                PlayerPrefs.SetInt("levelSix", 1);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSeven", 1);
                break;
            case 6:
                PlayerPrefs.SetInt("levelEight", 1);
                break;
            case 7:
                PlayerPrefs.SetInt("levelNine", 1);
                break;
            case 8:
                PlayerPrefs.SetInt("levelTen", 1);
                break;
        }
        Application.LoadLevel(Application.loadedLevel);
    }
}
