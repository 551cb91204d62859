/*
 * Restores a hero on a successful result. When the result is 0, Update sets the remaining time of
 * the hero with the matching number to 0. It then resets the select-hero scene if that UI exists.
 * A nonzero result leaves everything as it was.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using fcPacket;


public class fcGM_Packet_RestoreHeroAck : fcGameMessage
{
	private ulong _hero_no;
	private int _result;

	public fcGM_Packet_RestoreHeroAck()
	{

	}

	/// <summary>
	/// This constructor leaves _result at its default of 0, so the message is treated as a success.
	/// </summary>
	public fcGM_Packet_RestoreHeroAck(ulong hero_no)
	{
		_hero_no = hero_no;
	}

	public override void SetData( byte[] pData )
	{
		fcPacket_RestoreHeroAck Packet = new fcPacket_RestoreHeroAck();
		Packet.ByteToPacket( pData );

        _hero_no = Packet.hero_no;
		_result = Packet.result;
	}

	public override bool Update()
	{
        if (_result == 0)
        {
            foreach (fcHeroSimpleInfo info in fcPlayerInfo.Instance.p_hero_list)
            {
                if (info._no == _hero_no)
                {
                    info._remain_time = 0;
                    // Stops at the first hero whose number matches.
                    break;
                }
            }

            if (fcUIManager.Instance.p_select_hero_ui != null)
            {
                fcUIManager.Instance.p_select_hero_ui.ResetScene();
            }
        }

		return false;
	}
}
