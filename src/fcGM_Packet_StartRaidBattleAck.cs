/*
 * Handles the reply to a raid battle start request within SetData. A result of 0 shows nothing,
 * and any other result shows the GT_Raid_System_Message_9 text in an OK message box. Update does
 * nothing.
 */
using UnityEngine;

public class fcGM_Packet_StartRaidBattleAck : fcGameMessage
{
    //////////////////////////////////////////////////////////////////////////
    //  Constructor
    //////////////////////////////////////////////////////////////////////////

    public fcGM_Packet_StartRaidBattleAck()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    //  Public Override Functions
    //////////////////////////////////////////////////////////////////////////

    public override void SetData(byte[] pData)
    {
        fcPacket_StartRaidBattleAck packet = new fcPacket_StartRaidBattleAck();
        packet.ByteToPacket(pData);

        // 배틀 생성 실패
        if (packet.result == 0)
        {

        }
        // 배틀 생성 못하는 모드
        else
        {
            // Reached for every nonzero result code.
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_9", true), fcE_MESSAGE_BOX_TYPE.OK);
        }
    }

    public override bool Update()
    {
        return false;
    }
};
