// Stand-in for the Unity engine's UI: texts, images, buttons and sliders keep their state; the host
// presses buttons and prints texts.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		/// The alpha that the last CrossFadeAlpha faded to.
		public float canvasAlpha = 1f;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasAlpha = alpha; }
	}

	public class Text : Graphic { public string text = ""; }

	public class Image : Graphic { public Sprite sprite; }

	public class Selectable : Behaviour { public bool interactable = true; }

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		float current;
		public float value
		{
			get { return current; }
			set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
		}
	}
}
