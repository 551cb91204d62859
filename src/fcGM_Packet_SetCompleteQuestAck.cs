/*
 * Completes a quest. SetData stores the quest key and calls CompleteQuest. Update then refreshes
 * the quest list only when the quest UI is active with its scroll part present, and only when the
 * quest's table entry has the same sub type as the list being shown. Other tabs and closed windows
 * are left untouched.
 */
using UnityEngine;

public class fcGM_Packet_SetCompleteQuestAck : fcGameMessage
{
    private int _quest_key;
    public fcGM_Packet_SetCompleteQuestAck()
    {

    }

	public override void SetData( byte[] pData )
    {
        fcPacket_SetCompleteQuestAck packet = new fcPacket_SetCompleteQuestAck();
            packet.ByteToPacket( pData );

        _quest_key = packet.key;

        fcSingleton<fcQuestManager>.Instance.CompleteQuest(_quest_key);
    }

    override public bool Update()
    {

        if(fcSingleton<fcUIManager>.Instance.p_quest_ui != null &&
            fcSingleton<fcUIManager>.Instance.p_quest_ui.gameObject.activeSelf &&
            fcSingleton<fcUIManager>.Instance.p_quest_ui.p_scr != null)
        {            
            fcDataInfoQuest quest_info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoQuest>(_quest_key, fcE_DATAINFO_TYPE.Quest);
            if(quest_info != null)
            {
                // Refreshes only when the completed quest belongs to the list type currently
                // shown.
                if( quest_info._sub_type == fcSingleton<fcUIManager>.Instance.p_quest_ui.p_scr.p_type)
                {
                    fcSingleton<fcUIManager>.Instance.p_quest_ui.p_scr.RefleshInfo();
                }
            }
        }

        return false;
    }
}
