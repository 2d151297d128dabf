/*
 * A player entering this trigger enables the next checkpoint, plays a sound when visible, then
 * removes itself.
 */
using UnityEngine;

public class CheckPointManager : MonoBehaviour {

	public GameObject nextChecpoint;
	public AudioSource mAudioSource;
	public bool isVisible = true;

	void OnTriggerEnter(Collider col) {
		if (col.gameObject.CompareTag ("Player")) {
			nextChecpoint.SetActive (true);
			if (isVisible) {
				mAudioSource.Play ();
			}
			// Removal makes each checkpoint fire only once.
			Destroy (transform.gameObject);
		}
	}
}
