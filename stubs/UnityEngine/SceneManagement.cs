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
	static string active = "";
	public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
	public static Scene GetActiveScene() => new Scene { name = active };
	public static void LoadScene(string sceneName)
	{
		Engine.LoadScene();
		active = sceneName;
		sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
	}
	internal static void Clear() { active = ""; sceneLoaded = null; }
}
