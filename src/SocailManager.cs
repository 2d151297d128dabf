/*
 * Drives the start menu. The chosen mode or level name goes into the static MODE_NAME, which
 * LoadingManager later reads as the scene to load, and then the shop scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SocailManager : MonoBehaviour {
	public static string MODE_NAME = string.Empty;
	public GameObject loading;
	public GameObject envSelection;
	public GameObject ModeSelectionMenu;


	void Awake(){
		loading.SetActive(false);
		ModeSelectionMenu.SetActive (false);
		envSelection.SetActive (false);
	}
	void Start()
	{
		Time.timeScale = 1;

	}

	public void selectMode(string modeName){
		MODE_NAME = modeName;
		loading.SetActive(true);
		SceneManager.LoadScene("shop");
	}
	void Update(){
	}
	public void openThisLink(string link){
		Application.OpenURL (link);
	}
	public void showEnvSelection(){
		envSelection.SetActive (true);
	}
	public void gotoLevel(string levelName){
		MODE_NAME = levelName;
		// MODE_NAME is set before this check, so for "myOffroad" it holds that name until
		// selectMode replaces it with the chosen mode.
		if (levelName == "myOffroad") {
			ModeSelectionMenu.SetActive (true);
		} else {
			loading.SetActive(true);
			SceneManager.LoadScene("shop");
		}
	}
	public void getUserName(){
		PlayerPrefs.SetString ("playerName",string.Empty);
	}
	public void quitGame(){
		Application.Quit ();
	}
}
