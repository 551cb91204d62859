using UnityEngine;

/// <summary>
/// Whisper tab: its lines and the name of the player whispers go to.
/// </summary>
public class fcUIG_Chat_Whisper : fcUIG_Chat_types
{
	UIInput _name_input = null;

	void Awake()
	{
		GameObject parent_go = base.gameObject.transform.parent.gameObject;

		fcGameObject.FindComponent<UIScrollView>(parent_go, "ChatView_Whisper", ref _view);

		fcGameObject.FindComponent<UITable>(_view.gameObject, "Table", ref _table);

		_go_chat_ui = fcGameObject.FindChild(parent_go, "ChatUI_Whisper");

		fcGameObject.FindComponent<UIInput>(_go_chat_ui, "InputWhisperName", ref _name_input);
		_name_input.defaultText = string.Empty;

		InitView();
	}

	protected override string SetMsg(string msg)
	{
		return msg;
	}

	/// <summary>
	/// Name typed or set as the whisper target; empty when none.
	/// </summary>
	public string CheckName()
	{
		return _name_input.value.Trim();
	}

	/// <summary>
	/// Sets the whisper target; an empty name or the player's own name (the echo of a sent whisper) leaves it as it is.
	/// </summary>
	public void SetUserName(string name)
	{
		if (string.IsNullOrEmpty(name) || name == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name)
		{
			return;
		}
		_name_input.value = name;
	}
}
