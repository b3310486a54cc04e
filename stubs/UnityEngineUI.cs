// Stand-in for Unity's UI and events: a Text's text and a Button's onClick are plain values.
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private UnityAction listeners;

		public void AddListener (UnityAction call) { listeners += call; }

		public void Invoke () {
			if (listeners != null) listeners();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public UnityEvent onClick = new UnityEvent();
	}
}
