/*
 * Fail-screen buttons restore normal time scale and play a click sound, then either reload this
 * scene or show a ready ad and load the main menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameFailScript : MonoBehaviour {

		public void RestartButtonClicked ()
		{
		Time.timeScale = 1f;
				PlayClickSound ();
		Application.LoadLevel (Application.loadedLevel);
		}

		public void HomeButtonClicked ()
		{ 
				PlayClickSound ();
				Time.timeScale = 1f;
				if (Advertisement.IsReady ()) {
						Advertisement.Show ();
				}
				Application.LoadLevel ("MainMenu");

		}



		void PlayClickSound ()
		{
				// Sound plays when the stored flag is 0, which includes an unset key.
				if (PlayerPrefs.GetInt ("Sound") == 0) {
						GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

				}
		}
}
