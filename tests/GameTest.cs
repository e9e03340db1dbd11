using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from cleared PlayerPrefs, no ad ready and nothing bought, and loads its scene through
// example/'s builders as the game does.
public abstract class GameTest
{
	static GameTest ()
	{
		Scenes.Register ();
	}

	protected GameTest ()
	{
		PlayerPrefs.DeleteAll ();
		Advertisement.isInitialized = false;
		string unlockAll = SoomlaIAPScript.NO_ADS_LIFETIME_PRODUCT_ID;
		StoreInventory.GiveItem (unlockAll, -StoreInventory.GetItemBalance (unlockAll));
	}

	protected static void Load (string scene)
	{
		Application.LoadLevel (scene);
		Step ();
	}

	protected static void Step (float seconds = Engine.frameTime)
	{
		Engine.Step (seconds);
	}

	protected static T Find<T> () where T : Object
	{
		return Object.FindObjectOfType<T> ();
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	protected static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	// Checks that a handler restored the time scale, then that its scene loaded at the next frame.
	protected static void AssertLoads (string scene)
	{
		Assert.Equal (1f, Time.timeScale);
		Step ();
		Assert.Equal (scene, Application.loadedLevelName);
	}
}
