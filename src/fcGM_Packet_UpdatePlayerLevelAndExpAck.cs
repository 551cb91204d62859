/*
 * Stores the player's new level and experience in the base info. Before that, in the main scene
 * with a stage UI that has a skip part, Update sets that part's wait flag for the experience
 * reply.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_UpdatePlayerLevelAndExpAck : fcGameMessage
{
	int _level;
	uint _exp;

	public fcGM_Packet_UpdatePlayerLevelAndExpAck()
	{

	}

	public fcGM_Packet_UpdatePlayerLevelAndExpAck(int level, uint exp)
	{
		_level = level;
		_exp = exp;
	}

	public override void SetData(byte[] pData)
	{
		fcPacket_UpdatePlayerLevelAndExpAck Packet = new fcPacket_UpdatePlayerLevelAndExpAck();
		Packet.ByteToPacket(pData);
		
		_level = Packet.level;
		_exp = Packet.exp;
	}
	public override bool Update()
	{
        // Each link in the chain is checked, so a missing stage UI or skip part only skips the
        // flag and the level and experience are still stored.
        if (fcGameManager.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene &&
            fcUIManager.Instance.p_stage_ui != null &&
            fcUIManager.Instance.p_stage_ui.p_skip != null )
        {
            fcUIManager.Instance.p_stage_ui.p_skip.p_wait_exp_ack = true;
        }

		fcPlayerInfo.Instance.p_base_info.p_level = _level;
        fcPlayerInfo.Instance.p_base_info.m_exp = _exp;

		return false;
	}
}
