/*
 * Popup for one listed player: AddData fills it from a friend or a recommendation, registers it as
 * the friend screen's selected popup, and shows delete only for a friend and request only for a
 * recommendation. Any click on it acts and then Close clears that registration and destroys the
 * popup, so each popup serves a single tap.
 */
using UnityEngine;

/// <summary>
/// Action popup of one friend or recommended player (prefab "UIM_Friend_Popup"): info, whisper, and delete for a friend or request for a recommendation.
/// </summary>
public class fcUIM_Friend_Popup : MonoBehaviour
{
	const string _btn_info = "Btn_Info";
	const string _btn_whisper = "Btn_Whisper";
	const string _btn_delete = "Btn_Delete";
	const string _btn_request = "Btn_Request";
	const string _touch_collider = "TouchCollider";

	ulong _player_no = 0;
	string _name = string.Empty;
	bool _is_friend = false;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_whisper, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_delete, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_request, fcE_SOUND_TYPE.Button);
		// A tap on the touch collider matches no button below and only closes the popup.
		fcUIEventButton.EventClick(gameObject, _touch_collider, fcE_SOUND_TYPE.Button);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, "GT_Guild_InfoView", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_whisper, "GT_Chat_Tap_Whisper", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_request, "GT_Friend_FriendRequest", true);
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_info)
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetHeroInfoReq(_player_no, fcE_PLAYER_INFO_TYPE.InfoPopup);
		}
		else if (strName == _btn_whisper)
		{
			fcSingleton<fcUIManager>.Instance.p_chat.SetUserWhisper(_name);
		}
		else if (strName == _btn_delete)
		{
			// The number is copied so the confirm answer acts on this player even though the popup
			// is destroyed right after the box opens.
			ulong player_no = _player_no;
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Friend_Delete", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate (fcE_MESSAGE_BOX_CONFIRM_TYPE type)
			{
				if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
				{
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_DeleteBuddyReq(player_no);
				}
			});
		}
		else if (strName == _btn_request)
		{
			fcUIM_Friend.RequestFriend(_name);
		}
		// Every click, handled or not, ends here, so the popup never stays open after a tap.
		Close();
	}

	public void AddData(BuddyInfo data)
	{
		_SetData(data.player_no, fcNetManager.ConvertString(data.name), true);
	}

	public void AddData(RecommendBuddyInfo data)
	{
		_SetData(data.buddy_player_no, fcNetManager.ConvertString(data.name), false);
	}

	void _SetData(ulong player_no, string name, bool is_friend)
	{
		_player_no = player_no;
		_name = name;
		_is_friend = is_friend;
		// The friend screen keeps this popup as its selected one until Close sets it back to null.
		fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.p_select_popup = this;
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_delete, _is_friend);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_request, !_is_friend);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "NickName_Label", _name, false);
	}

	public void Close()
	{
		fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.p_select_popup = null;
		Destroy(gameObject);
	}
}
