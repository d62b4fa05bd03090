// Stand-in for the Unity engine's UI, not the engine: the widgets keep their values; the host
// clicks buttons and fills fields.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private readonly List<System.Action> listeners = new List<System.Action>();

			public void AddListener(System.Action call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (System.Action call in listeners)
				{
					call();
				}
			}
		}
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
