/*
 * The level selection screen reads the unlocked-level count, shows ten lock overlays and then
 * hides one per unlocked level, and stores a default current level. Clicking a level saves it
 * one-based and shows a loading image. It then schedules an interstitial ad at half a second and
 * the vehicle selection scene at one second. Back shows a ready ad and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelectionScript : MonoBehaviour
{
		GameObject[] locks;
		int selectedLevel;

		public GameObject timemodeImage,AracdeModeImage;

		void Start ()
		{

				if (PlayerPrefs.GetInt ("Music") == 0) {
						GameObject.Find ("MUSIC").GetComponent<AudioSource> ().Play ();
				}


				Time.timeScale = 1;
		

				locks = new GameObject[10];
				int unlocked = PlayerPrefs.GetInt ("totalLevels", 1);

				Debug.Log ("Total Levels " + unlocked);
				// With no saved count, unlocked is 1, so CurrentLevel defaults to 1; with 4
				// unlocked it becomes 4.
				selectedLevel = unlocked - 1;
				PlayerPrefs.SetInt ("CurrentLevel", selectedLevel + 1); //Adding level 1 as default

		      
				GameObject locksObject = GameObject.Find ("Locks");
				for (int i = 0; i < 10; i++) {
						// The first ten children of Locks are taken in child order.
						locks [i] = locksObject.transform.GetChild (i).gameObject;
				}


			
				for (int i1 = 0; i1 < 10; i1++) {
						locks [i1].SetActive (true);
				}

				// Unlocked must stay at or below 10 to keep this index in range.
				for (int j = 0; j < unlocked; j++) {
						locks [j].SetActive (false);

						
				}
			
		}
	
		public void LevelButtonClicked (int level)
		{
				// Buttons pass a zero-based index, so 0 stores level 1.
				int currentLvl = level + 1;
				PlayerPrefs.SetInt ("CurrentLevel", currentLvl);
				
				GameObject.Find ("Loading").GetComponent<Image>().enabled=true;
				this.Invoke ("AdsCalling", 0.5f);
				this.Invoke ("nextLevelCalling", 1);
				
		}

		void nextLevelCalling()
		{
				Application.LoadLevel ("VehicleSelection");
		}

		public void SelectButtonClicked ()
		{
				GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		}

		void AdsCalling ()
		{
				FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		}

		void Update ()
		{
		}


		public void BackButtonClicked ()
		{
				PlayClickSound ();
				if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				}
				Application.LoadLevel ("MainMenu");
		}


		void PlayClickSound ()
		{
				if (PlayerPrefs.GetInt ("Sound") == 0) {
						GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
				}
		}

}
