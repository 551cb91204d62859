/*
 * Sets one character's move and attack speed from the server, in the battle scene only; an unknown
 * uid is ignored.
 */
using UnityEngine;

public class fcGM_Packet_UpdateStatInfoAck : fcGameMessage
{
    /// <summary>
    /// Filled by SetData or the second constructor; the parameterless constructor leaves a uid of 0
    /// and speeds of 0.
    /// </summary>
    private int   _target_uid   = 0;
    private float _move_speed   = 0;
    private float _attack_speed = 0;

    public fcGM_Packet_UpdateStatInfoAck() { }

    public fcGM_Packet_UpdateStatInfoAck(int target_uid, float move_speed, float attack_speed)
    {
        _target_uid = target_uid;
        _move_speed = move_speed;
        _attack_speed = attack_speed;
    }

    public override bool p_is_battle_message { get { return true; } }

    public override void SetData(byte[] pData)
    {
        fcPacket_UpdateStatInfoAck p = new fcPacket_UpdateStatInfoAck();
        p.ByteToPacket(pData);

        _target_uid = p.target_uid;
        _move_speed = p.move_speed;
        _attack_speed = p.attack_speed;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
            return false;

        fcCharacter target = fcSingleton<fcBattleManager>.Instance.GetCharacter(_target_uid);
        if (target == null)
            return false;

        target.SetMoveAndAttackSpeed(_move_speed, _attack_speed);
        // Called after the new speeds are stored, so anything it reads from the character already
        // holds them.
        target.ComputeSpeedAnimation();

        return false;
    }
}
