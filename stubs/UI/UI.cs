// Stand-in for the engine's UI components (UnityEngine.UI) and events (UnityEngine.Events), headless: Text, Image and
// Button keep the state that the scripts set; a Button's onClick runs its listeners when the player taps it.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		// A listener may change the list while it runs; those added then run from the next call on.
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		float fill = 1;
		public Sprite sprite;
		// Kept within 0..1, as the engine does.
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>Whether a tap reaches it: interactable, enabled and active.</summary>
		public bool IsInteractable() { return interactable && enabled && gameObject.activeInHierarchy; }

		// A clone keeps no listeners added at run time, as in the engine.
		void OnCloned(Component from) { onClick = new ButtonClickedEvent(); }
	}
}
