// Stand-in for Unity's built-in components and assets the game uses: Camera, CanvasGroup, Sprite,
// Animator, Animation, AnimationClip, AudioSource, AudioClip, Font, ParticleSystem, Collider2D. They
// hold their values; nothing is drawn or heard. Written for this project from the game's calls; not
// Unity's code.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
		/// <summary>x and y as given, z = the camera's z + the given z.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x, p.y, transform.position.z + p.z); }
	}

	public sealed class CanvasGroup : Behaviour
	{
		[SerializeField] float m_Alpha = 1;
		/// <summary>Kept within 0..1, as Unity does.</summary>
		public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
		public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; bounds = new Bounds(Vector3.zero, new Vector3(1, 1, 0)); }
		public Bounds bounds;
		public Rect rect { get { return new Rect(0, 0, bounds.size.x * 100, bounds.size.y * 100); } }
	}


	public sealed class Animator : Behaviour
	{
		/// <summary>The state last played and the trigger last set.</summary>
		public string state = "", trigger = "";
		public float speed = 1;
		public RuntimeAnimatorController runtimeAnimatorController;
		public void Play(string stateName) { state = stateName; }
		/// <summary>
		/// This stub ignores the layer and the normalized time. Unity starts the state on that
		/// layer at that point of the clip.
		/// </summary>
		public void Play(string stateName, int layer) { Play(stateName); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
		public void SetTrigger(string name) { trigger = name; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}

	/// <summary>The legacy Animation component: the clips it holds; remembers the clip played.</summary>
	public sealed class Animation : Behaviour
	{
		public AnimationClip[] clips = new AnimationClip[0];
		public string played = "";
		public bool Play(string animation) { played = animation; return true; }
		public AnimationClip GetClip(string name) { return System.Array.Find(clips, c => c != null && c.name == name); }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying;
		/// <summary>Emission on or off (Unity's old enableEmission).</summary>
		public bool enableEmission = true;
		public EmissionModule emission { get { return new EmissionModule(this); } }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public struct EmissionModule
		{
			readonly ParticleSystem system;
			internal EmissionModule(ParticleSystem s) { system = s; }
			public bool enabled { get { return system.enableEmission; } set { system.enableEmission = value; } }
		}
	}

	public class Collider2D : Behaviour { }
	public sealed class BoxCollider2D : Collider2D { }
}
