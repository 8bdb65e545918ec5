// Stand-in for the Unity engine: time, screen, application, input, log, prefs, JSON, audio, camera, renderers, physics, GUI, attributes
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine;

public static class Time
{
	public static float deltaTime { get; internal set; } = 1f / 60;
	public static float unscaledDeltaTime { get; internal set; } = 1f / 60;
	public static float timeScale { get; set; } = 1;
	public static float time => (float)Engine.time;
	public static float unscaledTime => (float)Engine.utime;
	public static int frameCount { get; internal set; }
}

public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

public static class Screen
{
	public static int width { get; set; } = 1080;
	public static int height { get; set; } = 1920;
	public static float dpi { get; set; } = 400;
	public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
}

public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, WebGLPlayer }
public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

public static class Application
{
	public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
	internal static readonly string data = Path.Combine(Path.GetTempPath(), "game-data-" + Environment.ProcessId);
	/// <summary>
	/// Returns a folder in the system temp directory named after the current process, so nothing
	/// carries over between runs, unlike Unity's fixed per-app folder.
	/// </summary>
	public static string persistentDataPath => Directory.CreateDirectory(data).FullName;
	public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
	public static string installerName { get; set; } = "com.android.vending";
	public static int targetFrameRate { get; set; } = -1;
	/// <summary>
	/// This stub only logs the address, while Unity opens it.
	/// </summary>
	public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
}

public class QualitySettings : Object
{
	public static int vSyncCount { get; set; } = 1;
}

public static class Input
{
	public static bool multiTouchEnabled { get; set; } = true;
	public static bool pressed;
	static bool was, down;
	internal static void Tick() { down = pressed && !was; was = pressed; }
	internal static void Clear() { pressed = was = down = false; }
	public static bool GetMouseButton(int button) => button == 0 && pressed;
	public static bool GetMouseButtonDown(int button) => button == 0 && down;
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
	public static void LogFormat(string format, params object[] args) => Console.WriteLine(string.Format(format, args));
	/// <summary>
	/// Warnings and errors print exactly as Log does, with no severity attached, unlike Unity's
	/// console.
	/// </summary>
	public static void LogWarning(object message) => Console.WriteLine(message);
	public static void LogError(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs
{
	/// <summary>
	/// Values are kept in memory only and Save does nothing, so they vanish when the process ends,
	/// whereas Unity writes them to disk.
	/// </summary>
	static readonly Dictionary<string, object> prefs = new();
	public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
	public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
	public static void SetInt(string key, int value) => prefs[key] = value;
	public static void SetString(string key, string value) => prefs[key] = value ?? "";
	public static bool HasKey(string key) => prefs.ContainsKey(key);
	public static void DeleteAll() => prefs.Clear();
	public static void Save() { }
}

public static class JsonUtility
{
	/// <summary>
	/// Serializes public fields and drops properties; private [SerializeField] fields are left out,
	/// unlike Unity's JsonUtility, which includes them.
	/// </summary>
	static readonly JsonSerializerOptions options = new JsonSerializerOptions
	{
		IncludeFields = true,
		TypeInfoResolver = new DefaultJsonTypeInfoResolver
		{
			Modifiers = { ti => { for (int i = ti.Properties.Count - 1; i >= 0; i--) if (ti.Properties[i].AttributeProvider is PropertyInfo) ti.Properties.RemoveAt(i); } }
		}
	};
	public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
	public static T FromJson<T>(string json)
	{
		try { return JsonSerializer.Deserialize<T>(json, options); }
		catch (Exception e) when (e is JsonException || e is NotSupportedException || e is ArgumentNullException) { throw new ArgumentException(e.Message, e); }
	}
}

public class AudioClip : Object
{
	public float length { get; set; }
}

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public bool loop, mute;
	public float volume = 1;
	public bool isPlaying { get; private set; }
	/// <summary>
	/// isPlaying stays true until Stop, even for a non-looping clip, while Unity clears it when the
	/// clip finishes.
	/// </summary>
	public void Play() => isPlaying = clip != null;
	public void Stop() => isPlaying = false;
	public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
}

public class AudioListener : Behaviour
{
	public static float volume { get; set; } = 1;
}

public class Camera : Behaviour
{
	/// <summary>
	/// Picks the first enabled camera whatever its tag, while Unity picks the first enabled camera
	/// tagged MainCamera.
	/// </summary>
	public static Camera main => Engine.objects.Where(g => g.live).SelectMany(g => g.comps.OfType<Camera>()).FirstOrDefault(c => c.m_Enabled && !c.m_Dead);
}

public class Canvas : Behaviour { }

public class Material : Object { }

public class Font : Object
{
	public Material material { get; set; }
}

public class Renderer : Component
{
	public bool enabled = true;
	public string sortingLayerName = "Default";
	public int sortingOrder;
	public Material sharedMaterial;
	public Material material { get => sharedMaterial; set => sharedMaterial = value; }
}

public class TrailRenderer : Renderer
{
	public void Clear() { }
}

public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

[RequireComponent(typeof(Renderer))]
public class TextMesh : Component
{
	public string text = "";
	public Font font;
	public TextAnchor anchor;
	public int fontSize;
	public Color color = Color.white;
}

public class GUIStyleState
{
	public Color textColor = Color.black;
}

public class GUIStyle
{
	public TextAnchor alignment;
	public int fontSize;
	public FontStyle fontStyle;
	public GUIStyleState normal = new();
}

public class GUI
{
	// the screen: keeps the last label drawn
	public static string shown;
	public static void Label(Rect position, string text, GUIStyle style) { shown = text; }
}

public class Collider2D : Behaviour
{
	public Vector2 offset;
	public Vector2 size = Vector2.one;
	public Bounds bounds
	{
		get
		{
			var s = transform.lossyScale;
			return new Bounds(transform.position + (Vector3)offset, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
		}
	}
}

public class BoxCollider2D : Collider2D { }

// a trigger message needs a body on one of the two objects
public class Rigidbody2D : Component { }

public struct RaycastHit2D
{
	public Collider2D collider;
	public Vector2 point;
	public float distance;
	public static implicit operator bool(RaycastHit2D h) => h.collider != null;
}

public static class Physics2D
{
	public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity)
	{
		var d = direction.normalized;
		var hits = new List<RaycastHit2D>();
		foreach (var c in Engine.Colliders())
		{
			var b = c.bounds;
			float t0 = 0, t1 = distance;
			if (Slab(origin.x, d.x, b.min.x, b.max.x, ref t0, ref t1) && Slab(origin.y, d.y, b.min.y, b.max.y, ref t0, ref t1))
				hits.Add(new RaycastHit2D { collider = c, distance = t0, point = origin + d * t0 });
		}
		return hits.OrderBy(h => h.distance).ToArray();
	}
	static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
	{
		if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
		float a = (min - o) / d, b = (max - o) / d;
		if (a > b) (a, b) = (b, a);
		t0 = Math.Max(t0, a);
		t1 = Math.Min(t1, b);
		return t0 <= t1;
	}
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute
{
	internal Type[] types;
	public RequireComponent(Type type) { types = new[] { type }; }
	public RequireComponent(Type type, Type type2) { types = new[] { type, type2 }; }
}

[AttributeUsage(AttributeTargets.Field)]
public class HideInInspector : Attribute { }

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute { }
