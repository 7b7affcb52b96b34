using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh Player and the game's statics as at load.</summary>
public abstract class Scene
{
	protected readonly Player p = new Player();

	protected Scene()
	{
		foreach (Type t in typeof(cook).Assembly.GetTypes().Where(t => t.TypeInitializer != null && !t.IsGenericTypeDefinition))
			t.TypeInitializer.Invoke(null, null);
	}

	protected T Get<T>(string path) { return p.Get<T>(path); }
	protected string Run(string commands) { return p.Run(commands); }
}
