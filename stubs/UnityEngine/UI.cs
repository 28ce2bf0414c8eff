// Stand-in for the Unity engine (not the engine itself): the UI parts the game uses.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			// Only listeners added through AddListener run here. Unity's UnityEvent also calls
			// persistent listeners set in the editor.
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
