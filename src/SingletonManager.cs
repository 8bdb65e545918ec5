using UnityEngine;

// The one T of the scene, or a new one kept across scenes.
public class SingletonManager<T> : MonoBehaviour where T : MonoBehaviour {
	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T>();
				if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}
