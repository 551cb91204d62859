/*
 * Fills one scoreboard row from a score entry. Awake caches the row's labels, flag, four guild
 * icon textures and group objects by child name, and SetData shows or blanks them. SetData looks
 * up the entry's character and colors the name by team and viewer. It then takes guild, nation and
 * battle point either from the local player info or from the party user record, and finally writes
 * the level, kill and gold texts.
 */
using UnityEngine;

public class fcUIB_BattleStateItem : MonoBehaviour {

    UILabel			    _name;
    UILabel			    _level;
    UILabel			    _kill;
    UILabel             _gold;
    UILabel             _guild_name;
    UITexture           _flag;
    UITexture[]         _guild_icon = new UITexture[4];
    GameObject          _guild_ui;
    GameObject          _guild_none;

    GameObject          _flag_bg;

    void Awake()
    {
        fcGameObject.FindComponent<UILabel>(this.gameObject, "Name", ref _name);
        fcGameObject.FindComponent<UILabel>(this.gameObject, "Level", ref _level);
        fcGameObject.FindComponent<UILabel>(this.gameObject, "Kill", ref _kill);
        fcGameObject.FindComponent<UILabel>(this.gameObject, "Gold", ref _gold);
        fcGameObject.FindComponent<UILabel>(this.gameObject, "Guild_Label", ref _guild_name);
        fcGameObject.FindComponent<UITexture>(this.gameObject, "Flag", ref _flag);
        for (int i = 0; i < 4; i++)
        {
            // Children are named Icon_01 to Icon_04, and this array order is what SetGuildIcon
            // receives.
            fcGameObject.FindComponent<UITexture>(this.gameObject, "Icon_" + (i + 1).ToString("00"), ref _guild_icon[i]);
        }
        _guild_ui = fcGameObject.FindChild(this.gameObject, "Guild");
        _guild_none = fcGameObject.FindChild(this.gameObject, "None_Guild");
        _flag_bg = fcGameObject.FindChild(this.gameObject, "FlagBG");
    }

    public void SetData(fcBattleZoneScoreInfo info, bool use_gold)
    {
        // Null marks an empty row past the end of the list. Only the main groups are hidden; the
        // texts are not cleared.
        if(info == null)
        {
            _name.gameObject.SetActive(false);
            _level.gameObject.SetActive(false);
            _kill.gameObject.SetActive(false);
            _gold.gameObject.SetActive(false);
            _guild_ui.SetActive(false);
            
            _flag_bg.SetActive(false);
            return;
        }

        _name.gameObject.SetActive(true);
        _level.gameObject.SetActive(true);
        _kill.gameObject.SetActive(true);
        // When gold is off, the gold label is hidden rather than cleared, and its text is left
        // unchanged.
        _gold.gameObject.SetActive(use_gold);
        _guild_ui.SetActive(true);
        _flag_bg.SetActive(true);

        fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter(info._battle_uid);
        // With no character, the row stays activated and keeps its previous texts.
        if (character == null) return;
        string name = string.Empty;
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
        {
            // Observers see fixed colors by team id: team 10 in the enemy color, any other team in
            // the own-team color. The trailing [-] closes the NGUI color block.
            name = character.p_team_id == 10 ? fcColor._team_enemy + character.p_name : fcColor._team_our + character.p_name;
            name += "[-]";
        }
        else
        {
            // Players see opponents in the enemy color, themselves in their own color, and
            // teammates uncolored.
            if (character.p_team_id != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
            {
                name = fcColor._team_enemy + character.p_name + "[-]";
            }
            else if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero == character)
            {
                name = fcColor._my_color + character.p_name + "[-]";
            }
            else
            {
                name = character.p_name;
            }
        }
        _name.text = name;

        int battle_point = 0;
        string nation = string.Empty;
        string guild_name = string.Empty;
        short[] guild_symbol = null;
        // The local hero's data comes from the player info. Its guild fields stay empty unless the
        // guild number is positive.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero == character)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no > 0)
            {
                guild_name = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_name;
                guild_symbol = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.symbol.symbol;
            }
            nation = fcSingleton<fcPlayerInfo>.Instance._user_country;
            battle_point = fcSingleton<fcPlayerInfo>.Instance.GetBattlePoint(fcSingleton<fcBattleManager>.Instance._mission_data._deck_type);
        }
        else
        {
            // Other players' data comes from the party user record. A missing record leaves guild
            // and nation empty and the battle point at 0.
            fcSimplePartyUserInfo user_info = fcSingleton<fcBattleManager>.Instance.GetPlayerPartyUserInfo(character.p_battle_uid);
            if (user_info != null)
            {
                if (user_info.guild_name.Length > 0)
                {
                    guild_name = user_info.guild_name;
                    guild_symbol = user_info.guild_symbol.symbol;
                }
                if (user_info.nation_code.Length > 0)
                {
                    nation = user_info.nation_code;
                }
                battle_point = user_info.battle_point;
            }
        }

        if (guild_name.Length > 0)
        {
            if(guild_symbol != null)
            {
                fcSingleton<fcUIManager>.Instance.SetGuildIcon(_guild_icon, guild_symbol);
                _guild_none.SetActive(false);
            }
            else
            {
                // 이전 버전 호환
                _guild_none.SetActive(true);
            }
        }
        else
        {
            // With no guild, the row shows the localized no-guild text and the placeholder instead
            // of icons.
            guild_name = fcSingleton<fcGameText>.Instance.GetText("GT_Guild_NotGuild", true);
            _guild_none.SetActive(true);
        }
        _guild_name.text = guild_name;

        if(nation.Length > 0)
        {
            // The flag texture loads asynchronously from the nation code; the flag stays hidden
            // when no code is known.
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag, nation, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
            _flag.gameObject.SetActive(true);
        }
        else
        {
            _flag.gameObject.SetActive(false);
        }
        
        _level.text = character.p_level.ToString();

        // Except in DeathMatch or with no mission data, the level gets a second line with the
        // battle score emoticon and the battle point in parentheses. For example, level 12 with
        // 3500 points becomes 12 over (icon3500).
        if(fcSingleton<fcBattleManager>.Instance._mission_data != null && fcSingleton<fcBattleManager>.Instance._mission_data._mission_type != fcE_MISSION_TYPE.DeathMatch)
        {
            _level.text += "\n(" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.BattleScore) + battle_point.ToString() + ")";
        }

        _kill.text = info._kill.ToString();
        if(use_gold) _gold.text = info._gold.ToString();
    }
}
