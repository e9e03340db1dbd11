/*
 * Holds the same control-scheme and pause handling as the pause menu and writes the same
 * "Controls" key (1 steering, 2 buttons, 3 tilt), so each dialog sees the other's choice. The
 * option buttons here move the ticks, toggle the steering wheel and save the choice. Only the
 * steering option hides the left and right buttons, and no option touches mobileControls.
 */
using UnityEngine;

public class SettingDialog : MonoBehaviour {
	
	
	public GameObject PauseDialog;
	/// <summary>
	/// This static is separate from PauseMenuScript.isGamePaused, so setting one does not change
	/// the other.
	/// </summary>
	public static bool isGamePaused;
	public GameObject buttonsTick;
	public GameObject steeringTick;
	public GameObject TiltTick;
	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject buttonopotionimage;
	public GameObject steeringoptionimage;
	public GameObject Tiltoptionimage;
	public GameObject Steering;

	bool isplayeractive;

	// Use this for initialization
	void Start () {
		isGamePaused = false;
		
		// A missing key defaults to 2, so the first run shows the buttons tick.
		int i = PlayerPrefs.GetInt("Controls", 2);
		
		if(i==1)
		{
			buttonsTick.SetActive(false);
			TiltTick.SetActive(false);
		}
		if(i==2)
		{
			buttonsTick.SetActive(true);
			TiltTick.SetActive(false);
		}
		if(i==3)
		{
			buttonsTick.SetActive(false);
			TiltTick.SetActive(true);
		}
	}
	
	/// <summary>
	/// Moves the ticks, hides the steering wheel and stores the choice; mobileControls and the
	/// left/right buttons are left as they are.
	/// </summary>
	public void ButtonsOptionClicked()
	{
		PlayClickSound ();
		buttonsTick.SetActive (true);
		TiltTick.SetActive (false);
		steeringTick.SetActive (false);
		Steering.SetActive (false);
		
		PlayerPrefs.SetInt("Controls" , 2);
	}
	
	public void SteeringOptionClicked()
	{
		PlayClickSound ();
		steeringTick.SetActive (true);
		buttonsTick.SetActive (false);
		TiltTick.SetActive (false);
		Steering.SetActive (true);
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
		
		PlayerPrefs.SetInt("Controls" , 1);
	}
	
	public void TiltOptionClicked()
	{
		PlayClickSound ();
		buttonsTick.SetActive (false);
		TiltTick.SetActive (true);
		steeringTick.SetActive (false);
		Steering.SetActive (false);
		
		PlayerPrefs.SetInt("Controls" , 3);
	}
	
	
	
	public void ShowPauseDailog()
	{
		PauseDialog.SetActive (true);
		// Time-scaled updates stay frozen until HidePauseDialog, resume, restart or home sets
		// timeScale back to 1.
		Time.timeScale = 0;
	}
	
	public void HidePauseDialog()
	{
		PauseDialog.SetActive (false);
		Time.timeScale = 1;
	}
	public void PauseButtonClicked()
	{
		PlayClickSound ();
		isGamePaused = true;
		ShowPauseDailog ();
	}
	
	public void ResumeButtonClicked()
	{
		Time.timeScale = 1;
		PlayClickSound ();
		FindObjectOfType<GameplayScript> ().ShowGameButtons ();
		isGamePaused = false;
		HidePauseDialog ();
	}
	
	public void RestartButtonClicked()
	{
		PlayClickSound ();
		isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void HomeButtonClicked()
	{
		PlayClickSound ();
		// The static flag and timeScale both persist across scene loads, so they are reset before
		// going back to the main menu.
		isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}
	
	public void playerisactive(){
		
		
	}
	
	private void PlayClickSound()
	{
		// Sound 0 means on, which matches the main menu's sound toggle.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		}
		else
		{
		}
	}
}
