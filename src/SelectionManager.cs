/*
 * Lets the player step through three vehicles with wrap-around, showing the matching vehicle and
 * description. It then loads the chosen level with the selected truck index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionManager : MonoBehaviour
{

	public GameObject []vehicles;
	public GameObject []descriptions;
	public string levelName;
	int index;
	void Awake()
	{
		// timeScale is global and lasts across scene loads, so it is reset to 1 here.
		Time.timeScale = 1;
	}
	public void backToMain(){
		Application.LoadLevel ("StartMenu");
	}
	public void vehiclesSelection(int num){
		// The choice survives the scene load because it is stored in a static field.
		TruckSwitchManager.SELECTED_TRUCK = num;
		Application.LoadLevel (levelName);
	}
	public void changeDiscription(int number){
		for (int i = 0; i < descriptions.Length; i++) {
			if (number == i) {
				descriptions [i].SetActive (true);

			} else {
				descriptions [i].SetActive (false);
			}
		}
	}
	void showAndHide(int number){
		
		for (int i=0; i<vehicles.Length; i++) {
			if (number == i) {
				vehicles [i].SetActive (true);

			} else {
				vehicles [i].SetActive (false);
			}
		}	
	}
	public void moveLeft(){
		// Stepping left from the first vehicle wraps to index 2.
		if (index <= 0) {
			index = 2;
		} else {
			index--;
		}
		showAndHide (index);
		changeDiscription (index);
	}
	public void moveRight(){
		if (index >= 2) {
			// Moving right from the last vehicle wraps back to the first.
			index = 0;
		} else {
			index++;
		}

		showAndHide (index);
		changeDiscription (index);
	}

}
