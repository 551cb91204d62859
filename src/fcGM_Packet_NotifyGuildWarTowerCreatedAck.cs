/*
 * Records a newly created guild war tower and shows it in the battle UI. SetData stores the tower
 * number and its battle uid in the shared tower map in every scene. Update only refreshes the
 * tower panel when the battle UI can show it.
 */
using UnityEngine;

public class fcGM_Packet_NotifyGuildWarTowerCreatedAck : fcGameMessage
{
    int _no;
    int _battle_uid;

    public fcGM_Packet_NotifyGuildWarTowerCreatedAck()
    {}
     
    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_NotifyGuildWarTowerCreatedAck   _packet = new fcPacket_NotifyGuildWarTowerCreatedAck();
        _packet.ByteToPacket(pData);

        _no = _packet.tower_no;
        _battle_uid =  _packet.tower_battle_uid;



        // A repeated tower number replaces the old battle uid instead of throwing on Add.
        if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info.ContainsKey(_no))
            fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info.Remove(_no);
        
        fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info.Add(_no, _battle_uid);
    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        // Four guards in turn: BattleScene, a battle UI, that UI being active, and a tower info
        // panel. Failing any of them skips the refresh, but the map entry added in SetData stays.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }
        
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui == null)
        {
            return false;
        }
        
        if (!fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui_active)
        {
            return false;
        }

        if(fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info == null)
            return false;
        
        fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info.SetTowerInfo(_battle_uid);

        return false;
    }
}
