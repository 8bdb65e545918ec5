// The engine's part for the tests: a clean world, placeholder assets, objects that a scene or a
// prefab would hold, and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class host : IDisposable {
	protected StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;
	// g as it was before the first test, put back before each one
	static readonly Dictionary<FieldInfo, object> first = typeof(g).GetFields().ToDictionary(f => f, f => copy(f.GetValue(null)));

	static object copy(object v) {
		if (v is Array) return ((Array)v).Clone();
		if (v is IDictionary) return Activator.CreateInstance(v.GetType());
		return v is IList ? Activator.CreateInstance(v.GetType(), v) : v;
	}

	protected host() {
		Engine.Reset();
		foreach (KeyValuePair<FieldInfo, object> f in first) f.Key.SetValue(null, copy(f.Value));
		commonclass.highscore = 0;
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

	// Pictures as main registers them at boot: an atlas of these names, found through g.foxpic.
	protected static void pics(params string[] names) {
		g.allatlas["pics"] = boot.atlas("pics", names);
		foreach (string n in names) g.foxpic[n] = "pics";
	}

	// A prefab that fox.make can instantiate.
	protected static GameObject prefab(string name) {
		return Resources.Add("prefabs/" + name, new GameObject(name));
	}
}
