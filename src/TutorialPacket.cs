/*
 * Marks tutorials as completed in the tutorial manager. The single ack ends one key and sends a
 * tracking event. The list ack resets the tutorial state, then replays every completed key from
 * the server. Both acks set p_connect_chat once tutorial 1 counts as complete.
 */
using System.Collections.Generic;

public class fcGM_Packet_TutorialCompleteAck : fcGameMessage
{
    public fcGM_Packet_TutorialCompleteAck()
    {

    }

    public fcGM_Packet_TutorialCompleteAck(int key)
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_TutorialCompleteAck packet = new fcPacket_TutorialCompleteAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcTutorialManager>.Instance.EndAckTutorial((int)packet.key);

        if (fcSingleton<fcTutorialManager>.Instance.IsComplete(1))
        {
            fcSingleton<fcPlayerInfo>.Instance.p_connect_chat = true;
        }

        // The key is padded to two digits, e.g. 5 becomes "05".
        fcTrackEvent.TrackEvent("Process", "Tutorial", packet.key.ToString("00"), string.Empty, 0L, true);
    }

    public override bool Update()
    {
        return false;
    }
}

public class fcGM_Packet_TutorialCompleteListAck : fcGameMessage
{
    public fcGM_Packet_TutorialCompleteListAck()
    {

    }

    public fcGM_Packet_TutorialCompleteListAck(List<int> key_list)
    {

    }

    public override void SetData(byte[] pData)
    {
        fcPacket_TutorialCompleteListAck packet = new fcPacket_TutorialCompleteListAck();
        packet.ByteToPacket(pData);

        // Resets the manager, clears the update flag and clears the delayed removal key before
        // replaying, so only the keys in this packet end up marked as complete.
        fcSingleton<fcTutorialManager>.Instance.ResetData(0);
        fcSingleton<fcTutorialManager>.Instance.p_update_tutorial = false;
        fcSingleton<fcTutorialManager>.Instance.p_delay_remove_key = 0;

        for (int i = 0; i < packet.key_count; i++)
        {
            fcSingleton<fcTutorialManager>.Instance.EndAckTutorial((int)packet.key[i]);
        }

        // Checked after all keys are replayed, so it sees the full completed set.
        if (fcSingleton<fcTutorialManager>.Instance.IsComplete(1))
        {
            fcSingleton<fcPlayerInfo>.Instance.p_connect_chat = true;
        }
    }

    public override bool Update()
    {
        return false;
    }
}
