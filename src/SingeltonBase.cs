using UnityEngine;

/// <summary>
/// One manager of type T for the whole game. Instance is the one found in the scene, else a new
/// GameObject named after T carrying it. It is kept across scene loads, and a copy that a later
/// scene brings along is destroyed at once, so the first one stays the Instance.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so a new one is looked up.
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// True on a copy brought by a later scene; it is already destroyed, so an overriding Awake
	/// must return at once when this is set.
	/// </summary>
	protected bool isDuplicate;

	protected virtual void Awake()
	{
		Claim();
	}

	// A derived class with its own Awake (GameManager has an empty one) hides the one above, so
	// the check runs again here.
	private void OnEnable()
	{
		Claim();
	}

	private void Claim()
	{
		if (instance == null)
		{
			instance = this as T;
			DontDestroyOnLoad(gameObject);
		}
		else if (instance != this)
		{
			isDuplicate = true;
			// Immediately, so that the copy never runs its Start or Update.
			DestroyImmediate(gameObject);
		}
	}
}
