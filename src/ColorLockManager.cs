/*
 * Locks and unlocks six color buttons from saved PlayerPrefs flags, and lets the player unlock one
 * by watching a rewarded Unity Ads video. Awake reads the six keys, Start copies them into
 * colorLocks, and lockUnlock disables or opens each matching button. watchAdToUnlock must run
 * first to pick the key; ShowRewardedVideo then plays the ad. When the ad finishes,
 * HandleShowResult writes 1 under that key and the load-and-refresh sequence runs again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ColorLockManager : MonoBehaviour
{
    /// <summary>
    /// Set only by watchAdToUnlock and read by unlockColorAndVinal, so it must be set before an ad
    /// can finish.
    /// </summary>
    string saveThisPrefs;
    /// <summary>
    /// A key that was never saved reads as 0 through PlayerPrefs.GetInt's default, which lockUnlock
    /// treats as locked.
    /// </summary>
    int colorOne, colorTwo, colorThree, colorFour, colorFive, colorSix;
    public GameObject[] colorBTN;
    public GameObject watchAdDailog, noInternet;
    /// <summary>
    /// colorLocks[i] goes with colorBTN[i], so colorBTN needs at least six entries.
    /// </summary>
    int[] colorLocks = new int[6];


    /// <summary>
    /// Also runs again from unlockColorAndVinal, which reloads all six values after an unlock.
    /// </summary>
    void Awake()
    {
        watchAdDailog.SetActive(false);
        noInternet.SetActive(false);
        colorOne = PlayerPrefs.GetInt("colorOne");
        colorTwo = PlayerPrefs.GetInt("colorTwo");
        colorThree = PlayerPrefs.GetInt("colorThree");
        colorFour = PlayerPrefs.GetInt("colorFour");
        colorFive = PlayerPrefs.GetInt("colorFive");
        colorSix = PlayerPrefs.GetInt("colorSix");

    }
    // Use this for initialization
    void Start()
    {
        colorLocks[0] = colorOne;
        colorLocks[1] = colorTwo;
        colorLocks[2] = colorThree;
        colorLocks[3] = colorFour;
        colorLocks[4] = colorFive;
        colorLocks[5] = colorSix;
        // Must come after colorLocks is filled, because lockUnlock reads only the array and not
        // the fields.
        lockUnlock();


    }
    /// <summary>
    /// A value of 0 disables button i. Any other value destroys the button's second child and
    /// enables it, but only while that child exists. For example, {1,0,...} opens button 0 and
    /// disables button 1.
    /// </summary>
    void lockUnlock()
    {

        for (int i = 0; i < colorLocks.Length; i++)
        {
            int num = colorLocks[i];


            if (num == 0)
            {
                Debug.Log("value of num is now  " + num);
                colorBTN[i].transform.GetComponent<Button>().interactable = false;
            }
            else
            {
                Debug.Log("try to get child of " + colorBTN[i].transform.name);

                // After the extra child is gone, later passes skip this branch, so an already
                // opened button keeps the interactable state set on the earlier pass.
                if (colorBTN[i].transform.childCount > 1)
                {
                    Destroy(colorBTN[i].transform.GetChild(1).gameObject);
                    colorBTN[i].transform.GetComponent<Button>().interactable = true;


                }




            }

        }


    }


    /// <summary>
    /// The key should be one of the six names read in Awake. Any other key is saved, but no button
    /// changes on the refresh.
    /// </summary>
    public void watchAdToUnlock(string playerPrefsKey)
    {
        watchAdDailog.SetActive(true);
        saveThisPrefs = playerPrefsKey;
    }
    public void hideWatchAd()
    {
        watchAdDailog.SetActive(false);
    }
    public void hideAllDailogs()
    {
        watchAdDailog.SetActive(false);
        noInternet.SetActive(false);
    }
    /// <summary>
    /// Polls once per frame until the rewardedVideo placement is ready, then shows it with the same
    /// result callback as ShowRewardedVideo.
    /// </summary>
    private IEnumerator ShowAdWhenReady()
    {

        while (!Advertisement.IsReady("rewardedVideo"))
            yield return null;
        ShowOptions options = new ShowOptions
        {
            resultCallback = HandleShowResult
        };
        Advertisement.Show("rewardedVideo", options);
    }
    /// <summary>
    /// Without a connection, the no-internet dialog opens. If the placement is not ready, that
    /// dialog also opens and ads are initialized again with Kaizen.Ads.UnityID, so the player has
    /// to tap again later.
    /// </summary>
    public void ShowRewardedVideo()
    {

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("no internet");
            showNoInternet();
        }
        else
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                Debug.Log("showing internet");
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                showNoInternet();
                Advertisement.Initialize(Kaizen.Ads.UnityID);
                Debug.Log("Initialize ads again");
            }

        }





    }

    void showNoInternet()
    {

        noInternet.SetActive(true);
    }

    /// <summary>
    /// Only Finished unlocks anything. Skipped and Failed just log, leaving the stored key and the
    /// prefs unchanged.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                unlockColorAndVinal();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


    void unlockColorAndVinal()
    {

        // Any nonzero value counts as unlocked in lockUnlock; 1 is the value written here.
        PlayerPrefs.SetInt(saveThisPrefs, 1);
        Debug.Log(saveThisPrefs + " is saved with the value of 1");
        // Running Awake and Start again reloads all six keys, rebuilds colorLocks and refreshes the
        // buttons. Awake also hides both dialogs.
        Awake();
        Start();

    }

}
