// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform. Written for this project from the game's calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value ?? ""; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent); }
		/// <summary>
		/// The rotation argument is ignored in this stub, which sets only the copy's position;
		/// Unity's Instantiate also gives the copy that rotation.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = (T)Engine.Clone(original, null);
			Engine.TransformOf(copy).position = position;
			return copy;
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			T copy = (T)Engine.Clone(original, parent);
			Engine.TransformOf(copy).position = position;
			return copy;
		}
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
		public static void Destroy(Object obj, float delay) { Engine.DestroyLater(obj, delay); }
		public static void DontDestroyOnLoad(Object obj) { GameObject go = Engine.GameObjectOf(obj); if (go != null) go.transform.root.gameObject.keep = true; }
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Active().SelectMany(g => g.components).OfType<T>().Where(c => !(c is Behaviour b) || b.enabled).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, prefab;
		bool _active = true;
		public string tag = "Untagged";
		public int layer;
		public RectTransform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			// Every GameObject here gets a RectTransform, and its transform property is typed
			// RectTransform; in Unity a new GameObject gets a plain Transform.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type t in types) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return !prefab && _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (_active == value) return;
			bool before = activeInHierarchy;
			_active = value;
			Engine.ActivityChanged(this, before);
		}

		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Engine.Walk(transform, t => { if (includeInactive || t.gameObject.activeInHierarchy) found.AddRange(t.gameObject.GetComponents<T>()); });
			return found.ToArray();
		}
		public void SendMessage(string method, object value = null) { foreach (Component c in components.ToArray()) Engine.Call(c, method, value); }

		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject g in Engine.Active().Where(g => g.name == parts[0] && g.transform.parent == null || parts.Length == 1 && g.name == parts[0]))
			{
				Transform t = g.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public virtual Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (gameObject.activeInHierarchy && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
		internal bool awoken, started;
		public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Engine.coroutines.Where(c => c.routines.Contains(routine)).ToList().ForEach(c => c.done = true); }
		public void Invoke(string method, float delay) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Time.time + delay, repeat = -1 }); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 _local, _scale = Vector3.one, _euler;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public override Transform transform { get { return this; } }
		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) { t = t.children.FirstOrDefault(c => c.name == part); if (t == null) return null; }
			return t;
		}
		public void SetSiblingIndex(int index) { if (_parent == null) return; _parent.children.Remove(this); _parent.children.Insert(Math.Max(0, Math.Min(index, _parent.children.Count)), this); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public void DetachChildren() { foreach (Transform c in children.ToList()) c.SetParent(null); }
		public void SetParent(Transform newParent) { SetParent(newParent, true); }
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			bool before = gameObject.activeInHierarchy;
			if (_parent != null) _parent.children.Remove(this);
			_parent = newParent;
			if (_parent != null) _parent.children.Add(this);
			// Only position is kept when worldPositionStays is true; Unity also keeps the world
			// rotation and scale.
			if (worldPositionStays) position = world;
			Engine.ActivityChanged(gameObject, before);
		}

		public Vector3 localPosition { get { return _local; } set { _local = value; } }
		public Vector3 position
		{
			// Here the world position is the parent's position plus the local position scaled by
			// the parent's lossy scale, with no rotation; Unity also turns the local position by
			// the parent's rotation.
			get { return _parent == null ? _local : _parent.position + Vector3.Scale(_parent.lossyScale, _local); }
			set
			{
				if (_parent == null) { _local = value; return; }
				Vector3 s = _parent.lossyScale, d = value - _parent.position;
				_local = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
		public Vector3 localScale { get { return _scale; } set { _scale = value; } }
		public Vector3 lossyScale { get { return _parent == null ? _scale : Vector3.Scale(_parent.lossyScale, _scale); } }
		public Vector3 localEulerAngles { get { return _euler; } set { _euler = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360)); } }
		public Vector3 eulerAngles
		{
			// World Euler angles here are the parent's and the own angles added axis by axis,
			// modulo 360; Unity composes the two rotations as quaternions, which agrees with this
			// only in simple cases such as turns about one axis.
			get { return _parent == null ? _euler : new Vector3(Mathf.Repeat(_parent.eulerAngles.x + _euler.x, 360), Mathf.Repeat(_parent.eulerAngles.y + _euler.y, 360), Mathf.Repeat(_parent.eulerAngles.z + _euler.z, 360)); }
			set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
		}
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		public void Rotate(float x, float y, float z) { localEulerAngles = _euler + new Vector3(x, y, z); }
		public void Rotate(Vector3 euler) { Rotate(euler.x, euler.y, euler.z); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
