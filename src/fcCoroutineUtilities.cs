using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutine helpers: a delayed call run on a hidden host object, and a wait in real time.
/// </summary>
public class fcCoroutineUtilities : MonoBehaviour
{
	static fcCoroutineUtilities _host = null;

	/// <summary>
	/// Calls call after time seconds.
	/// </summary>
	public static void SetCoroutine(float time, Callback call)
	{
		if (_host == null)
		{
			GameObject go = new GameObject("fcCoroutineUtilities");
			DontDestroyOnLoad(go);
			_host = go.AddComponent<fcCoroutineUtilities>();
		}
		_host.StartCoroutine(_Delay(time, call));
	}

	static IEnumerator _Delay(float time, Callback call)
	{
		yield return new WaitForSeconds(time);
		call();
	}

	/// <summary>
	/// Waits time seconds of real time, whatever the time scale.
	/// </summary>
	public static IEnumerator WaitForRealTime(float time)
	{
		float end = Time.realtimeSinceStartup + time;
		while (Time.realtimeSinceStartup < end)
		{
			yield return null;
		}
	}
}
