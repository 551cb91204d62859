/*
 * Sets the leader hero on a successful result. When the result is 0, Update writes the leader
 * number and key into the player's base info. It then tells the select-hero list, if that UI
 * exists, to show the new leader. A nonzero result changes nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_SetLeaderHeroAck : fcGameMessage
{
	private ulong _leader_no;
	private int _leader_key;
	private int _result;

	public fcGM_Packet_SetLeaderHeroAck()
	{

	}

	/// <summary>
	/// The key comes first and the number second. _result keeps its default of 0, so a message
	/// built here counts as a success.
	/// </summary>
	public fcGM_Packet_SetLeaderHeroAck(int leader_key, ulong leader_no)
	{
		_leader_no = leader_no;
		_leader_key = leader_key;
	}

	public override void SetData( byte[] pData )
	{
		fcPacket_SetLeaderHeroAck Packet = new fcPacket_SetLeaderHeroAck();
		Packet.ByteToPacket( pData );

        _leader_no = Packet.leader_hero_no;
        _leader_key = Packet.leader_hero_key;
		_result = Packet.result;
	}

	public override bool Update()
	{
        if (_result == 0)
        {
            fcPlayerInfo.Instance.p_base_info.m_leader_hero_no = _leader_no;
            fcPlayerInfo.Instance.p_base_info.m_leader_hero_key = _leader_key;

            if (fcUIManager.Instance.p_select_hero_ui != null)
            {
                fcUIManager.Instance.p_select_hero_ui.p_sv_hero_list.SelectLeaderHero();
            }
        }

		return false;
	}
}
