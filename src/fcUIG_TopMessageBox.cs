using UnityEngine;

/// <summary>
/// Message box at the top of the screen (G_TopMessageBox); a NONE box has no buttons and closes itself.
/// </summary>
public class fcUIG_TopMessageBox : fcUIG_BoxBase
{
	const float _show_time = 5f;
	float _close_time = 0f;

	public override void ShowMessage(string msg, fcE_MESSAGE_BOX_TYPE type = fcE_MESSAGE_BOX_TYPE.OK, Callback_1 call = null)
	{
		base.ShowMessage(msg, type, call);
		_close_time = type == fcE_MESSAGE_BOX_TYPE.NONE ? _show_time : 0f;
	}

	public void Clear()
	{
		_close_time = 0f;
		Close();
	}

	void Update()
	{
		if (_close_time <= 0f)
		{
			return;
		}
		_close_time -= Time.deltaTime;
		if (_close_time <= 0f)
		{
			Close();
		}
	}
}
