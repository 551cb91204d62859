/*
 * Applies a hero-deletion reply to the shared hero list, then refreshes the hero selection screen
 * if it is open. The hero is either removed at once or marked with a remaining wait time.
 */
using UnityEngine;


public class fcGM_Packet_DeleteHeroAck : fcGameMessage
{
    ulong _delete_uid;
    /// <summary>
    /// Stays 24 unless SetData overwrites it with the packet's wait_delete value.
    /// </summary>
    int _wait_delete_time = 24;
    
    public fcGM_Packet_DeleteHeroAck()
    {
    }

    //----------------------------------------------------------------------
    public fcGM_Packet_DeleteHeroAck(ulong uid)
    {
        _delete_uid = uid;
    }

    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_DeleteHeroAck   _packet = new fcPacket_DeleteHeroAck();
               _packet.ByteToPacket(pData);
        _delete_uid = _packet.hero_no;
        _wait_delete_time = _packet.wait_delete;
    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        // Only the first hero whose _no matches is handled.
        foreach (fcHeroSimpleInfo info in fcSingleton<fcPlayerInfo>.Instance.p_hero_list)
        {
            if (info._no == _delete_uid)
            {
                // A wait of zero or less removes the hero; a positive wait is stored as its
                // remaining time. The break after Remove stops the foreach before it moves on over
                // the changed list.
                if (_wait_delete_time <= 0)
                {
                    fcSingleton<fcPlayerInfo>.Instance.p_hero_list.Remove(info);
                    break;
                }
                else
                {
                    info._remain_time = (ulong)_wait_delete_time;
                    break;
                }
            }
        }

        if (fcSingleton<fcUIManager>.Instance.p_select_hero_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_select_hero_ui.ResetScene();
        }
        return false;
    }
}
