// Stand-in for iTween, a Unity tweening plug-in that no registry serves: Hash, ScaleTo, MoveTo, FadeTo,
// ValueTo, Count and Stop, each tween running linearly on the engine's frame clock (looptype "loop"
// starts it again). Written for this project from the game's calls; not iTween's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
	class Tween { public GameObject target; public float start, time; public Action<float> apply; public Hashtable args; public bool stopped; }
	static readonly List<Tween> running = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	static float Get(Hashtable h, string key, float fallback) { return h.Contains(key) ? Convert.ToSingle(h[key]) : fallback; }

	/// <summary>Scales to x, y, z (or "scale") over "time", or at "speed" units a second, after "delay".</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.localScale;
		Vector3 to = args["scale"] is Vector3 s ? s : new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
		float time = args.Contains("speed") ? Vector3.Distance(from, to) / Get(args, "speed", 1) : Get(args, "time", 1);
		Start(target, args, time, () => from = target.transform.localScale, t => target.transform.localScale = Vector3.Lerp(from, to, t));
	}
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }

	/// <summary>Moves to "position" over "time".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.position, to = (Vector3)args["position"];
		Start(target, args, Get(args, "time", 1), () => from = target.transform.position, t => target.transform.position = Vector3.Lerp(from, to, t));
	}

	/// <summary>Fades the alpha of the object's graphic (its Image or Text colour) to "alpha" over "time".</summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		UnityEngine.UI.Graphic g = target.GetComponent<UnityEngine.UI.Graphic>();
		if (g == null) return;
		float from = g.color.a, to = Get(args, "alpha", 0);
		Start(target, args, Get(args, "time", 1), () => from = g.color.a, t => { Color c = g.color; c.a = Mathf.Lerp(from, to, t); g.color = c; });
	}

	/// <summary>Runs a value from "from" to "to" over "time", sending it to "onupdate" each frame.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		float from = Get(args, "from", 0), to = Get(args, "to", 1);
		Start(target, args, Get(args, "time", 1), () => { }, t => Callback(target, args, "onupdate", Mathf.Lerp(from, to, t)));
	}

	static void Start(GameObject target, Hashtable args, float time, Action begin, Action<float> apply)
	{
		Tween tween = new Tween { target = target, start = Time.time + Get(args, "delay", 0), time = time, apply = apply, args = args };
		bool begun = false;
		running.Add(tween);
		Engine.tickers.Add(() =>
		{
			if (tween.stopped || target == null) { running.Remove(tween); return false; }
			if (Time.time + 1e-4f < tween.start) return true;
			if (!begun) { begun = true; begin(); }
			float t = tween.time <= 0 ? 1 : Mathf.Clamp01((Time.time - tween.start) / tween.time);
			apply(t);
			if (t < 1) return true;
			if ((tween.args["looptype"] as string) == "loop") { tween.start = Time.time; return true; }
			running.Remove(tween);
			Complete(tween);
			return false;
		});
	}

	static void Complete(Tween tween) { Callback(tween.target, tween.args, "oncomplete", tween.args["oncompleteparams"]); }

	/// <summary>Sends the message named by args[name] to args[name + "target"], else to the tweened object.</summary>
	static void Callback(GameObject target, Hashtable args, string name, object arg)
	{
		if (!(args[name] is string method)) return;
		object owner = args[name + "target"] ?? target;
		if (owner is GameObject g) g.SendMessage(method, arg); else Engine.Call(owner, method, arg);
	}

	public static int Count(GameObject target) { return running.Count(t => t.target == target && !t.stopped); }
	public static void Stop(GameObject target) { foreach (Tween t in running.Where(t => t.target == target)) t.stopped = true; }
	public static void Stop() { foreach (Tween t in running) t.stopped = true; }
	internal static void Reset() { running.Clear(); }
}
