using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The training zone's heroes by battle uid and its host. An invitation from another player
/// asks whether to join; a rejection is told to the inviter.
/// </summary>
public class fcTrainingzoneManager : fcSingleton<fcTrainingzoneManager>
{
	Dictionary<int, fcCharacter> _hero_list = new Dictionary<int, fcCharacter>();
	int _host_uid = 0;
	ulong _invite_player_no = 0;

	public Dictionary<int, fcCharacter> p_hero_list { get { return _hero_list; } }
	public int p_host_uid { get { return _host_uid; } set { _host_uid = value; } }
	public bool p_is_host { get { return _host_uid != 0 && _host_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid; } }

	// A new battle starts with no heroes (the host comes in its own message).
	public void Clear()
	{
		_hero_list.Clear();
	}

	public void EnterHero(fcCharacter hero)
	{
		_hero_list[hero.p_battle_uid] = hero;
	}

	public void DeleteHero(fcCharacter hero)
	{
		_hero_list.Remove(hero.p_battle_uid);
	}

	public void SuccessCastInvitation(char[] sender_name, ulong sender_player_no)
	{
		_invite_player_no = sender_player_no;
		string text = fcSingleton<fcGameText>.Instance.GetText("GT_TrainingZone_Invite").Replace("{Name}", fcNetManager.ConvertString(sender_name));
		fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, _OnInvitation);
	}

	void _OnInvitation(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
	{
		if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
		{
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Trainingzone.Packet_EnterTrainingzoneReq(_invite_player_no);
		}
	}

	public void SuccessCastRejection(char[] sender_name, int reason)
	{
		string text = fcSingleton<fcGameText>.Instance.GetText("GT_TrainingZone_Rejection").Replace("{Name}", fcNetManager.ConvertString(sender_name));
		fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(text, Color.white, 5.0f);
	}
}
