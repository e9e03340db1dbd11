/*
 * Plays one level scene from its saved choices through each way a race can end, and checks what
 * the game's scripts show and store. Open writes the vehicle, mode and level to PlayerPrefs before
 * the load, because the level's behaviours read them as it starts. It then keeps the gameplay
 * script and the active bicycle, and Race also presses OK on the objective. Touch and HitObstacle
 * send the trigger or collision message that physics would. Steps are in seconds of 0.02 s frames,
 * scaled by Time.timeScale, so a frozen level advances no timers.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Both belong to the last loaded scene. After a reload they refer to destroyed objects, which
	/// read as false.
	/// </summary>
	GameplayScript play;
	GameObject bike;

	/// <summary>
	/// Load steps one frame, so Awake and Start have run before play and bike are looked up.
	/// </summary>
	void Open (int level = 1, int mode = 1, int vehicle = 1)
	{
		PlayerPrefs.SetInt ("SelectedBus", vehicle);
		PlayerPrefs.SetInt ("SelectedMode", mode);
		PlayerPrefs.SetInt ("CurrentLevel", level);
		Load ("Level" + level);
		play = Find<GameplayScript> ();
		bike = Find ("bicycle");
	}

	void Race (int level = 1)
	{
		Open (level);
		Find<ObjectiveDialogScript> ().OkButtonClicked ();
	}

	void Touch (string trigger)
	{
		bike.SendMessage ("OnTriggerEnter", Find (trigger).GetComponent<Collider> ());
	}

	/// <summary>
	/// The message goes to the obstacle, not the bike, with the bike as the other object.
	/// </summary>
	void HitObstacle ()
	{
		Find ("Obstacle").SendMessage ("OnCollisionEnter", new Collision { gameObject = bike });
	}

	void Finish ()
	{
		Touch ("FinishPoint");
		// The reward test shows that the complete dialog opens between one and two seconds after
		// the finish, so two seconds are stepped.
		Step (2);
	}

	/// <summary>
	/// The level builds LevelComplete and LevelFailed with their images disabled, so enabled is
	/// what tells whether they are shown.
	/// </summary>
	bool Shown (string image)
	{
		return Find (image).GetComponent<Image> ().enabled;
	}

	[Fact]
	public void LevelStartsFrozenWithTheSelectedBikeAndTheObjective ()
	{
		Open (vehicle: 3);
		Transform bikes = Find ("Bicycles").transform;
		for (int i = 0; i < 4; i++)
		{
			// Vehicles count from 1, so vehicle 3 leaves only child index 2 active.
			Assert.Equal (i == 2, bikes.GetChild (i).gameObject.activeSelf);
		}
		Assert.Equal (0f, Time.timeScale);
		Assert.False (play.allcontrols.activeSelf);
		Assert.Equal ("Reached Final Destination WithIn Time Limit", Find ("ObjectiveText").GetComponent<Text> ().text);
		Find<ObjectiveDialogScript> ().OkButtonClicked ();
		Assert.Equal (1f, Time.timeScale);
		Assert.True (GameplayScript.isGameStarted);
		Assert.Null (Find ("ObjectiveDialog"));
		Assert.True (play.allcontrols.activeSelf);
		Assert.True (play.rightLeft.activeSelf);
		Assert.False (Find<mobileControls> ().isTilt);
	}

	[Theory]
	[InlineData (2, "Get All Checkpoints And Reached At Destination")]
	[InlineData (0, null)]
	public void ObjectiveTextFollowsTheMode (int mode, string objective)
	{
		Open (mode: mode);
		Assert.Equal (objective, Find ("ObjectiveText").GetComponent<Text> ().text);
	}

	[Fact]
	public void TiltControlsOnOkHideTheButtons ()
	{
		PlayerPrefs.SetInt ("Controls", 3);
		Race ();
		Assert.True (Find<mobileControls> ().isTilt);
		Assert.False (play.rightLeft.activeSelf);
	}

	[Fact]
	public void TimeLimitCountsDownAndFailsTheLevelAtZero ()
	{
		Race ();
		Step (1.5f);
		// One and a half seconds after OK, 120 s reads "1 : 58". The further 119 s pass zero, and
		// the fail dialog freezes time.
		Assert.Equal ("1 : 58", play.TimeText.text);
		Assert.False (play.GameFailDialog.activeSelf);
		Step (119);
		Assert.True (play.GameFailDialog.activeSelf);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void CheckpointBecomesTheSavepointAndOutlastsACrash ()
	{
		Race ();
		Transform respawn = Find ("checkpoint").transform.GetChild (0);
		Touch ("checkpoint");
		Assert.Same (respawn, Find<bicycle_code> ().savepoint);
		Touch ("CrashPlane");
		Assert.Same (respawn, Find<bicycle_code> ().savepoint);
	}

	[Fact]
	public void FinishPaysTheRewardAndUnlocksTheNextLevel ()
	{
		// Finishing level 2 when totalLevels is 2 unlocks level 3 and adds the 2000 reward to 500,
		// which gives 2500.
		PlayerPrefs.SetInt ("totalLevels", 2);
		PlayerPrefs.SetInt ("UserCash", 500);
		Race (2);
		int interstitials = GoogleMobileAdsDemoScript.interstitialsShown;
		Touch ("FinishPoint");
		Assert.True (Shown ("LevelComplete"));
		Assert.False (play.Controls.activeSelf);
		Step (1);
		Assert.Equal (interstitials + 1, GoogleMobileAdsDemoScript.interstitialsShown);
		Assert.False (play.GameCompleteDialog.activeSelf);
		Step (1);
		Assert.True (play.GameCompleteDialog.activeSelf);
		Assert.Equal ("2000", play.RewardText.text);
		Assert.Equal (2500, Pref ("UserCash"));
		Assert.Equal (3, Pref ("totalLevels"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelPaysButUnlocksNothing ()
	{
		PlayerPrefs.SetInt ("totalLevels", 3);
		Race (1);
		Finish ();
		Assert.Equal (1000, Pref ("UserCash"));
		Assert.Equal (3, Pref ("totalLevels"));
	}

	[Fact]
	public void CrashOffersTheContinuePanelWhenAVideoIsReady ()
	{
		Race ();
		// Set after OK, so the ad is ready only from the crash on. The stub's IsReady returns this
		// flag.
		Advertisement.isInitialized = true;
		Touch ("CrashPlane");
		Assert.Same (bike.GetComponent<CollisionDetection> ().savePoint, Find<bicycle_code> ().savepoint);
		Step (2);
		Assert.True (play.AdsPanel.activeSelf);
		Text countdown = Find<StartingTime> ().text;
		Assert.Equal ("5", countdown.text);
		Step (1);
		Assert.Equal ("4", countdown.text);
	}

	[Fact]
	public void CrashWithNoVideoReadyFailsTheLevel ()
	{
		Race ();
		// The constructor left no video ready. Here the crash comes as a collision with the
		// CrashPlane instead of a trigger.
		bike.SendMessage ("OnCollisionEnter", new Collision { gameObject = Find ("CrashPlane") });
		Step (2);
		Assert.False (play.AdsPanel.activeSelf);
		Assert.True (Shown ("LevelFailed"));
		Step (2);
		Assert.True (play.GameFailDialog.activeSelf);
	}

	[Fact]
	public void ObstacleCrashShowsTheRagdollAndOffersTheContinue ()
	{
		Race ();
		Advertisement.isInitialized = true;
		HitObstacle ();
		bicycle_code code = Find<bicycle_code> ();
		Assert.True (code.RagdolPrefab.activeSelf);
		Assert.Null (Find ("rider"));
		Assert.Same (bike.GetComponent<CollisionDetection> ().savePoint, code.savepoint);
		Step (2);
		Assert.True (play.AdsPanel.activeSelf);
	}

	[Fact]
	public void OnlyTheFirstOutcomeCounts ()
	{
		Race ();
		Touch ("FinishPoint");
		Touch ("CrashPlane");
		Step (4);
		Assert.True (play.GameCompleteDialog.activeSelf);
		Assert.False (Shown ("LevelFailed"));
		// Race reloads the level, so the second half starts from a fresh scene.
		Race ();
		Touch ("CrashPlane");
		Touch ("FinishPoint");
		Step (4);
		Assert.False (play.GameCompleteDialog.activeSelf);
		Assert.True (play.GameFailDialog.activeSelf);
	}

	[Fact]
	public void FinishedVideoPutsTheBikeBackAtItsCheckpoint ()
	{
		Race ();
		Advertisement.isInitialized = true;
		Touch ("checkpoint");
		HitObstacle ();
		Step (2);
		// The stub's Show reports Finished inside the call, so the reset is already done when it
		// returns.
		play.ShowRewardedAd ();
		Assert.Equal (new Vector3 (150, 4, 0), bike.transform.position);
		Assert.False (Find<bicycle_code> ().RagdolPrefab.activeSelf);
		Assert.NotNull (Find ("rider"));
		Assert.False (play.AdsPanel.activeSelf);
		Assert.True (Find<controlHub> ().restartBike);
		Step (0.5f);
		Assert.False (Find<controlHub> ().restartBike);
		// Six seconds outlast the five-second countdown, which shows that the continue ended the
		// danger of failing.
		Step (6);
		Assert.False (play.GameFailDialog.activeSelf);
		Touch ("FinishPoint");
		Step (2);
		Assert.True (play.GameCompleteDialog.activeSelf);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void SkippingOrTheCountdownRunningOutFailsTheLevel (bool skip)
	{
		Race ();
		Advertisement.isInitialized = true;
		Touch ("CrashPlane");
		Step (2);
		if (skip)
		{
			play.SkipButton ();
		}
		// A skip fails within two seconds. Otherwise six seconds let the countdown from "5" run
		// out.
		Step (skip ? 2 : 6);
		Assert.False (play.AdsPanel.activeSelf);
		Assert.True (play.GameFailDialog.activeSelf);
	}

	[Fact]
	public void PauseFreezesTheRaceAndItsMenuResumesRestartsOrGoesHome ()
	{
		Race ();
		play.pausebuttonclicked ();
		Assert.Equal (0f, Time.timeScale);
		Assert.True (play.pausedialouge.activeSelf);
		PauseMenuScript pause = Find<PauseMenuScript> ();
		pause.ResumeButtonClicked ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (play.pausedialouge.activeSelf);
		Assert.True (play.allcontrols.activeSelf);
		play.pausebuttonclicked ();
		pause.RestartButtonClicked ();
		AssertLoads ("Level1");
		Assert.False (play);
		// The reloaded scene's script is found again, since play is stale.
		Find<GameplayScript> ().pausebuttonclicked ();
		Find<PauseMenuScript> ().HomeButtonClicked ();
		AssertLoads ("MainMenu");
	}

	[Fact]
	public void PauseMenuControlOptionsSwitchTiltAndTheButtons ()
	{
		PlayerPrefs.SetInt ("Controls", 3);
		Race ();
		play.pausebuttonclicked ();
		// The menu's tick marks are read after a frame: Start runs even at time scale 0, because
		// the engine does not scale Start.
		Step ();
		PauseMenuScript pause = Find<PauseMenuScript> ();
		Assert.True (pause.TiltTick.activeSelf);
		Assert.False (pause.buttonsTick.activeSelf);
		pause.ButtonsOptionClicked ();
		Assert.Equal (2, Pref ("Controls"));
		Assert.False (Find<mobileControls> ().isTilt);
		Assert.True (pause.LeftButton.activeSelf && pause.RightButton.activeSelf);
		pause.TiltOptionClicked ();
		Assert.Equal (3, Pref ("Controls"));
		Assert.True (Find<mobileControls> ().isTilt);
		Assert.False (pause.LeftButton.activeSelf || pause.RightButton.activeSelf);
		// Controls 1 is steering, 2 is buttons and 3 is tilt, as these assertions pair them.
		// Steering's tick and wheel turn off under either other choice.
		pause.SteeringOptionClicked ();
		Assert.Equal (1, Pref ("Controls"));
		Assert.True (pause.steeringTick.activeSelf && pause.Steering.activeSelf);
		Assert.False (Find<mobileControls> ().isTilt);
		pause.ButtonsOptionClicked ();
		Assert.False (pause.steeringTick.activeSelf || pause.Steering.activeSelf);
		pause.SteeringOptionClicked ();
		pause.TiltOptionClicked ();
		Assert.False (pause.steeringTick.activeSelf || pause.Steering.activeSelf);
	}

	[Theory]
	[InlineData (1, "Level2")]
	[InlineData (9, "MainMenu")]
	public void NextLoadsTheFollowingLevel (int level, string next)
	{
		Race (level);
		Finish ();
		Find<GameCompleteScript> ().NextButtonClicked ();
		AssertLoads (next);
		// Even after level 9, which goes back to MainMenu, CurrentLevel is raised to 10.
		Assert.Equal (level + 1, Pref ("CurrentLevel"));
	}

	[Fact]
	public void CompleteDialogRestartsOrGoesHome ()
	{
		Race ();
		Finish ();
		Find<GameCompleteScript> ().RestartButtonClicked ();
		AssertLoads ("Level1");
		Assert.False (play);
		Race ();
		Finish ();
		Find<GameCompleteScript> ().HomeButtonClicked ();
		AssertLoads ("MainMenu");
	}

	[Fact]
	public void FailDialogRestartsOrGoesHomeAfterAReadyVideo ()
	{
		Race ();
		play.ShowGameOver ();
		Find<GameFailScript> ().RestartButtonClicked ();
		AssertLoads ("Level1");
		Assert.False (play);
		Race ();
		play.ShowGameOver ();
		Advertisement.isInitialized = true;
		int ads = Advertisement.shown;
		Find<GameFailScript> ().HomeButtonClicked ();
		// With a video ready, Home shows exactly one ad before it leaves the level.
		Assert.Equal (ads + 1, Advertisement.shown);
		AssertLoads ("MainMenu");
	}

	[Fact]
	public void AircraftTriggerStartsItsAircraftOnce ()
	{
		Race ();
		GameObject trigger = Find ("AircraftTrigger");
		GameObject aircraft = trigger.GetComponent<DetectionByCheCkpoints> ().aircrafts[0];
		trigger.SendMessage ("OnTriggerEnter", bike.GetComponent<Collider> ());
		Assert.True (aircraft.activeSelf);
		Assert.True (aircraft.GetComponent<Animation> ().isPlaying);
		// The aircraft's child 0 is its engine sound, which starts disabled.
		Assert.True (aircraft.transform.GetChild (0).GetComponent<AudioSource> ().enabled);
		Assert.True (aircraft.GetComponent<SWS.splineMove> ().enabled);
		Assert.False (trigger.activeSelf);
	}

	[Fact]
	public void PropsLiftTheBikeRemoveTheObstacleAndPlayTheirAnimationAndSound ()
	{
		Race ();
		GameObject ramp = Find ("Ramp");
		ramp.SendMessage ("OnCollisionEnter", new Collision { gameObject = bike });
		Assert.Equal (ramp.GetComponent<ForceApplied> ().thrust, bike.GetComponent<Rigidbody> ().force.y);
		Find ("Obstacle").GetComponent<DestroyItself> ().onAnimEnd ();
		// The destroyed obstacle is removed from the scene's objects, so Find gives null.
		Assert.Null (Find ("Obstacle"));
		Assert.True (Find ("Canvas").GetComponent<Animation> ().isPlaying);
		play.NitroButtonClickedDown ();
		Assert.True (play.nitrobuttonsound.isPlaying);
		play.NitroButtonClickedUp ();
		Assert.False (play.nitrobuttonsound.isPlaying);
	}
}
