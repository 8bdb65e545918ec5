// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
	string m_Name = "";
	internal bool m_Dead, m_Dying, m_Doomed;
	public virtual string name { get => m_Name; set => m_Name = value; }
	internal static bool Alive(Object o) => o is not null && !o.m_Dead;
	internal Object Copy() => (Object)MemberwiseClone();
	public static implicit operator bool(Object o) => Alive(o);
	public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
	public static bool operator !=(Object a, Object b) => !(a == b);
	public override string ToString() => name + " (" + GetType().FullName + ")";

	public static void Destroy(Object o)
	{
		if (!Alive(o) || o.m_Doomed) return;
		o.m_Doomed = true;
		Engine.doomed.Add(o);
	}
	public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null);
	public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent);
	public static void DontDestroyOnLoad(Object o)
	{
		var g = o as GameObject ?? (o as Component)?.gameObject;
		// Marks the root even when the object is a child, while Unity's DontDestroyOnLoad only
		// works for root objects and components on them.
		if (g != null) g.transform.root.gameObject.m_Keep = true;
	}
	public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
	public static T[] FindObjectsOfType<T>() where T : Object =>
		Engine.objects.Where(g => g.live).SelectMany(g => g.comps.Cast<Object>().Prepend(g)).OfType<T>().Where(o => !o.m_Dead).ToArray();
}

public sealed class GameObject : Object
{
	internal List<Component> comps = new();
	internal bool self = true, m_Asset, m_Keep, live;
	public Transform transform { get; }
	public string tag { get; set; } = "Untagged";
	public GameObject() : this("New Game Object") { }
	public GameObject(string name)
	{
		this.name = name;
		transform = new Transform { m_GameObject = this };
		comps.Add(transform);
		Engine.objects.Add(this);
		live = true;
	}
	public bool activeSelf => self;
	public bool activeInHierarchy => self && (transform.m_Parent == null || transform.m_Parent.gameObject.activeInHierarchy);
	public bool active { get => activeInHierarchy; set => SetActive(value); }
	internal bool inScene => !m_Dead && !m_Dying && !m_Asset && (transform.m_Parent == null || transform.m_Parent.gameObject.inScene);
	public void SetActive(bool v) { if (self != v) { self = v; Engine.Sync(this); } }
	public static GameObject Find(string path)
	{
		var parts = path.Trim('/').Split('/');
		foreach (var g in Engine.objects)
		{
			if (!g.live || g.name != parts[^1]) continue;
			var t = g.transform;
			int i = parts.Length - 2;
			for (; i >= 0; i--) { t = t.m_Parent; if (t == null || t.name != parts[i]) break; }
			if (i < 0 && (!path.StartsWith("/") || t.m_Parent == null)) return g;
		}
		return null;
	}
	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type t)
	{
		foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
			foreach (var rt in r.types) if (rt != null && GetComponent(rt) == null) AddComponent(rt);
		var c = Engine.Make(t, this);
		comps.Add(c);
		if (live && c is MonoBehaviour m) m.Wake();
		return c;
	}
	public Component GetComponent(Type t) => comps.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.m_Dead);
	public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
	public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
	public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false)
	{
		var l = new List<T>();
		void walk(GameObject g)
		{
			if (!includeInactive && !g.activeInHierarchy) return;
			l.AddRange(g.comps.OfType<T>());
			foreach (var t in g.transform.m_Children) walk(t.m_GameObject);
		}
		walk(this);
		return l.ToArray();
	}
	public void SendMessage(string message, object arg = null)
	{
		bool got = false;
		if (live) foreach (var m in comps.OfType<MonoBehaviour>().ToArray()) if (!m.m_Dead) got |= Engine.Send(m, message, arg);
		if (!got) Debug.LogError("SendMessage " + message + " has no receiver!");
	}
}

public class Component : Object
{
	internal GameObject m_GameObject = Engine.making;
	public GameObject gameObject => m_GameObject;
	public Transform transform => m_GameObject?.transform;
	public override string name { get => m_GameObject != null ? m_GameObject.name : base.name; set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
	public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
	public T GetComponent<T>() => m_GameObject.GetComponent<T>();
	public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
	public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
	public void SendMessage(string message, object arg = null) => m_GameObject.SendMessage(message, arg);
}

public class Behaviour : Component
{
	internal bool m_Enabled = true;
	public bool enabled
	{
		get => m_Enabled;
		set
		{
			if (m_Enabled == value) return;
			m_Enabled = value;
			if (this is MonoBehaviour m && m_GameObject != null && m_GameObject.live && !m_Dead)
			{
				if (value) m.Wake();
				else if (m.m_Sent) { m.m_Sent = false; Engine.Send(m, "OnDisable"); }
			}
		}
	}
	public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy;
}

public class MonoBehaviour : Behaviour
{
	internal bool m_Awoken, m_Started, m_Sent;
	internal bool runs => !m_Dead && m_Enabled && m_GameObject != null && m_GameObject.live;
	internal void Wake()
	{
		if (!m_Awoken) { m_Awoken = true; Engine.Send(this, "Awake"); }
		if (m_Enabled && !m_Sent && m_GameObject.live && !m_Dead) { m_Sent = true; Engine.Send(this, "OnEnable"); }
	}
	internal void Sleep()
	{
		if (m_Sent) { m_Sent = false; Engine.Send(this, "OnDisable"); }
		StopAllCoroutines();
	}
	public Coroutine StartCoroutine(IEnumerator routine)
	{
		if (routine == null) return null;
		if (m_GameObject == null || !m_GameObject.live)
		{
			Debug.LogWarning("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
			return null;
		}
		var c = new Coroutine { owner = this, root = routine };
		c.stack.Push(routine);
		Engine.routines.Add(c);
		c.Step();
		return c;
	}
	public void StopCoroutine(IEnumerator routine)
	{
		foreach (var c in Engine.routines) if (ReferenceEquals(c.owner, this) && ReferenceEquals(c.root, routine)) c.done = true;
	}
	public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
	public void StopAllCoroutines()
	{
		foreach (var c in Engine.routines) if (ReferenceEquals(c.owner, this)) c.done = true;
	}
}

public class Transform : Component, IEnumerable
{
	internal Transform m_Parent;
	internal List<Transform> m_Children = new();
	public Vector3 localPosition { get; set; }
	public Quaternion localRotation { get; set; } = Quaternion.identity;
	public Vector3 localScale { get; set; } = Vector3.one;
	public Vector3 position
	{
		// Adds only the parent's world position and ignores the parent's rotation and scale,
		// unlike Unity, which applies the parent's full transform.
		get => m_Parent == null ? localPosition : m_Parent.position + localPosition;
		set => localPosition = m_Parent == null ? value : value - m_Parent.position;
	}
	public Quaternion rotation
	{
		get => m_Parent == null ? localRotation : m_Parent.rotation * localRotation;
		set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
	}
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
	/// <summary>
	/// Multiplies scales axis by axis and ignores rotation, whereas Unity's lossyScale takes the
	/// parent's rotation into account.
	/// </summary>
	public Vector3 lossyScale => m_Parent == null ? localScale : Mul(m_Parent.lossyScale, localScale, false);
	static Vector3 Mul(Vector3 a, Vector3 b, bool div) => div ? new(b.x == 0 ? a.x : a.x / b.x, b.y == 0 ? a.y : a.y / b.y, b.z == 0 ? a.z : a.z / b.z) : new(a.x * b.x, a.y * b.y, a.z * b.z);
	public Transform parent { get => m_Parent; set => SetParent(value); }
	public Transform root => m_Parent == null ? this : m_Parent.root;
	public int childCount => m_Children.Count;
	public Transform GetChild(int index) => m_Children[index];
	public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();
	public void SetParent(Transform p) => SetParent(p, true);
	public void SetParent(Transform p, bool worldPositionStays)
	{
		if (ReferenceEquals(p, m_Parent)) return;
		for (var t = p; t != null; t = t.m_Parent) if (ReferenceEquals(t, this)) return;
		Vector3 wp = position, ws = lossyScale;
		Quaternion wr = rotation;
		Attach(p);
		if (worldPositionStays)
		{
			position = wp;
			rotation = wr;
			localScale = Mul(ws, p == null ? Vector3.one : p.lossyScale, true);
		}
		Engine.Sync(m_GameObject);
	}
	internal void Attach(Transform p)
	{
		m_Parent?.m_Children.Remove(this);
		m_Parent = p;
		p?.m_Children.Add(this);
	}
	public Transform Find(string path)
	{
		var t = this;
		foreach (var part in path.Split('/'))
		{
			t = t.m_Children.FirstOrDefault(c => c.name == part);
			if (t == null) return null;
		}
		return t;
	}
	public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
}

public class RectTransform : Transform { }
