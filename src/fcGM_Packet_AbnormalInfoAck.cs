/*
 * Turns a list of abnormal-state entries into one fcGM_SetAbnormal message per entry, queued on
 * the game message manager. The list comes from the constructor's copy or from SetData decoding a
 * packet. Update first resolves each entry's target. For entries with a positive abnormal key it
 * also resolves the attacker and the abnormal data. Entries that cannot be resolved are dropped
 * without affecting the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcGM_Packet_AbnormalInfoAck : fcGameMessage
{
	private List<AbnormalInfoData>	_abnormal_info_list;

	//--------------------------------------------------------------------------
	public fcGM_Packet_AbnormalInfoAck() :
	base()
	{
	}
	//--------------------------------------------------------------------------
	public fcGM_Packet_AbnormalInfoAck(List<AbnormalInfoData> info_list) :
	base()
	{
		_abnormal_info_list = new List<AbnormalInfoData>();
		_abnormal_info_list.AddRange(info_list);
	}
	//--------------------------------------------------------------------------
	public override bool	p_is_battle_message
	{
		get { return true; }
	}
	//--------------------------------------------------------------------------
	// message 비동기로 처리하기 때문에 다운로드 받는 에셋들은 이미 다운로드된 상태야됨.
	//--------------------------------------------------------------------------
	public override void	SetData(byte[] pData)
	{
		fcPacket_AbnormalInfoAck pPacket = new fcPacket_AbnormalInfoAck();
		pPacket.ByteToPacket(pData);

		//----------------------------------------------------------------------
		_abnormal_info_list = new List<AbnormalInfoData>();
		// Exactly info_count entries are copied from the packet's info_list, in order, into a
		// fresh list that replaces any earlier contents.
		int count = pPacket.info_count;
		for( int i = 0; i < count; i++ ) {
			_abnormal_info_list.Add(pPacket.info_list[i]);
		}
	}
	//--------------------------------------------------------------------------
	public override bool	Update()
	{
		if( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene ) return false;

		foreach( AbnormalInfoData info in _abnormal_info_list ) {
			fcCharacter target = fcSingleton<fcBattleManager>.Instance.GetCharacter(info.target_uid);
			if( target == null ) continue;

			fcCharacter attacker = null;
			fcDataInfoAbnormal data_abnormal = null;
			// A key of zero or less still queues the message, with a null attacker and null data.
			// A positive key needs the attacker and the data to resolve, or the entry is dropped.
			if( info.abnormal_key > 0 ) {
				attacker = fcSingleton<fcBattleManager>.Instance.GetCharacter(info.attacker_uid);
				if( attacker == null ) continue;

				// When the mission applies PvP skills, the PvP abnormal table is tried first. The
				// regular abnormal table is used whenever that lookup gives null.
				if( fcSingleton<fcBattleManager>.Instance._mission_data._is_apply_pvp_skill ) {
					data_abnormal = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPAbnormal(info.abnormal_key);
				}
				if( data_abnormal == null ) {
					data_abnormal = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoAbnormal>(info.abnormal_key, fcE_DATAINFO_TYPE.Abnormal);
				}
				if( data_abnormal == null ) continue;
			}

			fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_SetAbnormal(target, attacker, info, data_abnormal));
		}

		return false;
	}
}
