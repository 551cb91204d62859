/*
 * Drives the in-battle scoreboard panel. It sets up six row objects, fills them from the battle
 * manager's score list, and either pages through or summarizes entries that do not fit. Show opens
 * the panel, asks the server for fresh scores at most once every ten seconds in PVP missions, and
 * rebuilds the rows through UpdateScore; UpdateBattleScoreReq clears that throttle. UpdateScore
 * filters and sorts the other players, puts the local hero first, and hands each entry to a
 * fcUIB_BattleStateItem row. Show, UpdateScore, Event_Click and _GetPageCount all share
 * _current_page, and Awake must run first because it creates the rows and caches every widget the
 * other methods touch.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcUIB_BattleState : MonoBehaviour {
    
    /// <summary>
    /// Real time of the last score request sent by Show. It starts at zero, so the first Show in a
    /// PVP mission more than ten seconds after startup sends one.
    /// </summary>
    float				_score_delay_time;
    /// <summary>
    /// Decided once in Awake from the sub mission type. It controls the Gold header, the Dot5
    /// divider and each row's gold column.
    /// </summary>
    bool                _use_gold;

    /// <summary>
    /// One row per Player1 to Player6 child, created in Awake. Index 0 holds the first sorted entry
    /// when the viewer is not an observer.
    /// </summary>
    fcUIB_BattleStateItem[]
                        _player_info = new fcUIB_BattleStateItem[PLAYER_COUNT];
    
    UILabel			    _desc;

    GameObject          _page_ui;
    UILabel             _page_label;
    UISprite            _page_prev;
    UISprite            _page_next;
    /// <summary>
    /// Zero-based page, reset to 0 by every Show(true). Only the prev and next buttons move it,
    /// within the bounds from _GetPageCount.
    /// </summary>
    int                 _current_page;
    GameObject          _go_player_count_ui;
    const string        _btn_prev = "Btn_Prev";
    const string        _btn_next = "Btn_Next";
    const string        _back_bg = "FullBG_Back";

    /// <summary>
    /// Sets the number of rows on screen and also sizes _player_info, which works because static
    /// fields are initialized before instance field initializers run.
    /// </summary>
    static int PLAYER_COUNT = 6;

    // Use this for initialization
	void Awake () {

        if(fcSingleton<fcBattleManager>.Instance._mission_data != null)
        {
            // Vs과 GuildVs는 항상 골드표시 
            if(fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.BattleZone ||
                fcSingleton<fcBattleManager>.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
            {
                _use_gold = true;
            }
        }

        // Must run after _use_gold is decided, because the Gold header is left empty when gold is
        // not used.
        ResetUILabel();

        for(int i = 0; i < PLAYER_COUNT; ++i)
        {
            GameObject player = fcGameObject.FindChild(this.gameObject, "Player" + (i + 1).ToString());
            // FindChild is not null-checked here, so all six PlayerN children are expected under
            // this object.
            _player_info[i] = player.AddComponent<fcUIB_BattleStateItem>();
        }

        GameObject DotObject = fcGameObject.FindChild(this.gameObject, "Dot5");
        if(DotObject != null)
        {
            DotObject.SetActive(_use_gold);
        }

        fcGameObject.FindComponent<UILabel>(this.gameObject, "Desc", ref _desc);
        if (_desc != null)
        {
            _desc.gameObject.SetActive(false);
        }

        _page_ui = fcGameObject.FindChild(this.gameObject, "PageUI");
        if(_page_ui != null)
        {
            fcGameObject.FindComponent<UILabel>(_page_ui, "Page_Label", ref _page_label);
            fcGameObject.FindComponent<UISprite>(_page_ui, _btn_prev, ref _page_prev);
            fcGameObject.FindComponent<UISprite>(_page_ui, _btn_next, ref _page_next);
            // Prev, next and the background share the button sound; Event_Click below compares its
            // argument with these same names.
            fcUIEventButton.EventClick(this.gameObject, _btn_prev, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(this.gameObject, _btn_next, fcE_SOUND_TYPE.Button);
            
            _page_ui.SetActive(false);
        }

        fcUIEventButton.EventClick(this.gameObject, _back_bg, fcE_SOUND_TYPE.Button);

        _go_player_count_ui = fcGameObject.FindChild(this.gameObject, "PlayerCountUI");
        // Stays hidden until UpdateScore finds a GuildMatch mission.
        _go_player_count_ui.SetActive(false);
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Level", "GT_Battle_Zone_Score_Level", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Name", "GT_Battle_Zone_Score_Name", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Kill", "GT_Battle_Zone_Score_Kill", true);

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Gold", _use_gold ? fcSingleton<fcGameText>.Instance.GetText("GT_Battle_Zone_Score_Gold", true) : string.Empty);
    }

    public void Show(bool show)
    {
        // Throttle example: with the timer at 100 s, a Show at 105 s sends nothing, and a Show at
        // 111 s sends a request and moves the timer to 111. Hiding never sends a request.
        if (fcSingleton<fcBattleManager>.Instance._mission_data != null && fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type &&
            show && Time.realtimeSinceStartup - _score_delay_time > 10.0f)
        {
            _score_delay_time = Time.realtimeSinceStartup;
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_BattleScoreReq();
        }

        if(show)
        {
            this.gameObject.SetActive(true);
            // Every opening starts at the first page.
            _current_page = 0;
            UpdateScore();
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    public void UpdateScore()
    {
        // Hidden on every refresh, so the guild-match block appears only when the GuildMatch
        // branch below turns it back on.
        _go_player_count_ui.SetActive(false);

        // An inactive panel is not rebuilt. Show(true) activates it before calling here, so calls
        // made while hidden do nothing until the next opening.
        if (!this.gameObject.activeSelf) return;

        List<fcBattleZoneScoreInfo> sorted_score_info = new List<fcBattleZoneScoreInfo>();
        // TrainingZone and GuildMatch rank by kills; all other modes group by team instead.
        bool is_training_zone = fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone ||
                                fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch;

        List<fcBattleZoneScoreInfo> score_info = fcSingleton<fcBattleManager>.Instance.p_battle_score_info_list;

        foreach(fcBattleZoneScoreInfo info in score_info)
        {
            // 자신의 정보는 제외
            if(info._battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid)
            {
                continue;
            }
            fcCharacter character = fcSingleton<fcBattleManager>.Instance.GetCharacter(info._battle_uid);
            // Lists only player heroes that have a character and are not observers; unknown uids
            // are dropped here.
            if (character == null || !character.p_IsPlayerHero || character.p_is_observer) continue;
            sorted_score_info.Add(info);
        }

        // Kill ranking: kills 5, 9 and 9 with uids 7, 3 and 4 order as uid 3, then 4 (tied at 9,
        // so uid ascending), then 7. Team ranking puts the hero's teammates first by uid, then
        // everyone else by uid; entries without a character sort last.
        sorted_score_info.Sort((fcBattleZoneScoreInfo x, fcBattleZoneScoreInfo y) =>
        {
                if(is_training_zone)
                {
                    // 내림차
                    if (y._kill == x._kill) return x._battle_uid.CompareTo(y._battle_uid);
                    return y._kill.CompareTo(x._kill);
                }
                else
                {
                    fcCharacter cha_x = fcSingleton<fcBattleManager>.Instance.GetCharacter(x._battle_uid);
                    if (cha_x == null) return 1;
                    fcCharacter cha_y = fcSingleton<fcBattleManager>.Instance.GetCharacter(y._battle_uid);
                    if (cha_y == null) return -1;

                    if(cha_x.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
                    {
                        // 같은 팀
                        if (cha_y.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id) return x._battle_uid.CompareTo(y._battle_uid);
                        return -1;
                    }
                    if (cha_y.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id) return 1;
                    return x._battle_uid.CompareTo(y._battle_uid);
                }
        });

        // The hero's own entry comes from the unfiltered list, so it lands at position 0 whatever
        // the sort did.
        fcBattleZoneScoreInfo my_info = score_info.Find(item => item._battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid);
        if(my_info != null)
        {
            // 정렬하고 맨 앞에 넣어준다
            sorted_score_info.Insert(0, my_info);
        }

        int start_index = 0;
        int count = PLAYER_COUNT;
        // Non-observers pin the first entry (the hero's own, when found) to row 0 on every page,
        // so only five rows scroll and each page advances by five.
        if (!fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer && sorted_score_info.Count > 0)
        {
            _player_info[0].SetData(sorted_score_info[0], _use_gold);
            start_index = 1;
            count = PLAYER_COUNT - 1;
        }


        int info_count = sorted_score_info.Count;
        for(int i = start_index; i < PLAYER_COUNT; i++)
        {
            // Example: a non-observer on page 1 sees indices 6 to 10 in rows 1 to 5; an observer
            // on page 1 sees indices 6 to 11 in rows 0 to 5. Rows past the end are blanked by
            // passing null.
            int index = i + (_current_page * count);
            if(index < info_count)
            {
                _player_info[i].SetData(sorted_score_info[index], _use_gold);
            }
            else
            {
                _player_info[i].SetData(null, _use_gold);
            }
        }

        _page_ui.gameObject.SetActive(false);
        _desc.gameObject.SetActive(false);
        // Overflow is judged on the filtered list: observers get page buttons, and everyone else
        // gets a count of the hidden entries.
        if (sorted_score_info.Count > PLAYER_COUNT)
        {
            int exception_score_count = sorted_score_info.Count - PLAYER_COUNT;
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
            {
                _page_ui.gameObject.SetActive(true);
                _page_label.text = (_current_page + 1).ToString();
                _page_prev.enabled = true;
                _page_next.enabled = true;
                _page_prev.color = Color.white;
                _page_next.color = Color.white;
                // Edge buttons are both disabled and grayed; Event_Click also refuses to move past
                // these bounds.
                if(_current_page <= 0)
                {
                    _page_prev.enabled = false;
                    _page_prev.color = Color.gray;
                }

                int page_count = _GetPageCount();
                if(_current_page >= page_count - 1)
                {
                    _page_next.enabled = false;
                    _page_next.color = Color.gray;
                }
            }
            else
            {
                string desc = fcSingleton<fcGameText>.Instance.GetText("GT_Battle_State_Etc", true);
                // With 9 entries and 6 rows, {Count} becomes 3.
                desc = desc.Replace("{Count}", exception_score_count.ToString());
                _desc.text = desc;
                _desc.gameObject.SetActive(true);
            }
        }

        if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch && _go_player_count_ui != null)
        {
            _go_player_count_ui.SetActive(true);

            int red_count = 0;
            int blue_count = 0;
            foreach(fcBattleZoneScoreInfo info in fcSingleton<fcBattleManager>.Instance.p_battle_score_info_list)
            {
                fcCharacter cha = fcSingleton<fcBattleManager>.Instance.GetCharacter(info._battle_uid);
                if (cha == null) continue;

                // Team ids 10 and 11 count as red and blue; other ids count toward neither side.
                // The filtering done above is not applied here, so every entry with a character is
                // counted.
                int gm_type = cha.p_team_id - 10;
                if (gm_type == 0)
                {
                    red_count++;
                }

                if(gm_type == 1)
                {
                    blue_count++;
                }
            }

            int hero_kill = 0;
            int enemy_kill = 0;
            int gm_type2 = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id - 10;
            // The two kill fields are relative to the hero's side. They are swapped when the hero
            // is not on team 10, so the labels always read red then blue.
            if (gm_type2 == 0)
            {
                hero_kill = fcSingleton<fcUIManager>.Instance.p_battle_ui.p_guildmatch_hero_kill;
                enemy_kill = fcSingleton<fcUIManager>.Instance.p_battle_ui.p_guildmatch_hero_kill_enemy;
            }
            else
            {
                hero_kill = fcSingleton<fcUIManager>.Instance.p_battle_ui.p_guildmatch_hero_kill_enemy;
                enemy_kill = fcSingleton<fcUIManager>.Instance.p_battle_ui.p_guildmatch_hero_kill;
            }
            
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "RedCount_Label", red_count.ToString());
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "BlueCount_Label", blue_count.ToString());
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "RedKillCount_Label", hero_kill.ToString());
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "BlueKillCount_Label", enemy_kill.ToString());
        }
    }

    public void UpdateBattleScoreReq()
    {
        if (fcSingleton<fcBattleManager>.Instance._mission_data != null && fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type )
        {
            // 갱신 요청
            _score_delay_time = Time.realtimeSinceStartup - 10f;
            if (this.gameObject.activeSelf)
            {
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_BattleScoreReq();
            }
        }
    }

    void Event_Click(string click_name)
    {
        if (click_name == _btn_prev)
        {
            if (_current_page <= 0)
            {
                return;
            }
            _current_page--;
            UpdateScore();
        }
        else if (click_name == _btn_next)
        {
            // Upper bound from _GetPageCount: a page count of 3 allows pages 0 to 2.
            int page_count = _GetPageCount();
            if (_current_page >= page_count - 1)
            {
                return;
            }
            _current_page++;
            UpdateScore();
        }
        else if (click_name == _back_bg)
        {
            // Closing through the background goes through Show, so the panel is hidden the same
            // way as any other close.
            Show(false);
        }
    }

    int _GetPageCount()
    {
        // Counts the manager's full score list, not the filtered rows from UpdateScore.
        // Non-observers subtract the pinned row and page by five.
        int score_info_count = fcSingleton<fcBattleManager>.Instance.p_battle_score_info_list.Count;
        int player_count = PLAYER_COUNT;
        if (!fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_is_observer)
        {
            score_info_count = fcSingleton<fcBattleManager>.Instance.p_battle_score_info_list.Count - 1;
            player_count = PLAYER_COUNT - 1;
        }

        // Ceiling division: 14 entries for an observer give 14 / 6 = 2 remainder 2, so 3 pages.
        // For a non-observer they give 13 / 5 = 2 remainder 3, also 3 pages. An empty list for a
        // non-observer gives -1 / 5 = 0 remainder -1, so 1 page.
        int page_count = score_info_count / player_count;
        int page_mod = score_info_count % player_count;
        if (page_mod != 0)
        {
            page_count++;
        }

        return page_count;
    }
};
