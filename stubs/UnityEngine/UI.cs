// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems) and the UnityEngine.SceneManagement
// namespace: a text holds its string and an image its fill; nothing is drawn. The host sets the selected
// object before it calls a button's handler, as a touch would.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		float fill = 1;

		public float fillAmount
		{
			get { return fill; }
			set { fill = System.Math.Clamp (value, 0f, 1f); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem ();
		public GameObject currentSelectedGameObject;
	}
}

namespace UnityEngine.SceneManagement
{
}
