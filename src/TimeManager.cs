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
    /// Static and paused at first, so the countdown begins only when other code sets this to false.
    /// </summary>
    public static bool isTimerPaused = true;
    public static float maxTime = 120f;
    public Text timeText;
    string str;

    void Awake()
    {
        // The time limit comes from the current level's entry; levelTimes needs an element for
        // every level index.
        maxTime = mCymeVo.levelTimes [PlayerPositionManager.currentLevel];
    }

    void Start()
    {
    }

    public void updatePlayerCash(int cashEarnd)
    {
        GameManager.PLAYER_CASH += cashEarnd;
        // This key is different from the "PLAYER_CASH" key that Kaizen saves under.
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
            timeText.text = timeFormater(maxTime);
            // There is no guard after time runs out, so timesUpNow is called again on every frame
            // until the timer is paused.
            if (maxTime <= 0)
            {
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
        int num = 0;
        // Compares the time left with half of itself, so any positive time gives 3 stars, and zero
        // or less gives 1.
        if (maxTime > (maxTime / 2))
        {
            num = 3;
        }
        else if (maxTime <= (maxTime / 2) && maxTime > 20)
        {
            num = 2;
        }
        else
        {
            num = 1;
        }
        return num;
    }

    private string timeFormater(float time)
    {
        // Negative time gives negative parts, so the display is only meaningful while time is
        // still positive.
        TimeSpan t = TimeSpan.FromSeconds(time);

        str = string.Format("{0:D2}:{1:D2}:{2:D2}",
                        t.Hours,
                        t.Minutes,
                        t.Seconds);
        return str;
    }
}
