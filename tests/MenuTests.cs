/*
 * Tests drive the main menu, level selection and vehicle selection scenes through their scripts,
 * using the GameTest helpers to load scenes, find objects, read stored ints, advance frames and
 * check which scene loads next. Each class keeps the script it found after loading in a field, so
 * a test must open the scene before calling into it, and must reopen it after a scene change to
 * get a new reference. PlayerPrefs values written before loading are the ones the scene reads when
 * it starts. Ad and quit checks compare static counters and flags against the values they held
 * before the action.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// Assigned by Open and null until then.
	/// </summary>
	MainMenuScript menu;

	void Open ()
	{
		Load ("MainMenu");
		menu = Find<MainMenuScript> ();
	}

	/// <summary>
	/// Sets the event system's current selection, so the handler calls that follow run with that
	/// button selected.
	/// </summary>
	void Select (string button)
	{
		EventSystem.current.currentSelectedGameObject = Find (button);
	}

	[Fact]
	public void OpeningStartsAdsAndMusicAndCountsTheLaunch ()
	{
		// Zero is set first, so reading 1 afterwards shows that opening the menu sets the time
		// scale itself.
		Time.timeScale = 0;
		Open ();
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Advertisement.IsReady ());
		Assert.True (Find ("MUSIC").GetComponent<AudioSource> ().isPlaying);
		Assert.False (menu.musictick.activeSelf);
		Assert.False (menu.ticksound.activeSelf);
		// No launch count is stored beforehand, and one opening leaves 2.
		Assert.Equal (2, Pref ("ShowRateDialog"));
	}

	[Fact]
	public void StoredMusicAndSoundOffShowTheirTicks ()
	{
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.SetInt ("Sound", 1);
		Open ();
		Assert.False (Find ("MUSIC").GetComponent<AudioSource> ().isPlaying);
		Assert.True (menu.musictick.activeSelf);
		Assert.True (menu.ticksound.activeSelf);
	}

	/// <summary>
	/// Launch 3 while unrated shows the dialog and launch 4 does not. Launch 6 is a multiple of
	/// three but is already rated, so nothing shows. The stored count rises by one in every case.
	/// </summary>
	[Theory]
	[InlineData (3, 0, true)]
	[InlineData (4, 0, false)]
	[InlineData (6, 1, false)]
	public void RateDialogPlaysOnEveryThirdLaunchUntilRated (int launch, int rated, bool shown)
	{
		PlayerPrefs.SetInt ("ShowRateDialog", launch);
		PlayerPrefs.SetInt ("AlreadyRated", rated);
		Open ();
		Assert.Equal (shown, menu.RateUsDialog.GetComponent<Animation> ().IsPlaying ("RateUs"));
		Assert.Equal (launch + 1, Pref ("ShowRateDialog"));
	}

	[Fact]
	public void TogglesFlipSoundAndMusicWithTheirTicks ()
	{
		Open ();
		AudioSource music = Find ("MUSIC").GetComponent<AudioSource> ();
		Select ("SoundButton");
		menu.OnSoundToggleButtonClick ();
		// A stored 1 means off. The test above stores 1 for both settings, and the music stays
		// silent while both ticks show.
		Assert.Equal (1, Pref ("Sound"));
		Assert.True (menu.ticksound.activeSelf);
		menu.OnSoundToggleButtonClick ();
		Assert.Equal (0, Pref ("Sound"));
		Assert.False (menu.ticksound.activeSelf);
		Select ("MusicButton");
		menu.OnMusicToggleButtonClick ();
		Assert.Equal (1, Pref ("Music"));
		Assert.True (menu.musictick.activeSelf);
		Assert.False (music.isPlaying);
		menu.OnMusicToggleButtonClick ();
		Assert.Equal (0, Pref ("Music"));
		Assert.False (menu.musictick.activeSelf);
		Assert.True (music.isPlaying);
	}

	[Fact]
	public void SettingsShowTheStoredControlsAndStoreANewChoice ()
	{
		// Control codes as the assertions bear out: 1 steering, 2 buttons, 3 tilt.
		PlayerPrefs.SetInt ("Controls", 3);
		Open ();
		menu.OnSettingClicked ();
		// A frame passes so the settings dialog is active before it is searched for.
		Step ();
		SettingDialog settings = Find<SettingDialog> ();
		Assert.False (menu.MainMenuButtons.activeSelf);
		Assert.True (settings.TiltTick.activeSelf);
		Assert.False (settings.buttonsTick.activeSelf);
		settings.SteeringOptionClicked ();
		Assert.Equal (1, Pref ("Controls"));
		Assert.True (settings.steeringTick.activeSelf);
		Assert.False (settings.TiltTick.activeSelf);
		settings.ButtonsOptionClicked ();
		Assert.Equal (2, Pref ("Controls"));
		Assert.True (settings.buttonsTick.activeSelf);
		// Choosing buttons hides the steering tick and also the Steering object.
		Assert.False (settings.steeringTick.activeSelf || settings.Steering.activeSelf);
		// Steering is chosen first so the check after tilt shows that tilt clears the steering
		// tick as well as the buttons tick.
		settings.SteeringOptionClicked ();
		settings.TiltOptionClicked ();
		Assert.Equal (3, Pref ("Controls"));
		Assert.False (settings.buttonsTick.activeSelf || settings.steeringTick.activeSelf);
		// The string choice is stored under its own key, apart from the integer Controls code.
		menu.UserControlsSelection ("Tilt");
		Assert.Equal ("Tilt", PlayerPrefs.GetString ("UserControls"));
		menu.OnSettingBackButtonClicked ();
		Assert.False (menu.SettingDialog.activeSelf);
		Assert.True (menu.MainMenuButtons.activeSelf);
	}

	[Fact]
	public void PlayLoadsTheNextSceneAndModesAreStored ()
	{
		Open ();
		Select ("PlayButton");
		menu.PlayButtonClicked ();
		Assert.True (Find ("PlayButton").GetComponent<Animation> ().IsPlaying ("PlayButtonAnim"));
		// Play, time trial and arcade are checked one after another, so the menu is reopened after
		// each scene load. Time trial stores mode 1 and arcade stores mode 2.
		AssertLoads ("LevelSelection");
		Open ();
		menu.TimeTrialModeClicked ();
		Assert.Equal (1, Pref ("SelectedMode"));
		AssertLoads ("LevelSelection");
		Open ();
		menu.ArcadeModeClicked ();
		Assert.Equal (2, Pref ("SelectedMode"));
		AssertLoads ("LevelSelection");
	}

	[Fact]
	public void ModeSelectionBackShowsTheMenu ()
	{
		Open ();
		menu.ModeSelection.SetActive (true);
		menu.MainMenuButtons.SetActive (false);
		menu.OnModeSelectionBack ();
		Assert.True (menu.MainMenuButtons.activeSelf);
		Assert.False (menu.ModeSelection.activeSelf);
	}

	[Fact]
	public void LikeStoresTheRatingAndOpensTheStorePageWhileLaterOnlyCloses ()
	{
		Open ();
		// The URL is cleared so the null check shows that Later opens no page.
		Application.lastURL = null;
		Animation rateUs = menu.RateUsDialog.GetComponent<Animation> ();
		menu.LaterButtonClicked ();
		Assert.True (rateUs.IsPlaying ("RateUsBack"));
		Assert.Null (Application.lastURL);
		menu.LikeButtonClicked ();
		Assert.Equal (1, Pref ("AlreadyRated"));
		Assert.StartsWith ("market://details?id=", Application.lastURL);
	}

	[Fact]
	public void EscapeShowsAVideoAdAndTheExitDialog ()
	{
		Open ();
		// The counter is static and carries over between tests, so only the increase is checked.
		int ads = Advertisement.shown;
		Engine.PressKey (KeyCode.Escape);
		Step ();
		Assert.Equal (ads + 1, Advertisement.shown);
		Assert.True (menu.ExitDialog.activeSelf);
		menu.NoButtonClicked ();
		Assert.False (menu.ExitDialog.activeSelf);
		// The flag is reset so the following check shows that Yes sets it.
		Application.hasQuit = false;
		menu.YesButtonClicked ();
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void QuitWithNoVideoReadyShowsAnInterstitial ()
	{
		Open ();
		// With ads uninitialized no video is ready, and quitting shows an interstitial instead.
		Advertisement.isInitialized = false;
		int interstitials = GoogleMobileAdsDemoScript.interstitialsShown;
		menu.QuitButtonClicked ();
		Assert.Equal (interstitials + 1, GoogleMobileAdsDemoScript.interstitialsShown);
		Assert.True (menu.ExitDialog.activeSelf);
	}

	[Fact]
	public void MoreAppsOpensThePublishersStoreSearch ()
	{
		Open ();
		menu.MoreAppsButtonClicked ();
		Assert.StartsWith ("market://search?q=pub:", Application.lastURL);
	}
}

public class LevelSelectionTests : GameTest
{
	/// <summary>
	/// A count of 0 leaves the key unset, which unlocks only level 1. A count of 3 unlocks three
	/// levels: lock children 0–2 are hidden and 3–9 are shown, and CurrentLevel becomes 3.
	/// </summary>
	[Theory]
	[InlineData (0, 1)]
	[InlineData (3, 3)]
	public void LevelsUpToTotalLevelsAreUnlockedAndTheLastIsCurrent (int totalLevels, int unlocked)
	{
		if (totalLevels > 0)
		{
			PlayerPrefs.SetInt ("totalLevels", totalLevels);
		}
		Load ("LevelSelection");
		Transform locks = Find ("Locks").transform;
		for (int i = 0; i < 10; i++)
		{
			Assert.Equal (i >= unlocked, locks.GetChild (i).gameObject.activeSelf);
		}
		Assert.Equal (unlocked, Pref ("CurrentLevel"));
	}

	[Fact]
	public void ChoosingALevelShowsLoadingThenAnAdThenVehicleSelection ()
	{
		Load ("LevelSelection");
		int interstitials = GoogleMobileAdsDemoScript.interstitialsShown;
		// Button index 4 stores level 5, so indexes start at zero and levels at one.
		Find<LevelSelectionScript> ().LevelButtonClicked (4);
		Assert.Equal (5, Pref ("CurrentLevel"));
		Assert.True (Find ("Loading").GetComponent<Image> ().enabled);
		// The interstitial appears after the first half second, and the scene loads only after the
		// second half second.
		Step (0.5f);
		Assert.Equal (interstitials + 1, GoogleMobileAdsDemoScript.interstitialsShown);
		Step (0.5f);
		AssertLoads ("VehicleSelection");
	}

	[Fact]
	public void BackShowsAReadyVideoAndLoadsMainMenu ()
	{
		Load ("LevelSelection");
		Advertisement.isInitialized = true;
		int ads = Advertisement.shown;
		Find<LevelSelectionScript> ().BackButtonClicked ();
		Assert.Equal (ads + 1, Advertisement.shown);
		AssertLoads ("MainMenu");
	}
}

public class VehicleSelectionTests : GameTest
{
	BusSelectionScriptNew screen;

	void Open (int cash)
	{
		// Cash is stored before loading so the screen reads it when it starts.
		PlayerPrefs.SetInt ("UserCash", cash);
		Load ("VehicleSelection");
		screen = Find<BusSelectionScriptNew> ();
	}

	/// <summary>
	/// Checks the status of Bus2 to Bus4 together. The unlock-all button stays visible only while
	/// they are locked, that is, at status 0.
	/// </summary>
	void AssertAllUnlocked (int status)
	{
		for (int n = 2; n <= 4; n++)
		{
			Assert.Equal (status, Pref ("Bus" + n + "Status"));
		}
		Assert.Equal (status == 0, screen.unlockAll.activeSelf);
	}

	[Fact]
	public void BrowsingShowsEachVehicleWithItsLockAndPrice ()
	{
		Open (3000);
		Assert.True (screen.Bus5.activeSelf);
		// The opening cash text has a leading space, while the text after a purchase below has
		// none.
		Assert.Equal (" 3000", screen.cashText.text);
		Assert.False (screen.Locked.activeSelf);
		// Three steps right reach Bus8, priced 6000. One step back shows Bus7, priced 4000.
		screen.RightButtonClicked ();
		screen.RightButtonClicked ();
		screen.RightButtonClicked ();
		Assert.True (screen.Bus8.activeSelf);
		Assert.False (screen.Bus5.activeSelf);
		Assert.True (screen.Locked.activeSelf);
		Assert.True (screen.BuyButton.activeSelf);
		Assert.Equal ("6000 xp", screen.BusPriceText.text);
		screen.LeftButtonClicked ();
		Assert.True (screen.Bus7.activeSelf);
		Assert.Equal ("4000 xp", screen.BusPriceText.text);
	}

	[Fact]
	public void ArrowsHideAtTheFirstAndLastVehicle ()
	{
		Open (0);
		Assert.False (screen.leftButton.activeSelf);
		Assert.True (screen.rightButton.activeSelf);
		screen.RightButtonClicked ();
		screen.RightButtonClicked ();
		screen.RightButtonClicked ();
		// A frame passes so the arrow visibility is updated before it is checked.
		Step ();
		Assert.True (screen.leftButton.activeSelf);
		Assert.False (screen.rightButton.activeSelf);
	}

	[Fact]
	public void BuyingAVehiclePaysItsPriceAndOwnsIt ()
	{
		// One step right shows the vehicle stored as Bus2Status, priced 2000. Buying it with 5000
		// leaves 3000.
		Open (5000);
		screen.RightButtonClicked ();
		screen.SelectButtonClicked ();
		Assert.True (screen.BuyDialog.activeSelf);
		screen.NoButtonClickedBuyDialog ();
		Assert.False (screen.BuyDialog.activeSelf);
		screen.SelectButtonClicked ();
		screen.YesButtonClickedBuyDialog ();
		Assert.False (screen.BuyDialog.activeSelf);
		Assert.Equal (3000, Pref ("UserCash"));
		Assert.Equal ("3000", screen.cashText.text);
		Assert.Equal (1, Pref ("Bus2Status"));
	}

	[Fact]
	public void TooLittleCashForAVehicleOrTheEngineShowsNotEnoughCash ()
	{
		// 1999 is one short of the 2000 price, so the vehicle stays locked and no buy dialog
		// opens.
		Open (1999);
		screen.RightButtonClicked ();
		screen.SelectButtonClicked ();
		Assert.True (screen.NotEnoughCashDialog.activeSelf);
		Assert.False (screen.BuyDialog.activeSelf);
		screen.OkButtonNotEnoughCash ();
		Assert.False (screen.NotEnoughCashDialog.activeSelf);
		Assert.True (screen.Locked.activeSelf);
		// 499 is one short of the 500 engine price. The engine key follows the vehicle on show,
		// which is Car2 after one step right. The cash stays unchanged.
		PlayerPrefs.SetInt ("UserCash", 499);
		screen.EngineUpgradeButtonClicked ();
		Assert.True (screen.NotEnoughCashDialog.activeSelf);
		Assert.Equal (499, Pref ("UserCash"));
		Assert.Equal (0, Pref ("Car2EngineStatus"));
	}

	[Fact]
	public void SelectingAnOwnedVehicleLoadsTheCurrentLevel ()
	{
		// Bus2 is already owned, so selecting it stores 2 and loads the level named after
		// CurrentLevel 3, which is Level3.
		PlayerPrefs.SetInt ("Bus2Status", 1);
		PlayerPrefs.SetInt ("CurrentLevel", 3);
		Open (0);
		screen.RightButtonClicked ();
		screen.SelectButtonClicked ();
		Assert.Equal (2, Pref ("SelectedBus"));
		Assert.True (Find ("Loading").GetComponent<Image> ().enabled);
		AssertLoads ("Level3");
	}

	[Fact]
	public void EngineUpgradeCosts500 ()
	{
		Open (600);
		screen.EngineUpgradeButtonClicked ();
		Assert.Equal (100, Pref ("UserCash"));
		Assert.Equal ("100", screen.cashText.text);
		Assert.Equal (1, Pref ("Car1EngineStatus"));
	}

	[Fact]
	public void VideoButtonShowsOnlyWhileAnAdIsReadyAndPays500 ()
	{
		Open (100);
		Assert.False (screen.VideoButton.activeSelf);
		// The video button stays hidden until an ad is ready. One frame later it is shown, and
		// watching a video adds 500: 100 + 500 = 600.
		Advertisement.isInitialized = true;
		Step ();
		Assert.True (screen.VideoButton.activeSelf);
		int ads = Advertisement.shown;
		screen.VideoButtonClicked ();
		Assert.Equal (600, Pref ("UserCash"));
		Assert.Equal (ads + 1, Advertisement.shown);
	}

	[Fact]
	public void UnlockAllWaitsForTheStoreToHoldTheItem ()
	{
		Open (0);
		// Clicking unlock-all changes nothing until the store holds the lifetime item. Reopening
		// the screen after the item is granted unlocks every vehicle.
		screen.unlockAllButtonClicked ();
		AssertAllUnlocked (0);
		StoreInventory.GiveItem (SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID, 1);
		Open (0);
		AssertAllUnlocked (1);
	}

	[Fact]
	public void APurchaseEventUnlocksAll ()
	{
		Open (0);
		// A purchase event for this item unlocks all vehicles without reopening the screen.
		StoreEvents.OnItemPurchased (SoomlaIAPScript.NO_ADS_LTVG, "");
		AssertAllUnlocked (1);
	}

	[Fact]
	public void BackShowsAnInterstitialAndLoadsLevelSelection ()
	{
		Open (0);
		int interstitials = GoogleMobileAdsDemoScript.interstitialsShown;
		screen.BackButtonClicked ();
		Assert.Equal (interstitials + 1, GoogleMobileAdsDemoScript.interstitialsShown);
		AssertLoads ("LevelSelection");
	}
}
