using UnityEngine;

/// <summary>
/// One script of type T in the current scene. Instance is the one found in the scene, else a new
/// GameObject named after T carrying it. It is not kept across scene loads: once the scene that
/// held it is unloaded the instance is destroyed, and the next scene's own one is found.
/// </summary>
public class SingletonForScripts<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
