using UnityEngine;

/// <summary>
/// Instance gives the one T, making a GameObject that holds it the first time (or after the
/// scene's objects were destroyed), so that the engine starts it.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return instance;
		}
	}
}
