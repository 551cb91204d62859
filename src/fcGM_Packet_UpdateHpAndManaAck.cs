/*
 * Applies server HP or mana values to battle characters. Each entry updates one resource, then the
 * floating-number, world boss, guild tower and character info UI are refreshed as they apply.
 * Entries come from SetData or are copied from a list passed to the constructor, and Update
 * returns false in every case.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcGM_Packet_UpdateHpAndManaAck : fcGameMessage
{
    private List<HpAndManaInfoData> _hp_and_mana_info_list = new List<HpAndManaInfoData>();

    public fcGM_Packet_UpdateHpAndManaAck() { }

    public fcGM_Packet_UpdateHpAndManaAck(List<HpAndManaInfoData> hp_and_mana_info_list)
    {
        // AddRange copies the entries into this message's own list, so the caller's list object is
        // not kept.
        _hp_and_mana_info_list.AddRange(hp_and_mana_info_list);
    }

    public override bool p_is_battle_message { get { return true; } }

    public override void SetData(byte[] pData)
    {
        fcPacket_UpdateHpAndManaAck p = new fcPacket_UpdateHpAndManaAck();
        p.ByteToPacket(pData);

        int count = p.info_count;
        for (int i = 0; i < count; ++i)
        {
            _hp_and_mana_info_list.Add(p.info_list[i]);
        }
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
            return false;

        foreach (HpAndManaInfoData data in _hp_and_mana_info_list)
        {
            fcCharacter target = fcSingleton<fcBattleManager>.Instance.GetCharacter((int)data.target_uid);
            // An unknown character is skipped; the entries after it are still applied.
            if (target == null)
                continue;

            // is_hp picks the resource; value and max_value are applied together to that one
            // resource.
            if (data.is_hp)
            {
                target.p_hp = data.value;
                target.p_max_hp = data.max_value;
            }
            else
            {
                target.p_mana = data.value;
                target.p_max_mana = data.max_value;
            }

            // Only a positive gain on the local hero shows a floating number, typed PlusHp or
            // PlusMana.
            if (data.plus_value > 0 && target.p_battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid)
            {
                fcUIB_DamageInfo damage_info = new fcUIB_DamageInfo();
                damage_info.target = target;
                damage_info.damage = data.plus_value;
                damage_info.eType = data.is_hp ? fcE_DAMAGE_TYPE.PlusHp : fcE_DAMAGE_TYPE.PlusMana;
                damage_info.is_skill = false;
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_damageUIMgr.Add(damage_info);
                }
            }

            if (target.p_data_character._character_type == fcE_CHARACTER_TYPE.WorldBoss)
            {
                // Damage dealt so far; for example, a max of 10000 and a current 7500 gives 2500.
                int dmgHp = target.p_max_hp - target.p_hp;
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateWorldbossUI(dmgHp);
            }
            if (target.p_data_character._character_type == fcE_CHARACTER_TYPE.GuildTower)
            {
                // Tower progress needs the battle UI to exist and be active, and its tower panel
                // to be present.
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null &&
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui_active &&
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info != null)
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info.SetGuildMatchTowerProgress(target);
            }
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateCharacterInfo(target);
        }

        return false;
    }
}
