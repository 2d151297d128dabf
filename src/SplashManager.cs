/*
 * Waits four seconds of scaled time, then loads the start menu. Invoke finds startGame by its
 * name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Splach manager.
/// </summary>
public class SplashManager : MonoBehaviour
{
	void Start ()
	{
		Invoke ("startGame",4);
	}

	void startGame ()
	{
		SceneManager.LoadScene ("startMenu");
	}

	void Update ()
	{
	}
}
