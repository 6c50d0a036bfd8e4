// Part of the plain stand-in for the Unity engine: the UI components and UnityEvents.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform => transform as RectTransform;
		public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public Font font;
		public int fontSize = 14;
		public TextAnchor alignment;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite, pressedSprite, disabledSprite;
	}

	public class Selectable : Behaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }
		public Transition transition = Transition.ColorTint;
		public SpriteState spriteState;
		public Graphic targetGraphic;
	}

	public class Button : Selectable
	{
		/// <summary>
		/// Nothing here raises onClick by itself, unlike Unity's Button, which invokes it when
		/// clicked.
		/// </summary>
		public UnityEvent onClick = new UnityEvent();
	}
}
