using UnityEngine;

/// <summary>
/// NPC talk line (G_TalkBox): text in "Talk_Label"; a tap on "BG" hides it and calls back, unless
/// DisableCollisionBG was called for this line.
/// </summary>
public class fcUIG_TalkBox : fcUIGlobal
{
	const string _btn_bg = "BG";
	Callback _call = null;
	bool _is_init = false;

	public bool p_is_show { get { return gameObject.activeSelf; } }

	public void SetData(string text, Callback call = null, bool is_key = true, bool is_right = false, int offset = 0)
	{
		if (!_is_init)
		{
			_is_init = true;
			fcUIEventButton.EventClick(gameObject, _btn_bg);
		}
		_call = call;
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Talk_Label", text, is_key);
		_SetBGCollider(true);
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		_call = null;
		gameObject.SetActive(false);
	}

	public void DisableCollisionBG()
	{
		_SetBGCollider(false);
	}

	void _SetBGCollider(bool enable)
	{
		GameObject bg = fcGameObject.FindChild(gameObject, _btn_bg);
		Collider col = bg.GetComponent<Collider>();
		if (col != null)
		{
			col.enabled = enable;
		}
	}

	void Event_Click(string name)
	{
		Callback call = _call;
		Hide();
		if (call != null)
		{
			call();
		}
	}
}
