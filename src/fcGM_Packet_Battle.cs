/*
 * Turns battle-related server acknowledgements into changes in client state. Most classes can be
 * filled in two ways: through a constructor with values already in hand, or through SetData, which
 * parses raw bytes with the matching fcPacket_ type's ByteToPacket and copies out its fields.
 * Update then applies the stored values to shared singletons such as fcPlayerInfo,
 * fcBattleManager, fcStageManager and fcUIManager. Most Update methods first check that the scene
 * is BattleScene and return false otherwise. Two of them instead set _delay_time and return true
 * when the game isn't ready, and the reward messages write some player fields while being built,
 * before Update runs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Carries a battle's gold breakdown and its list of reward items. Gold figures are written into
/// fcPlayerInfo as soon as the message is constructed or parsed. The reward items wait in
/// _reward_list and are copied into p_drop_item_list only when Update runs.
/// </summary>
public class fcGM_Packet_BattleRewardListAck : fcGameMessage
{
    /// <summary>
    /// Selects the extra UI refresh done in Update: RECONNECT redraws the battle UI and SKIP
    /// redraws the stage screen. NONE and any other value only store the rewards.
    /// </summary>
    private BATTLE_REWARD_TYPE _type;
    private float _normal_play_time;
    private List<fcRewardData> _reward_list = new List<fcRewardData>();

    public fcGM_Packet_BattleRewardListAck()
    {
    }

    /// <summary>
    /// This constructor stores the caller's list object itself, not a copy, because it uses plain
    /// reference assignment. Any later change the caller makes to that list is therefore what
    /// Update copies out.
    /// </summary>
    public fcGM_Packet_BattleRewardListAck(BATTLE_REWARD_TYPE reward_type, int total_gold, int buff_gold, int sector_gold, int grade_gold, List<fcRewardData> reward_list,float play_time = 0.0f)
    {
        // The gold clear runs before the assignments below, so it cannot touch the values set
        // here.
        fcSingleton<fcPlayerInfo>.Instance.ClearRewardData(fcE_CLEAR_REWARD_TYPE.Gold);

        this._type = reward_type;
        this._reward_list = reward_list;
        this._normal_play_time = play_time;

        fcSingleton<fcPlayerInfo>.Instance.p_drop_gold = total_gold;
        fcSingleton<fcPlayerInfo>.Instance.p_buff_gold = buff_gold;
        fcSingleton<fcPlayerInfo>.Instance.p_sector_gold = sector_gold;
        fcSingleton<fcPlayerInfo>.Instance.p_grade_gold = grade_gold;
    }

    /// <summary>
    /// Marks the message as battle traffic. Every class in this file that parses a packet returns
    /// true here.
    /// </summary>
    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Parses the packet and writes all six gold figures, including event and guild-skill gold,
    /// into fcPlayerInfo. It then converts each reward entry into an fcRewardData and appends it to
    /// _reward_list.
    /// </summary>
    public override void SetData(byte[] pData)
    {
        fcPacket_BattleRewardListAck packet = new fcPacket_BattleRewardListAck();
        packet.ByteToPacket(pData);

        fcSingleton<fcPlayerInfo>.Instance.ClearRewardData(fcE_CLEAR_REWARD_TYPE.Gold);

        _type = (BATTLE_REWARD_TYPE)packet.reward_type;
        fcSingleton<fcPlayerInfo>.Instance.p_drop_gold = packet.total_gold;
        fcSingleton<fcPlayerInfo>.Instance.p_buff_gold = packet.buff_gold;
        fcSingleton<fcPlayerInfo>.Instance.p_sector_gold = packet.sector_gold;
        fcSingleton<fcPlayerInfo>.Instance.p_grade_gold = packet.grade_gold;
        fcSingleton<fcPlayerInfo>.Instance.p_event_gold = packet.event_gold;
        fcSingleton<fcPlayerInfo>.Instance.p_guild_skill_gold = packet.guild_skill_gold;

        // The loop runs info_count times and does not use the length of reward_list. With
        // info_count 2, two entries are appended after whatever _reward_list already holds.
        for (int i = 0, max = packet.info_count; i < max; i++)
        {
            // The None/0/0 arguments are only starting values; the three fields are overwritten
            // right after.
            fcRewardData data = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);
            data.type = (fcE_REWARD_TYPE)packet.reward_list[i].reward_type;
            data.value = packet.reward_list[i].reward_value;
            data.count = packet.reward_list[i].reward_count;

            _reward_list.Add(data);
        }

        _normal_play_time = packet.normal_play_time;
    }

    /// <summary>
    /// Publishes the stored rewards and then refreshes the UI according to _type. The Item clear
    /// must come before the loop, or the items just added would be exposed to that clear.
    /// </summary>
    public override bool Update()
    {
        fcSingleton<fcPlayerInfo>.Instance.ClearRewardData(fcE_CLEAR_REWARD_TYPE.Item);

        foreach (fcRewardData reward in _reward_list)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_drop_item_list.Add(reward);
        }

        switch (_type)
        {
            case BATTLE_REWARD_TYPE.NONE:
                break;
            // On reconnect, the saved play time is restored and the drop list and drop box are
            // redrawn, but only when a battle UI exists.
            case BATTLE_REWARD_TYPE.RECONNECT:
                {
                    if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                    {
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.SetNormalPlayTime(_normal_play_time);
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.DropItemUpdateList();
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateDropBox();
                    }
                }
                break;
            // A skip is acted on only when the selected mission is EndlessDungeon and the game is
            // in MainScene. The stage info is refreshed first, and then the skip panel receives
            // its result data.
            case BATTLE_REWARD_TYPE.SKIP:
                {
                    if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.EndlessDungeon &&
                        fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene)
                    {
                        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null)
                        {
                            fcSingleton<fcUIManager>.Instance.p_stage_ui.UpdateInfo(true);
                        }

                        // p_stage_ui is tested again because the first check above does not cover
                        // p_skip.
                        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null)
                        {
                            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.SetResultData();
                        }
                    }
                }
                break;
            default:
                break;
        }


        // Every path through this method returns false.
        return false;
    }
}


/// <summary>
/// Carries the experience bonus split into sector, buff, event, player-skill and guild-skill parts.
/// Exp rewards are cleared when the message is built or parsed, while the bonus fields in
/// fcPlayerInfo are written only by Update.
/// </summary>
public class fcGM_Packet_BattleRewardExpAck : fcGameMessage
{
    private int _sector_exp;
    private int _buff_exp;
    private int _event_exp;
    private int _player_skill_exp;
    private int _guild_skill_exp;

    public fcGM_Packet_BattleRewardExpAck()
    {
    }

    public fcGM_Packet_BattleRewardExpAck(int sector_exp, int buff_exp, int event_exp, int player_skill_exp)
    {
        fcSingleton<fcPlayerInfo>.Instance.ClearRewardData(fcE_CLEAR_REWARD_TYPE.Exp);

        this._sector_exp = sector_exp;
        this._buff_exp = buff_exp;
        this._event_exp = event_exp;
        this._player_skill_exp = player_skill_exp;
    }

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_BattleRewardExpAck packet = new fcPacket_BattleRewardExpAck();
        packet.ByteToPacket(pData);

        // The clear runs after parsing but before Update, so the player's Exp data is reset even
        // if this message's Update is never reached.
        fcSingleton<fcPlayerInfo>.Instance.ClearRewardData(fcE_CLEAR_REWARD_TYPE.Exp);

        _sector_exp = packet.sector_exp;
        _buff_exp = packet.buff_exp;
        _event_exp = packet.event_exp;
        _guild_skill_exp = packet.guild_skill_exp;
        _player_skill_exp = packet.player_skill_exp;
    }

    /// <summary>
    /// Copies the five stored amounts into fcPlayerInfo unconditionally. There is no scene check,
    /// so this works outside the battle scene too.
    /// </summary>
    public override bool Update()
    {
        fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_sector = _sector_exp;
        fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_buff = _buff_exp;
        fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_event = _event_exp;
        fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_guild_skill = _guild_skill_exp;
        fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_player_skill = _player_skill_exp;

        return false;
    }
}

/// <summary>
/// Carries a movement path for one battle character and whether it is a start, and hands them to
/// that character on Update.
/// </summary>
public class fcGM_Packet_MovePathAck : fcGameMessage
{
    private int _battle_uid = 0;
    private bool _is_start = false;
    private List<Vector2> _move_path_list = new List<Vector2>();

    public fcGM_Packet_MovePathAck()
    {
    }

    public fcGM_Packet_MovePathAck(int battle_uid, Vector2[] path_list, bool is_start)
	{
        // AddRange copies the array elements into the list, so later edits to path_list don't
        // affect this message. A null array makes AddRange throw ArgumentNullException.
        _move_path_list.AddRange(path_list);
        _battle_uid = battle_uid;
        _is_start = is_start;
	}

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_MovePathAck packet = new fcPacket_MovePathAck();
        packet.ByteToPacket(pData);

        _battle_uid = packet.battle_uid;
        _is_start = packet.is_start;
        for (int i = 0, max = packet.info_count; i < max; i++)
        {
            // The ground plane is kept as a 2D point, so Vector2.y holds the world z value. For
            // example, an entry with x 4 and z 9 becomes Vector2(4, 9).
            _move_path_list.Add(new Vector2(packet.pos_list[i].x, packet.pos_list[i].z));
        }
    }

    /// <summary>
    /// The path is dropped when the game is not in BattleScene or when no character has the given
    /// uid.
    /// </summary>
    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter(_battle_uid);
        if (character == null)
        {
            return false;
        }

        // ToArray hands the character its own array, separate from _move_path_list.
        character.SetMovePath(_move_path_list.ToArray(), _is_start);

        return false;
    }
}

/// <summary>
/// Reports another player entering, leaving or disconnecting in a battle. Update updates the party
/// list, the training zone and, in PvP missions, a colored system notice in both the notify panel
/// and chat.
/// </summary>
public class fcGM_Packet_HeroEnterOrLeaveInfoAck : fcGameMessage
{
    private int _battle_uid = 0;
    private bool _is_enter = false;
    private bool _is_disconnect = false;

    public fcGM_Packet_HeroEnterOrLeaveInfoAck()
    {
    }

    public fcGM_Packet_HeroEnterOrLeaveInfoAck(int battle_uid, bool is_enter, bool is_disconnect)
    {
        _battle_uid = battle_uid;
        _is_enter = is_enter;
        _is_disconnect = is_disconnect;
    }

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_HeroEnterOrLeaveInfoAck packet = new fcPacket_HeroEnterOrLeaveInfoAck();
        packet.ByteToPacket(pData);

        _battle_uid = packet.battle_uid;
        _is_enter = packet.is_enter;
        _is_disconnect = packet.is_disconnect;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter(_battle_uid);
        if (character == null)
        {
            return false;
        }

        // The local player's own hero is ignored. Every branch below therefore handles other
        // players only, and the later comparisons with m_PlayerHero always hold.
        if (character == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero)
        {
            return false;
        }

        // On enter, the player is added to the party list and the training zone. The notice is
        // shown only when _is_disconnect is not set, p_Notify exists and the mission is PvP.
        if (_is_enter)
        {
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_party_player_info.EnterPlayer(character);
            }

            fcSingleton<fcTrainingzoneManager>.Instance.EnterHero(character);

            if (!_is_disconnect &&
                fcSingleton<fcUIManager>.Instance.p_Notify != null &&
                character != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero &&
                fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type)
            {
                // The name color defaults to the enemy color and switches to the own-team color
                // when the team ids match.
                string color = fcColor._team_enemy;
                if(character.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
                {
                    color = fcColor._team_our;
                }
                // The "{name}" placeholder in the text is replaced with the colored name, which is
                // closed by "[-]". For a same-team hero named Hero1, it becomes _team_our +
                // "Hero1" + "[-]", and the whole message is then wrapped in _system_message ...
                // "[-]".
                string message = fcSingleton<fcGameText>.Instance.GetText("GT_Mission_Enter_Player", true);
                message = message.Replace("{name}", color + character.p_name + "[-]");
                fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(fcColor._system_message + message + "[-]", Color.white);
                // The same string goes to the All chat channel so the notice also stays in chat
                // history.
                fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, fcColor._system_message + message + "[-]", fcE_CHAT_SUB_TYPE.None, string.Empty, 0, false);
            }
        }
        else
        {
            // A disconnect only marks the player in the party list; the character object is left
            // alive in the battle.
            if (_is_disconnect)
            {
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_party_player_info.DisconnectPlayer(character);
                }
            }
            else
            {
                // A real departure kills the character and flags it for destruction, then removes
                // it from the character info, party list, observer result, radar and training
                // zone. The training-zone removal sits inside the battle-UI check, so it runs only
                // when p_battle_ui exists.
                character.OnDead(null);
                character.p_destroy_object = true;
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateCharacterInfo(character);
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_party_player_info.DeletePlayer(character);
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_result.DeadObserverPlayer(character.m_GameObject);
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_radar.DeleteData(character);

                    fcSingleton<fcTrainingzoneManager>.Instance.DeleteHero(character);
                }

                if (fcSingleton<fcUIManager>.Instance.p_Notify != null &&
                    character != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero &&
                    fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type)
                {
                    string color = fcColor._team_enemy;
                    if (character.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
                    {
                        color = fcColor._team_our;
                    }
                    string message = fcSingleton<fcGameText>.Instance.GetText("GT_Mission_Exit_Player", true);
                    message = message.Replace("{name}", color + character.p_name + "[-]");
                    fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(fcColor._system_message + message + "[-]", Color.white);
                    fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, fcColor._system_message + message + "[-]", fcE_CHAT_SUB_TYPE.None, string.Empty, 0, false);

                    // The BattleZone score removal is inside the notice condition. It therefore
                    // also depends on p_Notify being present and the mission being PvP.
                    if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone)
                    {
                        fcSingleton<fcBattleManager>.Instance.RemoveBattleZoneScore(character.p_battle_uid);
                    }
                }
            }
        }

        return false;
    }
}

/// <summary>
/// Carries the auto-skill and auto-resurrection settings and passes them to the inner battle UI.
/// </summary>
public class fcGM_Packet_AutoSkillAck : fcGameMessage
{
    private bool _is_auto_skill;
    private bool _is_auto_resurrection;

    public fcGM_Packet_AutoSkillAck()
    {
    }

    public fcGM_Packet_AutoSkillAck(bool is_auto_skill, bool is_auto_resurrection)
    {
        _is_auto_skill = is_auto_skill;
        _is_auto_resurrection = is_auto_resurrection;
	}

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_AutoSkillAck packet = new fcPacket_AutoSkillAck();
        packet.ByteToPacket(pData);

        _is_auto_skill = packet.is_auto_skill;
        _is_auto_resurrection = packet.is_auto_resurrection;
    }

    public override bool Update()
    {
        // Unlike the other scene checks in this file, this one sets _delay_time to 0.5 and returns
        // true instead of false.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            _delay_time = 0.5f;
            return true;
        }
        // Both levels of nested battle UI must exist before the settings are applied.
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null &&
           fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui != null)
        {
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.AutoSkillAndResurrection(_is_auto_skill, _is_auto_resurrection);
        }

        return false;
	}
}

/// <summary>
/// Revives a battle character at a ground position. Update also plays an effect and a sound, and
/// refreshes the UI, with extra steps when the revived character is the local player's hero.
/// </summary>
public class fcGM_Packet_ResurrectionAck : fcGameMessage
{
    private int _hero_uid = 0;
    private float _pos_x;
    private float _pos_z;

    public fcGM_Packet_ResurrectionAck()
    {
    }

    public fcGM_Packet_ResurrectionAck(int hero_uid, float pos_x, float pos_z)
	{
        _hero_uid = hero_uid;
        _pos_x = pos_x;
        _pos_z = pos_z;
	}

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ResurrectionAck packet = new fcPacket_ResurrectionAck();
        packet.ByteToPacket(pData);

        _hero_uid = packet.hero_uid;
        _pos_x = packet.pos_x;
        _pos_z = packet.pos_z;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter(_hero_uid);
        if (character == null)
        {
            return false;
        }

        // The height is fixed at 0. For example, _pos_x 12.5 and _pos_z -3 give the point (12.5,
        // 0, -3).
        character.Resurrection(new Vector3(_pos_x, 0, _pos_z));

        // The effect uses p_Position read after Resurrection, so it appears at the new spot.
        fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.Resurrection, character.p_Position, 1.0f);

        // For the local hero, the resurrection count goes up and hero data is reinitialised. The
        // resurrection panel is hidden only in DeathMatch, TrainingZone and GuildMatch.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid == _hero_uid)
        {
            fcSingleton<fcPlayerInfo>.Instance.p_resurrection_count++;
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.InitPlayerHeroData();
                if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch
                    || fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone
                    || fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch)
                {
                    fcSingleton<fcUIManager>.Instance.p_battle_ui.p_resurrection_ui.Show(false);
                }
            }

            // This call sits outside the battle UI null check above and is only skipped when
            // p_battle_ui is missing.
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.SetObserverParty(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
            }
        }

        // These refreshes run for any revived character, but the buff list is redrawn only when it
        // is the local hero.
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {            
            fcSingleton<fcUIManager>.Instance.p_battle_ui.ResetNormalPlayTime();
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_result.UpdateObserverButtonUI();
            fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateCharacterInfo(character);
            if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid == character.p_battle_uid)
            {
				fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateBuffList();
			}
        }

        // DropItem(false) is called for every resurrection, not only the local hero's.
        fcSingleton<fcPlayerInfo>.Instance.DropItem(false);

        fcSingleton<fcSoundManager>.Instance.PlaySound3D(character.m_GameObject, fcE_SOUND_TYPE.Resurrection, 1.0f);

        return false;
    }
}

/// <summary>
/// Reports a potion event for one character: the new potion count, and either a potion dropped on
/// the map or a potion used.
/// </summary>
public class fcGM_Packet_SetPotionInfoAck : fcGameMessage
{
    private int _potion_count;
    private fcE_SET_POTION_TYPE _type;
    /// <summary>
    /// SetData fills only x and z. y keeps its previous value, which is 0 for a newly created
    /// message.
    /// </summary>
    private Vector3 _pos;
    private int _battle_uid;

    public fcGM_Packet_SetPotionInfoAck()
    {
    }

    public fcGM_Packet_SetPotionInfoAck(int battle_uid, int count, fcE_SET_POTION_TYPE type, Vector3 pos)
    {
        _battle_uid = battle_uid;
        _potion_count = count;
        _type = type;
        _pos = pos;
    }

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_SetPotionInfoAck packet = new fcPacket_SetPotionInfoAck();
        packet.ByteToPacket(pData);

        _battle_uid = packet.battle_uid;
        _potion_count = packet.potion_count;
        _type = (fcE_SET_POTION_TYPE)packet.set_type;
        _pos.x = packet.pos_x;
        _pos.z = packet.pos_z;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        // The potion count is stored only when the message concerns the local hero. Messages about
        // other players just show the drop or use.
        if (_battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid)
        {
            fcSingleton<fcBattleManager>.Instance.p_potion_count = _potion_count;
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdataPotion();
            }
        }

        if (_type == fcE_SET_POTION_TYPE.GET)
        {
            // The stored point is replaced through the out parameter with the terrain position
            // before the potion is dropped there.
            fcSingleton<fcStageManager>.Instance.GetTerrainPosition(_pos, out _pos);
            fcSingleton<fcDropitemManager>.Instance.DropPotion(_pos);
        }
        else if (_type == fcE_SET_POTION_TYPE.USE)
        {
            // USE plays the heal effect and sound and resets the potion cooldown. Other _type
            // values only update the count.
            fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter(_battle_uid);
            if (character != null)
            {
                fcSingleton<fcEffectManager>.Instance.CreateEffect(fcE_EFFECT_TYPE.HealHp, character.m_GameObject);
                fcSingleton<fcSoundManager>.Instance.PlaySound3D(character.m_GameObject, fcE_SOUND_TYPE.Heal_Ball, 1.0f);
                character.ResetPotionCooltime(true);
            }
        }

        return false;
    }
}

/// <summary>
/// Asks the stage to play the cut scene identified by a hash. The request is dropped unless the
/// scene is BattleScene and the current UI type is B_Battle.
/// </summary>
public class fcGM_Packet_PlayCutSceneAck : fcGameMessage
{
    private uint _hash_code;

    public fcGM_Packet_PlayCutSceneAck()
	{
	}

    public fcGM_Packet_PlayCutSceneAck(uint hash_code)
    {
        _hash_code = hash_code;
    }

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_PlayCutSceneAck packet = new fcPacket_PlayCutSceneAck();
        packet.ByteToPacket(pData);

        _hash_code = packet.hash_code;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.B_Battle)
        {
            return false;
        }

        fcSingleton<fcStageManager>.Instance.PlayCutScene(_hash_code);

        return false;
    }
}

/// <summary>
/// Ends the running cut scene. The packet is parsed in SetData, but no field is read from it.
/// </summary>
public class fcGM_Packet_EndCutSceneAck : fcGameMessage
{
    public fcGM_Packet_EndCutSceneAck()
    {
    }

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_EndCutSceneAck packet = new fcPacket_EndCutSceneAck();
        packet.ByteToPacket(pData);
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        fcSingleton<fcCutSceneManager>.Instance.EndCutScene();

        return false;
    }
}

/// <summary>
/// Opens the in-game menu and stops battle speed in single-player missions. This message is created
/// locally and has no SetData or p_is_battle_message override.
/// </summary>
public class fcGM_ShowBattleMenu : fcGameMessage
{
    public fcGM_ShowBattleMenu()
    {
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        // Missing mission data or a multiplayer mission means nothing happens, so the battle is
        // never paused for other players.
        if (fcSingleton<fcBattleManager>.Instance._mission_data == null ||
            fcSingleton<fcBattleManager>.Instance._mission_data._is_multy_play_mission == true)
        {
            return false;
        }

        // While the mission result screen is up, the method sets _delay_time to 0.2 and returns
        // true instead of opening the menu.
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.MISSION_RESULT)
        {
            _delay_time = 0.2f;
            return true;
        }

        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null &&
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_game_menu != null)
        {
            // The Stop speed request is sent before the menu is shown, and both happen only when
            // the menu object exists.
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetBattleSpeedReq(fcE_BATTLE_SPEED_TYPE.Stop);
            fcSingleton<fcUIManager>.Instance.p_battle_ui.p_game_menu.Show(true);
        }

        return false;
    }
}

/// <summary>
/// Switches a single obstacle, identified by two gate indices, on or off.
/// </summary>
public class fcGM_Packet_ActiveObstacleAck : fcGameMessage
{
    private int _gate_index_first = 0;
    private int _gate_index_second = 0;
    private bool _active = true;

    public fcGM_Packet_ActiveObstacleAck()
    {
    }

    public fcGM_Packet_ActiveObstacleAck(int gate_index_first, int gate_index_second, bool active)
    {
        _gate_index_first = gate_index_first;
        _gate_index_second = gate_index_second;
        _active = active;
    }

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ActiveObstacleAck packet = new fcPacket_ActiveObstacleAck();
        packet.ByteToPacket(pData);

        _gate_index_first = packet.gate_first;
        _gate_index_second = packet.gate_second;
        _active = packet.active;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        fcSingleton<fcStageManager>.Instance.ActiveObstacle(_gate_index_first, _gate_index_second, _active);
        return false;
    }
}

/// <summary>
/// Switches several obstacles at once. The indices and states are kept in parallel fixed arrays of
/// 20, and only the first _count slots are used.
/// </summary>
public class fcGM_Packet_ActiveObstacleListAck : fcGameMessage
{
    private int _count = 0;
    private int[] _obstacle_index_list = new int[20];
    private bool[] _active = new bool[20];

    public fcGM_Packet_ActiveObstacleListAck()
	{
	}

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ActiveObstacleListAck packet = new fcPacket_ActiveObstacleListAck();
        packet.ByteToPacket(pData);

        // _count is set to info_count so that Update walks exactly the slots filled here.
        _count = packet.info_count;
        for(int i=0;i<packet.info_count;++i)
		{
            _obstacle_index_list[i] = packet.obstacle_list[i].index;
            _active[i] = packet.obstacle_list[i].active;
		}
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        // Each stored index is applied through the two-argument ActiveObstacle overload, unlike
        // the gate pair used by the single-obstacle message.
        for (int i = 0; i < _count; ++i)
        {
            fcSingleton<fcStageManager>.Instance.ActiveObstacle(_obstacle_index_list[i], _active[i]);
        }

        return false;
    }
}

/// <summary>
/// Moves a battle character directly to an x/z position.
/// </summary>
public class fcGM_Packet_WarpPositionAck : fcGameMessage
{
    private int _battle_uid = 0;
    private float _pos_x = 0;
    private float _pos_z = 0;

    public fcGM_Packet_WarpPositionAck()
	{
	}

    public fcGM_Packet_WarpPositionAck(int battle_uid, float pos_x, float pos_z)
    {
        _battle_uid = battle_uid;
        _pos_x = pos_x;
        _pos_z = pos_z;
    }

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_WarpPositionAck packet = new fcPacket_WarpPositionAck();
        packet.ByteToPacket(pData);

        _battle_uid = packet.battle_uid;
        _pos_x = packet.pos_x;
        _pos_z = packet.pos_z;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter(_battle_uid);
        if (character == null)
        {
            return false;
        }

        // A living character is put into the Wait AI state before it is moved. A dead one is moved
        // without changing its state.
        if (character.p_live)
        {
            character.SetAIState(fcE_AI_STATE.Wait, new fcAIStateParam());
        }

        character.SetPosition(_pos_x, _pos_z);

        return false;
    }
}

/// <summary>
/// Turns one map event, identified by hash, on or off.
/// </summary>
public class fcGM_Packet_ActiveMapEventAck : fcGameMessage
{
    private uint _hash_code = 0;
    private bool _active = false;

    public fcGM_Packet_ActiveMapEventAck()
	{
	}

    public fcGM_Packet_ActiveMapEventAck(uint hash, bool active)
    {
        _hash_code = hash;
        _active = active;
    }

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ActiveMapEventAck packet = new fcPacket_ActiveMapEventAck();
        packet.ByteToPacket(pData);

        _hash_code = packet.hash_code;
        _active = packet.active;
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        fcSingleton<fcStageManager>.Instance.ActiveMapEvent(_hash_code, _active);
        return false;
    }
}

/// <summary>
/// Turns several map events on or off. The hashes and states are kept in parallel fixed arrays of
/// 10, and only the first _count slots are used.
/// </summary>
public class fcGM_Packet_ActiveMapEventListAck : fcGameMessage
{
    private int _count = 0;
    private uint[] _map_event_list = new uint[10];
    private bool[] _active = new bool[10];

    public fcGM_Packet_ActiveMapEventListAck()
	{
	}

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_ActiveMapEventListAck packet = new fcPacket_ActiveMapEventListAck();
        packet.ByteToPacket(pData);

        _count = packet.info_count;
        for (int i = 0; i < packet.info_count; ++i)
        {
            _map_event_list[i] = packet.map_event_list[i].map_hash;
            _active[i] = packet.map_event_list[i].active;
        }
    }

    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        for (int i = 0; i < _count; ++i)
        {
            fcSingleton<fcStageManager>.Instance.ActiveMapEvent(_map_event_list[i], _active[i]);
        }

        return false;
    }
}

/// <summary>
/// Carries per-player BattleZone scores (kills and gold) plus start and end flags. The constructor
/// copies from an already-parsed packet, and SetData parses the bytes and copies them the same way.
/// </summary>
public class fcGM_Packet_BattleScoreAck : fcGameMessage
{
    private List<fcBattleZoneScoreInfo> _score_list = new List<fcBattleZoneScoreInfo>();
    private bool _start = false;
    private bool _end = false;

    public fcGM_Packet_BattleScoreAck()
	{
	}

    public fcGM_Packet_BattleScoreAck(fcPacket_BattleScoreAck ack)
    {
        for (int i = 0; i < ack.score_count; ++i)
        {
            fcBattleZoneScoreInfo info = new fcBattleZoneScoreInfo();
            info._battle_uid = ack.score[i].battle_uid;
            info._kill = ack.score[i].kill;
            info._gold = ack.score[i].gold;
            _score_list.Add(info);
        }

        _start = ack.start;
        _end = ack.end;
    }

    public override bool p_is_battle_message
    {
        get
        {
            return true;
        }
    }

    public override void SetData(byte[] pData)
    {
        fcPacket_BattleScoreAck packet = new fcPacket_BattleScoreAck();
        packet.ByteToPacket(pData);

        for (int i = 0; i < packet.score_count; ++i)
        {
            fcBattleZoneScoreInfo info = new fcBattleZoneScoreInfo();
            info._battle_uid = packet.score[i].battle_uid;
            info._kill = packet.score[i].kill;
            info._gold = packet.score[i].gold;
            _score_list.Add(info);
        }

        _start = packet.start;
        _end = packet.end;
    }

    /// <summary>
    /// The full score list and the start flag always go to the battle manager. The score panel and
    /// the local player's gold are updated only at the end of a PvP mission while a battle UI
    /// exists.
    /// </summary>
    public override bool Update()
    {
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
        {
            return false;
        }

        fcSingleton<fcBattleManager>.Instance.SetBattleZoneScore(_score_list.ToArray(), _start);
        if (fcSingleton<fcUIManager>.Instance.p_battle_ui != null)
        {
            if (_end == true &&
                fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type == true)
            {
                fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_state.UpdateScore();
                if (fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone)
                {
                    // Looks up the local hero's entry by battle uid. A null result, when the hero
                    // has no entry, leaves the gold unchanged.
                    fcBattleZoneScoreInfo info = _score_list.Find(x => x._battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid);
                    if (info != null)
                    {
                        // The hero's BattleZone gold replaces p_drop_gold. For example, an entry
                        // with _gold 1500 sets p_drop_gold to 1500 before the drop list is
                        // redrawn.
                        fcSingleton<fcPlayerInfo>.Instance.p_drop_gold = (int)info._gold;
                        fcSingleton<fcUIManager>.Instance.p_battle_ui.DropItemUpdateList();
                    }
                }
            }
        }

        return false;
    }
}
