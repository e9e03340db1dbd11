// Stand-in for the Unity engine's static services (PlayerPrefs, Time, Application, Debug, Input) and
// WaitForSeconds. PlayerPrefs are kept in memory; the host reads whether the game quit and which URL it
// opened, as no device does either here. Debug writes to the error stream, the engine's log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			prefs[key] = value;
		}

		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Application
	{
		public static bool hasQuit;
		public static string lastURL;

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName
		{
			get { return Engine.sceneNames[loadedLevel]; }
		}

		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (Engine.sceneNames.IndexOf (name));
		}

		public static void Quit ()
		{
			hasQuit = true;
		}

		public static void OpenURL (string url)
		{
			lastURL = url;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.Error.WriteLine ("Error: " + message);
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keysDown.Contains (key);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
