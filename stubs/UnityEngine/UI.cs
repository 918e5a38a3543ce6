// A stand-in for the Unity engine: UI events, graphics, images, texts and buttons.
namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		// A delegate is never changed in place, so a copied event keeps its own listeners.
		UnityAction m_Calls;

		public void AddListener(UnityAction call)
		{
			m_Calls += call;
		}

		public void Invoke()
		{
			UnityAction calls = m_Calls;
			if (calls != null)
				calls();
		}
	}
}

namespace UnityEngine
{
	public struct ColorBlock
	{
		public Color normalColor;
		public Color highlightedColor;
		public Color pressedColor;
		public Color disabledColor;
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
			internal Button owner;
		}

		ButtonClickedEvent m_OnClick;

		public ColorBlock colors = new ColorBlock {
			normalColor = new Color(1f, 1f, 1f, 1f),
			highlightedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f, 1f),
			pressedColor = new Color(0.7843137f, 0.7843137f, 0.7843137f, 1f),
			disabledColor = new Color(0.7843137f, 0.7843137f, 0.7843137f, 0.5f)
		};

		// Listeners added from code belong to this button only: a copy made by Instantiate
		// starts with none, as in Unity.
		public ButtonClickedEvent onClick
		{
			get
			{
				if (m_OnClick == null || !ReferenceEquals(m_OnClick.owner, this))
					m_OnClick = new ButtonClickedEvent { owner = this };
				return m_OnClick;
			}
		}
	}
}
