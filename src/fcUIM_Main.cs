/*
 * Drives the game's main menu screen as a Unity component on top of fcUIScene, with almost all of
 * its data and actions reached through fcSingleton managers. Awake runs first: it wires every
 * named child button, hides the buttons that the game mode, login type or content switches rule
 * out, and caches the child objects that later refreshes need. Each call to _ChangeScene runs the
 * one-time _Init the first time, then refreshes the hero and player panel, guild icons, "new"
 * badges, events, quest buttons and the event-shop offer, and schedules the achievement and
 * attendance popups. Event_Click takes a button's name and routes it to a scene change, popup,
 * server request or panel toggle. OnDrag and LateUpdate turn the hero model and zoom it from touch
 * input, and OnBack closes open overlays one at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each button is found by the child name in its constant; Event_Click compares the incoming name
/// against the same constants, so a renamed child in the prefab must be renamed here too.
/// </summary>
public class fcUIM_Main : fcUIScene
{
    //--- Static Members ---
    private const string _BtnStart = "StartButton";
    private const string _BtnHeroInfo = "Btn_Hero";

    /// <summary>
    /// Every constant below is a child object name, used both to wire the button and as the key
    /// Event_Click matches on.
    /// </summary>
    private const string _btn_playerinfo    = "Btn_PlayerInfo";
    private const string _btn_achievement   = "Btn_Achievement";
    private const string _btn_shop    = "Btn_Shop";
    private const string _btn_cash_shop = "Btn_CashShop";
    private const string _btn_event_shop = "Btn_EventShop";
    private const string _btn_mailbox = "Btn_MailBox";
    private const string _btn_guild = "Btn_Guild";
    private const string _btn_ranking = "Btn_Rank";
    private const string _btn_friend = "Btn_FriendInfo";
    private const string _btn_event = "Btn_Event";
    private const string _btn_notice = "Btn_Notice";
    private const string _btn_playerskill = "Btn_PlayerSkill";
    private const string _btn_hero_change = "Btn_HeroChange";
    private const string _btn_server_change = "Btn_ServerChange";
    private const string _btn_player_change = "Btn_PlayerChange";
    private const string _btn_player_bg = "PlayerInfo_BlackBG";
    /// <summary>
    /// A separate child from _btn_achievement: this one opens fcGooglePlayGames' achievements view
    /// and exists only for PLATFORM logins, while _btn_achievement opens the in-game quest scene.
    /// </summary>
    private const string _btn_achivement = "Btn_Achivement";
    private const string _btn_leaderboard = "Btn_Leaderboard";
    private const string _btn_nick_name_change = "Btn_PlayerNameChange";
    private const string _btn_change_flag = "Btn_PlayerFlagChange";
    private const string _btn_eventnotify = "Btn_EventNotify";
    private const string _btn_guildmatch = "Btn_GuildMatch";
    private const string _btn_pvp = "Btn_PVP";
    private const string _btn_pve = "Btn_PVE";
    private const string _btn_monthattendence = "Btn_MonthAttendence";
    private const string _btn_newattendence = "Btn_NewAttendence";
    private const string _btn_playtime = "Btn_PlayTimeReward";
    private const string _btn_levelup = "Btn_LevelUp";
    private const string _btn_usecarat = "Btn_UseCarat";
    private const string _btn_firstpurchase = "Btn_FirstPurchase";
    private const string _btn_dailypurchase = "Btn_DailyPurchase";
    private const string _btn_stackpurchas = "Btn_StackPurchase";
    private const string _btn_rewardui = "Btn_Reward";
    private const string _btn_continuity_quest = "Btn_ContinuityQuest";
    private const string _btn_eventshop_popup = "Btn_EventShopPopup";

    /// <summary>
    /// Badge that CheckNewNotice shows or hides from fcPlayerInfo.p_new_maile.
    /// </summary>
    private UnityEngine.GameObject _new_maile;
    public UnityEngine.GameObject p_new_maile { get { return _new_maile; } set { _new_maile = value; } }
    /// <summary>
    /// Lock overlay on the player skill button. CheckNewNotice keeps it active while the player
    /// level is 0, and Event_Click reads its activeSelf to refuse entry to the skill scene.
    /// </summary>
    private UnityEngine.GameObject _rock_playerskill;
    /// <summary>
    /// The player info panel. It is shown and hidden together with _playerinfo_tw: made active
    /// before the tween runs forward, and made inactive only in the callback after the tween has
    /// reversed.
    /// </summary>
    private UnityEngine.GameObject _playerinfo_bg;
    private UnityEngine.GameObject _go_evnet_btn;
    private UnityEngine.GameObject _event_shop_label;
    private UnityEngine.GameObject _event_cash_shop_label;
    private UnityEngine.GameObject _event_shop_btn;
    private UnityEngine.GameObject _event_shop_new_item;
    /// <summary>
    /// Frame of the player level display; UpdateCharacterInfo shows it only when the player level
    /// is above 0.
    /// </summary>
    private UnityEngine.GameObject _go_player_level;
    private UnityEngine.GameObject _go_guildmatch_btn;
    private UnityEngine.GameObject _go_eventnotify_btn;
    private UnityEngine.GameObject _go_shop_btn;
    private UnityEngine.GameObject _go_recommend_shop_btn;

    private fcUIM_Buff_List_ScrollView _buff_scrollview;
    public fcUIM_Buff_List_ScrollView p_buff_scrollview { get { return _buff_scrollview; } set { _buff_scrollview = value; } }
    private fcUIM_Change_Flag_Window _flag_change_window;
    public fcUIM_Change_Flag_Window p_flag_change_window { get { return _flag_change_window; } set { _flag_change_window = value; } }
    private fcUIM_HelperUI _helper_ui;
    private fcUITween _playerinfo_tw;
    private UITexture _player_flag;

    //--- Members ---
    private int _new_notice_number;
    /// <summary>
    /// The latest notice number known to this screen; 0 means none is known yet. A badge is shown
    /// whenever it differs from the number saved in fcUserConfig.
    /// </summary>
    public int p_new_notice_number { get { return _new_notice_number; } set { _new_notice_number = value; } }
    /// <summary>
    /// Time of the last notice-number request. It starts at DateTime's default value, so the first
    /// CheckNewNotice always sends the request.
    /// </summary>
    private System.DateTime _check_time;
    /// <summary>
    /// Time of the last friend-request list request. Like _check_time it starts at the default
    /// DateTime, so the first CheckNewNotice always asks the server.
    /// </summary>
    private System.DateTime _friend_receive;

    private fcUIM_QuickMenu _quickmenu_window;
    public fcUIM_QuickMenu p_quickmesnu_window { get { return _quickmenu_window; } set { _quickmenu_window = value; } }
    /// <summary>
    /// The achievement-complete popup. CompleteQuest replaces it with each new popup; OnBack,
    /// _CloseScene and _NewAttendancePopup read whether its GameObject is active.
    /// </summary>
    private fcUIM_Quest_Achievements_Item _popup_item;
    public fcUIM_Quest_Achievements_Item p_popup_item { get { return _popup_item; } set { _popup_item = value; } }

    private fcUIM_EventShop_Popup _eventshop_popup;
    public fcUIM_EventShop_Popup p_eventshop_popup { get { return _eventshop_popup; } set { _eventshop_popup = value; } }
    private UILabel _eventshop_time_label;
    /// <summary>
    /// True while the event shop's end time is still ahead. ShowEventShopPopup sets it, and
    /// UpdateEventShopPopup does nothing while it is false.
    /// </summary>
    private bool _eventshop_active;
    private double _update_time_sum;

    /// <summary>
    /// Four texture slots each for the guild symbol, filled in Awake from "Icon_01".."Icon_04" and
    /// "Popup_Icon_01".."Popup_Icon_04"; SetGuildIcon receives the whole array.
    /// </summary>
    private UITexture[] _icon = new UITexture[4];
    private UITexture[] _guild_icon = new UITexture[4];
    private System.DateTime _update_time = System.DateTime.Now;

    //--- Inherit Methods ---
    void Awake()
    {
        // put all button here
        var btn = fcUIEventButton.EventClick(gameObject, _BtnStart, fcE_SOUND_TYPE.Button);
        // The returned button object becomes the parent of the start button's effect; the same
        // call pattern is used for the hero and guild-match buttons.
        fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.MainStartButton, btn, 20, 1.0f);

        btn = fcUIEventButton.EventClick(gameObject, _BtnHeroInfo, fcE_SOUND_TYPE.Button);
        fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.HeroInfoButton, btn, 20, 1.0f);

        // Hidden until SetEventNotifyBtn, which _ChangeScene calls, decides whether an operator
        // message is pending.
        _go_eventnotify_btn = fcUIEventButton.EventClick(gameObject, _btn_eventnotify, fcE_SOUND_TYPE.Button);
        _go_eventnotify_btn.SetActive(false);

        fcUIEventButton.EventClick(gameObject, _btn_playerinfo, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_achievement, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_mailbox, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_guild, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_ranking, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_friend, fcE_SOUND_TYPE.Button);
        _go_evnet_btn = fcUIEventButton.EventClick(gameObject, _btn_event, fcE_SOUND_TYPE.Button);
        _go_guildmatch_btn = fcUIEventButton.EventClick(gameObject, _btn_guildmatch, fcE_SOUND_TYPE.Button);
        fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.MainGuildMatchButtonEffect, _go_guildmatch_btn, 20, 1.0f);
        fcUIEventButton.EventClick(gameObject, _btn_notice, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_nick_name_change, fcE_SOUND_TYPE.Button);

        // add quest button.
        fcUIEventButton.EventClick(gameObject, _btn_monthattendence, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_newattendence, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_playtime, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_levelup, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_usecarat, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_firstpurchase, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_dailypurchase, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_stackpurchas, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_rewardui, fcE_SOUND_TYPE.Button);

        // The player skill button is hidden entirely when the PlayerSkill content switch is off;
        // the null check covers a prefab without that child.
        var skilbtn = fcUIEventButton.EventClick(gameObject, _btn_playerskill, fcE_SOUND_TYPE.Button);
        if (skilbtn != null && !fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.PlayerSkill))
        {
            skilbtn.SetActive(false);
        }

        fcUIEventButton.EventClick(gameObject, _btn_hero_change, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_server_change, fcE_SOUND_TYPE.Button);
        var playerchange = fcUIEventButton.EventClick(gameObject, _btn_player_change, fcE_SOUND_TYPE.Button);
        // With one saved character, or none, there is nothing to switch to, so the player change
        // button is hidden.
        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info_list.Count <= 1)
        {
            playerchange.SetActive(false);
        }
        fcUIEventButton.EventClick(gameObject, _btn_player_bg, fcE_SOUND_TYPE.Button);
        _go_shop_btn = fcUIEventButton.EventClick(gameObject, _btn_shop, fcE_SOUND_TYPE.Button);
        var cashshop                = fcUIEventButton.EventClick(gameObject, _btn_cash_shop, fcE_SOUND_TYPE.Button);
        _event_shop_btn             = fcUIEventButton.EventClick(gameObject, _btn_event_shop, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject,_btn_change_flag, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject,_btn_pvp,fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject,_btn_pve,fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject,_btn_continuity_quest,fcE_SOUND_TYPE.Button);
        _go_recommend_shop_btn      = fcUIEventButton.EventClick(gameObject, _btn_eventshop_popup, fcE_SOUND_TYPE.Button);


        //--- Fast Match ---
        if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode))
        {
            // In MatchGameMode all three shop entry points are hidden. Event_Click also blocks the
            // reward button for this mode.
            _go_shop_btn.SetActive(false);
            cashshop.SetActive(false);
            _event_shop_btn.SetActive(false);
        }
        //--- Fast Match ---

        if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.PLATFORM)
        {
            // Only PLATFORM logins get the achievements and leaderboard buttons wired; for other
            // logins both children are hidden instead, so their Event_Click branches cannot be
            // reached.
            fcUIEventButton.EventClick(gameObject, _btn_achivement, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(gameObject, _btn_leaderboard, fcE_SOUND_TYPE.Button);
        }
        else
        {
            fcGameObject.FindChild(gameObject, _btn_achivement).SetActive(false);
            fcGameObject.FindChild(gameObject, _btn_leaderboard).SetActive(false);
        }

        // Tween_Board starts hidden on every load of this screen.
        fcGameObject.FindChild(gameObject, "Tween_Board").SetActive(false);

        for (int iIdx = 0; iIdx < 4; ++iIdx)
        {
            // The child names are built from the index; for example, iIdx 2 gives "Icon_03".
            fcGameObject.FindComponent<UITexture>(gameObject, "Icon_0" + (iIdx + 1), ref _icon[iIdx]);
        }

        for (int iIdx = 0; iIdx < 4; ++iIdx)
        {
            fcGameObject.FindComponent<UITexture>(gameObject, "Popup_Icon_0" + (iIdx + 1), ref _guild_icon[iIdx]);
        }

        // Button labels are filled before the remaining lookups; ResetUILabel is public, so it can
        // also be called again later to relabel the buttons.
        ResetUILabel();
        _new_maile = fcGameObject.FindChild(gameObject, "NewMaile");
        _rock_playerskill = fcGameObject.FindChild(gameObject, "PlayerSkill_Lock");
        _event_shop_new_item = fcGameObject.FindChild(gameObject, "NewEventShop");
        _playerinfo_bg = fcGameObject.FindChild(gameObject, "PlayerInfo");
        _go_player_level = fcGameObject.FindChild(gameObject, "FameBG");
        _event_shop_label = fcGameObject.FindChild(gameObject, "ShopEvent");
        _event_cash_shop_label = fcGameObject.FindChild(gameObject, "CashShopEvent");
        // The event shop button starts hidden no matter what the content switches say;
        // UpdateShopBtn only ever hides it further and reads its state.
        _event_shop_btn.SetActive(false);

        fcGameObject.FindComponent<fcUIM_Buff_List_ScrollView>(gameObject, "BuffPosition", ref _buff_scrollview);

        fcGameObject.FindComponent<fcUITween>(gameObject, "Tween_PlayerInfo", ref _playerinfo_tw, true);
        // Reversing right after the lookup puts the player info tween in its closed state, so the
        // first click on the player info button opens it.
        _playerinfo_tw.Reverse();

        fcGameObject.FindComponent<UITexture>(gameObject, "Flag", ref _player_flag);
        fcGameObject.FindComponent<fcUIM_Change_Flag_Window>(gameObject, "FlagChange", ref _flag_change_window);

        fcGameObject.FindComponent<fcUIM_HelperUI>(gameObject, "Helper", ref _helper_ui);
        
        fcGameObject.FindComponent<fcUIM_QuickMenu>(gameObject, "QuickMenu", ref _quickmenu_window);

        fcGameObject.FindComponent<fcUIM_EventShop_Popup>(gameObject, "EventShopPopup", ref _eventshop_popup);
        fcGameObject.FindComponent<UILabel>(gameObject, "EvnetTiem_Label", ref _eventshop_time_label);
    }

    /// <summary>
    /// Fills the hero portrait, levels, flag and experience bar. Of the "Fame" and "Hero" bars only
    /// one is active; the hero's level against _max_hero_level and the PlayerSkill switch decide
    /// which one.
    /// </summary>
    private void UpdateCharacterInfo()
    {
        UnityEngine.GameObject umbjChardcterInfo = fcGameObject.FindChild(gameObject, "CharacterInfo");

        UnityEngine.GameObject umbjPlayerIcon = fcGameObject.FindChild(umbjChardcterInfo, "PlayerIcon");
        // The portrait is only drawn when the hero has character data; otherwise the previous
        // texture stays.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character != null)
        {
            fcSingleton<fcUIManager>.Instance.CreateTexture(umbjPlayerIcon, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_strIcon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "HeroLevel_Label", fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level.ToString());
        UpdatePlayerFlag();

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Fame_Label", fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level.ToString());
        // A player level of 0 hides the level frame, the same rule that keeps the player skill
        // lock on in CheckNewNotice.
        _go_player_level.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level > 0 ? true : false);

        UnityEngine.GameObject umbjFame = fcGameObject.FindChild(gameObject, "Fame");
        UnityEngine.GameObject umbjHero = fcGameObject.FindChild(gameObject, "Hero");
        UIProgressBar slExp = null;

        // Once the hero has reached the maximum hero level, further experience counts toward the
        // player level, shown in the Fame bar, but only when PlayerSkill content is on.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level >= fcSingleton<fcDataManager>.Instance._other_data._max_hero_level)
        {
            if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.PlayerSkill))
            {
                umbjHero.SetActive(false);
                umbjFame.SetActive(true);
                fcGameObject.FindComponent<UIProgressBar>(umbjFame, "EXP", ref slExp);

                fcGameText.SetText("GT_Exp_User");
                fcGameText.Replace("{lv}", fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level.ToString());

                // Below the player level cap the bar is exp / max_exp; for example, 250 of 1000
                // gives 0.25 and the text "{exp}" becomes "250/1,000" after GetNumberComma.
                if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level < fcSingleton<fcDataManager>.Instance._other_data._max_player_level)
                {
                    // fcGameText works as a shared scratch text in this class: SetText or Reset
                    // starts it, Replace and Append edit it, and p_temp_text reads the result, so
                    // each label must be read before the next SetText.
                    slExp.value = (float)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_exp / (float)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_max_exp;

                    string maxexp = fcSingleton<fcGameText>.Instance.GetNumberComma((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_max_exp);
                    string exp = fcSingleton<fcGameText>.Instance.GetNumberComma((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_exp);

                    fcGameText.Replace("{exp}", exp + "/" + maxexp);
                }
                else
                {
                    // At the player level cap the bar is drawn full and the text shows "(Max)"
                    // instead of a ratio.
                    slExp.value = 1.0f;
                    fcGameText.Replace("{exp}", "(Max)");
                }

                fcSingleton<fcUIManager>.Instance.SetUILabel(umbjFame, "EXPValue", fcGameText.p_temp_text);
            }
            else
            {
                // Hero at max level without PlayerSkill content: there is no next step, so the
                // hero bar is drawn full with "(Max)".
                umbjFame.SetActive(false);
                umbjHero.SetActive(true);

                fcGameObject.FindComponent<UIProgressBar>(umbjHero, "EXP", ref slExp);
                slExp.value = 1.0f;

                fcGameText.SetText("GT_Exp_Hero");
                fcGameText.Replace("{lv}", fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level.ToString());
                fcGameText.Replace("{exp}", "(Max)");
                fcSingleton<fcUIManager>.Instance.SetUILabel(umbjHero, "EXPValue", fcGameText.p_temp_text);
            }
        }
        else
        {
            umbjFame.SetActive(false);
            umbjHero.SetActive(true);

            fcGameObject.FindComponent<UIProgressBar>(umbjHero, "EXP", ref slExp);
            // Below the hero cap the hero bar is p_exp / p_max_exp, converted to float so the
            // division does not truncate to 0 or 1.
            slExp.value = (float)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_exp / (float)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_max_exp;

            fcGameText.SetText("GT_Exp_Hero");
            fcGameText.Replace("{lv}", fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level.ToString());

            string maxexp = fcSingleton<fcGameText>.Instance.GetNumberComma((int)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_max_exp);
            string exp = fcSingleton<fcGameText>.Instance.GetNumberComma((int)fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_exp);

            fcGameText.Replace("{exp}", exp + "/" + maxexp);

            fcSingleton<fcUIManager>.Instance.SetUILabel(umbjHero, "EXPValue", fcGameText.p_temp_text);
        }

        UITable tableInfo = null;
        fcGameObject.FindComponent<UITable>(gameObject, "NameInfo", ref tableInfo);
        if (tableInfo != null)
        {
            // The level and name labels above may have changed length, so the NameInfo table is
            // flagged to lay out its children again.
            tableInfo.repositionNow = true;
        }

        UpdateNickName();
    }

    /// <summary>
    /// The country string doubles as the texture name for the flag; an empty country hides the flag
    /// and skips texture creation.
    /// </summary>
    public void UpdatePlayerFlag()
    {
        _player_flag.gameObject.SetActive(fcSingleton<fcPlayerInfo>.Instance._user_country != string.Empty ? true : false);
        if (fcSingleton<fcPlayerInfo>.Instance._user_country != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.CreateTexture(_player_flag, fcSingleton<fcPlayerInfo>.Instance._user_country, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        }
    }

    /// <summary>
    /// Writes the character name with hero level, for example "Name Lv 12", plus the player name
    /// and server name, both on the main labels and inside the CharacterInfo panel.
    /// </summary>
    public void UpdateNickName()
    {
        fcGameText.Reset();
        fcGameText.Append(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._name);
        fcGameText.Append(" Lv " + fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "CharacterLevel_Label", fcGameText.p_temp_text);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "PlayerName_Label", fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "ServerChange_Label", fcSingleton<fcPlayerInfo>.Instance.p_server_name);

        UnityEngine.GameObject umbjChardcterInfo = fcGameObject.FindChild(gameObject, "CharacterInfo");
        fcSingleton<fcUIManager>.Instance.SetUILabel(umbjChardcterInfo, "ID", fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name);
        fcSingleton<fcUIManager>.Instance.SetUILabel(umbjChardcterInfo, "Server", fcSingleton<fcPlayerInfo>.Instance.p_server_name);
    }

    /// <summary>
    /// Sets the text of each button label from a GT_ text key; Awake calls it once the buttons are
    /// wired.
    /// </summary>
    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_server_change, "GT_ServerChange");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_player_change, "GT_Player_Change");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_hero_change, "GT_HeroChange");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _BtnStart, "GT_Mission_UI_Title");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_achievement, "GT_Main_Achievement");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_shop, "GT_Main_Shop");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_cash_shop, "GT_Shop_Name_Cash");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_event_shop, "GT_Shop_Name_EventShop");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_mailbox, "GT_Main_MailBox");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_guild, "GT_Main_Guild");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_ranking, "GT_Ranking");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_friend, "GT_Main_FriendInfo");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _BtnHeroInfo, "GT_Main_Hero_Info");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _BtnStart, "GT_Main_Start_Button");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_notice, "GT_Main_Notice");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_playerskill, "GT_Main_Playerskill");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_nick_name_change, "GT_NickNameChange");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject,_btn_change_flag,"GT_Change_User_Country");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject,_btn_eventnotify,"GT_EventNotify");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject,_btn_pvp,"GT_PVP");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject,_btn_pve,"GT_PVE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_rewardui, "GT_Main_Reward");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_monthattendence, "GT_Attendance_Monthly_Main");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_newattendence, "GT_Attendance_NewUser_Main");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_playtime, "GT_Attendance_PlayTime_Main");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_levelup, "GT_LevelUpReward_Quest_Main");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_usecarat, "GT_UesCarat_Quest_Main");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_firstpurchase, "GT_FirstPurchase_Quest_Main");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_dailypurchase, "GT_DailyPurchase_Quest_Main");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_stackpurchas, "GT_StackPurchase_Quest_Main");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_continuity_quest, "GT_OnceQuest");
    }

    /// <summary>
    /// One-time start-up work for the main menu: world boss, death match and event info requests,
    /// the top notice request and the first macro load.
    /// </summary>
    private void _Init()
    {
        // The flag is set before the requests go out, so _ChangeScene skips _Init on every later
        // entry for as long as p_init_main stays true.
        fcSingleton<fcPlayerInfo>.Instance.p_init_main = true;
        fcSingleton<fcNetManager>.Instance.m_packetHandler_WorldBoss.Packet_GetWorldBossInfoReq();
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.DeathMatchInfoReq();
        fcSingleton<fcEventManager>.Instance.RequestList();
        // The chat's top notices: each answer asks again 180 seconds later (fcUIG_Chat.SetNotices).
        fcSingleton<fcNetManager>.Instance.m_WebHandler_Board.GetTopNotice(fcSingleton<fcPlayerInfo>.Instance.p_world_no, (int)fcGameServiceType.LANGUAGE_TYPE);
        // A fresh install's macros are the default texts, loaded by now.
        fcSingleton<fcUserConfig>.Instance.FirstLoadMacro();

        TestSetEventData();
    }

    public override void _ChangeScene(int iPartType)
    {
        // _Init runs only on the first entry into the main menu while p_init_main is false.
        if(fcSingleton<fcPlayerInfo>.Instance.p_init_main == false)
        {
            _Init     ();
        }

        // Contents are reloaded before any of the refresh calls that follow in this method.
        fcSingleton<fcPlayerInfo>.Instance.ReLoadContents();

        fcSingleton<fcUIManager>.Instance.ResetPrevScene();
        UpdateCharacterInfo();

        fcSingleton<fcPlayerInfo>.Instance.SetDailyStaminaInfo();
        _playerinfo_bg.SetActive(false);
        // If the player info tween was left open, it is reversed so the panel starts closed; the
        // panel object itself was just made inactive.
        if (_playerinfo_tw.p_is_end == true)
            _playerinfo_tw.Reverse();

        // A non-zero party number means party state is left over, so both the party info and the
        // party manager are cleared on entering the main menu.
        if (fcSingleton<fcPartyManager>.Instance.p_party_info._no != 0)
        {
            fcSingleton<fcPartyManager>.Instance.p_party_info.Clear();
            fcSingleton<fcPartyManager>.Instance.Clear();
        }

        if (fcSingleton<fcUIManager>.Instance.p_raid_ui != null)
        {
            // A raid UI that still exists is destroyed here; the main menu does not keep one.
            Destroy(fcSingleton<fcUIManager>.Instance.p_raid_ui.gameObject);
        }

        // Guild icons and all badges are refreshed on every entry, since any scene visited in
        // between may have changed them.
        SetIconInfo();
        CheckNewNotice();

        if (_buff_scrollview != null)
        {
            _buff_scrollview.CreateBuffItem();
        }
        SetEvent();

        //길드로그 처음 한번만 가져오기
        if(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._get_log == false && fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no > 0)
        {
            // The guild log is requested once per guild info; _get_log is set right after the
            // request is sent, without waiting for any reply.
            fcSingleton<fcNetManager>.Instance.m_WebHandler_Board.GetGuildLog(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no);
            fcSingleton<fcPlayerInfo>.Instance.p_guild_info._get_log = true;
        }

        SetEventNotifyBtn();
        SetHelperUI();
        SetGuildMatchBtn();
        SetQuickNotice();
        _UpdateRewardUI();
        UpdateContinuityQuestUI();
        ShowEventShopPopup();


        // Both popups are called by name through MonoBehaviour.Invoke 0.5 s after entering the
        // scene, not during this method.
        Invoke("CompleteAchievement",0.5f);
        Invoke("_NewAttendancePopup", 0.5f);
    }

    /// <summary>
    /// Back is handled one overlay at a time, in this order; the first match is closed and true is
    /// returned, and false is returned when none is open.
    /// </summary>
    public override bool OnBack()
    {
        // The flag change window has priority, since it sits above the player info panel it is
        // opened from.
        if(_flag_change_window != null && _flag_change_window._is_show == true)
        {
            _flag_change_window.BackClose();
            return true;
        }

        // An open player info panel is closed through the same toggle as its button, so the tween
        // reverses and the panel goes inactive in the callback.
        if(_playerinfo_tw.p_is_end == true)
        {
            Event_Click(_btn_playerinfo);
            return true;
        }

        if(_quickmenu_window != null && _quickmenu_window.p_active == true)
        {
            _quickmenu_window.Close();
            return true;
        }

        if(_popup_item != null && _popup_item.gameObject.activeSelf == true)
        {
            _popup_item.Close();
            return true;
        }

        if(_eventshop_popup != null && _eventshop_popup.p_active == true)
        {
            _eventshop_popup.Close();
            return true;
        }

        // The attendance popup counts as open for as long as the field holds one; once created,
        // this class never sets the field back to null.
        if (_new_attendance_popup != null)
        {
            _new_attendance_popup.Close();
            return true;
        }

        return false;
    }

    /// <summary>
    /// On leaving the scene only the achievement popup is closed; the other overlays are left as
    /// they are.
    /// </summary>
    public override void _CloseScene()
    {
        if(_popup_item != null && _popup_item.gameObject.activeSelf == true)
        {
            _popup_item.Close();
        }
    }

    /// <summary>
    /// Routes a button name to its action. The chain tests the names in order and acts on the first
    /// match; a name that matches nothing does nothing.
    /// </summary>
    private void Event_Click(string strName)
    {
        if (strName == _BtnStart)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 1);
        }
        else
        if (strName == _BtnHeroInfo)
        {
            fcSingleton<fcUIManager>.Instance.ShowInven();
        }
        else
        if (strName == _btn_playerinfo || strName == _btn_player_bg)
        {
            // This branch toggles: open and visible means reverse and hide in the callback;
            // anything else shows the panel and plays the tween forward.
            if (_playerinfo_tw.p_is_end == true && _playerinfo_bg.activeSelf == true)
            {
                _playerinfo_tw.Reverse( delegate ()
                {
                    _playerinfo_bg.SetActive    (false);
                });
            }
            else
            {
                // The panel must be active before Forward, otherwise the tween would animate an
                // invisible object.
                _playerinfo_bg.SetActive    (true);
                _playerinfo_tw.Forward();
            }
        }
        else
        if (strName == _btn_achievement)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Quest, 49);
        }
        else
        if (strName == _btn_shop)
        {
            // The current UI type and part are saved through SetReservationScene before switching,
            // then the shop scene is told which part to open for the Random shop type.
            fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);

            fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Random));
        }
        else
        if (strName == _btn_cash_shop)
        {
            // Cash purchase is refused with a message when the BuyCarat content switch is off.
            if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.BuyCarat) == false)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            // Guests get a message instead; pressing OK goes to the option scene, part 18, and the
            // shop is not opened.
            if(fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.GUEST)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_Guest", fcE_MESSAGE_BOX_TYPE.OK, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
                {
                    if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option,18);
                    }
                });
                return;
            }

            // Same shop opening sequence as the plain shop button, but with the part for the Carat
            // shop type.
            fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);

            fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat));
        }
        else
        if (strName == _btn_event_shop)
        {
            fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);

            fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Event));
        }
        else
        if (strName == _btn_mailbox)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_MailBox, 0);
        }
        else
        if (strName == _btn_guild)
        {
            // A guild number above 0 opens that guild's own scene after saving the current scene;
            // without a guild the guild list opens instead.
            if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no > 0L)
            {
                fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Guild, 53);
                fcSingleton<fcUIManager>.Instance.p_guild_ui.SetSceneType(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no, false);
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Guild_GuildList, 0);
            }
        }
        else
        if (strName == _btn_ranking)
        {
            fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Ranking, 0);
            fcSingleton<fcUIManager>.Instance.p_ranking_ui.SelectRanking(fcE_RANKING_TYPE.WorldBossTotal);
        }
        else
        if (strName == _btn_friend)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Friend, 24);
        }
        else
        if (strName == _btn_event)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Notify, 0);
        }
        else
        if (strName == _btn_notice)
        {
            // Without a web base address the notice button does nothing.
            if(fcVersionInfo.s_Web_Url == string.Empty)
            {
                return;
            }

            // The web view is created once, at zero size, and reused on later clicks.
            if(fcSingleton<fcWebViewManager>.Instance.IsCreate() == false)
            {
                fcSingleton<fcWebViewManager>.Instance.CreateWebView(0, 0, 0, 0);
            }

            // The URL is the base address plus the board path, world number and language number;
            // for example, world 3 and language 1 end in "BoardList/3/1".
            string strWebUrl = fcVersionInfo.s_Web_Url + "Board/Notice/BoardList/" + fcSingleton<fcPlayerInfo>.Instance.p_world_no + "/" + ((int)fcGameServiceType.LANGUAGE_TYPE).ToString();
            fcSingleton<fcWebViewManager>.Instance.LoadURL(strWebUrl);
            fcSingleton<fcWebViewManager>.Instance.ShowView(true);

            // Opening the notices marks the newest number as seen: for example, stored 10 and
            // known 12 saves 12 to config and re-runs CheckNewNotice, which turns the NewNotice
            // badge off.
            if (fcSingleton<fcUserConfig>.Instance.p_new_notice_number != _new_notice_number && _new_notice_number != 0)
            {
                fcSingleton<fcUserConfig>.Instance.p_new_notice_number = _new_notice_number;
                fcGameConfig.Set("NewNoticeNumber", fcSingleton<fcUserConfig>.Instance.p_new_notice_number);
                fcGameConfig.Save();
                CheckNewNotice();
            }
        }
        else
        if (strName == _btn_playerskill)
        {
            // While the lock overlay is active, the click shows an error with the maximum hero
            // level filled into {Value} and does not open the skill scene.
            if (_rock_playerskill.activeSelf == true)
            {
                fcGameText.SetText("GT_PlayerSkill_Error");
                fcGameText.Replace("{Value}", fcSingleton<fcDataManager>.Instance._other_data._max_hero_level.ToString());
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_PlayerSkill, 20);
        }
        else
        if (strName == _btn_hero_change)
        {
            // Hero change first closes the player info panel, then asks the server for the hero
            // list.
            _playerinfo_tw.Reverse( delegate ()
            {
                _playerinfo_bg.SetActive(false);
            });

            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Hero.Packet_GetHeroListReq();
        }
        else
        if (strName == _btn_server_change)
        {
            _playerinfo_tw.Reverse( delegate ()
            {
                _playerinfo_bg.SetActive(false);
            });

            // Server change ends the game, closes the connection, then asks for the world list.
            fcSingleton<fcGameManager>.Instance.GameEnd();
            fcSingleton<fcNetManager>.Instance.NetClose();
            fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.GetWorldList();
        }
        else
        if (strName == _btn_player_change)
        {
            _playerinfo_tw.Reverse( delegate ()
            {
                _playerinfo_bg.SetActive(false);
            });

            // Player change follows the server change steps, but first sets p_is_player_change.
            fcSingleton<fcPlayerInfo>.Instance.p_is_player_change = true;
            fcSingleton<fcGameManager>.Instance.GameEnd();
            fcSingleton<fcNetManager>.Instance.NetClose();
            fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.GetWorldList();
        }
        else
        if (strName == _btn_achivement)
        {
            fcGooglePlayGames.ShowAchievementsUI();
        }
        else
        if (strName == _btn_leaderboard)
        {
            fcGooglePlayGames.ShowLeaderboardUI();
        }
        else
        if (strName == _btn_nick_name_change)
        {
            // The player info panel is toggled first, then a carat purchase dialog opens with the
            // configured cost; ChangeNickName is its callback, which leads to the name input.
            Event_Click(_btn_playerinfo);
            fcGameText.SetText("GT_Change_NickName");
            fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcGameText.p_temp_text, fcSingleton<fcDataManager>.Instance._other_data._nick_name_change_cost, fcE_SHOP_BUY_TYPE.Carat, ChangeNickName, null);
        }
        else
        if (strName == _btn_change_flag)
        {
            // The player info panel is toggled before the flag change window is shown.
            Event_Click(_btn_playerinfo);
            _flag_change_window.Show();
        }
        else
        if (strName == _btn_guildmatch)
        {
            fcDataInfoMission missiondata = null;
            fcOtherData.fcGuildMatchMapInfo mapInfo = null;

            // The guild's continent key selects the guild match map; without an entry for it the
            // click does nothing.
            if(fcSingleton<fcDataManager>.Instance._other_data.p_guildmatch_map_info.TryGetValue(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._continent_key, out mapInfo) == false)
            {
                return;
            }

            // The map's mission key must resolve to mission data; if it does not, nothing happens.
            missiondata = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mapInfo._guildmatch_key, fcE_DATAINFO_TYPE.Mission);
            if (missiondata == null)
            {
                return;
            }

            fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(missiondata);
            // The mission is set on the player info and the reservation is saved with no arguments
            // before switching to the stage scene, part 10.
            fcSingleton<fcUIManager>.Instance.SetReservationScene();
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 10);
        }
        else
        if (strName == _btn_eventnotify)
        {
            fcSingleton<fcEventManager>.Instance.ResetEventPopup();
        }
        else
        if (strName == _btn_pvp)
        {
            // The PVP and PVE buttons open the same quick menu; true selects PVP and false PVE,
            // the same flag SetQuickNotice passes to NoticeMission.
            _quickmenu_window.Show(true);
        }
        else
        if (strName == _btn_pve)
        {
            _quickmenu_window.Show(false);
        }
        else
        if (strName == _btn_monthattendence)
        {
            // Each reward button switches to the reward scene with its own part number, then calls
            // Init on the reward UI if the manager holds one.
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, 57);
            if(fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
            }
        }
        else
        if (strName == _btn_newattendence)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, 59);
            if(fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
            }
        }
        else
        if (strName == _btn_playtime)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, 58);
            if(fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
            }
        }
        else
        if (strName == _btn_levelup)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, 60);
            
            if(fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
            }
        }
        else
        if(strName == _btn_usecarat)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, 64);

            if(fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
            }
        }
        else
        if(strName == _btn_firstpurchase)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, 61);

            if(fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
            }
        }
        else
        if(strName == _btn_dailypurchase)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, 63);

            if(fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
            }
        }
        else
        if(strName == _btn_stackpurchas)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, 62);

            if(fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
            }
        }
        else
        if (strName == _btn_rewardui)
        {
            // The combined reward button is blocked with a message in MatchGameMode; otherwise it
            // opens the same part as the monthly attendance button.
            if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode) == true)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Reward, 57);

            if(fcSingleton<fcUIManager>.Instance.p_reward_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_reward_ui.Init();
            }
        }
        else
        if(strName == _btn_continuity_quest)
        {
            // The continuity quest scene is opened after saving the current scene, like the shops.
            fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_ContinueityQuest, 0);
        }
        else
        if(strName == _btn_eventshop_popup)
        {
            // Reopens the event shop popup on request, whether or not ShowEventShopPopup already
            // showed it on entry.
            _eventshop_popup.Show();
        }
    }

    //--- NickNameChange ---
    private void ChangeNickName()
    {
        // Second step of the nickname change: after the purchase dialog, the player types a name,
        // which goes to ConfirmChangeNickName.
        fcSingleton<fcUIManager>.Instance.p_Input_box.ShowMessageFromGameText("GT_Change_NickName_Input", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, ConfirmChangeNickName);
    }

    private void ConfirmChangeNickName(string param)
    {
        // An empty name ends the flow without a confirmation or request.
        if(param == string.Empty)
        {
            return;
        }

        // The confirmation text is the GT_Change_NickName_Confirm text with {name} replaced by the
        // typed name.
        fcGameText.Replace("GT_Change_NickName_Confirm", "{name}", param);
        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
        {
            if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
            {
                // Only OK sends the change request; the name shown here is updated later by
                // UpdateNickName.
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_PlayerInfoChangeReq(fcE_PLAYER_INFO_CHANGE_TYPE.NickName, param);
            }
        });
    }

    /// <summary>
    /// A drag turns the hero model by half the horizontal movement, reversed; for example, 40
    /// pixels to the right turns by -20. Nothing happens without a main scene object and hero view.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (fcSingleton<fcUIManager>.Instance.p_main_scene_object == null ||
            fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view == null)
        {
            return;
        }

        fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.Rotation(-delta.x * 0.5f);
    }

    //길드가입의 나타낼 아이콘
    public void SetIconInfo()
    {
        //길드가입을 하지 않음.

        if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0 ||
            fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info == null)
        {
            // No guild number or no guild info both count as no guild: both icon groups are hidden
            // and the label is set from the GT_Guild_NotGuild text key.
            fcGameObject.FindChild(gameObject, "GuildIcon").SetActive(false);
            fcGameObject.FindChild(gameObject, "Popup_GuildIcon").SetActive(false);

            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GuildName_Label", "GT_Guild_NotGuild", true);
            fcGameObject.FindChild(gameObject, "None_Guild").SetActive(true);
        }
        else
        {
            // With a guild the label reads the guild level and name, for example "Lv 5 Name", and
            // both icon sets get the guild symbol.
            fcGameObject.FindChild(gameObject, "None_Guild").SetActive(false);
            fcGameObject.FindChild(gameObject, "GuildIcon").SetActive(true);
            fcGameObject.FindChild(gameObject, "Popup_GuildIcon").SetActive(true);

            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GuildName_Label",
                    "Lv " + fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.level + " " + fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_name);

            _SetGuildIconInfo(_icon);
            _SetGuildIconInfo(_guild_icon);
        }
    }

    /// <summary>
    /// Returns whether unspent player skill points remain: the player level minus the points
    /// already spent on skills.
    /// </summary>
    private bool _LoadPlayerSkillPointData()
    {
        int remain_point = 0;
        var list = fcSingleton<fcPlayerInfo>.Instance.p_player_skill.Values;
        foreach (var skillinfo in list)
        {
            remain_point += skillinfo._point;
        }

        // For example, level 12 with skills of 5 and 4 points leaves 3, so true; at level 9 it
        // leaves 0, so false.
        remain_point = fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level - remain_point;

        if(remain_point > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Two-finger pinch zoom on the hero view, checked every frame after Update; it acts only when
    /// exactly two touches exist and both moved this frame.
    /// </summary>
    void LateUpdate()
    {
        if (fcSingleton<fcUIManager>.Instance.p_main_scene_object == null ||
            fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view == null)
        {
            return;
        }

        if (Input.touchCount == 2)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved &&
                Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                // Current distance between the fingers, and below it their distance one frame
                // earlier, found by subtracting each touch's deltaPosition.
                Vector2 touchDeltaLength = Input.GetTouch(0).position - Input.GetTouch(1).position;
                Vector2 preTouchDeltaLength = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
                // Positive when the fingers spread and negative when they pinch; for example, 300
                // now against 280 before gives 20, so ZoomInOut(0.2).
                float deltaMagnitudeDiff = (touchDeltaLength.magnitude - preTouchDeltaLength.magnitude);

                fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.ZoomInOut(deltaMagnitudeDiff * 0.01f);
            }
        }
    }

    /// <summary>
    /// The hero info badge lights when the inventory or warehouse has new items or a skill stone
    /// notice exists. Those three are checked in order and stop at the first hit; alchemy items are
    /// checked only when none of them hit.
    /// </summary>
    public void Check_HeroInfoNotify()
    {
        bool isNew = false;

        if (fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.checkNewItemValue())
        {
            isNew = true;
        }
        else
            if (fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.checkNewItemValue())
        {
            isNew = true;
        }
        else if (fcUIM_HeroInfo_Scene_SkillStone.IsSkillNotify())
        {
            isNew = true;
        }

        if (isNew == false)
        {
            isNew = fcSingleton<fcPlayerInfo>.Instance.GetAlchemyItem();
        }

        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify_HeroInfo", isNew);
    }

    /// <summary>
    /// Both icon arrays get the same symbol; it reads _guild_info, so it is only called from the
    /// guild branch of SetIconInfo.
    /// </summary>
    private void _SetGuildIconInfo(UITexture[] icons)
    {
        fcSingleton<fcUIManager>.Instance.SetGuildIcon(icons, fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.symbol.symbol);
    }

    /// <summary>
    /// The new guild request badge is shown only to members whose grade is MASTER or STAFF, and
    /// only when a request is flagged; everyone else, guildless players included, gets it hidden.
    /// </summary>
    public void GuildCheck()
    {
        if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no > 0)
        {
            if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._grade == fcE_GUILD_MEMBER_GRADE.MASTER ||
                fcSingleton<fcPlayerInfo>.Instance.p_guild_info._grade == fcE_GUILD_MEMBER_GRADE.STAFF)
            {
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewGuild",
                    fcSingleton<fcPlayerInfo>.Instance.p_guild_info._new_guild_request);
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewGuild", false);
            }
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewGuild", false);
        }
    }

    public void FriendCheck()
    {
        // The friend badge turns on for pending received requests, then is also turned on if any
        // friend's help cooldown has run out (help_remain_sec of 0 or less).
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewFriend",
                fcSingleton<fcPlayerInfo>.Instance.p_friend_info._receive_friend_list.Count > 0 ? true : false);

        if (fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.Count > 0)
        {
            foreach (var info in fcSingleton<fcPlayerInfo>.Instance.p_friend_info._friend_list.Values)
            {
                if (info.help_remain_sec <= 0)
                {
                    fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewFriend", true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the event labels and the event button from fcEventManager.
    /// </summary>
    public void SetEvent()
    {
        //이벤트 라벨 표시
        EventComposition composition = null;
        // The shop's event label shows only while a random shop discount event exists; the cash
        // shop event label is always hidden here.
        _event_shop_label.SetActive(fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.RandomshopDiscount, ref composition));
        if(_event_cash_shop_label != null)
        {
            _event_cash_shop_label.SetActive(false);
        }

        // The NewNotify badge depends on the event button being active after this line, and on the
        // saved event number being lower than the top event number; for example, seen 4 and top 5
        // shows it.
        _go_evnet_btn.SetActive(fcSingleton<fcEventManager>.Instance.ActiveWebEventList());
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewNotify", _go_evnet_btn.activeSelf && (fcSingleton<fcUserConfig>.Instance.p_new_event_number < fcSingleton<fcEventManager>.Instance.p_top_evnet_number) ? true : false);
    }

    /// <summary>
    /// Recomputes every "new" badge. The shop and friend badges are turned off first and only
    /// turned on again by the checks below, so each call starts from a clean state.
    /// </summary>
    public void CheckNewNotice()
    {
        //new 아이콘 표시
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewShop", false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewCashShop", false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewFriend", false);

        // SavePackageList is called before the shop badges are worked out.
        GuildCheck();
        fcSingleton<fcUserConfig>.Instance.SavePackageList();

        // Each free shop entry lights the cash shop badge, except a FreeBox entry while the random
        // box timer is above 0; for example, a FreeBox with 30 left is skipped and any other free
        // entry still lights it.
        foreach (fcDataInfoShop info in fcSingleton<fcDataManager>.Instance._other_data.p_free_shopdata)
        {
            if (info._shop_sell_type == fcE_SHOP_SELL_TYPE.FreeBox &&
                fcSingleton<fcPlayerInfo>.Instance.p_shop_random_box_time > 0)
            {
                continue;
            }

            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewCashShop", true);
        }

        // Each remaining package lights the cash shop badge when its shop part's UI type contains
        // "Cash", and the normal shop badge otherwise.
        if (fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list.Count > 0)
        {
            foreach (var remainpackageList in fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list.Values)
            {
                foreach (var remainpackage in remainpackageList)
                {
                    fcDataInfoShop shopdata = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(remainpackage, fcE_DATAINFO_TYPE.Shop);
                    fcDataInfoShopPart shoppartdata = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShopPart>(shopdata._part_key, fcE_DATAINFO_TYPE.ShopPart);

                    if (shoppartdata != null && shoppartdata._ui_shop_type.Contains("Cash"))
                        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewCashShop", true);
                    else
                        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewShop", true);
                }
            }
        }

        _new_maile.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_new_maile);

        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewAttendance", fcSingleton<fcQuestManager>.Instance.GetAllNoticeActive());
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject,"NewQuestReward",fcSingleton<fcQuestManager>.Instance.GetMainSceneNoticeActive());

        // With PlayerSkill content on, level 0 keeps the lock overlay, and the point badge is
        // shown only when unlocked and points remain; with the content off, neither is touched.
        if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.PlayerSkill) == true)
        {
            _rock_playerskill.SetActive(fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level > 0 ? false : true);

            if (_rock_playerskill.activeSelf == false)
            {
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewPoint", _LoadPlayerSkillPointData());
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewPoint", false);
            }
        }
        
        // The notice badge shows when a known, non-zero notice number differs from the one saved
        // as seen.
        if (fcSingleton<fcUserConfig>.Instance.p_new_notice_number != _new_notice_number && _new_notice_number != 0)
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewNotice", true);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "NewNotice", false);
        }

        // The notice number is requested from the server at most once per 1800 seconds; calls in
        // between reuse _new_notice_number.
        if (System.DateTime.Now.Subtract(_check_time).TotalSeconds > 1800)
        {
            _check_time = System.DateTime.Now;
            fcSingleton<fcNetManager>.Instance.m_WebHandler_Board.GetNewNoticeNumber(fcSingleton<fcPlayerInfo>.Instance.p_world_no, (int)fcGameServiceType.LANGUAGE_TYPE);
        }

        Check_HeroInfoNotify();

        // The friend request list is fetched at most once a minute. Inside the minute FriendCheck
        // runs on the data already held; in the request branch it does not run here, so NewFriend
        // keeps the false set above.
        if (System.DateTime.Now.Subtract(_friend_receive).TotalSeconds > 60)
        {
            _friend_receive = DateTime.Now;
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetBuddyReceiveListReq();
        }
        else
        {
            FriendCheck();
        }
    }

    /// <summary>
    /// Decides the event shop button's new-item badge. It leaves everything as it is while the
    /// recommend button is showing or in MatchGameMode.
    /// </summary>
    public void UpdateShopBtn()
    {
        if(_go_recommend_shop_btn.activeSelf == true)
        {
            return;
        }

        if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode))
        {
            return ;
        }

        // For any login other than a guest, the event shop button is hidden.
        if(fcSingleton<fcPlayerInfo>.Instance.p_login_type != eLOGIN_TYPE.GUEST)
        {
            _event_shop_btn.SetActive(false);
        }

        // The new-item check runs only while the event shop button is still active at this point.
        if(_event_shop_btn.activeSelf == true)
        {
            bool result = _EventShopNewItem();
            _event_shop_new_item.SetActive(result);
        }
    }

    /// <summary>
    /// Returns true when at least one active shop entry in the event part is missing from the saved
    /// list or is saved as false.
    /// </summary>
    private bool _EventShopNewItem()
    {
        var list = fcSingleton<fcUserConfig>.Instance.LoadEventShopItem();

        //이벤트상점은 활성화 되어있는데 로컬에 저장된것이 없거나 false 일경우 new
        bool isNew = false;

        foreach(fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
        {
            fcDataInfoShop info = data as fcDataInfoShop;
            // Entries outside the event shop part and inactive entries are skipped.
            if(info._part != fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Event))
            {
                continue;
            }

            if(info._active == false)
            {
                continue;
            }

            bool active = false;
            // For example, saved {101: true} against active keys 101 and 102 gives true, because
            // 102 is missing; if 102 is saved as false the result is also true.
            if(list.TryGetValue(info._key, out active) == false)
            {
                isNew = true;
            }
            else
            {
                if(active == false)
                {
                    isNew = true;
                }
            }
        }

        return isNew;
    }

    /// <summary>
    /// The helper UI is only available at the maximum hero level. Below it, any open helper is
    /// closed; at it, p_helper_possible decides whether to show it or close it.
    /// </summary>
    public void SetHelperUI()
    {
        if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._max_hero_level)
        {
            if(_helper_ui.p_is_active == true)
            {
                _helper_ui.CloseHelperUI();
            }
            return;
        }
        if(fcSingleton<fcPlayerInfo>.Instance.p_helper_possible == true)
        {
            _helper_ui.ShowHelperUI();
        }
        else if(_helper_ui.p_is_active == true)
        {
            _helper_ui.CloseHelperUI();
        }
    }

    public void SetGuildMatchBtn()
    {
        //길드매치 기간이네
        if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._is_guildmatch_start)
        {
            // During guild match the button is visible; its sprite and label depend on whether
            // battlezone is set and on the time left.
            _go_guildmatch_btn.SetActive(true);

            if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info._is_guildmatch_battlezone)
            {
                //전투구역 보상으로 했네
                TimeSpan t = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guildmatch_battlezone_end_time - System.DateTime.Now;
                // Nothing changes on the button once the battlezone end time has passed; only a
                // positive remaining time is handled.
                if (t.TotalSeconds > 0)
                {
                    // Within the last five hours (18000 s) the button switches to the GuildMatch2
                    // sprite with a countdown; for example, 2 hours left, 7200 s, shows it, while
                    // 6 hours shows the plain title.
                    if (t.TotalSeconds <= 5 * 60 * 60 && t.TotalSeconds > 0)
                    {
                        fcSingleton<fcUIManager>.Instance.SetSprite(_go_guildmatch_btn, "BG", "GuildMatch2");

                        string title = fcSingleton<fcGameText>.Instance.GetText("GT_GuildMatch_Title2");
                        string str = fcSingleton<fcGameText>.Instance.GetTimeString(t.TotalSeconds);

                        fcGameText.Reset();
                        fcGameText.Append(title + "\n");
                        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Remain_Time"));
                        fcGameText.Replace("{Time}", str);

                        // The composed text is passed with false, where the other SetUILabelButton
                        // calls pass a text key.
                        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_guildmatch, fcGameText.p_temp_text, false);
                    }
                    else
                    {
                        fcSingleton<fcUIManager>.Instance.SetSprite(_go_guildmatch_btn, "BG", "GuildMatch");
                        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_guildmatch,
                            "GT_GuildMatch_Title");
                    }
                }
            }
            else
            {
                //전투구역 보상으로 했어야한다.
                fcSingleton<fcUIManager>.Instance.SetSprite(_go_guildmatch_btn, "BG", "GuildMatch2");
                // Without battlezone the button shows GuildMatch2 with the GT_GuildMatch_Title2
                // text and no countdown.
                fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_guildmatch,
                    "GT_GuildMatch_Title2");
            }
        }
        else
        {
            // Outside guild match the button is hidden.
            _go_guildmatch_btn.SetActive(false);
        }
    }

    //운영메세지 알림버튼
    public void SetEventNotifyBtn()
    {
        _go_eventnotify_btn.SetActive(fcSingleton<fcEventManager>.Instance.EventNotifyActive());
    }

    //퀵 메뉴에서 알림 아이콘 표시
    public void SetQuickNotice()
    {
        // The PVP and PVE icons use the quick menu's NoticeMission with true and false, the same
        // flag the PVP and PVE buttons pass to Show.
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "PVPNoticeIcon", p_quickmesnu_window.NoticeMission(true));
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "PVENoticeIcon", p_quickmesnu_window.NoticeMission(false));
    }

    //--- Quest ---
    private void _UpdateRewardUI()
    {
        // These six quest buttons are always hidden on the main menu; their Event_Click branches
        // stay wired but cannot be clicked while hidden.
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_playtime, false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_levelup, false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_monthattendence, false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_newattendence, false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_usecarat, false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_dailypurchase, false);

        // The first purchase and stack purchase buttons stay visible until their quest reaches
        // Reward status, which is read here as already claimed.
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_firstpurchase ,!fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.FirstPurchase, fcE_QUEST_STATUS.Reward));
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_stackpurchas ,!fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.StackPurchase, fcE_QUEST_STATUS.Reward));

        // Each button's RewardNotice child shows while its quest is at Complete status.
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(fcGameObject.FindChild(gameObject,_btn_firstpurchase), "RewardNotice", fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.FirstPurchase, fcE_QUEST_STATUS.Complete));
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(fcGameObject.FindChild(gameObject,_btn_stackpurchas), "RewardNotice", fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.StackPurchase, fcE_QUEST_STATUS.Complete));

        UITable reward_table = null;
        fcGameObject.FindComponent<UITable>(gameObject, "RewardTable", ref reward_table);
        // The table is laid out again after the visibility changes above, so the buttons that stay
        // visible close up.
        reward_table.Reposition();
    }

    /// <summary>
    /// Shows the completion popup for achievement quests only, and only for active ones; other
    /// quest types and inactive quests are ignored.
    /// </summary>
    public void CompleteQuest(KeyValuePair<int, fcDataInfoQuest> data)
    {
        if(data.Value._sub_type != fcE_SUB_QUEST_TYPE.Achievement)
        {
            return;
        }

        if (data.Value.is_active == false)
        {
            return;
        }

        var center = fcGameObject.FindChild(gameObject, "Center");
        // A new popup is created under the Center child each time; the field keeps only the latest
        // one.
        _popup_item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Quest_Achievements_Item>(center.transform, "Quest_Achievement_Complete_Item");
        _popup_item.SetData(data.Value, data.Key);
    }

    /// <summary>
    /// Shows the selected continuity quest's text, or hides QuestInfo when no quest is selected.
    /// </summary>
    public void UpdateContinuityQuestUI()
    {
        fcDataInfoQuest datainfo = fcSingleton<fcQuestManager>.Instance.GetSelectContinuityQuest();
        if(datainfo != null)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject,"SimpleContents_Label", fcSingleton<fcQuestManager>.Instance.GetContinuityQuestString(datainfo));
            // The notify mark shows while the selected quest is at Complete status.
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject,"ContinuityQuestNotify", (fcSingleton<fcQuestManager>.Instance.GetQuestStat(datainfo) == fcE_QUEST_STATUS.Complete ? true : false));
            // QuestInfo is hidden once the Tutorial quest has reached Reward status.
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject,"QuestInfo", fcSingleton<fcQuestManager>.Instance.GetStatusQuest(fcE_SUB_QUEST_TYPE.Tutorial,fcE_QUEST_STATUS.Reward) ? false : true);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject,"QuestInfo", false);
        }
    }

    /// <summary>
    /// Works out whether the event shop offer is still running and shows the popup once per new
    /// pair of shop keys.
    /// </summary>
    public void ShowEventShopPopup()
    {
        _eventshop_active = false;

        fcEventShopInfo eventinfo = fcSingleton<fcPlayerInfo>.Instance.p_eventshop_info;
        // Server time is the device UTC time shifted by p_server_utc seconds; remaining time is
        // the shop's end time minus that.
        TimeSpan time = eventinfo.p_end_server_time - System.DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);

        if(time.TotalSeconds > 0)
        {
            _go_recommend_shop_btn.SetActive(true);
            _eventshop_active = true;

            int shopkey1 = 0;
            int shopkey2 = 0;

            fcGameConfig.Get("EventShopDataKey_1", ref shopkey1);
            fcGameConfig.Get("EventShopDataKey_2", ref shopkey2);

            // The popup opens when either current shop key differs from the pair saved last time;
            // for example, saved 101/102 and current 101/205 opens it, while 101/102 again does
            // not.
            if(fcSingleton<fcPlayerInfo>.Instance.p_eventshop_info.p_shop_key_1 != shopkey1 ||
                fcSingleton<fcPlayerInfo>.Instance.p_eventshop_info.p_shop_key_2 != shopkey2)
            {
                _eventshop_popup.Show();
            }

            // The current keys are stored afterwards, so the same pair does not open the popup
            // again on later entries.
            fcGameConfig.Set("EventShopDataKey_1", fcSingleton<fcPlayerInfo>.Instance.p_eventshop_info.p_shop_key_1);
            fcGameConfig.Set("EventShopDataKey_2", fcSingleton<fcPlayerInfo>.Instance.p_eventshop_info.p_shop_key_2);
        }
        else
        {
            // Once expired, the recommend button is hidden and an open popup is closed;
            // _eventshop_active stays false.
            _go_recommend_shop_btn.SetActive(false);

            if(_eventshop_popup.p_active == true)
            {
                _eventshop_popup.Close();
            }
        }

        // UpdateShopBtn runs after the recommend button's state is set, because it returns early
        // while that button is active.
        UpdateShopBtn();
    }

    /// <summary>
    /// Refreshes the event shop countdown; it does nothing unless ShowEventShopPopup last found the
    /// offer still running.
    /// </summary>
    public void UpdateEventShopPopup()
    {
        if(_eventshop_active == true)
        {
            fcEventShopInfo eventinfo = fcSingleton<fcPlayerInfo>.Instance.p_eventshop_info;
            TimeSpan time = eventinfo.p_end_server_time - System.DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
            // The short time string goes to the label and, while the popup is open, to the popup
            // as well.
            string timestr = fcSingleton<fcGameText>.Instance.GetTimeShortString(time.TotalSeconds);
            _eventshop_time_label.text = timestr;

            // At zero or less, ShowEventShopPopup runs again, which hides the button, closes the
            // popup and clears _eventshop_active, so later calls stop here.
            if(time.TotalSeconds <= 0)
            {
                ShowEventShopPopup();
            }
            else
            {
                if(_eventshop_popup.p_active == true)
                {
                    _eventshop_popup.UpdateData(timestr);
                }
            }
        }
    }

    /// <summary>
    /// Created on the first qualifying _NewAttendancePopup call and kept afterwards; OnBack treats
    /// it as open whenever it is set.
    /// </summary>
    private fcUIM_MainNewAttendancePopup _new_attendance_popup;

    // Invoked by name from _ChangeScene: shows the first queued achievement completion.
    private void CompleteAchievement()
    {
        fcSingleton<fcQuestManager>.Instance.QuestCompleteEvent();
    }

    /// <summary>
    /// Shows the new-player attendance popup at most once per day-of-month, and not while a
    /// tutorial, the achievement popup or the event shop popup is in the way.
    /// </summary>
    private void _NewAttendancePopup()
    {
        if(fcSingleton<fcPlayerInfo>.Instance.p_attendance_info._is_new_player == false)
        {
            return;
        }

        if(fcSingleton<fcTutorialManager>.Instance.p_is_running == true)
        {
            return;
        }

        if (_popup_item != null && _popup_item.gameObject.activeSelf == true)
        {
            return;
        }

        if (_eventshop_popup != null && _eventshop_popup.p_active == true)
        {
            return;
        }

        int castweek = 0;

        // The day is taken from server time, the UTC time shifted by p_server_utc seconds, not
        // from the device's local time.
        System.DateTime now = System.DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);
        // The saved day is stored under a key prefixed by p_save_option_key, so each saved player
        // keeps a separate value.
        fcGameConfig.Get(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "NewAttendancePopup", ref castweek);

        // For example, saved 14 and today 14 returns; today 15 goes on to show the popup.
        if(now.Day == castweek)
        {
            return;
        }

        // The popup is only created when none exists yet in this component; the shown day is saved
        // straight away with Save.
        if (_new_attendance_popup == null)
        {
            _new_attendance_popup = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_MainNewAttendancePopup>(transform, "UIM_NewAttendancePopup");
            _new_attendance_popup.Show();

            fcGameConfig.Set(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "NewAttendancePopup", now.Day);
            fcGameConfig.Save();
        }
    }

    //test 임시용
    public void TestSetEventData()
    {
    }

    void Update()
    {
        // Called every frame, so fcEventManager is asked to show its event popup continuously.
        fcSingleton<fcEventManager>.Instance.ShowEventPopup();

        TimeSpan gap_time = System.DateTime.Now - _update_time;
        _update_time = System.DateTime.Now;

        _update_time_sum += gap_time.TotalSeconds;
        if (_update_time_sum >= 1.0f)
        {
            _update_time_sum = 0.0f;
        }
    }


    /// <summary>
    /// Public entry to the player info toggle, the same path as clicking the player info button.
    /// </summary>
    public void OnClick_Playerinfo()
    {
        Event_Click(_btn_playerinfo);
    }

    public void MainQuestCheck()
    {
        // Hands fcMainQuestManager's ChangeScene to fcTimer_Callback with a 1.0 s value, attached
        // to this GameObject, instead of calling it at once.
        fcTimer_Callback.Begin(gameObject, 1.0f, fcSingleton<fcMainQuestManager>.Instance.ChangeScene);
    }
}
