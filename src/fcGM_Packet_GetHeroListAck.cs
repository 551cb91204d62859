/*
 * Rebuilds the shared hero list from a hero-list reply, or from a list given to the constructor.
 * Update then switches the UI to the hero selection screen.
 */
using UnityEngine;


public class fcGM_Packet_GetHeroListAck : fcGameMessage
{
    public fcGM_Packet_GetHeroListAck()
    {}

    /// <summary>
    /// This constructor replaces the shared hero list while the message is being built, before
    /// SetData or Update run.
    /// </summary>
    public fcGM_Packet_GetHeroListAck(System.Collections.Generic.List<fcHeroSimpleInfo> list)
    {
        fcSingleton<fcPlayerInfo>.Instance.p_hero_list.Clear();
        foreach (fcHeroSimpleInfo info in list)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_hero_list.Add(info);
        }
    }

    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_GetHeroListAck   _packet = new fcPacket_GetHeroListAck();
                   _packet.ByteToPacket(pData);

        fcSingleton<fcPlayerInfo>.Instance.p_hero_list.Clear();

        // Only the first hero_list_count entries of the packet's array are read. A count of zero
        // leaves the list empty after the Clear above.
        int count = _packet.hero_list_count;
        for (int i = 0; i < count; ++i)
        {
            fcHeroSimpleInfo info = new fcHeroSimpleInfo();
            info._no = _packet.hero_list[i].hero_no;
            info._key = (int)_packet.hero_list[i].hero_key;
            info._level = _packet.hero_list[i].level;
            info._name = fcNetManager.ConvertString(_packet.hero_list[i].name);
            // Sex arrives as a bool: true casts to enum value 1 and false to 0. The remaining wait
            // time is widened to ulong.
            info._sex = (fcE_CHARACTER_SEX)(_packet.hero_list[i].sex ? 1 : 0);
            info._remain_time = (ulong)_packet.hero_list[i].wait_time;
            fcSingleton<fcPlayerInfo>.Instance.p_hero_list.Add(info);
        }
    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_SelectHero, 0);
        return false;
    }
}
