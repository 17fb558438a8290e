// Stand-in for Unity's UI components, UnityEvent and the pointer events: state only, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		internal readonly List<UnityAction> persistent = new List<UnityAction>();   // set in the scene; RemoveAllListeners keeps them

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke()
		{
			foreach (var call in persistent.ToArray()) call();
			foreach (var call in listeners.ToArray()) call();
		}
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		/// <summary>
		/// Listeners are stored but nothing calls them: this stub has no Invoke, while Unity's
		/// UnityEvent&lt;T0&gt; has one.
		/// </summary>
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}
}

namespace UnityEngine.Sprites
{
	/// <summary>Present so that the scripts' using directive resolves; nothing in it is called.</summary>
	public static class DataUtility
	{
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Image : Graphic
	{
	}

	public class RawImage : Graphic
	{
		public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
	}

	/// <summary>Keeps value within minValue..maxValue.</summary>
	public class Slider : MonoBehaviour
	{
		float current;
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1;
		public float value
		{
			get { return current; }
			// Clamps as Unity does, but has no wholeNumbers rounding and raises no onValueChanged.
			set { current = System.Math.Max(minValue, System.Math.Min(maxValue, value)); }
		}
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public class Scrollbar : MonoBehaviour
	{
		public class ScrollEvent : Events.UnityEvent<float> { }
		public ScrollEvent onValueChanged { get; } = new ScrollEvent();
	}
}
