// The engine's part for the tests: a clean world, placeholder assets, objects that a scene or a
// prefab would hold, and the log.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class host : IDisposable {
	protected StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected host() {
		Engine.Reset();
		typeof(g).TypeInitializer.Invoke(null, null);
		fox.resetrandom();
		fox.clearprefabs();
		AdMob.isReady = false;
		Console.SetOut(log);
		boot.registerassets();
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	// A scene object, under a parent when given.
	protected static GameObject obj(string name, GameObject parent = null) {
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.SetParent(parent.transform);
		return o;
	}

	protected static T add<T>(string name, GameObject parent = null) where T : Component {
		return obj(name, parent).AddComponent<T>();
	}

	// A prefab that fox.make can instantiate.
	protected static GameObject prefab(string name) {
		return Resources.Add("prefabs/" + name, new GameObject(name));
	}
}
