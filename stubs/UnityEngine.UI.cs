// Stand-in for Unity's UI and event system (namespaces UnityEngine.UI and UnityEngine.EventSystems):
// the graphics, texts and buttons that the scripts use. Nothing is drawn: each keeps what it shows.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool raycastTarget = true;
		float fill = 1;

		public float fillAmount {
			get => fill;
			set => fill = Math.Clamp (value, 0, 1);
		}

		// No art ships with the scripts, so a picture has no size of its own to take.
		public void SetNativeSize ()
		{
		}
	}

	public class Text : Behaviour
	{
		public string text;
		public Color color = Color.white;
		public bool raycastTarget = true;
	}

	public class Outline : Behaviour
	{
		public Color effectColor;
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour, IPointerClickHandler
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public void OnPointerClick (PointerEventData eventData)
		{
			// Fires even when disabled, unlike Unity, which ignores clicks on a disabled button.
			onClick.Invoke ();
		}

		public class ButtonClickedEvent
		{
			readonly List<UnityAction> listeners = new List<UnityAction> ();

			public void AddListener (UnityAction call) => listeners.Add (call);

			public void Invoke ()
			{
				foreach (UnityAction call in listeners.ToArray ()) {
					call ();
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}
