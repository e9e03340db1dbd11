/*
 * Drives the vehicle selection screen. Four vehicles, numbered 1 to 4, are browsed with arrow
 * buttons, and each is shown by one of the Bus5 to Bus8 models. Unlock state lives in PlayerPrefs
 * keys "Bus{n}Status", where 1 means unlocked, and vehicle 1 is always free. A vehicle is bought
 * with "UserCash" through a confirm dialog, while a Soomla purchase of the lifetime product
 * unlocks vehicles 2 to 4 at once. currentBus is the state every handler shares, and BusStatus
 * refreshes the lock, buy button and price for it after each change.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Soomla.Store;
using UnityEngine.Advertisements;

public class BusSelectionScriptNew : MonoBehaviour
{
	public Text cashText;
	public GameObject BuyButton;
	public GameObject Locked;
	/// <summary>
	/// Prices for vehicles 2 to 4, indexed by vehicle number minus 2, so vehicle 3 costs
	/// busPrices[1].
	/// </summary>
	public int[] busPrices;
	public Text BusPriceText;
	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject VideoButton;

	public GameObject Bus5;
	public GameObject Bus6;
	public GameObject Bus7;
	public GameObject Bus8;

	/// <summary>
	/// Vehicle on display, from 1 to 4; Start sets it to 1 and the arrow handlers wrap it around.
	/// </summary>
	int currentBus = 0;
	public GameObject unlockAll;
	public GameObject inAppSheet;

	void Awake()
	{
		// These are static store events, so OnDestroy must remove the handlers to stop callbacks
		// reaching a destroyed screen.
		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		StoreEvents.OnItemPurchased += onItemPurchased;


		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GameObject.Find("MUSIC").GetComponent<AudioSource>().Play();
		}
	}
	void OnDestroy()
	{
		StoreEvents.OnSoomlaStoreInitialized -= onSoomlaStoreInitialized;
		StoreEvents.OnItemPurchased -= onItemPurchased;
	}
	void Start()
	{
		currentBus = 1;

		// The static flag keeps Soomla from being initialized again each time this scene loads.
		if (!GameConstants.soomlaInit) 
		{
			GameConstants.soomlaInit = true;
			SoomlaStore.Initialize (new SoomlaIAPScript ());
		}

		// An owned lifetime product restores the unlocks on every visit to this screen, not only
		// at purchase time.
		if (StoreInventory.GetItemBalance (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID) > 0 && SoomlaStore.Initialized) 
		{
			UnlockAllEverything ();
		}

		Time.timeScale = 1;
		HideAllBuses ();
		// Vehicle 1 is displayed by the Bus5 model.
		Bus5.SetActive (true);
		cashText.text = " " + PlayerPrefs.GetInt ("UserCash");

	}
	public void onSoomlaStoreInitialized()
	{
	}

	public void onItemPurchased(PurchasableVirtualItem pvi, string payload)
	{
		// Only the lifetime product reacts here; other purchased items are ignored.
		if (pvi.ItemId.Equals (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID)) 
		{ 
			Debug.Log (" On Item Purchased : ");
			UnlockAllEverything ();  

		}
	}

	public void unlockAllButtonClicked()
	{ 
		StoreInventory.BuyItem (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID);
		Debug.Log ("Inapp Test button clicked : ");
	}

	public void UnlockAllEverything()
	{
		
		// Vehicle 1 needs no key, because BusStatus and SelectButtonClicked treat it as unlocked
		// anyway.
		PlayerPrefs.SetInt ("Bus2Status", 1);
		PlayerPrefs.SetInt ("Bus3Status", 1);
		PlayerPrefs.SetInt ("Bus4Status", 1);

		// Refreshes the vehicle on display so its lock and price disappear at once if it was one
		// of those just unlocked.
		BusStatus (currentBus);

		if (unlockAll) 
		{
			unlockAll.SetActive (false);
		} 
		else if (unlockAll != null) 
		{
			GameObject.Find ("unlockall").SetActive (false);
		}
	}
	void Update()
	{
		// The arrows are hidden at the ends every frame, although the click handlers themselves
		// wrap 1 and 4 around.
		if (currentBus == 1)
		{
			leftButton.SetActive (false);
		} 
		else
		{
			leftButton.SetActive (true);
		}


		if (currentBus == 4)
		{
			rightButton.SetActive (false);
		} 
		else
		{
			rightButton.SetActive (true);
		}

		// Polled each frame so the reward button appears only while an ad can be shown.
		if (Advertisement.IsReady ()) 
		{
			VideoButton.SetActive (true);
		} 
		else
		{
			VideoButton.SetActive (false);
		}
	}

	public void BackButtonClicked()
	{
		PlayClickSound ();
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		Application.LoadLevel ("LevelSelection");
	}
	public void LeftButtonClicked()
	{
		PlayClickSound ();

		// Each branch shows the model of the vehicle to the left, Bus(n+3) for current vehicle n,
		// before the index moves; from vehicle 1 only the index wraps and no model changes.
		if (currentBus == 1)
		{
		}
		if (currentBus == 2)
		{
			HideAllBuses ();
			Bus5.SetActive (true);
		}
		else if (currentBus == 3)
		{
			HideAllBuses ();
			Bus6.SetActive (true);
		}
		else if (currentBus == 4)
		{
			HideAllBuses ();
			Bus7.SetActive (true);
		}
		
		if (currentBus == 1) 
		{
			currentBus = 4;
		} 
		else 
		{
			currentBus--;
		}
			
		BusStatus (currentBus);

	}
	void HideAllBuses()
	{
		Bus5.SetActive (false);
		Bus6.SetActive (false);
		Bus7.SetActive (false);
		Bus8.SetActive (false);
	}

	public void RightButtonClicked()
	{
		PlayClickSound ();

		// Mirrors LeftButtonClicked: current vehicle n switches to model Bus(n+5), and from
		// vehicle 4 only the index wraps to 1.
		if (currentBus == 1)
		{
			HideAllBuses ();
			Bus6.SetActive (true);
		}
		else if (currentBus == 2)
		{
			HideAllBuses ();
			Bus7.SetActive (true);
		}
		else if (currentBus == 3)
		{
			HideAllBuses ();
			Bus8.SetActive (true);
		}

		if (currentBus == 4)
		{
			currentBus = 1;
		} 
		else 
		{
			currentBus++;
		}
		BusStatus (currentBus);
	}

	void Cheat()
	{
		for (int i = 1  ; i <= 4; i++)
		{
			PlayerPrefs.SetInt ("Bus" + i + "Status", 1);
		}
	}
	/// <summary>
	/// A missing key reads as 0 and so shows as locked; for example, vehicle 3 without a key shows
	/// busPrices[1] followed by " xp". Vehicle 1 and unlocked vehicles both clear the lock UI.
	/// </summary>
	void BusStatus(int busNumber)
	{
		if (busNumber != 1)
		{
			if (PlayerPrefs.GetInt ("Bus" + busNumber + "Status") == 0)
			{ 
				Locked.SetActive (true);
				BuyButton.SetActive (true);
				BusPriceText.text = busPrices[busNumber - 2] + " xp";
			}
			else if (PlayerPrefs.GetInt ("Bus" + busNumber + "Status") == 1) 
			{  
				HideLockAndResetPriceAfterInApp ();
			}

		}

		else if (busNumber == 1)
		{
			HideLockAndResetPriceAfterInApp ();
			
		}


	}

	public void BuyButtonClicked()
	{
		PlayClickSound ();
		int cash = PlayerPrefs.GetInt ("UserCash");
		// Expects currentBus to be 2 or more, since the price index is currentBus - 2.
		if (cash >= busPrices [currentBus - 2])
		{
			BuyDialog.SetActive (true);
			// Both dialogs hide the lock, the buy button and the arrows until OK or No brings them
			// back.
			HideLockedButtons ();
		}
		else 
		{ 
			NotEnoughCashDialog.SetActive (true);
			HideLockedButtons ();
		}


	}
	void HideLockedButtons()
	{
		BuyButton.SetActive (false);
		Locked.SetActive (false);
		leftButton.SetActive (false);
		rightButton.SetActive (false);
	}
	void ShowLockedButtons()
	{
		BuyButton.SetActive (true);
		Locked.SetActive (true);
		leftButton.SetActive (true);
		rightButton.SetActive (true);
	}
	public void OkButtonNotEnoughCash()
	{
		PlayClickSound ();
		NotEnoughCashDialog.SetActive (false);
		ShowLockedButtons ();
		// Re-evaluates the vehicle, because ShowLockedButtons shows the lock and buy button
		// whatever the vehicle's status.
		BusStatus (currentBus);
	}
	public void NoButtonClickedBuyDialog()
	{
		PlayClickSound (); 
		BuyDialog.SetActive (false);
		ShowLockedButtons ();
	}
	public void YesButtonClickedBuyDialog()
	{
		PlayClickSound (); 
		BuyDialog.SetActive (false);

		leftButton.SetActive (true);
		rightButton.SetActive (true);
		// Unlocks before charging; the lock and buy button are still hidden from BuyButtonClicked,
		// so only the price text needs clearing.
		PlayerPrefs.SetInt ("Bus" + currentBus + "Status", 1);


		int cash = PlayerPrefs.GetInt ("UserCash");

		// For example, 5000 cash and a price of 1200 leave 3800, which is saved and displayed.
		cash -= busPrices [currentBus-2];

		PlayerPrefs.SetInt ("UserCash", cash );

		cashText.text = cash.ToString();

		BusPriceText.text = string.Empty;

	}
	public void SelectButtonClicked()
	{
		PlayClickSound (); 
		int busstatus  = PlayerPrefs.GetInt ("Bus" + currentBus + "Status");
		// Vehicle 1 passes without a status key; a locked choice goes into the purchase flow
		// instead.
		if (busstatus == 1 || currentBus == 1)
		{ 
			// GameplayScript.Awake in the level reads this key to activate the matching vehicle.
			PlayerPrefs.SetInt ("SelectedBus", currentBus);
			 int level=PlayerPrefs.GetInt ("CurrentLevel");
			GameObject.Find ("Loading").GetComponent<Image>().enabled = true;
			Application.LoadLevel ("Level" + level);

		}
		else
		{
			BuyButtonClicked ();
		}
	}

	public void EngineUpgradeButtonClicked()
	{

		int cash = PlayerPrefs.GetInt ("UserCash");
		print (cash);
		// A flat price of 500 per upgrade, recorded per vehicle under "Car{n}EngineStatus".
		if (cash >= 500)
		{
			cash -= 500;
			cashText.text = cash.ToString();
			PlayerPrefs.SetInt ("UserCash", cash);
			PlayerPrefs.SetInt ("Car" + currentBus + "EngineStatus", 1);
			StartCoroutine (DisableParticle ());

		}
		else 
		{
			NotEnoughCashDialog.SetActive (true);
		}
	}
	IEnumerator DisableParticle()
	{
		yield return new WaitForSeconds (3);
	}
	public void VideoButtonClicked()
	{
		// The 500 reward is credited before the default ad is shown, without waiting for the ad's
		// result.
		if (Advertisement.IsReady ()) 
		{
			int cash = PlayerPrefs.GetInt ("UserCash");
			cash += 500;
			PlayerPrefs.SetInt ("UserCash", cash);
			cashText.text = cash.ToString ();
			Advertisement.Show ();
		}
		PlayClickSound ();

	}
	void PlayClickSound()
	{
		// A Sound setting of 0 means enabled; the click source is found by name on each call.
		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		}
		else
		{
		}
	}

	/// <summary>
	/// Clears the lock, the buy button and the price text once a vehicle counts as unlocked,
	/// whether by an in-app unlock or because it is vehicle 1.
	/// </summary>
	void HideLockAndResetPriceAfterInApp()
	{
		if (Locked) 
		{
			Locked.SetActive (false);
		} 
		else if (Locked != null) 
		{
			GameObject.Find ("locked").SetActive (false);
		}

		if (BuyButton) 
		{
			BuyButton.SetActive (false);
		} 
		else if (BuyButton != null) 
		{
			GameObject.Find ("Buy").SetActive (false);
		}

		if (BusPriceText) 
		{
			BusPriceText.text = string.Empty;
		} 
		else if (BusPriceText != null) 
		{
			GameObject.Find ("BusPrice").GetComponent<Text> ().text = string.Empty;
		}

	}



}
