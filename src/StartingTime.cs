/*
 * Runs a countdown in one-second steps that shows a number and drains a fill image. At the end it
 * hides the text and asks GameplayScript to show game over. ResetAdsPanel refills the image and
 * runs the countdown again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StartingTime : MonoBehaviour {

	private bool showcountdown;
	private string countdown = string.Empty;
	
	public Text text;
	public Image showwaningImage; 
	
	// Use this for initialization
	void Start () {
		Debug.Log ("in start");
		StartCoroutine("getReady");
	}
	
	/// <summary>
	/// Each label is shown one second after it is assigned. The text reads 4, 3, 2, 1 and 0 at
	/// seconds 1 to 5, and the game-over call comes at second 6.
	/// </summary>
	private IEnumerator getReady(){
		
		showcountdown =true;
		countdown = "4";	
		yield return new WaitForSeconds(1f);
		UpdateImage ();
		TextUpdate ();
		countdown = "3";
		yield return new WaitForSeconds(1f);
		UpdateImage ();
		TextUpdate ();
		countdown = "2";
		yield return new WaitForSeconds(1f);
		TextUpdate ();
		UpdateImage ();
		countdown = "1";
		yield return new WaitForSeconds(1f);
		TextUpdate ();
		UpdateImage ();
		countdown = "0";
		yield return new WaitForSeconds(1f);
		TextUpdate ();
		UpdateImage ();

		countdown = string.Empty;
		yield return new WaitForSeconds(1f);
		showcountdown =false;
		UpdateImage ();
		TextUpdate ();
		
	}
	private void UpdateImage()
	{
		// In steps of 0.2, five calls take a full fill of 1 down to about 0.
		showwaningImage.fillAmount -=0.2f;
	}
	private void TextUpdate(){
		
		if(showcountdown)
		{
			text.gameObject.SetActive(true);
			text.text = countdown;
		}
		else
		{
			text.gameObject.SetActive(false);
			FindObjectOfType<GameplayScript>().ShowGameOver();
			Debug.Log("GameObject false");
		}
	}
	public void ResetAdsPanel()
	{
		text.text = "5";
		showwaningImage.fillAmount = 1f;
		// The coroutine is started by name, the same way as in Start.
		StartCoroutine("getReady");
	}
}
