using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class MainMenuScript : MonoBehaviour {

	public GameObject MainMenuButtons;
	public GameObject SettingDialog;
    public GameObject ModeSelection;
	public GameObject RateUsDialog;
	public GameObject ExitDialog;
	public GameObject ticksound;
	public GameObject musictick;
	private Texture orignal;
    private bool sound =true;
	// Use this for initialization
	void Awake()
	{
	}
	void Start () {
	
		Time.timeScale = 1;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        int no_of_launches = PlayerPrefs.GetInt ("ShowRateDialog" , 1);
		int alreadyrated = PlayerPrefs.GetInt ("AlreadyRated");

		if(alreadyrated==0)
		{
			if((no_of_launches % 3) == 0)
			{
				ShowRateDialog();
			}
		}

	if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("MUSIC").GetComponent<AudioSource>().Play();
			musictick.SetActive (false);

		} else {
			GameObject.Find ("MUSIC").GetComponent<AudioSource>().Stop();
			musictick.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			ticksound.SetActive(false);
		} else {
		
			ticksound.SetActive(true);
		}
		no_of_launches ++;
		PlayerPrefs.SetInt ("ShowRateDialog" , no_of_launches);
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ShowExitDialog();
		}
	}

	
	public void PlayButtonClicked()
    {
		
		//this will play click animation called from editor.
		EventSystem.current.currentSelectedGameObject.GetComponent<Animation>().Play("PlayButtonAnim");
		PlayClickSound ();
		//this will load next scene.
		Application.LoadLevel(Application.loadedLevel + 1);
        //this will save other playerpref data
		PlayerPrefs.Save ();
	}

	public void OnSettingClicked()
	{
		PlayClickSound ();
		this.SettingDialog.SetActive (true);
		MainMenuButtons.SetActive (false);
	}
	public void OnSettingBackButtonClicked()
	{
		PlayClickSound ();
		this.SettingDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
	}

	public void UserControlsSelection(string controlsactive)
	{
		PlayClickSound ();
		PlayerPrefs.SetString ("UserControls" ,controlsactive);
	}

	public void OnModeSelectionBack()
	{
		PlayClickSound ();
		MainMenuButtons.SetActive (true);
		ModeSelection.SetActive (false);
	}

	public void TimeTrialModeClicked()
	{
		PlayClickSound ();
		PlayerPrefs.SetInt("SelectedMode",1);
		Application.LoadLevel("LevelSelection");
	}

	public void ArcadeModeClicked()
	{

		PlayClickSound ();
		PlayerPrefs.SetInt("SelectedMode",2);
		Application.LoadLevel("LevelSelection");
	}

	public void ShowRateDialog()	
	{
		PlayClickSound ();
		RateUsDialog.transform.GetComponent<Animation> ().Play ("RateUs");
	}

	public void LikeButtonClicked()
	{
		PlayerPrefs.SetInt ("AlreadyRated" ,1);

		PlayClickSound ();
		RateUsDialog.transform.GetComponent<Animation> ().Play ("RateUsBack");
		#if UNITY_ANDROID
		Application.OpenURL("market://details?id=com.tortetia.bmx.mayhem.racer");
		#elif UNITY_IOS
		Application.OpenURL("https://itunes.apple.com/us/app/it-will-be-latest-on-market-soon/id10121292?mt=8");
		#endif
	}

	public void LaterButtonClicked()
	{
		PlayClickSound ();
		RateUsDialog.transform.GetComponent<Animation> ().Play ("RateUsBack");
	}

	public void ShowExitDialog()
	{
		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
		{
			GoogleMobileAdsDemoScript googleAddScript = FindObjectOfType<GoogleMobileAdsDemoScript>();
			googleAddScript.ShowInterstitial();
		}
		ExitDialog.SetActive (true);
		
	}
	public void YesButtonClicked()
	{
		PlayClickSound ();
		Application.Quit ();
	}

	public void NoButtonClicked()
	{

		PlayClickSound ();
		ExitDialog.SetActive (false);
	}
    public void QuitButtonClicked()
    {
		PlayClickSound ();
		ShowExitDialog ();
    }
	public void MoreAppsButtonClicked()
	{
		PlayClickSound ();
		#if UNITY_ANDROID
		Application.OpenURL("market://search?q=pub:Sample Studio");
		#elif UNITY_IPHONE
		Application.OpenURL("https://itunes.apple.com/us/developer/sample-studio/id000000000?mt=8");
		#endif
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

	public	void OnSoundToggleButtonClick()
	{
		PlayClickSound ();
		if(PlayerPrefs.GetInt("Sound")==0)
		{
			PlayerPrefs.SetInt("Sound",1);
			Debug.Log("Sound Off");
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("Sound",0);
			Debug.Log("Sound On");
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	public	void OnMusicToggleButtonClick()
	{
		PlayClickSound ();
		if(PlayerPrefs.GetInt("Music")==0)
		{
			PlayerPrefs.SetInt("Music",1);
			Debug.Log("music Off");
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).gameObject.SetActive(true);
			
			GameObject.Find ("MUSIC").GetComponent<AudioSource>().Stop();
		}
		else
		{
			PlayerPrefs.SetInt("Music",0);
			Debug.Log("music On");
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find ("MUSIC").GetComponent<AudioSource>().Play();
		}
	}
}
