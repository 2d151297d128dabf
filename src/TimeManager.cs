/*
 * Counts down the level timer, shows it as hours, minutes and seconds, and ends the level through
 * the game or challenge manager when time runs out. It also rates the time left in stars. The time
 * limit comes from mCymeVo.levelTimes, indexed by the current level.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class TimeManager : MonoBehaviour
{
    public ZenviNia mCymeVo;
    public GameManager mGameManager;
    public ChallangeManager mChallangeManager;
    public bool isChallangeMode;
    /// <summary>
    /// Static, and starts paused. This class only sets it back to true, so the countdown begins
    /// only when other code clears it.
    /// </summary>
    public static bool isTimerPaused = true;
    public static float maxTime = 120f;
    public Text timeText;

    void Awake()
    {
        maxTime = mCymeVo.levelTimes [PlayerPositionManager.currentLevel];
    }

    void Start()
    {
    }

    public void updatePlayerCash(int cashEarned)
    {
        // Uses the same "playerCash" key that the ad reward writes to.
        GameManager.PLAYER_CASH += cashEarned;
        PlayerPrefs.SetInt("playerCash", GameManager.PLAYER_CASH);
    }

    public void setPlayerCash()
    {

    }

    void Update()
    {
        if (!isTimerPaused)
        {
            maxTime -= Time.deltaTime;
            timeText.text = timeFormatter(maxTime);
            // Once time runs out the timer is paused, so timesUpNow is called once.
            if (maxTime <= 0)
            {
                isTimerPaused = true;
                if (isChallangeMode)
                {
                    mChallangeManager.timesUpNow();
                    timeText.text = "Time's UP";
                }
                else
                {
                    mGameManager.timesUpNow();
                    timeText.text = "Time's UP";
                }
            }
           
        }
        
       
    }

    public int givingStars()
    {
        // With a 120 s limit, 70 s left gives 3 stars, 40 s gives 2 and 15 s gives 1.
        int num = 0;
        // More than half of the level's time left gives 3 stars, more than 20 s gives 2, else 1.
        if (maxTime > (mCymeVo.levelTimes [PlayerPositionManager.currentLevel] / 2f))
        {
            num = 3;
        }
        else if (maxTime <= (mCymeVo.levelTimes [PlayerPositionManager.currentLevel] / 2f) && maxTime > 20)
        {
            num = 2;
        }
        else
        {
            num = 1;
        }
        return num;
    }

    private string timeFormatter(float time)
    {
        // For example, 125.7 s formats as "00:02:05"; fractions of a second are dropped.
        TimeSpan t = TimeSpan.FromSeconds(time);

        return string.Format("{0:D2}:{1:D2}:{2:D2}",
                        t.Hours,
                        t.Minutes,
                        t.Seconds);
    }
}
