using UnityEngine;

/// <summary>
/// Network wait indicator (G_Loading): blocks input while shown; the "Image" spinner shows only when
/// asked, and a time-out hides it again.
/// </summary>
public class fcUIG_Loading : fcUIGlobal
{
	float _time_out = 0f;

	public bool p_is_loading { get { return gameObject.activeSelf; } }

	public void Show(bool show, bool show_image = false, float time_out = 0f)
	{
		_time_out = show ? time_out : 0f;
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Image", show && show_image);
		gameObject.SetActive(show);
	}

	void Update()
	{
		if (_time_out <= 0f)
		{
			return;
		}
		_time_out -= Time.deltaTime;
		if (_time_out <= 0f)
		{
			Show(false);
		}
	}
}
