// Starts the game as the engine would: registers the scenes, loads MainMenu and plays one game through
// the scripts' own handlers, printing a line a step with what that step changed.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Engine.Step runs seconds / 0.02 frames, rounded, and at least one. The default is one frame,
	/// Frame (1.1f) runs 55 frames and Frame (2) runs 100.
	/// </summary>
	static void Frame (float seconds = Engine.frameTime)
	{
		Engine.Step (seconds);
	}

	/// <summary>
	/// Gives the first component of type T on an active object, or null when none is active, so
	/// each handler call below needs its scene to be loaded already.
	/// </summary>
	static T Find<T> () where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	static void Say (string step, string changed)
	{
		// Application.loadedLevelName changes only when a frame runs a pending load, so this names
		// the scene that the step ended in, not the one its handler asked for.
		Console.WriteLine (step + ": " + changed + " (scene " + Application.loadedLevelName + ")");
	}

	public static void Main ()
	{
		Scenes.Register ();
		// LoadLevel only marks MainMenu as pending. The Frame on the next line builds the scene,
		// sends Awake and then runs Start and Update once.
		Application.LoadLevel ("MainMenu");
		Frame ();
		Say ("Start", "launches counted ShowRateDialog=" + PlayerPrefs.GetInt ("ShowRateDialog") + ", music playing " + GameObject.Find ("MUSIC").GetComponent<AudioSource> ().isPlaying);

		Find<MainMenuScript> ().TimeTrialModeClicked ();
		Frame ();
		Say ("Time Trial", "SelectedMode=" + PlayerPrefs.GetInt ("SelectedMode") + ", CurrentLevel=" + PlayerPrefs.GetInt ("CurrentLevel"));

		Find<LevelSelectionScript> ().LevelButtonClicked (0);
		// The level handler only asks for the next scene, and these 55 frames load it. Reading
		// cashText from BusSelectionScriptNew shows that the vehicle scene is up by then.
		Frame (1.1f);
		Say ("Level 1", "CurrentLevel=" + PlayerPrefs.GetInt ("CurrentLevel") + ", interstitials shown " + GoogleMobileAdsDemoScript.interstitialsShown + ", cash shown \"" + Find<BusSelectionScriptNew> ().cashText.text + "\"");

		Find<BusSelectionScriptNew> ().SelectButtonClicked ();
		Frame ();
		Say ("Vehicle 1", "SelectedBus=" + PlayerPrefs.GetInt ("SelectedBus") + ", objective \"" + GameObject.Find ("ObjectiveText").GetComponent<Text> ().text + "\", time scale " + Time.timeScale);

		Find<ObjectiveDialogScript> ().OkButtonClicked ();
		Frame (1);
		Say ("OK", "race started " + GameplayScript.isGameStarted + ", time left " + Find<GameplayScript> ().TimeText.text + ", controls shown " + GameObject.Find ("Controls").activeInHierarchy);

		GameObject bike = GameObject.Find ("bicycle");
		// The first active object named bicycle is the one the level turned on, because the four
		// bikes are built inactive. SendMessage hands the checkpoint's collider to OnTriggerEnter
		// on every behaviour of that bike.
		bike.SendMessage ("OnTriggerEnter", GameObject.Find ("checkpoint").GetComponent<Collider> ());
		Say ("Checkpoint", "savepoint " + Find<bicycle_code> ().savepoint.gameObject.name);

		bike.SendMessage ("OnTriggerEnter", GameObject.Find ("FinishPoint").GetComponent<Collider> ());
		// Two seconds are stepped because the complete dialog appears only after the finish's
		// delays have run.
		Frame (2);
		Say ("Finish", "complete dialog shown " + Find<GameplayScript> ().GameCompleteDialog.activeSelf + ", reward " + Find<GameplayScript> ().RewardText.text + ", UserCash=" + PlayerPrefs.GetInt ("UserCash") + ", totalLevels=" + PlayerPrefs.GetInt ("totalLevels"));

		Find<GameCompleteScript> ().NextButtonClicked ();
		Frame ();
		Say ("Next", "CurrentLevel=" + PlayerPrefs.GetInt ("CurrentLevel") + ", time scale " + Time.timeScale);
	}
}
