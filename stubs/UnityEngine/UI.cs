// Stand-in for the Unity engine's UI components (UnityEngine.UI): Text, Image and Button. Nothing is
// drawn; the host reads their values and clicks a Button by its caption.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount = 1;
	}

	public class Button : MonoBehaviour
	{
		/// The label the button shows; in the engine it is a Text beside it.
		public string caption = "";
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void Invoke() { foreach (var call in listeners) call(); }
		}
	}
}
