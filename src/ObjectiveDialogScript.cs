/*
 * Fills the objective text from the mode picked in the main menu (SelectedMode 1 for time trial, 2
 * for arcade) and shows or hides the objective dialog. Confirming the dialog sets timeScale back
 * to 1, marks the game as started and brings back the game buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveDialogScript : MonoBehaviour {
	public GameObject ObjectiveDialog;
	private int selectedmode;
	void Start()
	{

		selectedmode = PlayerPrefs.GetInt("SelectedMode",0);

		// GameObject.Find only returns active objects, so the text is set here only if the dialog
		// is already visible. Any other mode, including the default 0, leaves the text as it was
		// authored.
		if(GameObject.Find("ObjectiveText"))
		{
			if(selectedmode==1)
			{
				GameObject.Find("ObjectiveText").transform.GetComponent<Text>().text="Reached Final Destination WithIn Time Limit";
			}
			else if(selectedmode==2)
			{
				GameObject.Find("ObjectiveText").transform.GetComponent<Text>().text="Get All Checkpoints And Reached At Destination";
			}

			else
			{

			}


		}
	}
	public void ShowObjectiveDialog()
	{
		Debug.Log ("Show");
		// The dialog is activated before the lookup below so that Find can reach ObjectiveText
		// inside it.
		ObjectiveDialog.SetActive (true);
		if(GameObject.Find("ObjectiveText"))
		{
			if(selectedmode==1)
			{
				GameObject.Find("ObjectiveText").transform.GetComponent<Text>().text="Reached Final Destination WithIn Time Limit";
			}
			else if(selectedmode==2)
			{
				GameObject.Find("ObjectiveText").transform.GetComponent<Text>().text=" Get All Checkpoints And Reached At Destination";
			}
			
			else
			{
				
			}
			
			
		}
	}

	public void HideObjectiveDialog()
	{
		ObjectiveDialog.SetActive (false);
	}
	public void OkButtonClicked()
	{
		Time.timeScale = 1;
		PlayClickSound ();
		GameplayScript.isGameStarted = true;
		HideObjectiveDialog ();
		FindObjectOfType<GameplayScript> ().ShowGameButtons ();
	}

	
	private void PlayClickSound()
	{
		// Sound 0 means sound is on, and a missing key also reads as 0.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
		}
		else
		{
		}
	}
}
