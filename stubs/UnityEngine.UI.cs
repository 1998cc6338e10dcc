// Stand-in for Unity's UI library (UnityEngine.UI) and its events: the members that the game's scripts and
// the host use. The host clicks a button by invoking its onClick.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call)
		{
			calls += call;
		}

		public void Invoke()
		{
			if (calls != null)
				calls();
		}
	}
}
