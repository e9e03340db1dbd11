// The host's part of the engine: one builder a scene, making the objects that the scene's scripts find by
// name or are handed in their fields, with the hierarchy, tags and start state they assume, and setting
// the fields as the inspector would. Scene files and art are not rebuilt: a blank object stands in.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The order of AddScene calls is the build index: MainMenu is 0, LevelSelection 1,
	/// VehicleSelection 2 and Level1 to Level9 are 3 to 11. LoadLevel by name takes the first
	/// match, so a second Register would leave duplicates that are never reached. All nine levels
	/// share one builder and differ only in their name.
	/// </summary>
	public static void Register ()
	{
		Engine.AddScene ("MainMenu", MainMenu);
		Engine.AddScene ("LevelSelection", LevelSelection);
		Engine.AddScene ("VehicleSelection", VehicleSelection);
		for (int i = 1; i <= 9; i++)
		{
			Engine.AddScene ("Level" + i, Level);
		}
	}

	/// <summary>
	/// The constructor adds the object to the engine's list. The parent is set before SetActive so
	/// that activeInHierarchy already counts the parent. While a scene is loading, SetActive
	/// awakens nothing, and the engine wakes the active objects once the whole builder has run.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject (name);
		if (parent != null)
		{
			o.transform.SetParent (parent.transform);
		}
		o.SetActive (active);
		return o;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// The name and the tag are the same. The collider is what the handlers send to the bike's
	/// OnTriggerEnter.
	/// </summary>
	static GameObject Trigger (string tag)
	{
		GameObject o = Obj (tag);
		o.tag = tag;
		o.AddComponent<Collider> ();
		return o;
	}

	/// <summary>
	/// Every scene gets its music source, a buttonclick source and the GoogleAds object. Levels
	/// name their music GPSound instead of MUSIC.
	/// </summary>
	static void Common (string music)
	{
		Add<AudioSource> (music);
		Add<AudioSource> ("buttonclick");
		Add<GoogleMobileAdsDemoScript> ("GoogleAds");
	}

	static void MainMenu ()
	{
		Common ("MUSIC");
		MainMenuScript menu = Add<MainMenuScript> ("MainMenu");
		menu.MainMenuButtons = Obj ("MainMenuButtons");
		Add<Animation> ("PlayButton", menu.MainMenuButtons);
		// The inner Obj runs first, so SoundButton is created under MainMenuButtons and ticksound
		// under SoundButton. MusicButton and musictick nest the same way.
		menu.ticksound = Obj ("ticksound", Obj ("SoundButton", menu.MainMenuButtons));
		menu.musictick = Obj ("musictick", Obj ("MusicButton", menu.MainMenuButtons));
		// Dialogs that start inactive keep their behaviours unawoken until they are shown.
		menu.SettingDialog = Obj ("SettingDialog", null, false);
		SettingDialog settings = menu.SettingDialog.AddComponent<SettingDialog> ();
		settings.buttonsTick = Obj ("buttonsTick", menu.SettingDialog);
		settings.steeringTick = Obj ("steeringTick", menu.SettingDialog, false);
		settings.TiltTick = Obj ("TiltTick", menu.SettingDialog, false);
		settings.Steering = Obj ("Steering", menu.SettingDialog, false);
		settings.LeftButton = Obj ("LeftButton", menu.SettingDialog);
		settings.RightButton = Obj ("RightButton", menu.SettingDialog);
		menu.ModeSelection = Obj ("ModeSelection", null, false);
		menu.RateUsDialog = Add<Animation> ("RateUsDialog").gameObject;
		menu.ExitDialog = Obj ("ExitDialog", null, false);
	}

	static void LevelSelection ()
	{
		Common ("MUSIC");
		Add<Image> ("Loading").enabled = false;
		GameObject locks = Obj ("Locks");
		// Builds Lock1 to Lock10 under Locks, ten in all.
		for (int i = 0; i < 10; i++)
		{
			Obj ("Lock" + (i + 1), locks);
		}
		Add<LevelSelectionScript> ("LevelSelection");
	}

	static void VehicleSelection ()
	{
		Common ("MUSIC");
		Add<Image> ("Loading").enabled = false;
		BusSelectionScriptNew s = Add<BusSelectionScriptNew> ("BusSelection");
		s.cashText = Add<Text> ("Cash");
		s.BuyButton = Obj ("Buy", null, false);
		s.Locked = Obj ("locked", null, false);
		// Three prices, for the purchasable vehicles in order.
		s.busPrices = new int[] { 2000, 4000, 6000 };
		s.BusPriceText = Add<Text> ("BusPrice");
		s.BuyDialog = Obj ("BuyDialog", null, false);
		s.NotEnoughCashDialog = Obj ("NotEnoughCashDialog", null, false);
		s.leftButton = Obj ("Left");
		s.rightButton = Obj ("Right");
		s.VideoButton = Obj ("VideoButton");
		s.Bus5 = Obj ("Bus5");
		s.Bus6 = Obj ("Bus6");
		s.Bus7 = Obj ("Bus7");
		s.Bus8 = Obj ("Bus8");
		s.unlockAll = Obj ("unlockall");
	}

	static void Level ()
	{
		Common ("GPSound");
		Add<AudioSource> ("LevelCompleteSound");
		Add<AudioSource> ("LevelFailsound");
		Add<Image> ("LevelComplete").enabled = false;
		Add<Image> ("LevelFailed").enabled = false;
		Transform start = Obj ("LevelStart").transform;
		GameObject bicycles = Obj ("Bicycles");
		// Four identical bikes, all inactive and all named bicycle. GameObject.Find then returns
		// whichever one the level activates: with SelectedBus 3 it is the third. CrashedScenerio
		// hides child 0 of the first active bicycle_body, which is the rider made below.
		for (int i = 0; i < 4; i++)
		{
			GameObject bike = Obj ("bicycle", bicycles, false);
			bike.tag = "bicycle";
			bike.AddComponent<Collider> ();
			bike.AddComponent<Rigidbody> ();
			// CollisionDetection is added before bicycle_code, so SendMessage reaches it first.
			// Its savePoint starts at LevelStart until a checkpoint replaces it.
			bike.AddComponent<CollisionDetection> ().savePoint = start;
			Obj ("rider", Obj ("bicycle_body", bike));
			bike.AddComponent<bicycle_code> ().RagdolPrefab = Obj ("ragdoll", bike, false);
		}

		GameObject allcontrols = Obj ("allcontrols");
		GameplayScript play = Add<GameplayScript> ("Gameplay");
		play.allcontrols = allcontrols;
		play.Controls = Obj ("Controls", allcontrols);
		play.rightLeft = Obj ("rightLeft", play.Controls);
		play.nitrobuttonsound = Add<AudioSource> ("nitro", play.Controls);
		// 120 seconds, which shows as "1 : 58" 1.5 s after OK.
		play.LevelTime = 120;
		play.TimeText = Add<Text> ("TimeText");
		// RewardText sits under the inactive complete dialog, so GameObject.Find cannot reach it
		// until the dialog opens, but the field can.
		play.GameCompleteDialog = Add<GameCompleteScript> ("GameCompleteDialog", null, false).gameObject;
		play.RewardText = Add<Text> ("RewardText", play.GameCompleteDialog);
		play.GameFailDialog = Add<GameFailScript> ("GameFailDialog", null, false).gameObject;
		play.pausedialouge = Obj ("PauseDialog", null, false);
		// The pause component sits on its own dialog. Steering and the left and right buttons hang
		// under Controls and rightLeft, so hiding those hides them too.
		PauseMenuScript pause = play.pausedialouge.AddComponent<PauseMenuScript> ();
		pause.PauseDialog = play.pausedialouge;
		pause.buttonsTick = Obj ("buttonsTick", play.pausedialouge);
		pause.steeringTick = Obj ("steeringTick", play.pausedialouge, false);
		pause.TiltTick = Obj ("TiltTick", play.pausedialouge, false);
		pause.Steering = Obj ("Steering", play.Controls, false);
		pause.LeftButton = Obj ("LeftButton", play.rightLeft);
		pause.RightButton = Obj ("RightButton", play.rightLeft);
		play.AdsPanel = Obj ("AdsPanel", null, false);
		// The countdown lives under the inactive AdsPanel. It wakes when the panel is shown, and
		// the engine drops its coroutines whenever the panel is hidden again.
		StartingTime countdown = Add<StartingTime> ("StartingTime", play.AdsPanel);
		countdown.text = Add<Text> ("CountdownText", play.AdsPanel);
		countdown.showwaningImage = Add<Image> ("Warning", play.AdsPanel);
		Add<controlHub> ("controlHub");
		Add<mobileControls> ("mobileControls");

		GameObject objective = Obj ("ObjectiveDialog");
		Add<Text> ("ObjectiveText", objective);
		objective.AddComponent<ObjectiveDialogScript> ().ObjectiveDialog = objective;

		Trigger ("FinishPoint");
		// The checkpoint's only child, respawn at (150, 4, 0), is where a reset after a checkpoint
		// puts the bike.
		Obj ("respawn", Trigger ("checkpoint")).transform.position = new Vector3 (150, 4, 0);
		Trigger ("CrashPlane");
		Trigger ("Obstacle").AddComponent<DestroyItself> ();
		// The aircraft starts hidden, with its engine sound (child 0) and its spline mover
		// disabled, for the aircraft trigger to switch on.
		GameObject aircraft = Obj ("aircraft", null, false);
		aircraft.AddComponent<Animation> ();
		Add<AudioSource> ("engine", aircraft).enabled = false;
		aircraft.AddComponent<SWS.splineMove> ().enabled = false;
		Trigger ("AircraftTrigger").AddComponent<DetectionByCheCkpoints> ().aircrafts = new GameObject[] { aircraft };
		// The ramp's thrust, 800, is the upward force expected on the bike's Rigidbody.
		Trigger ("Ramp").AddComponent<ForceApplied> ().thrust = 800;
		Add<Animation> ("Canvas").gameObject.AddComponent<AnimationStates> ();
	}
}
