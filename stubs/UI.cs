// Stand-in for UnityEngine.UI and UnityEngine.Events (not rebuilt): texts, images, buttons and
// dropdowns that hold their state; nothing is drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		UnityAction calls;
		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { calls?.Invoke(); }
	}

	public class UnityEvent<T0>
	{
		UnityAction<T0> calls;
		public void AddListener(UnityAction<T0> call) { calls += call; }
		public void Invoke(T0 arg0) { calls?.Invoke(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
		float fill = 1f;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Dropdown : Behaviour
	{
		public class DropdownEvent : UnityEvent<int> { }

		public DropdownEvent onValueChanged = new DropdownEvent();
		int current;

		// A different value fires onValueChanged.
		public int value
		{
			get { return current; }
			set
			{
				if (value == current)
					return;
				// Unity's Dropdown clamps a new value to its options and ignores it when there are
				// none; this stub has no options and stores any integer as given, such as a pick
				// of 5.
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
