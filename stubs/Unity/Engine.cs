// Stand-in for the Unity engine's player loop: the live objects, the lifecycle messages called by
// reflection, coroutines, Invoke, tweens and scene loads, on a simulated clock of fixed frames.
// Written for this project from the game's calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static TextWriter Out = Console.Out;
		/// <summary>Builds a scene by name: the host (the Player) sets it.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Fills a prefab's component as a scene's script is filled: the host (the Player) sets it.</summary>
		public static Action<Component> PrefabBuilder;
		public static string activeScene = "";
		public static string pendingScene;
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Func<bool>> tickers = new List<Func<bool>>();
		static List<Behaviour> deferred;
		/// <summary>Destroyed children: as in Unity, they leave their parent at the end of the frame.</summary>
		static readonly List<Transform> detached = new List<Transform>();

		internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

		public static IEnumerable<GameObject> All() { return objects.Where(g => !g.destroyed).ToList(); }
		public static IEnumerable<GameObject> Active() { return All().Where(g => g.activeInHierarchy); }

		/// <summary>Resets the clock, the input and every live object, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject g in All()) g.destroyed = true;
			objects.Clear(); coroutines.Clear(); invokes.Clear(); tickers.Clear(); detached.Clear();
			Time.time = 0; Time.frameCount = 0; Input.Reset(); PlayerPrefs.DeleteAll(); iTween.Reset(); VideoAdHandler.Instance.available = false;
			pendingScene = null; quit = false; activeScene = ""; deferred = null;
		}

		/// <summary>While loading, Awake and OnEnable wait until EndLoad, as in a scene being deserialized.</summary>
		public static void BeginLoad() { deferred = new List<Behaviour>(); }
		public static void EndLoad()
		{
			List<Behaviour> list = deferred;
			deferred = null;
			foreach (Behaviour b in list) Wake(b);
		}

		public static void Log(string text) { Out.WriteLine(text); }

		/// <summary>True when the host (the Player) made this call, by any path: only a test's own call opens the ad gate or the purchase.</summary>
		internal static bool FromHost() { return new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod()?.DeclaringType?.Assembly.GetName().Name == "Player"); }

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (t != null && go.GetComponent(t) == null) AddComponent(go, t);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			go.components.Add(c);
			SerializerDefaults(c);
			if (c is Behaviour b) { if (deferred != null) deferred.Add(b); else Wake(b); }
			return c;
		}

		/// <summary>The serializable fields of a component: public or [SerializeField], not static, not [NonSerialized].</summary>
		public static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly)
						yield return f;
		}

		/// <summary>What Unity's serializer gives a new component: empty arrays and lists, "" strings, new UnityEvents.</summary>
		internal static void SerializerDefaults(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
				else if (t == typeof(string)) f.SetValue(c, "");
				else if (typeof(Events.UnityEventBase).IsAssignableFrom(t) && !t.IsAbstract) f.SetValue(c, Activator.CreateInstance(t, true));
			}
		}

		static void Wake(Behaviour b)
		{
			if (b.destroyed || b.awoken || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		public static void Walk(Transform t, Action<Transform> action)
		{
			action(t);
			foreach (Transform c in t.children.ToList()) if (!c.destroyed) Walk(c, action);
		}

		internal static void ActivityChanged(GameObject go, bool before)
		{
			if (go.activeInHierarchy == before) return;
			Walk(go.transform, t =>
			{
				foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToList())
				{
					if (!before) { if (deferred == null && !b.awoken) Wake(b); else if (b.awoken && b.enabled && t.gameObject.activeInHierarchy) Call(b, "OnEnable"); }
					else if (b.awoken && b.enabled) Call(b, "OnDisable");
				}
			});
		}

		internal static GameObject GameObjectOf(Object o) { return o is GameObject g ? g : o is Component c ? c.gameObject : null; }
		internal static Transform TransformOf(Object o) { return GameObjectOf(o).transform; }

		/// <summary>Instantiate: copies the object, its components' serialized fields and its children.</summary>
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = GameObjectOf(original);
			// Any object that is neither a GameObject nor a component comes back as the same
			// instance in this stub, while Unity's Instantiate makes a copy of it.
			if (source == null) return original is Sprite s ? s : original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			BeginLoadNested(out List<Behaviour> outer);
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			if (parent != null) copy.transform.SetParent(parent, true);
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToList())
				foreach (FieldInfo f in SerializedFields(pair.Key.GetType()))
					f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			EndLoadNested(outer);
			return map[original];
		}

		static void BeginLoadNested(out List<Behaviour> outer) { outer = deferred; deferred = new List<Behaviour>(); }
		static void EndLoadNested(List<Behaviour> outer)
		{
			List<Behaviour> list = deferred;
			deferred = outer;
			if (outer != null) outer.AddRange(list); else foreach (Behaviour b in list) Wake(b);
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag; copy.layer = source.layer;
			copy.SetActive(source.activeSelf);
			map[source] = copy; map[source.transform] = copy.transform;
			RectTransform from = source.transform, to = copy.transform;
			to.localPosition = from.localPosition; to.localScale = from.localScale; to.localEulerAngles = from.localEulerAngles;
			to.sizeDelta = from.sizeDelta; to.pivot = from.pivot;
			foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				if (n is Behaviour nb) { nb.enabled = ((Behaviour)c).enabled; deferred.Add(nb); }
				map[c] = n;
			}
			foreach (Transform child in from.children) CopyTree(child.gameObject, map).transform.SetParent(to, false);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object m)) return m;
			if (value is Events.UnityEventBase ev) return ev.Copy(v => Remap(v, map));
			if (value is Array a && a.GetType().GetElementType() is Type et && typeof(Object).IsAssignableFrom(et))
			{
				Array n = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (value is IList l && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
			{
				IList n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			return value;
		}

		/// <summary>
		/// Destruction takes effect at once here: messages run, the object is marked destroyed and
		/// its components leave the list. Unity's Object.Destroy waits until after the current
		/// frame's updates. Only the unparenting of a destroyed child is held until the frame's
		/// end.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is Component c && !(c is Transform))
			{
				if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
				if (c is Behaviour b2 && b2.awoken) Call(b2, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = GameObjectOf(obj);
			if (go.activeInHierarchy) Walk(go.transform, t => { foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToList()) if (b.awoken && b.enabled) Call(b, "OnDisable"); });
			Walk(go.transform, t => { foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToList()) if (b.awoken) Call(b, "OnDestroy"); });
			if (go.transform.parent != null) detached.Add(go.transform);
			Walk(go.transform, t => { t.gameObject.destroyed = true; foreach (Component k in t.gameObject.components) k.destroyed = true; });
			objects.RemoveAll(g => g.destroyed);
		}

		internal static void DestroyLater(Object obj, float delay)
		{
			float at = Time.time + delay;
			tickers.Add(() => { if (Time.time + 1e-4f < at) return true; Destroy(obj); return false; });
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public static MethodInfo FindMethod(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name + args), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(type, name + args)] = m;
		}

		/// <summary>Calls a message (Awake, Update, OnTriggerEnter2D...) if the component has it; an exception is printed, as Unity does.</summary>
		public static object Call(object target, string method, object arg = null)
		{
			MethodInfo m = arg == null ? FindMethod(target.GetType(), method, 0) : FindMethod(target.GetType(), method, 1);
			object[] args = m == null || m.GetParameters().Length == 0 ? new object[0] : new[] { arg };
			if (m == null) { m = FindMethod(target.GetType(), method, arg == null ? 1 : 0); args = arg == null ? new object[1] : new object[0]; }
			if (m == null) return null;
			object result = Invoke(m, target, args);
			if (result is IEnumerator e && method == "Start" && target is MonoBehaviour mb) StartCoroutine(mb, e);
			return result;
		}

		public static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		public static void Report(Exception e) { Log("exception: " + e.GetType().Name + ": " + e.Message); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.routines.Push(routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		/// <summary>Runs Start for every live behaviour that has not started yet, as Unity does before its first Update.</summary>
		public static void FlushStarts()
		{
			foreach (Behaviour b in All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList())
			{
				if (b.destroyed || b.started || !b.awoken || !b.isActiveAndEnabled) continue;
				b.started = true;
				Call(b, "Start");
			}
		}

		static IEnumerable<Behaviour> Running() { return All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.started).ToList(); }

		/// <summary>One frame: Start, Update, coroutines, invokes, tweens, LateUpdate, then a scene load asked for.</summary>
		public static void Frame()
		{
			// Each frame adds the fixed FrameTime of 0.02 s, so fifty frames make one second,
			// whereas Unity's frame length varies. The loop below calls no FixedUpdate, unlike
			// Unity's player loop.
			Time.time += FrameTime;
			Time.frameCount++;
			FlushStarts();
			foreach (Behaviour b in Running()) if (b.isActiveAndEnabled && !b.destroyed) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList()) c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (Invocation i in invokes.ToList())
			{
				if (i.at > Time.time + 1e-4f) continue;
				if (i.repeat < 0) invokes.Remove(i); else i.at += i.repeat;
				if (!i.owner.destroyed) Call(i.owner, i.method);
			}
			foreach (Func<bool> t in tickers.ToList()) if (!t()) tickers.Remove(t);
			foreach (Behaviour b in Running()) if (b.isActiveAndEnabled && !b.destroyed) Call(b, "LateUpdate");
			Input.EndFrame();
			LoadPending();
		}

		/// <summary>A scene load asked for by the game happens at the end of the frame, as in Unity.</summary>
		public static void LoadPending()
		{
			foreach (Transform t in detached) if (t.parent != null) t.parent.children.Remove(t);
			detached.Clear();
			while (pendingScene != null && !quit)
			{
				string name = pendingScene;
				pendingScene = null;
				foreach (GameObject g in objects.Where(g => !g.destroyed && g.transform.parent == null && !g.keep).ToList()) Destroy(g);
				coroutines.RemoveAll(c => c.owner.destroyed);
				invokes.RemoveAll(i => i.owner.destroyed);
				activeScene = name;
				if (SceneBuilder != null) SceneBuilder(name);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal bool done;
		float until;
		Coroutine waiting;

		internal void Step()
		{
			while (!done)
			{
				if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return; }
				if (Time.time + 1e-4f < until) return;
				if (waiting != null && !waiting.done) return;
				waiting = null;
				IEnumerator top = routines.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Engine.Report(e); done = true; return; }
				if (!more) { routines.Pop(); if (routines.Count == 0) done = true; continue; }
				object y = top.Current;
				if (y is WaitForSeconds w) { until = Time.time + w.seconds; return; }
				if (y is IEnumerator nested) { routines.Push(nested); continue; }
				if (y is Coroutine c) { waiting = c; if (c.done) continue; return; }
				return;
			}
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
}
