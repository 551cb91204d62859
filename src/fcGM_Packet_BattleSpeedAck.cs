/*
 * Sets Unity's global Time.timeScale from a battle speed type sent by the server, and only while
 * in the battle scene.
 */
using UnityEngine;

public class fcGM_Packet_BattleSpeedAck : fcGameMessage
{
    private fcE_BATTLE_SPEED_TYPE _speed_type = fcE_BATTLE_SPEED_TYPE.Init;

    public override void SetData(byte[] pData)
    {
        fcPacket_BattleSpeedAck p = new fcPacket_BattleSpeedAck();
        p.ByteToPacket(pData);

        _speed_type = (fcE_BATTLE_SPEED_TYPE)p.speed_type;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
            return false;

        // Reset first, so Init or any type not listed below runs at normal speed.
        Time.timeScale = 1.0f;

        switch (_speed_type)
        {
            case fcE_BATTLE_SPEED_TYPE.Stop: Time.timeScale = 0f; break;
            case fcE_BATTLE_SPEED_TYPE.Speed2: Time.timeScale = 2.0f; break;
            case fcE_BATTLE_SPEED_TYPE.Slow10: Time.timeScale = 0.1f; break;
        };

        return false;
    }
}
