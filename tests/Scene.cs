using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh Player and the game's statics as at load.</summary>
public abstract class Scene
{
	/// <summary>
	/// A new Player for each test, so no scene objects carry over.
	/// </summary>
	protected readonly Player p = new Player();

	/// <summary>
	/// unsafe is needed for the function pointer call below.
	/// </summary>
	protected unsafe Scene()
	{
		// Game statics outlive a test within the process, so every static of the assembly is reset
		// before each test.
		foreach (Type t in typeof(cook).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
		{
			// fields with no initializer back to their default; MethodBase.Invoke no longer re-runs a type initializer, so call its code
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// The initializer is called through its function pointer so that field initializers
			// run again.
			if (t.TypeInitializer != null)
				((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}

	protected T Get<T>(string path) { return p.Get<T>(path); }
	protected string Run(string commands) { return p.Run(commands); }
}
