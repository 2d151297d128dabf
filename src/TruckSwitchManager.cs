using UnityEngine;

/// <summary>
/// Shows only the truck chosen in the vehicle selection.
/// </summary>
public class TruckSwitchManager : MonoBehaviour {

	public static int SELECTED_TRUCK;
	public GameObject[] trucks;

	void Awake () {
		for (int i = 0; i < trucks.Length; i++) {
			trucks [i].SetActive (i == SELECTED_TRUCK);
		}
	}
}
