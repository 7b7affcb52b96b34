// Stand-in for Unity's static services: Time, Input, KeyCode, Debug, Application, SceneManager,
// PlayerPrefs (in memory), Random, Resources (blank prefabs) and the script attributes.
// Written for this project from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Always 0.02 in this stub, one simulated frame, where Unity's value changes from frame to
		/// frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Mouse0, Mouse1
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>The host presses a key: down for the coming frame.</summary>
		public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
		/// <summary>The host releases a key: up for the coming frame.</summary>
		public static void Release(KeyCode key) { held.Remove(key); up.Add(key); }
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); EndFrame(); mousePosition = Vector3.zero; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log("log: " + message); }
	}


	public static class Application
	{
		public static string loadedLevelName { get { return Engine.activeScene; } }
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void Quit() { Engine.Log("quit"); Engine.quit = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		/// <summary>A copy of the store: writing to it changes nothing.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return new Dictionary<string, object>(prefs); } }
		public static int GetInt(string key, int fallback = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : fallback; }
		public static string GetString(string key, string fallback = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : fallback; }
		public static void SetInt(string key, int value) { Store(key, value); }
		public static void SetString(string key, string value) { Store(key, value); }
		/// <summary>GAME_UNLOCK is the bought game: under a Player command, whatever its path, it is not written.</summary>
		static void Store(string key, object value)
		{
			// Unity's PlayerPrefs has no such check: this stub refuses the GAME_UNLOCK key when
			// the Player is on the call stack.
			if (key == "GAME_UNLOCK" && Engine.FromHost()) throw new InvalidOperationException("GAME_UNLOCK is the bought game: only a test sets it");
			prefs[key] = value;
		}
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>
		/// Does nothing here, since the store lives only in memory, while Unity writes the
		/// preferences to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Random
	{
		static System.Random source = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
		public static float value { get { return (float)source.NextDouble(); } }
	}

	public static class Resources
	{
		/// <summary>A blank prefab holding the component asked for, named after the path; kept out of the scene.</summary>
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			// Any path gives a new asset, never null: a Sprite named by the path, or a blank
			// prefab holding the asked component. Unity returns null when no resource exists at
			// the path.
			if (type == typeof(Sprite)) return new Sprite(path);
			GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { prefab = true };
			Component c = type == typeof(GameObject) ? null : prefab.AddComponent(type);
			if (c != null && Engine.PrefabBuilder != null) Engine.PrefabBuilder(c);
			Engine.Walk(prefab.transform, t => Engine.objects.Remove(t.gameObject));
			return type == typeof(GameObject) ? (Object)prefab : c;
		}
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type a) { m_Type0 = a; }
		public RequireComponent(Type a, Type b) { m_Type0 = a; m_Type1 = b; }
		public RequireComponent(Type a, Type b, Type c) { m_Type0 = a; m_Type1 = b; m_Type2 = c; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
		public static void LoadScene(string name) { Engine.pendingScene = name; }
	}
}
