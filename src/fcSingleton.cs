using UnityEngine;

/// <summary>
/// Lazily created singleton: the first Instance makes a GameObject named after T, adds T and keeps it
/// across scene loads. Unity then sends it Update like any other behaviour.
/// </summary>
public class fcSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance = null;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}
}
