// Stand-in for the Unity engine: frames, messages, coroutines, destruction, cloning, triggers, resources
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
	internal static readonly List<GameObject> objects = new();
	internal static readonly List<Object> doomed = new();
	internal static readonly List<Coroutine> routines = new();
	internal static GameObject making;
	internal static double time, utime;
	static HashSet<(Collider2D, Collider2D)> touching = new();
	static readonly Dictionary<(Type, string), MethodInfo> methods = new();
	static readonly Dictionary<Type, FieldInfo[]> fields = new();
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
	/// <summary>
	/// Every frame here lasts exactly 1/60 s of unscaled time, where Unity measures the real
	/// elapsed time. Time.deltaTime is that value scaled by timeScale, so 60 frames at timeScale
	/// 0.5 advance time by 0.5 s and utime by 1 s.
	/// </summary>
	public static void Frame()
	{
		Time.unscaledDeltaTime = 1f / 60;
		time += Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
		utime += Time.unscaledDeltaTime;
		Time.frameCount++;
		Input.Tick();
		SceneManager.Load();
		Sweep(); // what the host destroyed between frames goes at the end of the frame it acted in
		for (bool more = true; more;)
		{
			more = false;
			foreach (var m in Behaviours())
				if (m.m_Awoken && !m.m_Started && m.runs) { m.m_Started = true; more = true; Send(m, "Start"); }
		}
		foreach (var m in Behaviours()) if (m.m_Started && m.runs) Send(m, "Update");
		foreach (var c in routines.ToArray()) c.Tick();
		routines.RemoveAll(c => c.done);
		foreach (var m in Behaviours()) if (m.runs) Send(m, "OnGUI");
		Sweep();
		Triggers();
	}

	static void Sweep()
	{
		while (doomed.Count > 0)
		{
			var o = doomed[0];
			doomed.RemoveAt(0);
			Kill(o);
		}
	}

	public static void Reset()
	{
		foreach (var g in objects) { g.m_Dead = true; g.live = false; foreach (var c in g.comps) c.m_Dead = true; }
		foreach (var r in Resources.reg) r.obj.m_Dead = true;
		objects.Clear(); doomed.Clear(); routines.Clear(); touching.Clear(); Resources.reg.Clear();
		making = null;
		PlayerPrefs.DeleteAll();
		Input.Clear();
		SceneManager.Clear();
		time = utime = Time.frameCount = 0;
		Time.timeScale = AudioListener.volume = 1;
		Time.deltaTime = Time.unscaledDeltaTime = 1f / 60;
		Application.installerName = "com.android.vending";
		Application.internetReachability = NetworkReachability.NotReachable;
		if (Directory.Exists(Application.data)) Directory.Delete(Application.data, true);
	}

	public static void Broadcast(string message, object arg = null)
	{
		foreach (var m in Behaviours()) if (!m.m_Dead && m.m_GameObject.live) Send(m, message, arg);
	}

	static List<MonoBehaviour> Behaviours() => objects.Where(g => g.live).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();

	internal static bool Send(MonoBehaviour m, string name, object arg = null)
	{
		var t = m.GetType();
		if (!methods.TryGetValue((t, name), out var mi))
		{
			for (var k = t; k != null && k != typeof(MonoBehaviour) && mi == null; k = k.BaseType)
				mi = k.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition);
			methods[(t, name)] = mi;
		}
		if (mi == null) return false;
		var ps = mi.GetParameters();
		object[] args = null;
		if (ps.Length == 1) args = new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
		try
		{
			var r = mi.Invoke(m, args);
			if (r is IEnumerator e) m.StartCoroutine(e);
		}
		catch (TargetInvocationException x) { Debug.LogError(x.InnerException); }
		return true;
	}

	internal static void Sync(GameObject g)
	{
		bool now = g.inScene && g.activeInHierarchy;
		if (now != g.live)
		{
			g.live = now;
			foreach (var c in g.comps.ToArray())
			{
				if (g.live != now) break;
				if (c is MonoBehaviour m && !m.m_Dead) { if (now) m.Wake(); else m.Sleep(); }
			}
		}
		foreach (var t in g.transform.m_Children.ToArray()) Sync(t.m_GameObject);
	}

	static void Collect(GameObject g, List<GameObject> l)
	{
		l.Add(g);
		foreach (var t in g.transform.m_Children) Collect(t.m_GameObject, l);
	}

	/// <summary>
	/// A Transform is skipped silently here, where Unity refuses to destroy it and logs an error.
	/// Destroying a GameObject takes its whole child tree down at once.
	/// </summary>
	internal static void Kill(Object o)
	{
		if (o.m_Dead || o.m_Dying || o is Transform) return;
		o.m_Dying = true;
		if (o is GameObject g)
		{
			var all = new List<GameObject>();
			Collect(g, all);
			var ms = all.SelectMany(x => { x.m_Dying = true; x.live = false; return x.comps.OfType<MonoBehaviour>(); }).ToArray();
			foreach (var m in ms) m.Sleep();
			foreach (var m in ms) if (m.m_Awoken && !m.m_Dead) Send(m, "OnDestroy");
			g.transform.Attach(null);
			foreach (var x in all) { x.m_Dead = true; foreach (var c in x.comps) c.m_Dead = true; }
			objects.RemoveAll(x => x.m_Dead);
		}
		else if (o is Component c)
		{
			if (c is MonoBehaviour m)
			{
				m.Sleep();
				if (m.m_Awoken) Send(m, "OnDestroy");
			}
			c.m_GameObject.comps.Remove(c);
		}
		o.m_Dead = true;
	}

	internal static void LoadScene()
	{
		foreach (var g in objects.ToArray())
			if (!g.m_Dead && g.transform.m_Parent == null && g.inScene && !g.m_Keep) Kill(g);
	}

	internal static Object Clone(Object o, Transform parent)
	{
		if (o is null) throw new ArgumentException("The Object you want to instantiate is null.");
		var map = new Dictionary<object, object>();
		var src = o as GameObject ?? (o as Component)?.gameObject;
		if (src == null)
		{
			var n = o.Copy();
			n.m_Dead = n.m_Dying = n.m_Doomed = false;
			n.name = o.name + "(Clone)";
			return n;
		}
		var pairs = new List<(Component, Component)>();
		var root = Build(src, parent, map, pairs);
		root.name = src.name + "(Clone)";
		foreach (var (a, b) in pairs) CopyFields(a, b, map, 0);
		Sync(root);
		return (Object)map[o];
	}

	static GameObject Build(GameObject s, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
	{
		var n = new GameObject(s.name) { tag = s.tag, self = s.self, live = false };
		map[s] = n;
		map[s.transform] = n.transform;
		n.transform.Attach(parent);
		n.transform.localPosition = s.transform.localPosition;
		n.transform.localRotation = s.transform.localRotation;
		n.transform.localScale = s.transform.localScale;
		foreach (var c in s.comps.ToArray())
		{
			if (c is Transform || c.m_Dead) continue;
			var k = Make(c.GetType(), n);
			if (c is Behaviour b) ((Behaviour)k).m_Enabled = b.m_Enabled;
			n.comps.Add(k);
			map[c] = k;
			pairs.Add((c, k));
		}
		foreach (var ch in s.transform.m_Children.ToArray()) Build(ch.m_GameObject, n.transform, map, pairs);
		return n;
	}

	internal static Component Make(Type t, GameObject g)
	{
		var keep = making;
		making = g;
		try { var c = (Component)Activator.CreateInstance(t, true); c.m_GameObject = g; return c; }
		finally { making = keep; }
	}

	static FieldInfo[] Fields(Type t)
	{
		if (fields.TryGetValue(t, out var r)) return r;
		var l = new List<FieldInfo>();
		for (var k = t; k != null && k != typeof(object) && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
			l.AddRange(k.GetFields(All).Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType, 0)));
		return fields[t] = l.ToArray();
	}

	static bool Serializable(Type t, int d) =>
		t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) ||
		(t.IsArray ? d == 0 && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), 1) :
		t.IsGenericType ? d == 0 && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0], 1) :
		t.IsValueType || (t.Assembly == typeof(Engine).Assembly && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)));

	static void CopyFields(object a, object b, Dictionary<object, object> map, int d)
	{
		foreach (var f in Fields(a.GetType())) f.SetValue(b, CloneValue(f.GetValue(a), map, d));
	}

	static object CloneValue(object v, Dictionary<object, object> map, int d)
	{
		switch (v)
		{
			case null: return null;
			case Object o: return map.TryGetValue(o, out var m) ? m : o;
			case string: return v;
			case Array a:
				var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CloneValue(a.GetValue(i), map, d), i);
				return r;
			case IList l:
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) n.Add(CloneValue(x, map, d));
				return n;
		}
		if (v.GetType().IsValueType || d > 7) return v;
		var c = RuntimeHelpers.GetUninitializedObject(v.GetType());
		CopyFields(v, c, map, d + 1);
		return c;
	}

	internal static IEnumerable<Collider2D> Colliders() =>
		objects.Where(g => g.live).SelectMany(g => g.comps.OfType<Collider2D>()).Where(c => c.m_Enabled && !c.m_Dead).ToList();

	/// <summary>
	/// Only OnTriggerEnter2D is sent, once, when two enabled colliders on different live objects
	/// start overlapping and at least one has a Rigidbody2D. Unity's OnTriggerStay2D and
	/// OnTriggerExit2D never come, and overlap is judged on bounding boxes alone, ignoring collider
	/// shapes and layers.
	/// </summary>
	static void Triggers()
	{
		var cs = Colliders().ToArray();
		var bs = cs.Select(c => c.bounds).ToArray();
		var body = cs.Select(c => c.GetComponent<Rigidbody2D>() != null).ToArray();
		var now = new HashSet<(Collider2D, Collider2D)>();
		var begun = new List<(Collider2D, Collider2D)>();
		for (int i = 0; i < cs.Length; i++)
			for (int j = i + 1; j < cs.Length; j++)
			{
				if (ReferenceEquals(cs[i].m_GameObject, cs[j].m_GameObject) || !Overlap(bs[i], bs[j])) continue;
				if (!body[i] && !body[j]) continue;
				now.Add((cs[i], cs[j]));
				if (!touching.Contains((cs[i], cs[j])) && !touching.Contains((cs[j], cs[i]))) begun.Add((cs[i], cs[j]));
			}
		touching = now;
		foreach (var (a, b) in begun) { Hit(a, b); Hit(b, a); }
	}

	static bool Overlap(Bounds a, Bounds b) => a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;

	static void Hit(Collider2D self, Collider2D other)
	{
		if (self.m_Dead || !self.m_GameObject.live) return;
		foreach (var m in self.m_GameObject.comps.OfType<MonoBehaviour>().ToArray()) if (!m.m_Dead) Send(m, "OnTriggerEnter2D", other);
	}
}

public class YieldInstruction { }

public sealed class WaitForSeconds : YieldInstruction
{
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public sealed class Coroutine : YieldInstruction
{
	internal MonoBehaviour owner;
	internal IEnumerator root;
	internal Stack<IEnumerator> stack = new();
	internal double until = -1;
	internal Coroutine wait;
	internal int frame;
	internal bool done;

	internal void Step()
	{
		frame = Time.frameCount;
		until = -1;
		wait = null;
		while (!done)
		{
			var e = stack.Peek();
			bool more;
			try { more = e.MoveNext(); }
			catch (Exception x) { Debug.LogError(x); done = true; break; }
			if (done) break;
			if (!more) { stack.Pop(); done = stack.Count == 0; continue; }
			var y = e.Current;
			if (y is IEnumerator n) { stack.Push(n); continue; }
			if (y is WaitForSeconds w) until = Engine.time + w.seconds;
			else if (y is Coroutine c) wait = c;
			return;
		}
	}

	internal void Tick()
	{
		if (done) return;
		if (owner.m_Dead || !owner.m_GameObject.live) { done = true; return; }
		if (frame == Time.frameCount || (until >= 0 && Engine.time + 1e-6 < until) || (wait != null && !wait.done)) return;
		Step();
	}
}

public static class Resources
{
	internal static readonly List<(string path, Object obj)> reg = new List<(string, Object)>();
	static readonly string[] exts = { ".xml", ".txt", ".csv", ".html", ".json" };

	public static T Add<T>(string path, T obj) where T : Object
	{
		reg.Add((path, obj));
		var g = obj as GameObject ?? (obj as Component)?.gameObject;
		if (g != null) { g.m_Asset = true; Engine.Sync(g); }
		return obj;
	}
	public static Object Load(string path) => Load(path, typeof(Object));
	public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
	/// <summary>
	/// Objects registered with Add, which Unity lacks, are searched first, newest first for each
	/// path. For a TextAsset request the stub then reads a file from a Resources folder beside the
	/// program, trying the five extensions in order.
	/// </summary>
	public static Object Load(string path, Type type)
	{
		for (int i = reg.Count - 1; i >= 0; i--)
			if (reg[i].path == path) { var o = Pick(reg[i].obj, type); if (o != null) return o; }
		if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
		foreach (var x in exts)
		{
			var f = Path.Combine(AppContext.BaseDirectory, "Resources", path + x);
			if (File.Exists(f)) return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
		}
		return null;
	}
	public static Object[] LoadAll(string path, Type type) =>
		reg.Where(r => r.path == path || r.path.StartsWith(path + "/")).Select(r => Pick(r.obj, type)).Where(o => o != null).ToArray();
	static Object Pick(Object o, Type t) =>
		o == null ? null : t.IsInstanceOfType(o) ? o : o is GameObject g && typeof(Component).IsAssignableFrom(t) ? g.GetComponent(t) : null;
}

public class TextAsset : Object
{
	public TextAsset() { }
	public TextAsset(string text) { this.text = text; }
	public string text { get; set; } = "";
}
