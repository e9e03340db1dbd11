/*
 * Handles the buttons of the level end dialogs. Next, home and restart each set timeScale back to
 * 1, which the dialogs had set to 0, and then load a scene.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour 
{

	private int currentLevel;
	private int currentMode; 

	void OnStart () 
	{

	}
	
	public void NextButtonClicked()
	{
		PlayClickSound ();
		Time.timeScale = 1;
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel",1);
		currentLevel++;
		PlayerPrefs.SetInt ("CurrentLevel", currentLevel);
		// Levels run from 1 to 9; finishing level 9 stores 10 and returns to MainMenu.
		if (currentLevel < 10)
		{
			Application.LoadLevel ("Level" + currentLevel);
		}
		else
		{
			Application.LoadLevel ("MainMenu");
		}

		Debug.Log ("Going to call level "+currentLevel);
	}

	public void HomeButtonClicked()
	{
		PlayClickSound ();
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}

	public void RestartButtonClicked()
	{
		Time.timeScale = 1;
		PlayClickSound ();
		Application.LoadLevel (Application.loadedLevel);
	}

	void PlayClickSound()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		} 
		else 
		{
		}
	}


}
