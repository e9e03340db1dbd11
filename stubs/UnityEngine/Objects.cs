// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject and the components the
// scripts use): only the members that the game's scripts and its host call. There is no physics and no
// rendering; a force, a played animation and a playing sound are only recorded for the host to read.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Object
	{
		internal bool destroyed;

		/// <summary>
		/// A component's name is its own field here, null unless set. In Unity, Component.name is
		/// its GameObject's name.
		/// </summary>
		public string name { get; set; }

		// A destroyed or missing object reads as false and equals null, as in the engine.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			return a ? ReferenceEquals (a, b) : !b;
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return base.Equals (other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static void Destroy (Object obj)
		{
			// Acts at once and takes only a GameObject; a component throws InvalidCastException.
			// Unity destroys after the current update loop and can remove a single component.
			Engine.Destroy ((GameObject)obj);
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
			Engine.Activated (this);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// No Awake is sent here when a component joins an active object, unlike Unity, which
			// sends it at once. The engine wakes it only at a load or a SetActive.
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
			{
				Engine.Send (b, methodName, value);
			}
		}

		public static GameObject Find (string name)
		{
			// Only an exact name matches here. Unity's Find also takes a path with slashes.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		internal void Kill ()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().Where (b => b.awoken))
			{
				Engine.Send (b, "OnDestroy");
			}
			destroyed = true;
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return Engine.Subtree (gameObject).Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).FirstOrDefault ();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;

		public Transform parent { get; private set; }

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public void SetParent (Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove (this);
			}
			parent = newParent;
			if (newParent != null)
			{
				newParent.children.Add (this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			Engine.Schedule (this, time, false, () => Engine.Send (this, methodName));
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Engine.Send (this, methodName));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Run (this, routine);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Collider : Component
	{
	}

	// The physics engine's report of a contact; the host makes one with the other object.
	public class Collision
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 force;

		public void AddForce (float x, float y, float z)
		{
			force = new Vector3 (force.x + x, force.y + y, force.z + z);
		}
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool isPlaying
		{
			get { return playing != null; }
		}

		public bool IsPlaying (string name)
		{
			return playing == name;
		}

		public void Play ()
		{
			Play ("");
		}

		public void Play (string animation)
		{
			playing = animation;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Texture : Object
	{
	}
}
