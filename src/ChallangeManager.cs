/*
 * Runs one challenge stage picked by the static PlayerPositionManager.currentLevel. Awake hides
 * all menus, sets the stage's objective text and clip, and schedules a weather change, then Start
 * freezes time behind the objective menu. Dismissing it goes through hideObjective and
 * showAnimation; for stages below 6 this plays the opponent's intro for levelAnimTime seconds
 * before endAnimation re-enables the camera, starts the timer and releases the opponent's
 * Rigidbody. The static isShowingAnimation decides whether that intro waits or is skipped. The
 * end-of-stage methods pause time, open a menu, save unlock flags in PlayerPrefs and call
 * Kaizen.Ads.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallangeManager : MonoBehaviour {

	/// <summary>
	/// Static so it survives scene loads: restartGame sets it false to skip the intro on the
	/// reload, and the level-select screen sets it back to true.
	/// </summary>
	public static bool isShowingAnimation = true;
	private Kaizen ads;

	private Rigidbody opponentRigidbody;

	public WeatherManager mWeatherManager;

	//gamesounds part
	public AudioSource objSouce;

	public AudioClip[] levelSounds; //this should be the sounds of objectives

	public GameObject[] levelAnim;//the opponent car animations

	public float[] levelAnimTime;//the opponent car animations and its times

	//animation game objects
	public GameObject carCamra;
	public GameObject startBTNCanves;
	public GameObject carCanves;

	//level objective text
	public string[] mCymeVo;

	//gamesounds part 2
	public AudioSource mAudioSource;
	public AudioClip bgMusic;
	public AudioClip levelCompleteSound;
	public TimeManager mTimeManager;
	/// <summary>
	/// Set once by playLevelCompleteSounds; after that oppnentWon no longer shows its menu.
	/// </summary>
	private bool isPlayerReached;

	//this is the player position manager
	public PlayerPositionManager mPlayerPosManager;

	public static int PLAYER_CASH;

	public GameObject pauseMenu;
	public GameObject levelFailedMenu;
	public GameObject opponotWonMenu;
	public GameObject levelCompleteMenu;
	public GameObject timesUp;
	public GameObject objectiveMenu;

	public Text objText;

	// Use this for initialization
	void Awake () {
		// Time.timeScale persists across scene loads, so a 0 left by a menu in the previous scene
		// is cleared here.
		Time.timeScale = 1;

		pauseMenu.SetActive(false);
		levelFailedMenu.SetActive(false);
		levelCompleteMenu.SetActive(false);
		opponotWonMenu.SetActive(false);
		objectiveMenu.SetActive (false);
		timesUp.SetActive (false);

		isPlayerReached = false;

		startBTNCanves.SetActive (false);

		// Invoke runs on scaled time, so this delay only starts counting once the objective menu
		// restores timeScale.
		Invoke("weatherUpdate",2f);

		objectiveSetter(PlayerPositionManager.currentLevel);
		setLevelObjectiveSounds(PlayerPositionManager.currentLevel);

		stopOpponent ();

		ads = FindObjectOfType<Kaizen> ();
	}

	void stopOpponent(){
		// The opponent is looked up only for stages below 6; when the intro is skipped it is made
		// kinematic so it holds still until endAnimation releases it.
		if(PlayerPositionManager.currentLevel<6){
			opponentRigidbody = GameObject.FindGameObjectWithTag ("ford").GetComponent<Rigidbody>();
		}

		if (!isShowingAnimation && opponentRigidbody) {
			opponentRigidbody.isKinematic = true;
		}
	}

	void weatherUpdate(){//change challange weather
		weatherChange(PlayerPositionManager.currentLevel);
	}

	void Start () {

		showObjectives ();
	}

	private void setLevelObjectiveSounds(int number){
		// levelSounds needs an entry for each stage index that can be reached, or this indexing
		// throws.
		objSouce.clip = levelSounds[number];
	}

	private void weatherChange(int number){
		// Stages 0, 1, 4, 5, 8 and 9 get daytime, 2 gets night, and 3, 6 and 7 get rain; any other
		// number leaves the weather unchanged.
		switch(number){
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

	public void showObjectives () {
	
		// Freezes physics and the stage timer while the objective is read; readForGame or
		// hideObjective sets timeScale back to 1.
		Time.timeScale = 0;
		objectiveMenu.SetActive (true);
		TimeManager.isTimerPaused = true;
	}

	public void readForGame(){

		Time.timeScale = 1;

		hideObjective ();
	}



	public void hideObjective (){
		objectiveMenu.SetActive (false);
		Time.timeScale = 1;
		showAnimation ();
	}

	private void showAnimation(){
		carCanves.SetActive (false);
		if(PlayerPositionManager.currentLevel<6){
		levelAnim [PlayerPositionManager.currentLevel].SetActive (true);
		}else{
			endAnimation ();
		}
		carCamra.SetActive (false);



		// Stages 6 and up never index levelAnim or levelAnimTime, so those arrays only need
		// entries 0 to 5. Example: stage 2 with the flag set waits levelAnimTime[2] seconds before
		// endAnimation.
		if (isShowingAnimation && PlayerPositionManager.currentLevel<6) {
			Invoke ("endAnimation", levelAnimTime [PlayerPositionManager.currentLevel]);
		} else {
			endAnimation ();
		}
	}

	private void endAnimation(){
		startBTNCanves.SetActive (true);
		carCamra.SetActive (true);
		if(PlayerPositionManager.currentLevel<6){
		levelAnim [PlayerPositionManager.currentLevel].SetActive (false);
		}
		TimeManager.isTimerPaused = false;
		// The Rigidbody cached by stopOpponent is released; if none was found, the lookup is
		// repeated for stages below 6.
		if (opponentRigidbody) {
			opponentRigidbody.isKinematic = false;
		} else {
			if(PlayerPositionManager.currentLevel<6){
			opponentRigidbody = GameObject.FindGameObjectWithTag ("ford").GetComponent<Rigidbody>();
			opponentRigidbody.isKinematic = false;
			}
		}
	}

	public void showCarCanves(){
		startBTNCanves.SetActive (false);
		// The 0.3 second delay runs on scaled time, so it only elapses while timeScale is above
		// zero.
		Invoke ("showCarCanvesNow",.3f);
	}

	void showCarCanvesNow(){
		carCanves.SetActive (true);
	}

	public void pauseGame(){
		pauseMenu.SetActive(true);
		Time.timeScale = 0;
		TimeManager.isTimerPaused = true;
		Kaizen.Ads.ShowGamePauseAd ();
	}

	public void resumeGame(){
		pauseMenu.SetActive(false);
		Time.timeScale = 1;
		TimeManager.isTimerPaused = false;
	}

	public void restartGame(){
		isShowingAnimation = false;
		Application.LoadLevel("newLoading");
	}

	public void timesUpNow(){
		timesUp.SetActive (true);
		Time.timeScale =0;
		Kaizen.Ads.ShowLevelFailedAd ();
	}

	public void levelFailed(){
		levelFailedMenu.SetActive(true);
		Time.timeScale = 0;
		Kaizen.Ads.ShowLevelFailedAd ();
	}

	public void oppnentWon(){

		if (!isPlayerReached) {
			opponotWonMenu.SetActive (true);
			Time.timeScale = 0;
		}
	}

	public void levelComplete(){
		levelCompleteMenu.SetActive(true);
		// The unlock is saved here, so it persists even if the player leaves through backToMain
		// instead of nextLevel.
		unlockLevels(PlayerPositionManager.currentLevel);
		TimeManager.isTimerPaused = true;
		Kaizen.Ads.ShowLevelCompleteAd ();
	}

	public void playLevelCompleteSounds(){
		// The flag makes the clip play only once, however often this is called.
		if (!isPlayerReached) {
			mAudioSource.PlayOneShot(levelCompleteSound);
			isPlayerReached=true;
		}
	}

	/// <summary>
	/// mCymeVo needs ten entries, one per stage 0 to 9.
	/// </summary>
	private void objectiveSetter(int number){
		// A number outside 0 to 9 leaves objText with the text it already has.
		switch(number){
		case 0:
			objText.text = mCymeVo[0];
			break;
		case 1:
			objText.text = mCymeVo[1];
			break;
		case 2:
			objText.text = mCymeVo[2];
			break;
		case 3:
			objText.text = mCymeVo[3];
			break;
		case 4:
			objText.text = mCymeVo[4];
			break;
		case 5:
			objText.text = mCymeVo[5];
			break;
		case 6:
			objText.text = mCymeVo[6];
			break;
		case 7:
			objText.text = mCymeVo[7];
			break;
		case 8:
			objText.text = mCymeVo[8];
			break;
		case 9:
			objText.text = mCymeVo[9];
			break;
		}
	}

	private void unlockLevels(int number){
		// Stage n writes the flag one step ahead, e.g. stage 0 writes clevelTwo and stage 8 writes
		// clevelTen; stage 9 matches no case and writes nothing.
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
	}

	public void nextLevel(){
		// Saves cash first, then writes the same unlock flag levelComplete already stored;
		// currentLevel is advanced, but the select scene loads so the player chooses what to play
		// next.
		mTimeManager.setPlayerCash();
		levelCompleteMenu.SetActive(false);
		Time.timeScale = 1;

		unlockLevels(PlayerPositionManager.currentLevel);
		PlayerPositionManager.currentLevel++;
		Application.LoadLevel ("clevelSelection");
	}

	public void backToMain(){
		Application.LoadLevel("startMenu");
		Kaizen.Ads.ShowBackToMainAd ();
	}
}
