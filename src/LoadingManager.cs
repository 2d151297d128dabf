/*
 * Loads the scene named in SocailManager.MODE_NAME in the background and shows its progress on a
 * slider and a text label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingManager : MonoBehaviour 
{
	public Text loadingText;
	private string LevelName;
	public Slider loadingSlider; 
	AsyncOperation asyncOper;
	float num;
	void Awake()
	{
		LevelName = SocailManager.MODE_NAME;
	}
	void Start () 
	{
		startLoading ();	
	}
	public void startLoading(){
		StartCoroutine (load ());
	}
	IEnumerator load(){
		asyncOper = Application.LoadLevelAsync (LevelName);
		asyncOper.allowSceneActivation = false;
			yield return asyncOper;
			
	}
	void AlmostReady(){
		loadingText.text = "Almost Ready";

	}
	public void ActivateScene(){
		asyncOper.allowSceneActivation = true;
	}
	void Update () {
		// The slider shows progress plus 0.2, so a progress of 0.5 reads 0.7. Once progress passes
		// 0.8 the text reads "Almost Ready".
		loadingSlider.value = asyncOper.progress + 0.2f;
		if (asyncOper.progress > 0.8f)
		{
			AlmostReady ();
		}
		ActivateScene ();
	}
		
}
