using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh Player and the game's statics as at load.</summary>
public abstract class Scene
{
	protected readonly Player p = new Player();

	/// <summary>The game's static fields as first loaded (a type initializer cannot be run again), arrays copied.</summary>
	static readonly Dictionary<FieldInfo, object> atLoad = typeof(cook).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => Copy(f.GetValue(null)));

	protected Scene()
	{
		foreach (KeyValuePair<FieldInfo, object> f in atLoad) f.Key.SetValue(null, Copy(f.Value));
	}

	static object Copy(object value) { return value is Array a ? a.Clone() : value; }

	protected T Get<T>(string path) { return p.Get<T>(path); }
	protected string Run(string commands) { return p.Run(commands); }
}
