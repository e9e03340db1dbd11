// Stand-in for the Unity engine's own loop, the part that no script calls: the host (example/ and the
// tests) registers the scenes in build order and moves time. It calls the message methods as the engine
// does: Awake when an object first becomes active (during a scene load, once the whole scene is built),
// Start before a behaviour's first Update, Update every frame for active, enabled behaviours. Invoke and
// coroutines wait on scaled time, a coroutine stops when its object is deactivated, and a loaded level
// replaces all of the scene's objects at the next frame. A destroyed object's awoken behaviours get OnDestroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		internal static readonly List<string> sceneNames = new List<string> ();
		static readonly List<Action> builders = new List<Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Timer> timers = new List<Timer> ();
		internal static int pendingLevel = -1;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static HashSet<KeyCode> keysNext = new HashSet<KeyCode> ();
		static double time;
		static bool loading;

		class Timer
		{
			public MonoBehaviour owner;
			public double due;
			public bool coroutine;
			public Action run;
		}

		public static void AddScene (string name, Action build)
		{
			sceneNames.Add (name);
			builders.Add (build);
		}

		public static void PressKey (KeyCode key)
		{
			keysNext.Add (key);
		}

		public static void Step (float seconds)
		{
			for (int i = Math.Max (1, (int)Math.Round (seconds / frameTime)); i > 0; i--)
			{
				Frame ();
			}
		}

		static void Frame ()
		{
			if (pendingLevel >= 0)
			{
				Load ();
			}
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			keysDown = keysNext;
			keysNext = new HashSet<KeyCode> ();
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started).ToList ())
			{
				if (Runs (b))
				{
					b.started = true;
					Send (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started).ToList ())
			{
				if (Runs (b))
				{
					Send (b, "Update");
				}
			}
			foreach (Timer t in timers.Where (t => t.due <= time + 1e-4).OrderBy (t => t.due).ToList ())
			{
				if (timers.Remove (t))
				{
					t.run ();
				}
			}
			keysDown.Clear ();
		}

		static void Load ()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject o in objects)
			{
				o.Kill ();
			}
			objects.Clear ();
			timers.Clear ();
			Application.loadedLevel = level;
			loading = true;
			builders[level] ();
			loading = false;
			foreach (GameObject o in objects.ToList ())
			{
				Awaken (o);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ());
		}

		static bool Runs (MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static IEnumerable<GameObject> Subtree (GameObject root)
		{
			return new[] { root }.Concat (root.transform.children.SelectMany (c => Subtree (c.gameObject)));
		}

		static void Awaken (GameObject o)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToList ())
			{
				if (!b.awoken && o.activeInHierarchy)
				{
					b.awoken = true;
					Send (b, "Awake");
				}
			}
		}

		internal static void Activated (GameObject root)
		{
			if (loading)
			{
				return;
			}
			foreach (GameObject o in Subtree (root).ToList ())
			{
				if (o.activeInHierarchy)
				{
					Awaken (o);
				}
				else
				{
					timers.RemoveAll (t => t.coroutine && ReferenceEquals (t.owner.gameObject, o));
				}
			}
		}

		internal static void Destroy (GameObject root)
		{
			root.transform.SetParent (null);
			foreach (GameObject o in Subtree (root).ToList ())
			{
				o.Kill ();
				objects.Remove (o);
				timers.RemoveAll (t => ReferenceEquals (t.owner.gameObject, o));
			}
		}

		internal static void Schedule (MonoBehaviour owner, float delay, bool coroutine, Action run)
		{
			timers.Add (new Timer { owner = owner, due = time + delay, coroutine = coroutine, run = run });
		}

		internal static void Run (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Schedule (owner, wait == null ? 0 : wait.seconds, true, () => Run (owner, routine));
			}
		}

		internal static object Send (object target, string method, params object[] args)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
			{
				return null;
			}
			try
			{
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}
	}
}
