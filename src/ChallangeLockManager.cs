/*
 * Builds the challenge level-select screen from saved progress: Awake reads nine PlayerPrefs
 * flags, and Start copies them into levelLocks in button order, then disables or reveals each
 * button. A finished rewarded video saves the flag at the index equal to the count of unlocked
 * levels. It then reloads the scene, so Awake and Start rebuild the buttons from the new flags.
 * Picking a level stores it in PlayerPositionManager.currentLevel before the loading scene opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ChallangeLockManager : MonoBehaviour {

	private int levelTwo;
	private int levelThree;
	private int levelFour;
	private int levelFive;
	private int levelSix;
	private int levelSeven;
	private int levelEight;
	private int levelNine;
	private int levelTen;

	/// <summary>
	/// Index i holds the flag for button i, so buttons needs at least nine entries; 0 means locked.
	/// </summary>
	private int[] levelLocks= new int[9];

	public GameObject[] buttons;

	private int howManyUnlockedlevels;


	// Use this for initialization
	void Awake () {

		// GetInt returns 0 for a key never saved, so on first run all nine of these levels start
		// locked.
		levelTwo=PlayerPrefs.GetInt("clevelTwo");
		levelThree=PlayerPrefs.GetInt("clevelThere");
		levelFour=PlayerPrefs.GetInt("clevelFour");
		levelFive=PlayerPrefs.GetInt("clevelFive");
		levelSix=PlayerPrefs.GetInt("clevelSix");
		levelSeven=PlayerPrefs.GetInt("clevelSeven");
		levelEight=PlayerPrefs.GetInt("clevelEight");
		levelNine=PlayerPrefs.GetInt("clevelNine");
		levelTen=PlayerPrefs.GetInt("clevelTen");

		// Reset to true so a challenge started from here plays its intro;
		// ChallangeManager.restartGame clears it to skip the intro on a retry.
		ChallangeManager.isShowingAnimation = true;
	}

	void Start(){
		levelLocks [0] = levelTwo;
		levelLocks [1] = levelThree;
		levelLocks [2] = levelFour;
		levelLocks [3] = levelFive;
		levelLocks [4] = levelSix;
		levelLocks [5] = levelSeven;
		levelLocks [6] = levelEight;
		levelLocks [7] = levelNine;
		levelLocks [8] = levelTen;

		lockUnlock ();

		if(!Advertisement.isInitialized){
			Advertisement.Initialize (Kaizen.Ads.UnityID);
		}
	}

	private void lockUnlock(){

		for(int i=0;i<levelLocks.Length;i++){

			int num=levelLocks[i];

			if(num==0){
				Debug.Log("value of num is now  "+num);
				buttons[i].transform.GetComponent<Button>().interactable=false;
			}
			else{
				// Removes the button's second child and counts the level; the count includes every
				// unlocked flag, wherever it sits in the list.
				Destroy(buttons[i].transform.GetChild(1).gameObject);
				howManyUnlockedlevels++;
			}
		}
	}

	public void startLevel(int levelNumber){
		PlayerPositionManager.currentLevel=levelNumber;
		Application.LoadLevel("newLoading");
	}

	public void backToMain(){

		Application.LoadLevel ("startMenu");
	}

	public void backToShop(){
		Application.LoadLevel ("startMenu");
	}

	public void ShowRewardedVideo() {
		if (Advertisement.IsReady("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		} else {
			Advertisement.Initialize (Kaizen.Ads.UnityID);
		}
	}

	private void HandleShowResult(ShowResult result) {
		Debug.Log ("Reward");
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			// Example: with the first two flags set the count is 2, so unlockLevels saves
			// clevelFour.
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

	private void unlockLevels(int number){
		switch(number){
		case 0:
			PlayerPrefs.SetInt("clevelTwo",1);
			break;
		case 1:
			PlayerPrefs.SetInt("clevelThere",1);
			break;
		case 2:
			PlayerPrefs.SetInt("clevelFour",1);
			break;
		case 3:
			PlayerPrefs.SetInt("clevelFive",1);
			break;
		case 4:
			PlayerPrefs.SetInt("clevelSix",1);
			break;
		case 5:
			PlayerPrefs.SetInt("clevelSeven",1);
			break;
		case 6:
			PlayerPrefs.SetInt("clevelEight",1);
			break;
		case 7:
			PlayerPrefs.SetInt("clevelNine",1);
			break;
		case 8:
			PlayerPrefs.SetInt("clevelTen",1);
			break;
		}
		// With a count of 9 no case matches and only the reload happens; reloading re-runs Awake
		// and Start so the buttons reflect the saved flags.
		Application.LoadLevel(Application.loadedLevel);
	}

	
}
