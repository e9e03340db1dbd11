/*
 * Runs the in-game pause dialog and its control-scheme picker. The scheme is kept in the
 * PlayerPrefs key "Controls": 1 for the steering wheel, 2 for the left/right buttons (the default)
 * and 3 for tilt. Each option button swaps the ticks, the on-screen controls and the isTilt flag
 * on mobileControls. Pausing sets timeScale to 0 and sets the static isGamePaused; resume, restart
 * and home clear both.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {
	
	
	public GameObject PauseDialog;
	/// <summary>
	/// This field is static, so every instance shares one flag and it survives scene loads. That is
	/// why restart and home clear it before loading.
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
		
		// Only the buttons and tilt ticks are restored here. The steering tick and the on-screen
		// controls keep whatever state the scene gives them.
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
	
	public void ButtonsOptionClicked()
	{
		Debug.Log ("Button Option");
		PlayClickSound ();
		buttonsTick.SetActive (true);
		TiltTick.SetActive (false);
		steeringTick.SetActive (false);
		Steering.SetActive (false);
		FindObjectOfType<mobileControls> ().isTilt = false;
		LeftButton.SetActive (true);
		RightButton.SetActive (true);
		PlayerPrefs.SetInt("Controls" , 2);
	}
	
	public void SteeringOptionClicked()
	{
		PlayClickSound ();
		steeringTick.SetActive (true);
		buttonsTick.SetActive (false);
		TiltTick.SetActive (false);
		Steering.SetActive (true);
		FindObjectOfType<mobileControls> ().isTilt = false;
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
		
		PlayerPrefs.SetInt("Controls" , 1);
	}
	
	public void TiltOptionClicked()
	{
		Debug.Log ("Tilt On");
		
		PlayClickSound ();
		buttonsTick.SetActive (false);
		TiltTick.SetActive (true);
		steeringTick.SetActive (false);
		Steering.SetActive (false);
		FindObjectOfType<mobileControls> ().isTilt = true;
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
		
		PlayerPrefs.SetInt("Controls" , 3);
	}
	
	
	
	public void ShowPauseDailog()
	{
		PauseDialog.SetActive (true);
		// With timeScale at 0, time-scaled movement and WaitForSeconds stop until something sets
		// it back to 1.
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
		// timeScale is global and survives LoadLevel, so it is reset first; otherwise the reloaded
		// scene would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void HomeButtonClicked()
	{
		PlayClickSound ();
		isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}
	
	public void playerisactive(){
		
		
	}
	
	private void PlayClickSound()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		}
		else
		{
		}
	}
}
