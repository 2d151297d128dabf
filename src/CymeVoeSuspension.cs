using UnityEngine;


public class CymeVoeSuspension : MonoBehaviour {
public GameObject wheel;
float height;

	// Update is called once per frame
	void Update () {
		 // Keeps this object 0.32 above the wheel's local y. For example, a wheel y of -0.5 gives
		 // -0.18.
		 height = wheel.transform.localPosition.y+0.32f;
	transform.localPosition = new Vector3(transform.localPosition.x, height, transform.localPosition.z);

	}
}
