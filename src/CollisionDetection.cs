/*
 * Turns the player's collisions into level outcomes. A FinishPoint trigger starts the complete
 * sequence, a checkpoint trigger moves the bicycle_code respawn point, and a CrashPlane hit, by
 * trigger or collision, starts the fail sequence. The static GameplayScript.isGameComplete flag
 * lets each outcome fire only once per attempt. Both sequences show a banner, hide Controls and
 * use Invoke delays before asking GameplayScript for the dialog, and a crash first offers the
 * rewarded-ad panel if such an ad is ready.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour 
{

	public Transform savePoint;
	void Start ()
	{
		GameplayScript.isGameComplete = false;
	}

	// Update is called once per frame
	void Update () 
	{

	}

	void OnTriggerEnter(Collider collider)
	{
		if (collider.tag == "FinishPoint")
		{
			if (!GameplayScript.isGameComplete)
			{
				GameplayScript.isGameComplete = true;
				GameComplete ();
			}
		}

		if(collider.tag == "checkpoint")
		{
			// The respawn point is the checkpoint's first child.
			FindObjectOfType<bicycle_code> ().savepoint = collider.transform.GetChild(0);
		}

		if (collider.tag == "CrashPlane")
		{
			if (!GameplayScript.isGameComplete)
			{
				GameplayScript.isGameComplete=true;
				// An unassigned Transform converts to false, so a crash before any checkpoint
				// falls back to this script's savePoint.
				if(FindObjectOfType<bicycle_code> ().savepoint == false)
				{	
					FindObjectOfType<bicycle_code> ().savepoint = savePoint;
				}
				AdsPanelOpen ();
			}
		}
	}

	void OnCollisionEnter(Collision collider)
	{
		if (collider.gameObject.tag == "CrashPlane")
		{
			if (!GameplayScript.isGameComplete)
			{
				GameplayScript.isGameComplete=true;
				if(FindObjectOfType<bicycle_code> ().savepoint == false)
				{	
					FindObjectOfType<bicycle_code> ().savepoint = savePoint;
				}
				AdsPanelOpen ();
			}
		}
	}

	void GameComplete()
	{
		GameObject.Find ("LevelComplete").GetComponent<UnityEngine.UI.Image> ().enabled = true;
		GameObject.Find ("Controls").SetActive (false);
		// Invoke calls by method name on scaled time, so these fire only while timeScale is above
		// 0, and they stop working if the methods are renamed.
		Invoke ("AdsCalling", 1);
		Invoke ("ShowCompleteDialog", 2);
	}

	void ShowCompleteDialog()
	{
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
		GameObject.Find ("LevelComplete").GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}

	public void AdsPanelOpen()
	{
		Invoke ("CallAdsPanel", 2.0f);
	}

	void CallAdsPanel()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady ("rewardedVideo")) 
		{
			FindObjectOfType<GameplayScript> ().AdsPanelMethod ();
			FindObjectOfType<StartingTime> ().ResetAdsPanel ();
		}
		else 
		{
			// Without a rewarded ad, the crash goes straight to failure and skips the continue
			// offer.
			GameFail ();
		}
	}

	public void GameFail()
	{
		GameObject.Find ("LevelFailed").GetComponent<UnityEngine.UI.Image> ().enabled = true;
		if (GameObject.Find ("Controls").activeSelf) 
		{
			GameObject.Find ("Controls").SetActive (false);
		}
		Invoke ("AdsCalling", 1);
		Invoke ("ShowGameFailDialog", 2);
	}
	void ShowGameFailDialog()
	{
		FindObjectOfType<GameplayScript> ().ShowGameOver ();
		GameObject.Find ("LevelFailed").GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	void AdsCalling()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}
}
