// Stand-in for Unity's UI, events and event-system types (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): they hold their values and call their listeners; nothing is drawn.
// Written for this project from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class CanvasRenderer : Component
	{
		public float alpha = 1;
		internal int fades;
		public void SetAlpha(float a) { alpha = a; }
	}

	public sealed class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	/// <summary>A MonoBehaviour, as Unity's UIBehaviour is: GetComponent&lt;MonoBehaviour&gt; finds it and it runs coroutines.</summary>
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		CanvasRenderer _renderer;
		public CanvasRenderer canvasRenderer { get { return _renderer ?? (_renderer = GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>()); } }
		/// <summary>Fades the renderer's alpha to the value over the duration, frame by frame.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			// The ignoreTimeScale argument is not read here; the fade always follows Time.time.
			// Unity uses that argument to choose unscaled time.
			CanvasRenderer r = canvasRenderer;
			float from = r.alpha, start = Time.time;
			int id = ++r.fades;
			if (duration <= 0) { r.alpha = alpha; return; }
			Engine.tickers.Add(() =>
			{
				if (r.destroyed || id != r.fades) return false;
				float t = Mathf.Clamp01((Time.time - start) / duration);
				r.alpha = Mathf.Lerp(from, alpha, t);
				return t < 1;
			});
		}
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Type type;
		public float fillAmount = 1;
		public void SetNativeSize() { if (sprite != null) ((RectTransform)transform).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height); }
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
	}

	public class Shadow : Behaviour { }
	public class Outline : Shadow { }

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Scrollbar : Selectable
	{
		public float value;
	}

	public class ScrollRect : Behaviour
	{
		public float horizontalNormalizedPosition, verticalNormalizedPosition;
		public Vector2 velocity;
	}

	public class GridLayoutGroup : Behaviour
	{
		public Vector2 cellSize = new Vector2(100, 100);
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		class Persistent { public Object target; public string method; public object arg; public bool hasArg; }
		readonly List<Persistent> persistent = new List<Persistent>();

		/// <summary>A listener as the Inspector adds it: a target, a method name, and an optional fixed argument.</summary>
		public void AddPersistentListener(Object target, string method, object arg, bool hasArg)
		{
			persistent.Add(new Persistent { target = target, method = method, arg = arg, hasArg = hasArg });
		}
		public int GetPersistentEventCount() { return persistent.Count; }
		/// <summary>Instantiate's copy: the persistent listeners, their targets and arguments remapped; runtime listeners are not serialized.</summary>
		internal UnityEventBase Copy(Func<object, object> remap)
		{
			UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
			foreach (Persistent p in persistent) copy.persistent.Add(new Persistent { target = (Object)remap(p.target), method = p.method, arg = remap(p.arg), hasArg = p.hasArg });
			return copy;
		}

		protected void InvokePersistent(object dynamicArg, bool hasDynamic)
		{
			foreach (Persistent p in persistent.ToList())
			{
				if (p.target == null) continue;
				int args = p.hasArg || hasDynamic ? 1 : 0;
				MethodInfo m = Engine.FindMethod(p.target.GetType(), p.method, args) ?? Engine.FindMethod(p.target.GetType(), p.method, 1 - args);
				if (m == null) { Engine.Log("exception: MissingMethodException: " + p.target.GetType().Name + "." + p.method); continue; }
				object[] values = m.GetParameters().Length == 0 ? new object[0] : new[] { p.hasArg ? p.arg : dynamicArg };
				Engine.Invoke(m, p.target, values);
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void Invoke()
		{
			InvokePersistent(null, false);
			foreach (UnityAction a in listeners.ToList())
				try { a(); } catch (Exception e) { Engine.Report(e); }
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
		public void Invoke(T0 arg)
		{
			InvokePersistent(arg, true);
			foreach (UnityAction<T0> a in listeners.ToList())
				try { a(arg); } catch (Exception e) { Engine.Report(e); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
		public GameObject pointerDrag, pointerEnter, pointerPress;
	}
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}
