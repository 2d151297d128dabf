/*
 * Keeps one music object alive across scenes whose build index is below 4, and destroys it once a
 * scene at index 4 or higher is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicManager : MonoBehaviour {
	public static MusicManager instance;
	void Start()
	{
		if(instance == false)
			
		{
			instance = this;
		}else
		{
			Destroy (gameObject);
		}
	}
	void Update () 
	{
		if (Application.loadedLevel < 4) {
			DontDestroyOnLoad (transform.gameObject);
		} else {
			Destroy (transform.gameObject);
		}
		
	}
}
