// The Player: stand-in for the host's part of the Unity player, and the program's start. It builds a
// scene as the Unity player would load it (the game's script named like the scene, its serialized
// fields filled with blank placeholders), feeds input, runs frames and shows what the game did.
// Commands are described in README.md. Written for this project; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Player
{
	static readonly Assembly[] assemblies = { Assembly.Load("Assembly-CSharp"), typeof(GameObject).Assembly };
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
	const BindingFlags StaticMembers = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
	readonly StringWriter output = new StringWriter();

	/// <summary>A fresh player: no objects, the clock at 0, no input, no PlayerPrefs.</summary>
	public Player(TextWriter echo = null)
	{
		Engine.Reset();
		Engine.Out = new Tee(output, echo);
		Engine.SceneBuilder = Build;
		Engine.PrefabBuilder = c => Fill(c, c.transform);
	}

	public bool Quit { get { return Engine.quit; } }

	/// <summary>Runs the commands, one a line; returns what they printed.</summary>
	public string Run(string commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string raw in commands.Split('\n'))
		{
			if (Engine.quit) break;
			string line = StripComment(raw).Trim();
			if (line.Length == 0) continue;
			try { Execute(line); }
			catch (Exception e) { Engine.Log("error: " + (e is TargetInvocationException t ? t.InnerException : e).Message); }
			Engine.LoadPending();
		}
		return output.ToString().Substring(start);
	}

	/// <summary>The value at PATH.</summary>
	public object Get(string path) { return Resolve(path).Value; }
	public T Get<T>(string path) { return (T)Convert(Get(path), typeof(T), path); }

	static string StripComment(string line)
	{
		for (int i = 0; i < line.Length; i++)
			if (line[i] == '#' && (line.Substring(0, i).Trim().Length == 0 || char.IsWhiteSpace(line[i - 1]) && (i + 1 == line.Length || char.IsWhiteSpace(line[i + 1]))))
				return line.Substring(0, i);
		return line;
	}

	void Execute(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string rest = w.Length > 2 ? line.Substring(line.IndexOf(w[1], w[0].Length) + w[1].Length).Trim() : "";
		switch (w[0])
		{
			case "scene": Engine.pendingScene = w[1]; Engine.LoadPending(); return;
			case "new": New(w); return;
			case "set": Resolve(w[1]).Set(ToValue(rest, Resolve(w[1]).Type, LastName(w[1]))); return;
			case "on": On(w); return;
			case "show": Show(Get(w[1])); return;
			case "prefs": foreach (KeyValuePair<string, object> p in PlayerPrefs.All.OrderBy(p => p.Key)) Engine.Log(p.Key + " = " + Format(p.Value)); return;
		}
		Engine.FlushStarts();
		switch (w[0])
		{
			case "call": Call(w); return;
			case "mouse": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); return;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
				Input.Press(key); Engine.Frame(); Input.Release(key); Engine.Frame(); return;
			case "wait":
				for (int n = (int)Math.Round(Number(w[1]) / Engine.FrameTime); n > 0 && !Engine.quit; n--) Engine.Frame();
				return;
			case "click": Click(ObjectAt(w[1])); return;
			case "drag": Drag(ObjectAt(w[1]), Number(w[2]), Number(w[3])); return;
			case "trigger": Trigger(ObjectAt(w[1]), ObjectAt(w[2]), w[3]); return;
			case "hover": Hover(ObjectAt(w[1]), w[2]); return;
		}
		throw new ArgumentException("unknown command " + w[0]);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static string LastName(string path) { return path.Substring(path.LastIndexOfAny(new[] { '.', '[' }) + 1).TrimEnd(']'); }

	// ---------- scenes and placeholders ----------

	void Build(string name)
	{
		Engine.BeginLoad();
		GameObject camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -100);
		Type script = FindType(name);
		GameObject root = new GameObject(name);
		// The scene holds only a camera and one object carrying the component named like the
		// scene, where Unity loads the objects saved in the scene file.
		if (script != null && typeof(Component).IsAssignableFrom(script)) Fill(root.AddComponent(script));
		Engine.EndLoad();
		Engine.Log("scene: " + name + " loaded");
	}

	void New(string[] w)
	{
		int at = Array.IndexOf(w, "in");
		Engine.BeginLoad();
		GameObject go = new GameObject(w[1]);
		foreach (string t in w.Skip(2).Take((at < 0 ? w.Length : at) - 2))
			Fill(go.AddComponent(FindType(t) ?? throw new ArgumentException("no type " + t)));
		if (at > 0) go.transform.SetParent(ObjectAt(w[at + 1]).transform, false);
		Engine.EndLoad();
	}

	static Type FindType(string name)
	{
		IEnumerable<Type> types = assemblies.SelectMany(a => a.GetTypes()).Where(t => !t.IsGenericTypeDefinition && !t.IsNested);
		return types.FirstOrDefault(t => t.Name == name) ?? types.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>Fills each serialized field still null (or an empty array) with blank placeholders, children of PARENT if given.</summary>
	static void Fill(Component c, Transform parent = null)
	{
		if (!(c is MonoBehaviour)) return;
		foreach (FieldInfo f in Engine.SerializedFields(c.GetType()))
		{
			object value = f.GetValue(c);
			Type t = f.FieldType;
			// Unassigned references get blank placeholder objects, and empty arrays get sixteen of
			// them. In Unity a field left empty in the Inspector stays null or an empty array.
			if (t.IsArray && Placeable(t.GetElementType()) && (value == null || ((Array)value).Length == 0)) f.SetValue(c, Placeholders(t.GetElementType(), f.Name, 16, parent));
			else if (value == null && Placeable(t)) f.SetValue(c, Placeholder(t, f.Name, parent));
		}
	}

	static bool Placeable(Type t) { return t == typeof(GameObject) || t == typeof(Sprite) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract; }

	static Array Placeholders(Type element, string name, int count, Transform parent = null)
	{
		Array a = Array.CreateInstance(element, count);
		for (int i = 0; i < count; i++) a.SetValue(typeof(UnityEventBase).IsAssignableFrom(element) ? Activator.CreateInstance(element) : Placeholder(element, name + i, parent), i);
		return a;
	}

	/// <summary>A blank object named after the field: RectTransform, CanvasGroup, Image, AudioSource and the component wanted.</summary>
	static object Placeholder(Type type, string name, Transform parent)
	{
		if (type == typeof(Sprite)) return new Sprite(name);
		// A Camera field receives Camera.main instead of a new camera.
		if (type == typeof(Camera)) return Camera.main;
		GameObject go = new GameObject(name, typeof(CanvasGroup), typeof(Image), typeof(AudioSource));
		if (parent != null) go.transform.SetParent(parent, false);
		if (type == typeof(GameObject)) return go;
		return go.GetComponent(type) ?? go.AddComponent(type);
	}

	// ---------- paths ----------

	class Ref
	{
		public Ref parent;
		public object holder;
		public MemberInfo member;
		public int index = -1;
		public object Value;
		public Type Type;
		public void Set(object value)
		{
			if (member is FieldInfo f) f.SetValue(holder, value);
			else if (member is PropertyInfo p) p.SetValue(holder, value);
			else if (index >= 0) { if (holder is Array a) a.SetValue(value, index); else ((IList)holder)[index] = value; }
			else throw new ArgumentException("cannot set an object of the scene");
			if (parent != null && holder != null && holder.GetType().IsValueType) parent.Set(holder);
		}
	}

	Ref Resolve(string path)
	{
		int end = path.IndexOfAny(new[] { '.', '[' });
		string head = end < 0 ? path : path.Substring(0, end);
		Ref r = new Ref();
		GameObject found = Engine.All().FirstOrDefault(g => g.name == head);
		if (found != null) { r.Value = found; r.Type = typeof(GameObject); }
		else { r.Value = FindType(head) ?? throw new ArgumentException("no object or class named " + head); r.Type = typeof(Type); }
		for (int i = end; i >= 0 && i < path.Length;)
		{
			if (path[i] == '[')
			{
				int close = path.IndexOf(']', i);
				int index = int.Parse(path.Substring(i + 1, close - i - 1));
				object list = r.Value;
				Type et = list is Array a ? a.GetType().GetElementType() : list.GetType().GetGenericArguments()[0];
				r = new Ref { parent = r, holder = list, index = index, Type = et, Value = ((IList)list)[index] };
				i = close + 1;
			}
			else
			{
				int next = path.IndexOfAny(new[] { '.', '[' }, i + 1);
				string name = path.Substring(i + 1, (next < 0 ? path.Length : next) - i - 1);
				r = Member(r, name);
				i = next < 0 ? path.Length : next;
			}
		}
		return r;
	}

	/// <summary>A member of the component, else of another component on its GameObject, else of the GameObject.</summary>
	static Ref Member(Ref r, string name)
	{
		object v = r.Value ?? throw new ArgumentException("null before ." + name);
		List<object> holders = new List<object>();
		if (v is Type st) holders.Add(null);
		else if (v is Component c) { holders.Add(c); holders.AddRange(c.gameObject.GetComponents<Component>().Where(x => x != c)); holders.Add(c.gameObject); }
		else if (v is GameObject go) { holders.AddRange(go.GetComponents<Component>()); holders.Add(go); }
		else holders.Add(v);
		foreach (object h in holders)
		{
			Type t = h == null ? (Type)v : h.GetType();
			BindingFlags flags = h == null ? StaticMembers : Members;
			MemberInfo m = (MemberInfo)Field(t, name, flags) ?? t.GetProperties(flags).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0 && Open(p));
			if (m is FieldInfo f) return new Ref { parent = r, holder = h, member = m, Type = f.FieldType, Value = f.GetValue(h) };
			if (m is PropertyInfo p) return new Ref { parent = r, holder = h, member = m, Type = p.PropertyType, Value = p.GetValue(h) };
		}
		throw new ArgumentException("no member " + name + " on " + Format(v));
	}

	/// <summary>A field of the type, else a serialized one of a base type (the Inspector shows a base's private [SerializeField]).</summary>
	static FieldInfo Field(Type t, string name, BindingFlags flags, bool inherited = false)
	{
		FieldInfo f = t.GetField(name, flags);
		if (f != null && Open(f) && (!inherited || f.IsPublic || f.IsDefined(typeof(SerializeField)))) return f;
		return t.BaseType == null ? null : Field(t.BaseType, name, flags, true);
	}

	GameObject ObjectAt(string path)
	{
		object v = Get(path);
		return v is Component c ? c.gameObject : v as GameObject ?? throw new ArgumentException(path + " is not an object");
	}

	/// <summary>A value as the commands write it: number, true/false, text, null, a,b,c, @PATH, #N.</summary>
	object ToValue(string text, Type type, string name)
	{
		if (text == "null") return null;
		if (text.StartsWith("#") && int.TryParse(text.Substring(1), out int n) && type.IsArray) return Placeholders(type.GetElementType(), name, n);
		if (text.StartsWith("@") && !text.Contains(',') && (!type.IsArray || Get(text.Substring(1)) is Array)) return Convert(Get(text.Substring(1)), type, text);
		if (type == typeof(Vector3) || type == typeof(Vector2))
		{
			float[] xyz = text.Split(',').Select(Number).Concat(new float[3]).ToArray();
			return type == typeof(Vector3) ? (object)new Vector3(xyz[0], xyz[1], xyz[2]) : new Vector2(xyz[0], xyz[1]);
		}
		if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
			object[] items = text.Split(',').Select(s => ToValue(s.Trim(), et, name)).ToArray();
			IList list = type.IsArray ? (IList)Array.CreateInstance(et, items.Length) : (IList)Activator.CreateInstance(type);
			for (int i = 0; i < items.Length; i++) if (type.IsArray) list[i] = items[i]; else list.Add(items[i]);
			return list;
		}
		if (type == typeof(Sprite)) return new Sprite(text);
		if (type == typeof(AnimationClip) || type == typeof(RuntimeAnimatorController) || type == typeof(AudioClip)) { Object asset = (Object)Activator.CreateInstance(type); asset.name = text; return asset; }
		return Convert(text, type, text);
	}

	static object Convert(object value, Type type, string what)
	{
		if (value == null || type.IsInstanceOfType(value) || type == typeof(object)) return value;
		if (typeof(Component).IsAssignableFrom(type) && (value is GameObject || value is Component))
			return (value as GameObject ?? ((Component)value).gameObject).GetComponent(type) ?? throw new ArgumentException(what + " has no " + type.Name);
		if (type == typeof(GameObject) && value is Component c) return c.gameObject;
		if (type.IsEnum) return Enum.Parse(type, value.ToString(), true);
		if (value is string s && type == typeof(bool)) return bool.Parse(s);
		return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	// ---------- calls and events ----------

	/// <summary>The holder of a method: a class (static), a component, or the component of a GameObject that has it.</summary>
	static object MethodHolder(object target, string method, int args, out MethodInfo m)
	{
		IEnumerable<object> holders = target is GameObject go ? go.GetComponents<Component>().Cast<object>().Append(go) : target is Component c ? new object[] { c }.Concat(c.gameObject.GetComponents<Component>()).Append(c.gameObject) : new[] { target };
		foreach (object h in holders)
		{
			Type t = h is Type st ? st : h.GetType();
			m = t.GetMethods(h is Type ? StaticMembers : Members | BindingFlags.Static).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args && Open(x));
			if (m != null) return m.IsStatic ? null : h;
		}
		throw new ArgumentException("no method " + method + " with " + args + " arguments on " + Format(target));
	}

	void Call(string[] w)
	{
		int dot = w[1].LastIndexOf('.');
		object target = Get(w[1].Substring(0, dot));
		string[] args = w.Skip(2).ToArray();
		object holder = MethodHolder(target, w[1].Substring(dot + 1), args.Length, out MethodInfo m);
		object[] values = m.GetParameters().Select((p, i) => ToValue(args[i], p.ParameterType, p.Name)).ToArray();
		object result = Engine.Invoke(m, holder, values);
		if (m.ReturnType != typeof(void)) Engine.Log("returned: " + Format(result));
	}

	void On(string[] w)
	{
		UnityEventBase e = Get(w[1]) as UnityEventBase ?? throw new ArgumentException(w[1] + " is not an event");
		int dot = w[2].LastIndexOf('.');
		object target = Get(w[2].Substring(0, dot));
		string method = w[2].Substring(dot + 1);
		object holder = MethodHolder(target, method, w.Length > 3 ? 1 : 0, out MethodInfo m);
		if (holder == null) holder = MethodHolder(target, method, 1, out m);
		object arg = w.Length > 3 ? ToValue(w[3], m.GetParameters()[0].ParameterType, method) : null;
		e.AddPersistentListener((Object)holder, method, arg, w.Length > 3);
	}

	/// <summary>The game's members, and the stand-in's public ones: the stand-in's own state (the ad gate, the PlayerPrefs store) is out of reach.</summary>
	static bool Open(MemberInfo m)
	{
		bool open = m is FieldInfo f ? f.IsPublic : m is PropertyInfo p ? p.GetMethod != null && p.GetMethod.IsPublic : ((MethodBase)m).IsPublic;
		return open || m.DeclaringType.Assembly != typeof(GameObject).Assembly;
	}

	// ---------- pointer input ----------

	static bool Reachable(GameObject go, bool needInteractable)
	{
		if (!go.activeInHierarchy) return false;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			CanvasGroup g = t.GetComponent<CanvasGroup>();
			if (g != null && (!g.blocksRaycasts || needInteractable && !g.interactable)) return false;
		}
		return true;
	}

	PointerEventData Pointer(GameObject go) { return new PointerEventData { position = Input.mousePosition, pointerPress = go, pointerDrag = go, pointerEnter = go }; }

	void Click(GameObject go)
	{
		if (!Reachable(go, false)) { Engine.Log("click: " + go.name + " does not take the pointer"); return; }
		// Click calls the click handlers on the named object only, with no raycast and no passing
		// up to parents. Unity's EventSystem sends the click to the nearest handler at or above
		// the object under the pointer.
		foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(Pointer(go));
		foreach (Button b in go.GetComponents<Button>()) if (b.interactable && b.enabled && Reachable(go, true)) b.onClick.Invoke();
	}

	void Drag(GameObject go, float x, float y)
	{
		if (!Reachable(go, false)) { Engine.Log("drag: " + go.name + " does not take the pointer"); return; }
		// Begin, one drag step and end run in a single call with one jump of the pointer. Unity
		// spreads them over frames as the pointer moves and starts a drag only past a threshold.
		foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(Pointer(go));
		Input.mousePosition = new Vector3(x, y, 0);
		foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(Pointer(go));
		foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(Pointer(go));
	}

	void Trigger(GameObject go, GameObject other, string phase)
	{
		// The trigger message goes straight to the object, and a BoxCollider2D is added to the
		// other object if it has no Collider2D. Unity raises these messages only from physics
		// overlaps between colliders.
		Collider2D col = other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>();
		go.SendMessage(phase == "exit" ? "OnTriggerExit2D" : "OnTriggerEnter2D", col);
	}

	void Hover(GameObject go, string phase)
	{
		if (!Reachable(go, false)) { Engine.Log("hover: " + go.name + " does not take the pointer"); return; }
		// OnMouseEnter or OnMouseExit is sent directly, where Unity raises it only when the mouse
		// moves over the object's collider.
		go.SendMessage(phase == "exit" ? "OnMouseExit" : "OnMouseEnter");
	}

	// ---------- show ----------

	void Show(object value)
	{
		GameObject go = value as GameObject ?? (value is Component c && c ? c.gameObject : null);
		if (go == null) { Engine.Log(Format(value)); return; }
		Transform t = go.transform;
		Engine.Log(go.name + ": " + (go.activeSelf ? go.activeInHierarchy ? "active" : "active (parent inactive)" : "inactive") + (go.tag != "Untagged" ? ", tag " + go.tag : "")
			+ ", position " + t.position + ", scale " + t.localScale + (t.localEulerAngles != Vector3.zero ? ", rotation " + t.localEulerAngles : ""));
		foreach (Component k in go.GetComponents<Component>())
		{
			string line = Describe(k);
			if (line != null) Engine.Log("  " + k.GetType().Name + (line.Length > 0 ? ": " + line : ""));
		}
		if (t.childCount > 0) Engine.Log("  children: " + string.Join(", ", t.Cast<Transform>().Select(x => x.name)));
	}

	static string Describe(Component k)
	{
		switch (k)
		{
			case Transform _: case CanvasRenderer _: return null;
			case CanvasGroup g: return "alpha " + Format(g.alpha) + ", interactable " + Format(g.interactable) + ", blocksRaycasts " + Format(g.blocksRaycasts);
			case Image i: return "sprite " + Format(i.sprite) + ", color " + i.color + ", fill " + Format(i.fillAmount) + ", alpha " + Format(i.canvasRenderer.alpha);
			case Text x: return "\"" + x.text + "\", color " + x.color;
			case Animator a: return "state " + Format(a.state) + ", trigger " + Format(a.trigger);
			case AudioSource s: return (s.isPlaying ? "playing" : "stopped") + ", mute " + Format(s.mute);
			case ParticleSystem p: return (p.isPlaying ? "playing" : "stopped") + ", emission " + (p.enableEmission ? "on" : "off");
			case Button b: return "interactable " + Format(b.interactable);
			case Behaviour b: return b.enabled ? "" : "disabled";
		}
		return "";
	}

	public static string Format(object v)
	{
		switch (v)
		{
			case null: return "null";
			case Object o: return o ? o.name : "null";
			case string s: return s;
			case bool b: return b ? "true" : "false";
			case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
			case double d: return d.ToString("0.###", CultureInfo.InvariantCulture);
			case UnityEventBase e: return "event with " + e.GetPersistentEventCount() + " persistent listeners";
			case IEnumerable list: return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		}
		return System.Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	class Tee : TextWriter
	{
		readonly TextWriter a, b;
		public Tee(TextWriter a, TextWriter b) { this.a = a; this.b = b; }
		public override System.Text.Encoding Encoding { get { return a.Encoding; } }
		public override void Write(char value) { a.Write(value); if (b != null) b.Write(value); }
		public override void WriteLine(string value) { a.WriteLine(value); if (b != null) b.WriteLine(value); }
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		Player player = new Player(Console.Out);
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		for (string line = input.ReadLine(); line != null && !player.Quit; line = input.ReadLine()) player.Run(line);
		return 0;
	}
}
