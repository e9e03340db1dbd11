/*
 * Runs a level: Awake activates the vehicle chosen on the selection screen, Start freezes time and
 * hides the controls, and Update counts LevelTime down while isGameStarted is set and the pause
 * menu is not open. The static isGameComplete flag, shared with CollisionDetection and
 * DestroyItself, blocks a second outcome; ShowGameOver and ShowGameComplete set it, freeze time
 * and show their dialog. After a crash, a finished rewarded ad restarts the bike through
 * RestartBike, while a skipped, failed or unavailable ad goes through SkipButton to
 * CollisionDetection.GameFail.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour {

	public GameObject[] GameButtons;
	public GameObject allcontrols;
	public static bool isGameStarted,isGameComplete;
	public Text TimeText;
	public float LevelTime;
	float currentTime;
	public GameObject GameCompleteDialog,GameFailDialog;
	public Text RewardText;
	public GameObject pausedialouge;
	public GameObject nitrobutton,resetbutton;
	public AudioSource nitrobuttonsound;
	public GameObject Controls;
	int selectedmode; 
	public static int mycash;
	public GameObject AdsPanel;
	public GameObject rightLeft;
	void Awake()
	{ 
		isGameComplete = false;
		int busNumber = PlayerPrefs.GetInt ("SelectedBus");
		Debug.Log (" Vehicle Selected "+(busNumber-1));
		// SelectedBus is 1-based, so vehicle 2 activates child index 1 of "Bicycles".
		GameObject.Find ("Bicycles").transform.GetChild (busNumber-1).gameObject.SetActive (true);
	}
	public void HideControls()
	{
		Controls.SetActive (false);
	}
	public void ShowControls()
	{
	    Controls.SetActive (true);	
	}

	void Start () 
	{ 
		isGameStarted = false;	
		isGameComplete = false;
		if (PlayerPrefs.GetInt ("Music") == 0) 
		{
			GameObject.Find ("GPSound").GetComponent<AudioSource> ().Play (); 
		}
		HideGameButtons ();
		currentTime = LevelTime;
		// The level begins frozen, and time resumes only once timeScale is set back to 1.
		Time.timeScale = 0;
	}

	public void AdsPanelMethod()
	{ 
		AdsPanel.SetActive (true);
	}

	public void HideGameButtons()
	{
		allcontrols.SetActive (false);
	}
	public void ShowGameButtons()
	{
		allcontrols.SetActive (true);
		// A Controls setting of 2, the default, uses on-screen left and right buttons; 3 hides
		// them and turns on tilt; any other value changes neither.
		int opt= PlayerPrefs.GetInt ("Controls",2);
		if (opt == 2) 
		{
			FindObjectOfType<mobileControls> ().isTilt = false;
			rightLeft.SetActive (true);
		}
		if (opt == 3) 
		{
			rightLeft.SetActive (false);
		    	FindObjectOfType<mobileControls> ().isTilt = true;
		}
	}

	void Update () 
	{
		// The first branch runs while time remains; when time reaches 0 the second calls
		// ShowGameOver, and isGameComplete then keeps it from repeating.
		if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused)
		{	
			currentTime -= Time.deltaTime;
			TimeText.text = ToMinuteSeconds (currentTime);
		}
		else if (isGameStarted  && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused)
		{
			ShowGameOver ();
		}
	}

	public void RestartBike()
	{
		isGameComplete = false;
		FindObjectOfType<controlHub >().restartBike = true;
		// Hides the ragdoll if one replaced the rider, and reactivates the bike body's first
		// child, before resetting the scenario.
		if (FindObjectOfType<bicycle_code> ().ragdollcalled) 
		{
			FindObjectOfType<bicycle_code> ().RagdolPrefab.SetActive (false);
		}
		if (!GameObject.Find ("bicycle_body").transform.GetChild (0).gameObject.activeSelf) 
		{
			GameObject.Find ("bicycle_body").transform.GetChild (0).gameObject.SetActive (true);
		}
		FindObjectOfType <bicycle_code> ().ResetScenerio ();
		// restartBike stays true for half a second of scaled time, and then Restarfalse clears it.
		Invoke ("Restarfalse", 0.5f);
	}

	public void ShowRewardedAd()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions {resultCallback = HandleShowResult};
			// Time is frozen during the ad, and HandleShowResult or SkipButton restores it.
			Time.timeScale = 0;
			Advertisement.Show("rewardedVideo", options);
		}
		else 
		{
			SkipButton ();
		}
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			// Time resumes before RestartBike so that its delayed Restarfalse can run.
			Time.timeScale = 1;
			RestartBike ();
			AdsPanel.SetActive (false);
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			SkipButton ();
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			SkipButton ();
			break;
		}
	}
	public void SkipButton()
	{
		// timeScale must be 1 here, because GameFail schedules its dialog with Invoke on scaled
		// time.
		Time.timeScale = 1;
		isGameComplete = true;
		FindObjectOfType<CollisionDetection>().GameFail ();
		if (AdsPanel.activeSelf) 
		{
			AdsPanel.SetActive (false);
		}
	}
	void Restarfalse()
	{
		FindObjectOfType<controlHub > ().restartBike = false;
	}
	public void ShowGameOver()
	{
		if (AdsPanel) 
		{
			AdsPanel.SetActive (false);
		}
		isGameComplete = true;
		HideGameButtons ();
		GameFailDialog.SetActive (true);
		Time.timeScale = 0;
		if (PlayerPrefs.GetInt ("Music") == 0) 
		{
			GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop (); 
		}
		if (PlayerPrefs.GetInt ("Music") == 0) 
		{
			GameObject.Find ("LevelFailsound").GetComponent<AudioSource> ().Play (); 
		}
	}
	public void ShowGameComplete()
	{
		
		// totalLevels is the number of levels reached, and it defaults to 1.
		int totalLevels = PlayerPrefs.GetInt ("totalLevels",1);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel",1);
		Debug.Log ("Curren Level " + currentLevel);
		int cash = PlayerPrefs.GetInt ("UserCash");
mycash=PlayerPrefs.GetInt ("mycash");
		// The reward is 1000 times the level number, so finishing level 3 adds 3000.
		cash += 1000 * currentLevel;
		RewardText.text = (1000 * currentLevel).ToString ();
		PlayerPrefs.SetInt ("UserCash", cash);

		// Only clearing the highest level reached raises totalLevels; replaying an earlier level
		// leaves it unchanged.
		if (currentLevel == totalLevels) 
		{
			totalLevels++;
			PlayerPrefs.SetInt ("totalLevels", totalLevels);	
		}
		GameCompleteDialog.SetActive (true);
		Time.timeScale = 0;
		// A Music setting of 0 means enabled, and only then is the level music stopped and the
		// completion sound played.
		if (PlayerPrefs.GetInt ("Music") == 0) 
		{
			GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop (); 
		}
		if (PlayerPrefs.GetInt ("Music") == 0) 
		{
			GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play (); 
		}

	}

	string ToMinuteSeconds(float time)
	{
		// Truncates to whole seconds: 75.8 gives 1 and 15, shown as "1 : 15", and 65 becomes "1 :
		// 05".
		int minute = (int)time / 60;
		int seconds = (int)time % 60;
		if (seconds < 10)
		{
			return minute+" : 0" + seconds;
		}
		else
		{
			return minute+" : " + seconds;
		}
	}

	public void pausebuttonclicked()
	{
		PlayClickSound ();
		HideGameButtons ();
		Time.timeScale = 0;
		Debug.Log ("Pause Called");
		// Shows the default ad if one is ready, together with the pause dialog opened below.
		if (Advertisement.IsReady ()) 
		{
			Advertisement.Show ();
		}

		pausedialouge.SetActive (true);
	}
	void ShowChartboostAd()
	{

	}
	public void NitroButtonClickedDown()
	{
		nitrobuttonsound.Play ();
	}
	public void NitroButtonClickedUp()
	{
		nitrobuttonsound.Stop ();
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
