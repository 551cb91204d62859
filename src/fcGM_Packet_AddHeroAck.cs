/*
 * Turns a hero-creation reply into the player's active hero. SetData decodes the payload into a
 * fcCharacterInfo, or the second constructor takes one ready-made. Update then rebuilds the shared
 * player hero from that info, wipes per-hero state (skill deck, battle records, main quests,
 * mission panel, selected stage), and either stays in the current scene or loads MainScene.
 */
using UnityEngine;


public class fcGM_Packet_AddHeroAck : fcGameMessage
{
    fcCharacterInfo _HeroInfo;

    //----------------------------------------------------------------------
    public fcGM_Packet_AddHeroAck()
    {
    }

    //----------------------------------------------------------------------
    public fcGM_Packet_AddHeroAck(fcCharacterInfo info)
    {
        _HeroInfo = info;
    }

    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        // A fresh fcCharacterInfo is filled from the decoded packet. The static character data is
        // looked up by hero_key, while serial, level, exp, name, sex and inventory size are copied
        // from the packet fields.
        fcPacket_AddHeroAck _packet = new fcPacket_AddHeroAck();
        _packet.ByteToPacket(pData);

        fcCharacterInfo info = new fcCharacterInfo();
        info._data_character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(_packet.hero_key, fcE_DATAINFO_TYPE.Character);
        info._serial_no = _packet.hero_no;
        info._level = _packet.level;
        info._exp = _packet.exp;
        info._name = fcNetManager.ConvertString(_packet.name);
        // Sex arrives as a bool: true casts to enum value 1 and false to 0.
        info._sex = (fcE_CHARACTER_SEX)(_packet.sex ? 1 : 0);
        info._max_inven_slot = _packet.max_inven_slot;
        _HeroInfo = info;
    }

    //----------------------------------------------------------------------
    public override bool Update()
    {
        // The hero object is replaced first, then initialised from the stored info, and only after
        // that is its skill deck cleared.
        fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero = new fcCharacter(_HeroInfo._data_character);
        fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.Init(_HeroInfo);
        fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.SkillDeckClear(); 
        fcSingleton<fcBattleManager>.Instance.p_battle_record_info.Clear();
        fcSingleton<fcMainQuestManager>.Instance.ResetQuest();

        if ( fcSingleton<fcUIManager>.Instance.p_stage_ui != null &&
             fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission != null )
             fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.Clear();
        
        // -1 leaves the new hero with no stage selected.
        fcSingleton<fcPlayerInfo>.Instance.p_select_stage = -1;

        // When the server-move flag is set, it is consumed here and the scene is left as it is;
        // otherwise the game switches to MainScene.
        if (fcSingleton<fcNetManager>.Instance.p_is_move_to_server)
        {
            fcSingleton<fcNetManager>.Instance.p_is_move_to_server = false;
        }
        else
        {
            fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.MainScene);
        }
        return false;
    }
}
