// Stand-in of the game engine's UI components: each keeps what is set on it; Button holds the
// handlers of its click.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction a in listeners.ToArray()) a();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEngine.Events.UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		internal override Component CloneFor(GameObject go)
		{
			Button b = (Button)base.CloneFor(go);
			b.onClick = new ButtonClickedEvent();
			return b;
		}
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
		public ToggleGroup group;
	}

	/// <summary>Toggles of one group: at most one is on.</summary>
	public class ToggleGroup : Behaviour
	{
	}

	public class Slider : Behaviour
	{
		public float minValue;
		public float maxValue = 1;
		float current;

		/// <summary>The value stays between minValue and maxValue.</summary>
		public float value
		{
			get { return current; }
			set { current = Math.Min(Math.Max(value, minValue), maxValue); }
		}
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}

	public class InputField : Behaviour
	{
		public string text = string.Empty;
	}
}
