// Stand-in for the Unity engine: UnityEngine.SceneManagement
using UnityEngine.Events;

namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single, Additive }

public struct Scene
{
	public string name { get; internal set; }
}

public static class SceneManager
{
	static string active = "", pending;
	public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
	public static Scene GetActiveScene() => new Scene { name = active };
	// as in the engine, the load completes at the start of the next frame
	public static void LoadScene(string sceneName) { pending = sceneName; }
	internal static void Load()
	{
		if (pending == null) return;
		Engine.LoadScene();
		active = pending;
		pending = null;
		sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
	}
	internal static void Clear() { active = ""; pending = null; sceneLoaded = null; }
}
