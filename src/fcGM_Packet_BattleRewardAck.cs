/*
 * Applies a battle reward from the server. SetData or one of the constructors fills in the gold
 * amounts, the reward entries, the dropping character's uid and the play time. Update does nothing
 * outside the battle scene. Otherwise it writes these into the player's drop totals, spawns gold
 * and item drops at the dropper and refreshes the battle UI. Depending on the mission type it then
 * sets the play time or adds BattleZone score, and it always returns false.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcGM_Packet_BattleRewardAck : fcGameMessage
{
    int _total_gold;
    int _reward_gold;
    int _battle_uid;
    float _normal_play_time;

    /// <summary>
    /// Starts empty and SetData appends to it. The list-taking constructor replaces it with the
    /// caller's own list object, so later changes the caller makes to that list show up here.
    /// </summary>
    List<fcRewardData> _reward_list = new List<fcRewardData>();
    public fcGM_Packet_BattleRewardAck() { }

    public fcGM_Packet_BattleRewardAck(int total_gold, int reward_gold, fcRewardData reward_data, int battle_uid, float normal_play_time, float delay_time = 0f)
    {
        _total_gold = total_gold;
        _reward_gold = reward_gold;
        _reward_list.Add(reward_data);
        _battle_uid = battle_uid;
        _normal_play_time = normal_play_time;
        _delay_time = delay_time;
    }

    public fcGM_Packet_BattleRewardAck(int total_gold, int reward_gold, List<fcRewardData> reward_list, int battle_uid, float normal_play_time, float delay_time = 0f)
    {
        _total_gold = total_gold;
        _reward_gold = reward_gold;
        _reward_list = reward_list;
        _battle_uid = battle_uid;
        _normal_play_time = normal_play_time;
        _delay_time = delay_time;
    }

    public override bool p_is_battle_message { get { return true; } }

    public override void SetData(byte[] pData)
    {
        fcPacket_BattleRewardAck p = new fcPacket_BattleRewardAck();
        p.ByteToPacket(pData);

        _total_gold = p.total_gold;
        _reward_gold = p.reward_gold;
        _battle_uid = p.battle_uid;
        _normal_play_time = p.normal_play_time;

        // Each raw entry becomes a new fcRewardData whose type is cast from the packet's numeric
        // reward_type.
        int count = p.info_count;
        for (int i = 0; i < count; ++i)
        {
            fcRewardData rd = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);
            rd.type = (fcE_REWARD_TYPE)p.reward_list[i].reward_type;
            rd.value = p.reward_list[i].reward_value;
            rd.count = p.reward_list[i].reward_count;
            _reward_list.Add(rd);
        }
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
            return false;

        // The total replaces p_drop_gold rather than adding to it; a zero or negative total leaves
        // the stored value untouched.
        if (_total_gold > 0)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_drop_gold = _total_gold;
        }

        fcCharacter target = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
        // Null when the uid is not a current battle character; then no gold or items are dropped
        // in the world, though the rewards are still counted below.
        fcCharacter dropper = fcSingleton<fcBattleManager>.Instance.GetCharacter(_battle_uid);

        // Any non-zero amount, negative included, drops gold; the effect is placed above the
        // dropper at its height size.
        if (_reward_gold != 0 && dropper != null)
        {
            fcSingleton<fcDropitemManager>.Instance.DropGold(dropper, _reward_gold);
            fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.GoldOnMobDead, dropper.p_Position + (Vector3.up * dropper.p_fHeightSize), 1f);
        }

        foreach (fcRewardData reward_data in _reward_list)
        {
            // Entries of type None, or with a value of 0 or less, are ignored.
            if (reward_data.type != fcE_REWARD_TYPE.None && reward_data.value > 0)
            {
                // Matched by type and value, so same-valued rewards of different types stay
                // separate entries.
                fcRewardData searched_data = fcSingleton<fcPlayerInfo>.Instance.p_drop_item_list.Find(delegate(fcRewardData item)
                {
                    return item.type == reward_data.type && item.value == reward_data.value;
                }
                );

                // Example: the list holds (type A, value 7, count 2) and this entry is (A, 7, 3),
                // so the stored count becomes 5. Otherwise this entry object itself is added, so a
                // later merge changes its count.
                if (searched_data != null)
                {
                    searched_data.count += reward_data.count;
                }
                else
                {
                    fcSingleton<fcPlayerInfo>.Instance.p_drop_item_list.Add(reward_data);
                }

                if (dropper != null)
                {
                    fcSingleton<fcDropitemManager>.Instance.DropItem(target, reward_data, dropper.p_Position);
                }
            }
        }

        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            fcSingleton<fcUIManager>.Instance.p_battle_ui.DropItemUpdateList();

        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null &&
        fcSingleton<fcBattleManager>.Instance._mission_data != null)
        {
            // Normal, Raid, WorldBoss and GuildMatch only show the play time. BattleZone adds
            // positive reward gold to the local hero's score and refreshes it only when
            // AddBattleZoneScoreGold returns true. Other mission types do nothing here.
            switch (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type)
            {
                case fcE_MISSION_TYPE.Normal:
                case fcE_MISSION_TYPE.Raid:
                case fcE_MISSION_TYPE.WorldBoss:
                case fcE_MISSION_TYPE.GuildMatch:
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.SetNormalPlayTime(_normal_play_time);
                    break;
                case fcE_MISSION_TYPE.BattleZone:
                    if (_reward_gold > 0)
                    {
                        if (fcSingleton<fcBattleManager>.Instance.AddBattleZoneScoreGold(target.p_battle_uid, _reward_gold))
                            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_state.UpdateScore();
                    }
                    break;
            }
        }
        return false;
    }
}
