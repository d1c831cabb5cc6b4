using UnityEngine;

public static class Singleton<T> where T : MonoBehaviour, new () {
	static T instance;

	// The game's one T, made on a new GameObject the first time it is asked for.
	public static T Instance {
		get {
			if (instance == null) {
				instance = new GameObject (typeof (T).Name).AddComponent<T> ();
			}
			return instance;
		}
	}
}
