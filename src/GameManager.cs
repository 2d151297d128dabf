/*
 * Runs one level's flow for PlayerPositionManager.currentLevel. Awake resets time and menus, sets
 * the objective text and sound, and schedules weather after 2 seconds. Start shows the objective
 * with the timer paused. hideObjective plays the level intro, and endAnimation unpauses the timer
 * and shows the start button. levelComplete takes stars from TimeManager, saves them, unlocks the
 * next level and adds cash, which is kept in Kaizen.PLAYER_CASH and saved as "playerCash". Pause
 * and fail menus slow time to 0.1, while an opponent win stops it at 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{

    Kaizen ads;
    public WeatherManager mWeatherManager;
    public AudioSource objSouce;
    /// <summary>
    /// levelSounds, levelAnim and levelAnimTime are all indexed by currentLevel, so each needs an
    /// entry for every level index played.
    /// </summary>
    public AudioClip[] levelSounds;
    public GameObject[] levelAnim;
    public float[] levelAnimTime;
    public GameObject carCamra, startBTNCanves, carCanves;
    public ZenviNia mCymeVo;
    public AudioSource mAudioSource;
    public AudioClip bgMusic, levelCompleteSound;
    int starsReceived;
    public GameObject[] onStars;
    public TimeManager mTimeManager;

    /// <summary>
    /// Static, so it survives scene loads. restartGame sets it false to skip the intro on reload,
    /// and in this file only the initializer sets it true.
    /// </summary>
    public static bool isShowingAnimation = true;
    public static int isBannerCalled;
    /// <summary>
    /// Set by playLevelCompleteSounds. It keeps that sound to a single play and stops oppnentWon
    /// from freezing time after the player has arrived.
    /// </summary>
    bool isPlayerReached;
    public PlayerPositionManager mPlayerPosManager;
    public Text cashEarn;
    /// <summary>
    /// Forwards to Kaizen.PLAYER_CASH, so the total is held by that type rather than this
    /// component.
    /// </summary>
    public static int PLAYER_CASH { get { return Kaizen.PLAYER_CASH; } set { Kaizen.PLAYER_CASH = value; } }
    public GameObject pauseMenu, levelFailedMenu, levelCompleteMenu, timesUp, objectiveMenu;
    public Text objText;

    // Use this for initialization
    void Awake()
    {
        // Time.timeScale is global and persists across scene loads, so a previous scene left at
        // 0.1 or 0 would otherwise carry over.
        Time.timeScale = 1;

        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        objectiveMenu.SetActive(false);
        timesUp.SetActive(false);
        hideOnStars();
        isPlayerReached = false;
        startBTNCanves.SetActive(false);
        Invoke("weatherUpdate", 2f);

        objectiveSetter(PlayerPositionManager.currentLevel);

        setLevelObjectiveSounds(PlayerPositionManager.currentLevel);
        ads = FindObjectOfType<Kaizen>();
    }

    void weatherUpdate()
    {
        weatherChange(PlayerPositionManager.currentLevel);

    }
    void Start()
    {
        showObjectives();
        mAudioSource.clip = bgMusic;
       mAudioSource.Play();

    }

    void setLevelObjectiveSounds(int number)
    {

        objSouce.clip = levelSounds[number];

    }

    /// <summary>
    /// Levels 2 is night; levels 3, 6 and 7 are rain; every other index from 0 to 9 is daytime. Any
    /// other index changes nothing.
    /// </summary>
    void weatherChange(int number)
    {

        switch (number)
        {
            case 0:
                mWeatherManager.DayTime();
                break;
            case 1:

                mWeatherManager.DayTime();
                break;
            case 2:



                mWeatherManager.NightTime();

                break;
            case 3:

                mWeatherManager.itsRaining();

                Debug.Log("its raining");

                break;

            case 4:

                mWeatherManager.DayTime();

                break;

            case 5:


                mWeatherManager.DayTime();

                break;

            case 6:

                mWeatherManager.itsRaining();

                break;

            case 7:
                mWeatherManager.itsRaining();

                break;
            case 8:
                mWeatherManager.DayTime();

                break;
            case 9:
                mWeatherManager.DayTime();

                break;

        }
    }

    public void showObjectives()
    {
        objectiveMenu.SetActive(true);
        // The timer stays paused until endAnimation clears this flag after the intro.
        TimeManager.isTimerPaused = true;

    }
    public void readForGame()
    {
        Time.timeScale = 1;
        hideObjective();

    }
    public void hideObjective()
    {
        
        objectiveMenu.SetActive(false);
        Time.timeScale = 1;
        
        showAnimation();

    }

    /// <summary>
    /// Hides the car UI and camera and shows the intro object for this level. If intros are on,
    /// endAnimation waits levelAnimTime[level] seconds of scaled time; for example, a value of 5
    /// gives 5 seconds at timeScale 1.
    /// </summary>
    void showAnimation()
    {
        carCanves.SetActive(false);
        levelAnim[PlayerPositionManager.currentLevel].SetActive(true);
        carCamra.SetActive(false);

        if (isShowingAnimation)
        {

            Invoke("endAnimation", levelAnimTime[PlayerPositionManager.currentLevel]);
        }
        else
        {
            endAnimation();
        }
    }

    void endAnimation()
    {
        startBTNCanves.SetActive(true);
        carCamra.SetActive(true);
        levelAnim[PlayerPositionManager.currentLevel].SetActive(false);
        TimeManager.isTimerPaused = false;
    }
    /// <summary>
    /// Invoke uses scaled time, so the 1 second delay is one real second only at timeScale 1.
    /// </summary>
    public void showCarCanves()
    {
        startBTNCanves.SetActive(false);
        Invoke("showCarCanvesNow", 1f);
    }

    void showCarCanvesNow()
    {
        carCanves.SetActive(true);
    }
    public void pauseGame()
    {

        pauseMenu.SetActive(true);
        // 0.1 slows the game instead of stopping it. Scaled delays stretch tenfold, so
        // DestinationManager's 3 second completion would take 30 real seconds.
        Time.timeScale = 0.1f;
        TimeManager.isTimerPaused = true;
        Kaizen.Ads.ShowGamePauseAd();
    }

    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
        TimeManager.isTimerPaused = false;

    }

    public void restartGame()
    {

        isShowingAnimation = false;
        Application.LoadLevel("newLoading");
    }

    public void timesUpNow()
    {
        timesUp.SetActive(true);
        Time.timeScale = 0.1f;
        Kaizen.Ads.ShowLevelFailedAd();

    }
    public void levelFailed()
    {

        levelFailedMenu.SetActive(true);
        Time.timeScale = 0.1f;
        Kaizen.Ads.ShowLevelFailedAd();
    }

    /// <summary>
    /// Freezes time fully, and only while the player has not yet arrived.
    /// </summary>
    public void oppnentWon()
    {
        if (!isPlayerReached)
        {
            Time.timeScale = 0;

        }
    }
    public void levelComplete()
    {
        levelCompleteMenu.SetActive(true);

        unlockLevels(PlayerPositionManager.currentLevel);
        TimeManager.isTimerPaused = true;
        // starsReceived must be set before showOnStars and savingStarsToPrefs, because both read
        // it.
        starsReceived = mTimeManager.givingStars();
        showOnStars(starsReceived);
        savingStarsToPrefs(PlayerPositionManager.currentLevel);
        cashEarned(PlayerPositionManager.currentLevel);


        Kaizen.Ads.ShowLevelCompleteAd();

    }

    public void playLevelCompleteSounds()
    {

        if (!isPlayerReached)
        {
            mAudioSource.PlayOneShot(levelCompleteSound);
            isPlayerReached = true;
        }
    }

    /// <summary>
    /// Turns on the first number stars; for example, 2 lights onStars[0] and onStars[1]. number
    /// must not exceed onStars.Length. Awake's hideOnStars clears them beforehand.
    /// </summary>
    void showOnStars(int number)
    {

        for (int i = 0; i < number; i++)
        {

            onStars[i].SetActive(true);
        }



    }

    void hideOnStars()
    {

        for (int i = 0; i < onStars.Length; i++)
        {

            onStars[i].SetActive(false);
        }
    }


    /// <summary>
    /// Each level index from 0 to 9 has its own stars key; any other index saves nothing.
    /// </summary>
    void savingStarsToPrefs(int number)
    {

        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelOneStars", starsReceived);

                break;

            case 1:
                PlayerPrefs.SetInt("levelTwoStars", starsReceived);
                break;
            case 2:
                PlayerPrefs.SetInt("levelThreeStars", starsReceived);
                break;

            case 3:
                PlayerPrefs.SetInt("levelFourStars", starsReceived);
                break;

            case 4:
                PlayerPrefs.SetInt("levelFiveStars", starsReceived);
                break;

            case 5:
                PlayerPrefs.SetInt("levelSixStars", starsReceived);
                break;

            case 6:
                PlayerPrefs.SetInt("levelSevenStars", starsReceived);
                break;

            case 7:
                PlayerPrefs.SetInt("levelEightStars", starsReceived);
                break;

            case 8:
                PlayerPrefs.SetInt("levelNineStars", starsReceived);
                break;

            case 9:
                PlayerPrefs.SetInt("levelTenStars", starsReceived);
                break;

        }


    }

    /// <summary>
    /// Every case reads levelObjectives[number], so indices 0 to 9 need entries. Any other index
    /// leaves objText as it is.
    /// </summary>
    void objectiveSetter(int number)
    {


        switch (number)
        {
            case 0:

                objText.text = mCymeVo.levelObjectives[0];

                break;

            case 1:
                objText.text = mCymeVo.levelObjectives[1];

                break;
            case 2:
                objText.text = mCymeVo.levelObjectives[2];

                break;

            case 3:
                objText.text = mCymeVo.levelObjectives[3];

                break;

            case 4:
                objText.text = mCymeVo.levelObjectives[4];

                break;

            case 5:
                objText.text = mCymeVo.levelObjectives[5];

                break;

            case 6:
                objText.text = mCymeVo.levelObjectives[6];

                break;

            case 7:
                objText.text = mCymeVo.levelObjectives[7];
                break;

            case 8:
                objText.text = mCymeVo.levelObjectives[8];

                break;
            case 9:
                objText.text = mCymeVo.levelObjectives[9];
                break;

        }



    }

    /// <summary>
    /// Writes 1 under the following level's key. Index 9 has no case, so completing it unlocks
    /// nothing. Key spellings must match whatever reads them.
    /// </summary>
    void unlockLevels(int number)
    {

        switch (number)
        {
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

    }

    /// <summary>
    /// The text shows the new total, not the amount added. For example, with index 2 and cash 5000,
    /// it adds 3000 and shows and saves 8000. Rewards rise by 1000 per level up to index 6, then
    /// are 8000, 10000 and 12000.
    /// </summary>
    void cashEarned(int number)
    {
        switch (number)
        {
            case 0:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 1000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 1:

                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 2000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 2:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 3000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 3:

                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 4000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 4:


                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 5000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 5:

                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 6000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 6:
                cashEarn.text = "Cash Earned " + (PLAYER_CASH = PLAYER_CASH + 7000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);

                break;

            case 7:
                cashEarn.text = "Total Cash" + (PLAYER_CASH = PLAYER_CASH + 8000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 8:
                cashEarn.text = "Total Cash" + (PLAYER_CASH = PLAYER_CASH + 10000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;
            case 9:

                cashEarn.text = "Total Cash" + (PLAYER_CASH = PLAYER_CASH + 12000);
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;


        }
    }

    /// <summary>
    /// Calling unlockLevels again just rewrites the same 1. currentLevel is static, so the
    /// increment carries into the next scene.
    /// </summary>
    public void nextLevel()
    {
        mTimeManager.setPlayerCash();

        levelCompleteMenu.SetActive(false);
        Time.timeScale = 1;
        unlockLevels(PlayerPositionManager.currentLevel);

        PlayerPositionManager.currentLevel++;



        Application.LoadLevel("levelSelection");
    }
    /// <summary>
    /// Code after LoadLevel in this method still runs, so the ad call is made during the scene
    /// change.
    /// </summary>
    public void backToMain()
    {

        isBannerCalled = 0;

        Application.LoadLevel("startMenu");
        Kaizen.Ads.ShowBackToMainAd();

    }







}
