/*
 * Shows a name with one action button. Show wires the clicks once and sets the name, the button
 * title and whether the button shows. A click on either the button or the background hides the
 * popup; only the button then runs the entry's action.
 */
using UnityEngine;

/// <summary>
/// Small action popup for a player or guild name (G_PopupList): "Name_Label" and one button
/// "Btn_Info" with the entry's title; "BG" closes it.
/// </summary>
public class fcUIG_PopupList : fcUIGlobal
{
	const string _btn_info = "Btn_Info";
	const string _btn_bg = "BG";
	fcPopupListInfo _info = null;
	/// <summary>
	/// Ensures the click handlers are added only once, on the first Show.
	/// </summary>
	bool _is_init = false;

	public void Show(string name, fcPopupListInfo info)
	{
		if (!_is_init)
		{
			_is_init = true;
			fcUIEventButton.EventClick(gameObject, _btn_info);
			fcUIEventButton.EventClick(gameObject, _btn_bg);
		}
		_info = info;
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", name, false);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, info._title, false);
		// The button shows only if there is something to do: a callback, or the GuildInfo type,
		// which needs none.
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_info, info._call != null || info._type == fcE_PopupType.GuildInfo);
		gameObject.SetActive(true);
	}

	void Event_Click(string name)
	{
		// The popup hides before the action runs, whichever target was clicked.
		gameObject.SetActive(false);
		if (name != _btn_info)
		{
			return;
		}
		// GuildInfo takes precedence: it sends the guild info request with the entry's number and
		// never calls _call.
		if (_info._type == fcE_PopupType.GuildInfo)
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GetGuildInfoReq(_info._no);
		}
		else if (_info._call != null)
		{
			_info._call();
		}
	}

	public override bool OnBack()
	{
		if (!gameObject.activeSelf)
		{
			return false;
		}
		gameObject.SetActive(false);
		return true;
	}
}
