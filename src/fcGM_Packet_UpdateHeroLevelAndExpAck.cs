/*
 * Applies a level, exp and max-stat update to one character. SetData decodes the values, or the
 * second constructor supplies them. Update finds the target character, plays level-up feedback and
 * reports the new level for the player's own hero, and marks the main-scene skip panel as having
 * received its exp reply.
 */
using UnityEngine;


public class fcGM_Packet_UpdateHeroLevelAndExpAck : fcGameMessage
{
    ulong _hero_no;
    int _battle_uid;
    int _level;
    uint _exp;
    int _max_hp;
    int _max_mana;

    //----------------------------------------------------------------------
    public fcGM_Packet_UpdateHeroLevelAndExpAck()
    {}

    //----------------------------------------------------------------------
    public fcGM_Packet_UpdateHeroLevelAndExpAck(ulong hero_no, int battle_uid, int level, uint exp, int max_hp, int max_mana)
    {
        _hero_no = hero_no;
        _battle_uid = battle_uid;
        _level = level;
        _exp = exp;
        _max_hp = max_hp;
        _max_mana = max_mana;
    }

    //----------------------------------------------------------------------
    public override void SetData(byte[] pData)
    {
        fcPacket_UpdateHeroLevelAndExpAck   _packet = new fcPacket_UpdateHeroLevelAndExpAck();
                         _packet.ByteToPacket(pData);

        _hero_no = _packet.hero_no;
        _battle_uid = _packet.battle_uid;
        _level = _packet.level;
        _exp = _packet.exp;
        _max_hp = _packet.max_hp;
        _max_mana = _packet.max_mana;
        
    }
    
    //----------------------------------------------------------------------
    public override bool Update()
    {
        fcCharacter cObj = null;

        // In BattleScene a positive battle uid selects the character from the battle manager, and
        // the hero number is then not checked. Otherwise the update applies only if hero_no
        // matches the player hero's serial. A lookup that finds nothing leaves cObj null, and the
        // character update is skipped.
        if ( _battle_uid > 0 && fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene )
        {
            cObj = fcSingleton<fcBattleManager>.Instance.GetCharacter ( _battle_uid );

        }
        else if ( _hero_no == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Info._serial_no )
        {
            cObj = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
        }


        if ( cObj != null )
        {
            if ( cObj.p_IsPlayerHero )
            {
                if ( fcSingleton<fcUIManager>.Instance.p_battle_ui != null )
                {
                    // The level-up effect and sound play only when a battle UI exists and the new
                    // level is higher than the current one.
                    if ( cObj.p_level < _level )
                    {
                        Vector3 _pos = cObj.p_Position;
                        fcSingleton<fcEffectManager>.Instance.CreateEffect( fcE_EFFECT_TYPE.LevelUp, _pos, 1f );
                        fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.Levelup, true, 1f );
                    }
                }

                // This is evaluated before SetMaxState and SetLevelAndExp run, so it compares
                // against the level held before this update. It is true only for the shared player
                // hero object itself.
                bool _re_tapjoy = ( cObj.p_level < _level ) && ( cObj == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero ) ;

                cObj.SetMaxState( _max_hp, _max_mana );
                cObj.SetLevelAndExp( _level, _exp, false );

                if ( _re_tapjoy )
                {
                    // On a real level-up of the shared hero, the new level and the configured
                    // maximum level go to fcTapjoy, and fcUIM_OpenContents is given the new level.
                    fcTapjoy.p_instance.SetUserLevel( _level, 0, fcSingleton<fcDataManager>.Instance._other_data._max_hero_level );
                    fcUIM_OpenContents.AddOpenContentsLevelUp( _level );
                }
            }
            else
            {
                // For characters that are not the player's hero, exp is passed as 0 with the flag
                // true, and hp is set to the new max_hp.
                cObj.SetLevelAndExp(_level, 0, true);
                cObj.p_hp = _max_hp;
            }

            
        }

        // In MainScene the hero info notice is rechecked, and if the skip panel exists it is told
        // that its exp reply has arrived.
        if ( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene )
        {
            if ( fcSingleton<fcUIManager>.Instance.p_stage_ui != null )
            {
                fcSingleton<fcUIManager>.Instance.p_stage_ui.Check_HeroInfoNotify();

                if ( fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null )
                {
                    fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_wait_exp_ack = true;
                }
            }
        }
        
        return false;
    }


}
