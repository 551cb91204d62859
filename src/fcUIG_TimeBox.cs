using UnityEngine;

/// <summary>
/// Count-down box (G_TimeBox): after p_second seconds it confirms with OK by itself; the seconds
/// left show in "Time_Label".
/// </summary>
public class fcUIG_TimeBox : fcUIG_BoxBase
{
	float _time = 0f;

	public int p_second { get; set; }

	public override void ShowMessage(string msg, fcE_MESSAGE_BOX_TYPE type = fcE_MESSAGE_BOX_TYPE.OK, Callback_1 call = null)
	{
		base.ShowMessage(msg, type, call);
		_time = p_second;
		_UpdateTime();
	}

	void _UpdateTime()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Time_Label", Mathf.CeilToInt(_time).ToString(), false);
	}

	void Update()
	{
		if (_time <= 0f)
		{
			return;
		}
		_time -= Time.deltaTime;
		_UpdateTime();
		if (_time <= 0f)
		{
			_Confirm(fcE_MESSAGE_BOX_CONFIRM_TYPE.OK);
		}
	}
}
