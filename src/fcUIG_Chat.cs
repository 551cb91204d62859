/*
 * Drives the in-game chat window, which has a compact view and a full view with four tabs (All,
 * Whisper, Guild, Party), a one-line popup for the latest message, a recent-message list, macro
 * lists and speech bubbles over characters in battle. Awake builds one tab component per chat type
 * plus a notices component, then wires buttons, inputs and popup lists to Event_Click, OnSubmit
 * and the onChange handlers. Outgoing text goes from Event_Click or a macro list through SendChat
 * and ParsingChat to the community packet handler. Incoming text enters through AddChat, which
 * routes it to the matching tabs and the line popup. _chat_type is the shared current tab;
 * ChangeUI followed by SetUI and SelectTab must run whenever it changes so the visible tab,
 * toggles and input box agree.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
public class fcUIG_Chat : fcUIGlobal
{
    GameObject _go_chat_ui;
    GameObject _go_simple_chat_ui;
    GameObject _go_macro_chat;
    GameObject _go_macro_chat_party_room;
    GameObject _go_macro_chat_set;
    private GameObject _go_new_whisper_message;
    private bool _whisper_message = false;
    TweenPosition _tw_pos;
    GameObject _go_line_chat_show_pos;
    GameObject _go_line_chat_hide_pos;
    UILabel _line_chat_msg;
    UISprite _line_chat_bg;

    static private string _BtnSend = "Btn_Send";
    static private string _btn_close = "Btn_Close";

    static private string _btn_all = "Btn_All";
    static private string _btn_whisper = "Btn_Whisper";
    static private string _btn_guild = "Btn_Guild";
    static private string _btn_party = "Btn_Party";

    static private string _btn_macro_set = "Btn_MacroSet";
    static private string _btn_bg = "BlackBG";
    static private string _btn_delete_login = "Btn_DeleteLogin";

    UIInput _ChatInput;
    UIInput _ChatInput_Party;

    fcE_CHAT_TYPE _chat_type = fcE_CHAT_TYPE.All;

    fcUIG_Chat_Notices _chat_notices;

    /// <summary>
    /// Tab toggles and tab components, indexed by chat type. The p_chat_* properties read slots 0
    /// to 3 as All, Whisper, Guild and Party, so those four enum values must be 0 to 3.
    /// </summary>
    UIToggle[] _tap_btn = new UIToggle[4];
    fcUIG_Chat_types[] _chat_ui = new fcUIG_Chat_types[4];

    fcUITween _tw;
    fcUITween _tp_macro_btn;

    UIPopupList _regist_chat_list;
    UIPopupList _macro_chat_list;
    UIPopupList _macro_chat_list_party_room;

    /// <summary>
    /// Each macro popup ignores its first onChange notification. Only later selections send a
    /// message.
    /// </summary>
    private bool _first_skip_macro = false;
    private bool _first_skip_macro_party_room = false;

    /// <summary>
    /// Seconds left in the send cooldown. SendChat sets it to 1 and Delay_Chat resets it to 0 after
    /// that much real time.
    /// </summary>
    float _chat_time = 0f;

    /// <summary>
    /// One speech bubble per character, keyed by the hash of the character's name and reused for
    /// later messages from that name.
    /// </summary>
    Dictionary<int, fcUIG_SpeechBubble> _speech_bubble_list = new Dictionary<int, fcUIG_SpeechBubble>();

    public bool p_is_active { get { return _go_chat_ui.activeSelf; } }
    public string p_chat_value { get { return _ChatInput.value; } set { _ChatInput.value = value; } }
    public fcE_CHAT_TYPE p_chat_type { get { return _chat_type; } }
    public fcUIG_Chat_All p_chat_all { get { return _chat_ui[0] as fcUIG_Chat_All; } }
    public fcUIG_Chat_Whisper p_chat_whisper { get { return _chat_ui[1] as fcUIG_Chat_Whisper; } }
    public fcUIG_Chat_Guild p_chat_guild { get { return _chat_ui[2] as fcUIG_Chat_Guild; } }
    public fcUIG_Chat_Party p_chat_party { get { return _chat_ui[3] as fcUIG_Chat_Party; } }

    private UILabel _guild_name_label;
    public UILabel p_guild_name_label { get { return _guild_name_label; } set { _guild_name_label = value; } }

    private UITable _tab_button_table;

    private fcUIG_MacroSet _macro_set;

    /// <summary>
    /// Nickname of the last whisper target, set after a whisper packet is sent.
    /// </summary>
    string _send_whisper = string.Empty;
    public string p_send_whisper { get { return _send_whisper; } set { _send_whisper = value; } }

    fcUIG_Chat_PlayerSelect_Popup _select_popup;
    public fcUIG_Chat_PlayerSelect_Popup p_select_popup { get { return _select_popup; } set { _select_popup = value; } }

    void Awake()
    {
        fcGameObject.FindComponent<UIInput>(gameObject, "InputChat", ref _ChatInput);
        fcGameObject.FindComponent<UIInput>(gameObject, "InputPartyChat", ref _ChatInput_Party);
        fcGameObject.FindComponent<fcUITween>(gameObject, "ChatUI", ref _tw);

        fcGameObject.FindComponent<UILabel>(gameObject, "Guild_Label", ref _guild_name_label);

        _go_chat_ui = fcGameObject.FindChild(gameObject, "ChatUI");
        _go_simple_chat_ui = fcGameObject.FindChild(gameObject, "SimpleChatUI");

        // Creates one child object per tab type 0 to 3 and adds the matching tab component, so
        // _chat_ui is filled in enum order.
        GameObject go = null;
        for (int i = 0; i < 4; ++i)
        {
            go = new GameObject();

            go.transform.parent = gameObject.transform;
            go.name = "chat_obj_" + ((fcE_CHAT_TYPE)i).ToString();

            if (i == (int)fcE_CHAT_TYPE.All)
            {
                _chat_ui[i] = go.AddComponent<fcUIG_Chat_All>();
            }
            else if (i == (int)fcE_CHAT_TYPE.Whisper)
            {
                _chat_ui[i] = go.AddComponent<fcUIG_Chat_Whisper>();
            }
            else if (i == (int)fcE_CHAT_TYPE.Guild)
            {
                _chat_ui[i] = go.AddComponent<fcUIG_Chat_Guild>();
            }
            else if (i == (int)fcE_CHAT_TYPE.Party)
            {
                _chat_ui[i] = go.AddComponent<fcUIG_Chat_Party>();
            }
        }

        go = new GameObject();

        go.transform.parent = gameObject.transform;
        go.name = "chat_obj_Notices";
        _chat_notices = go.AddComponent<fcUIG_Chat_Notices>();

        fcUIEventButton.EventClick(gameObject, _BtnSend, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_close, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_macro_set, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_delete_login, fcE_SOUND_TYPE.Button);

        // The background can also be closed with a right click. Event_Click treats it the same as
        // the close button.
        go = fcUIEventButton.EventClick(gameObject, _btn_bg, fcE_SOUND_TYPE.Button);
        fcUIEventButton uiBtn = go.GetComponent<fcUIEventButton>();
        if (uiBtn != null)
            uiBtn.m_is_right_click = true;


        fcGameObject.FindComponent<fcUITween>(gameObject, _btn_macro_set, ref _tp_macro_btn);

        go = fcUIEventButton.EventClick(gameObject, _btn_all, fcE_SOUND_TYPE.Button);
        _tap_btn[0] = go.GetComponent<UIToggle>();

        go = fcUIEventButton.EventClick(gameObject, _btn_whisper, fcE_SOUND_TYPE.Button);
        _tap_btn[1] = go.GetComponent<UIToggle>();

        go = fcUIEventButton.EventClick(gameObject, _btn_guild, fcE_SOUND_TYPE.Button);
        _tap_btn[2] = go.GetComponent<UIToggle>();

        go = fcUIEventButton.EventClick(gameObject, _btn_party, fcE_SOUND_TYPE.Button);
        _tap_btn[3] = go.GetComponent<UIToggle>();

        // Both inputs submit through OnSubmit, which behaves like pressing Send. GetInput picks
        // whichever input is visible.
        _ChatInput.defaultText = string.Empty;
        _ChatInput.onSubmit.Add(new EventDelegate(OnSubmit));
        _ChatInput_Party.defaultText = string.Empty;
        _ChatInput_Party.onSubmit.Add(new EventDelegate(OnSubmit));

        // Checks the toggle for the starting tab (All) before any tab has been shown.
        _tap_btn[(int)_chat_type].value = true;

        fcGameObject.FindComponent<UILabel>(gameObject, "LineMessage", ref _line_chat_msg);
        fcGameObject.FindComponent<UISprite>(gameObject, "LineBG", ref _line_chat_bg);
        fcGameObject.FindComponent<TweenPosition>(gameObject, "LineChat", ref _tw_pos);

        _go_line_chat_show_pos = fcGameObject.FindChild(gameObject, "LineChat_ShowPos");
        _go_line_chat_hide_pos = fcGameObject.FindChild(gameObject, "LineChat_HidePos");

        // The line popup slides from the hide anchor to the show anchor. It stays disabled until
        // ShowLineChat plays it.
        _tw_pos.from = _go_line_chat_hide_pos.transform.localPosition;
        _tw_pos.to = _go_line_chat_show_pos.transform.localPosition;
        _tw_pos.enabled = false;

        fcGameObject.FindComponent<UIPopupList>(gameObject, "ShowChatList", ref _regist_chat_list);
        EventDelegate.Add(_regist_chat_list.onChange, OnChangeRegistChat);

        go = fcGameObject.FindChild(gameObject, "MacroChat");

        fcGameObject.FindComponent<UIPopupList>(go, "ShowMacroChatList", ref _macro_chat_list);
        EventDelegate.Add(_macro_chat_list.onChange, OnChangeMacroChat);
        _macro_chat_list.items.Clear();

        _go_macro_chat = _macro_chat_list.transform.parent.gameObject;

        // The party-room macro list is looked up before its parent is deactivated. ChangeScene
        // shows it again only in the raid UI.
        go = fcGameObject.FindChild(gameObject, "MacroChat2");
        fcGameObject.FindComponent<UIPopupList>(go, "ShowMacroChatList", ref _macro_chat_list_party_room);
        EventDelegate.Add(_macro_chat_list_party_room.onChange, OnChangeMacroChatInPartyRoom);
        _macro_chat_list_party_room.items.Clear();

        _go_macro_chat_party_room = _macro_chat_list_party_room.transform.parent.gameObject;
        go.SetActive(false);

        fcUIPopupListEvent uiPopEvent = null;
        fcGameObject.FindComponent<fcUIPopupListEvent>(go, "ShowMacroChatList", ref uiPopEvent);

        uiPopEvent.AddReposition();

        // While the party-room macro popup is open, the macro-set button is shown and tweened in.
        // On close it tweens back and is hidden when the tween ends.
        uiPopEvent.AddShowCallback(() =>
        {
            _go_macro_chat_set.SetActive(true);
            _tp_macro_btn.Forward();
        });

        uiPopEvent.AddCloseCallback(() =>
        {
            _tp_macro_btn.Reverse(() =>
            {
                _go_macro_chat_set.SetActive(false);
            });
        });

        // The callbacks above use this field only when they run, so setting it here, after they
        // are registered, still works.
        _go_macro_chat_set = fcGameObject.FindChild(gameObject, _btn_macro_set);
        _go_macro_chat_set.SetActive(false);

        _go_new_whisper_message = fcGameObject.FindChild(gameObject, "NewWhisper");
        _go_new_whisper_message.SetActive(false);

        fcGameObject.FindComponent<UITable>(gameObject, "Tabs", ref _tab_button_table);

        // ShowMacroChat needs _go_macro_chat, so this must stay after that lookup.
        ShowMacroChat(false);
    }

    void Start()
    {
        // The compact chat starts visible and the full window starts hidden. ToggleUI switches
        // between them.
        ResetUILabel();
        _go_simple_chat_ui.SetActive(true);
        _go_chat_ui.SetActive(false);
    }

    public void ResetUILabel()
    {
        // Each tab label is its colored emoticon, a space, and the localized tab name.
        string buttonstring = GetEmoticon(fcE_CHAT_TYPE.All, true) + " " + GetChatTypeString(fcE_CHAT_TYPE.All);
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_all, buttonstring);
        buttonstring = GetEmoticon(fcE_CHAT_TYPE.Whisper, true) + " " + GetChatTypeString(fcE_CHAT_TYPE.Whisper);
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_whisper, buttonstring);

        buttonstring = GetEmoticon(fcE_CHAT_TYPE.Guild, true) + " " + GetChatTypeString(fcE_CHAT_TYPE.Guild);
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_guild, buttonstring);

        buttonstring = GetEmoticon(fcE_CHAT_TYPE.Party, true) + " " + GetChatTypeString(fcE_CHAT_TYPE.Party);
        fcUIManager.Instance.SetUILabelButton(gameObject, _btn_party, buttonstring);

        fcUIManager.Instance.SetUILabelButton(gameObject, _BtnSend, "GT_Chat_Send", true);
    }

    /// <summary>
    /// Whisper_To and Whisper_From use the Whisper label and Guild_Log uses the Guild label. The
    /// text key is "GT_Chat_Tap_" plus the enum name, so Whisper_From looks up
    /// "GT_Chat_Tap_Whisper".
    /// </summary>
    string GetChatTypeString(fcE_CHAT_TYPE type)
    {
        if (type == fcE_CHAT_TYPE.Whisper_To || type == fcE_CHAT_TYPE.Whisper_From)
            type = fcE_CHAT_TYPE.Whisper;
        if (type == fcE_CHAT_TYPE.Guild_Log)
            type = fcE_CHAT_TYPE.Guild;

        return fcGameText.Instance.GetText("GT_Chat_Tap_" + type.ToString());
    }

    //---------------------------------------------------------------------------------------------
    public override bool OnBack()
    {
        // Back closes one layer at a time: the macro-set window, then the player-select popup,
        // then anything a tab itself handles, and finally the chat window. It returns true,
        // meaning the back press was used, whenever the window was open.
        if (p_is_active)
        {
            if (_macro_set != null && _macro_set.gameObject.activeSelf)
            {
                _macro_set.Show(false);
                return true;
            }
            if (_select_popup != null && _select_popup.gameObject.activeSelf)
            {
                _select_popup.Show(false);
                return true;
            }
            foreach (fcUIG_Chat_types ui in _chat_ui)
            {
                if (ui.OnBack())
                {
                    return true;
                }
            }
            ToggleUI();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike OnBack, this closes both popups and the window in one call and does not ask the tabs.
    /// </summary>
    public void Close()
    {
        if (p_is_active)
        {
            if (_macro_set != null && _macro_set.gameObject.activeSelf)
            {
                _macro_set.Show(false);
            }
            if (_select_popup != null && _select_popup.gameObject.activeSelf)
            {
                _select_popup.Show(false);
            }

            ToggleUI();
        }
    }

    public override void ChangeScene(fcE_UI_TYPE type, int part)
    {
        // The party-room macro list is shown only in the raid UI. Any other UI type hides it.
        if (type == fcE_UI_TYPE.M_Raid)
        {
            _go_macro_chat_party_room.SetActive(true);
            SetMacroChatInPartyRoom();
        }
        else
        {
            _go_macro_chat_party_room.SetActive(false);
        }
    }

    void SetMacroChatInPartyRoom()
    {
        // Fills the list only while it is empty, so calling this on every raid scene change does
        // not add duplicates.
        if (_macro_chat_list_party_room.items.Count == 0)
        {
            foreach (string text in fcUserConfig.Instance.p_macro_list)
            {
                _macro_chat_list_party_room.AddItem(text);
            }
        }
    }

    /// <summary>
    /// Party chat is available when the player is in a party (party number above 0) or is in a
    /// BattleZone or TrainingZone mission in the battle scene.
    /// </summary>
    public bool IsPartyChat()
    {
        if (fcPartyManager.Instance.p_party_info._no > 0)
            return true;

        if (fcGameManager.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene)
        {
            if (fcPlayerInfo.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.BattleZone ||
                fcPlayerInfo.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone
                )
                return true;
        }

        return false;
    }

    /// <summary>
    /// Shows only the current tab's component, shows the guild and party tabs only when they can be
    /// used, and picks the input box. A tab that is hidden is unchecked first so a hidden toggle is
    /// not left selected.
    /// </summary>
    void SetUI()
    {
        foreach (fcUIG_Chat_types ui in _chat_ui)
        {
            ui.Show(false);
        }
        _chat_ui[(int)_chat_type].Show(true);

        if (fcPlayerInfo.Instance.p_guild_info != null && fcPlayerInfo.Instance.p_guild_info._guild_no > 0)
        {
            _tap_btn[2].gameObject.SetActive(true);
        }
        else
        {
            _tap_btn[2].Set(false);
            _tap_btn[2].gameObject.SetActive(false);
        }

        if (IsPartyChat())
        {
            _tap_btn[3].gameObject.SetActive(true);
        }
        else
        {
            _tap_btn[3].Set(false);
            _tap_btn[3].gameObject.SetActive(false);
        }

        // The Party tab has its own input box. Every other tab uses the main input.
        if (_chat_type == fcE_CHAT_TYPE.Party)
        {
            _ChatInput_Party.gameObject.SetActive(true);
            _ChatInput.gameObject.SetActive(false);
        }
        else
        {
            _ChatInput_Party.gameObject.SetActive(false);
            _ChatInput.gameObject.SetActive(true);
        }

        // The table is repositioned because tab buttons may have been shown or hidden above.
        _tab_button_table.Reposition();

        // After 0.5 s the current tab's content pivot is set. The guard in Invoke_Process skips
        // types above Party, which ChangeChatType can set.
        Invoke("Invoke_Process", 0.5f);
    }

    void Invoke_Process()
    {
        if ((int)_chat_type < 4)
            _chat_ui[(int)_chat_type].SetContentPivot();
    }

    /// <summary>
    /// Turns on the toggle for the current type and reports the matching button name to toggle
    /// group 1. Any type other than Whisper, Guild or Party reports the All button.
    /// </summary>
    public void SelectTab()
    {
        _tap_btn[(int)_chat_type].value = true;

        string btn_name = _btn_all;
        if (_chat_type == fcE_CHAT_TYPE.Whisper)
            btn_name = _btn_whisper;
        if (_chat_type == fcE_CHAT_TYPE.Guild)
            btn_name = _btn_guild;
        if (_chat_type == fcE_CHAT_TYPE.Party)
            btn_name = _btn_party;

        fcUIManager.Instance.CheckToggleGroup(1, btn_name);
    }

    /// <summary>
    /// Adds an incoming or local message to the tabs and to the line popup. With not_all_send set,
    /// the All tab is skipped.
    /// </summary>
    public void AddChat(fcE_CHAT_TYPE type, string strMsg, fcE_CHAT_SUB_TYPE sub = fcE_CHAT_SUB_TYPE.None, string sender = "", ulong sender_no = 0, bool not_all_send = false)
    {
        // Types 0 to 3 and the whisper and guild-log variants get a tab-name prefix. For example,
        // a Guild message "hi" becomes "[" + guild tab text + "]hi".
        if ((int)type < 4 ||
            type == fcE_CHAT_TYPE.Whisper_To ||
            type == fcE_CHAT_TYPE.Whisper_From ||
            type == fcE_CHAT_TYPE.Guild_Log
            )
        {
            strMsg = "[" + GetChatTypeString(type) + "]" + strMsg;
        }

        fcUIG_ChatItem item = null;
        if (not_all_send == false)
        {
            // System-type messages go to every tab except Whisper, and no sender is stored on
            // them. All other types go to the All tab, and the returned item gets the sender data.
            if (type == fcE_CHAT_TYPE.System || type == fcE_CHAT_TYPE.Guild_System || type == fcE_CHAT_TYPE.Party_System || type == fcE_CHAT_TYPE.Notify_System)
            {
                for (int i = 0; i < 4; ++i)
                {
                    if (i != (int)fcE_CHAT_TYPE.Whisper)
                    {
                        _chat_ui[i].AddChat(type, strMsg, sub);
                    }
                }
            }
            else
            {
                item = _chat_ui[(int)(fcE_CHAT_TYPE.All)].AddChat(type, strMsg, sub);
            }
        }

        if (item != null)
        {
            item._sender = sender;
            item._sender_no = sender_no;
        }

        // Guild, party and whisper messages are also added to their own tab, and that second item
        // gets the sender data too. Guild_Log is stored in the Guild tab as a plain Guild message.
        if (type == fcE_CHAT_TYPE.Guild || type == fcE_CHAT_TYPE.Guild_Log)
        {
            item = _chat_ui[(int)(fcE_CHAT_TYPE.Guild)].AddChat(fcE_CHAT_TYPE.Guild, strMsg, sub);
        }
        else if (type == fcE_CHAT_TYPE.Party)
        {
            item = _chat_ui[(int)(fcE_CHAT_TYPE.Party)].AddChat(fcE_CHAT_TYPE.Party, strMsg, sub);
        }
        else if (type == fcE_CHAT_TYPE.Whisper || type == fcE_CHAT_TYPE.Whisper_From || type == fcE_CHAT_TYPE.Whisper_To)
        {
            item = _chat_ui[(int)(fcE_CHAT_TYPE.Whisper)].AddChat(type, strMsg, sub);
            // The whisper tab's target name is set to this message's sender.
            p_chat_whisper.SetUserName(sender);
        }

        if (item != null)
        {
            item._sender = sender;
            item._sender_no = sender_no;
        }


        // If a whisper arrives while the full window is closed, a notify mark is raised on the
        // title bar outside battle or on the battle UI in battle. _whisper_message makes ToggleUI
        // show the new-whisper badge when the window is next opened.
        if (type == fcE_CHAT_TYPE.Whisper || type == fcE_CHAT_TYPE.Whisper_To || type == fcE_CHAT_TYPE.Whisper_From)
        {
            if (!p_is_active)
            {
                if (fcGameManager.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
                {
                    fcUIManager.Instance.p_titlebar.ShowChatNotify(true);
                }
                else
                {
                    fcUIManager.Instance.p_battle_ui.ShowChatNotify(true);
                }

                _whisper_message = true;
            }
        }

        // Guild log entries stay in the Guild tab only and never appear in the line popup.
        if (type != fcE_CHAT_TYPE.Guild_Log)
            ShowLineChat(type, strMsg);
    }

    /// <summary>
    /// Does nothing while the label is inactive in the hierarchy. Otherwise it restarts the 5 s
    /// hide timer, sets the text, prefixes the color tag for the chat type, and plays the slide-in
    /// tween.
    /// </summary>
    public void ShowLineChat(fcE_CHAT_TYPE type, string msg)
    {
        if (_line_chat_msg.gameObject.activeInHierarchy == false)
            return;

        if (IsInvoking("HideLineChat"))
            CancelInvoke("HideLineChat");

        _line_chat_msg.text = msg;
        // When the label had to shorten the text, processedText differs from msg. The last two
        // characters of the shortened text are then replaced with "...".
        if (_line_chat_msg.processedText != msg)
        {
            int txt_length = _line_chat_msg.processedText.Length;
            _line_chat_msg.text = _line_chat_msg.processedText.Substring(0, txt_length - 2) + "...";
        }

        _line_chat_msg.text = fcUIManager.Instance.p_chat.GetChatColorString(type) + _line_chat_msg.text;

        Invoke("HideLineChat", 5.0f);

        _tw_pos.enabled = true;
        _tw_pos.Play(true);
    }

    /// <summary>
    /// Returns Color values for the same chat types that GetChatColorString tags. Any type not
    /// listed is white.
    /// </summary>
    public Color GetChatColor(fcE_CHAT_TYPE type)
    {
        if (type == fcE_CHAT_TYPE.Whisper || type == fcE_CHAT_TYPE.Whisper_From)
            return new Color(1f, 0.5f, 1f);
        else if (type == fcE_CHAT_TYPE.Whisper_To)
            return new Color(1f, 0.43f, 0.43f);
        else if (type == fcE_CHAT_TYPE.Guild || type == fcE_CHAT_TYPE.Guild_Log)
            return new Color(0.25f, 1f, 0.25f);
        else if (type == fcE_CHAT_TYPE.Party)
            return new Color(0.62f, 0.62f, 0.93f);
        else if (type == fcE_CHAT_TYPE.System)
            return fcColor._color_system_message;

        return Color.white;
    }

    /// <summary>
    /// Returns an NGUI color tag to prefix label text. Types not listed get white, "[ffffff]".
    /// </summary>
    public string GetChatColorString(fcE_CHAT_TYPE type)
    {
        if (type == fcE_CHAT_TYPE.Whisper || type == fcE_CHAT_TYPE.Whisper_From)
            return "[ff80ff]";
        else if (type == fcE_CHAT_TYPE.Whisper_To)
            return "[ff6d6d]";
        else if (type == fcE_CHAT_TYPE.Guild || type == fcE_CHAT_TYPE.Guild_Log)
            return "[40ff40]";
        else if (type == fcE_CHAT_TYPE.Party)
            return "[a0a0ef]";
        else if (type == fcE_CHAT_TYPE.System || type == fcE_CHAT_TYPE.EnterChannel)
            return fcColor._system_message;
        else if (type == fcE_CHAT_TYPE.Notices || type == fcE_CHAT_TYPE.Notify_System)
            return fcColor._notice;
        return "[ffffff]";
    }

    /// <summary>
    /// Clears the label and rewinds the tween to its start, the hide anchor.
    /// </summary>
    void HideLineChat()
    {
        _line_chat_msg.text = string.Empty;
        _tw_pos.ResetToBeginning();
    }

    /// <summary>
    /// If Guild is asked for with no guild, or Party when IsPartyChat is false, All is used
    /// instead. Then the tab UI is rebuilt and the toggle is reselected.
    /// </summary>
    public void ChangeUI(fcE_CHAT_TYPE type)
    {
        if (type == fcE_CHAT_TYPE.Guild)
        {
            if (fcPlayerInfo.Instance.p_guild_info == null || fcPlayerInfo.Instance.p_guild_info._guild_no == 0)
            {
                type = fcE_CHAT_TYPE.All;
            }
        }
        else if (type == fcE_CHAT_TYPE.Party)
        {
            if (IsPartyChat() == false)
                type = fcE_CHAT_TYPE.All;
        }

        _chat_type = type;
        SetUI();
        SelectTab();
    }

    public UIInput GetInput()
    {
        UIInput temp = _ChatInput;
        if (_ChatInput_Party.gameObject.activeSelf == true)
            temp = _ChatInput_Party;

        return temp;
    }

    /// <summary>
    /// Passes the notices to the notices component, then after 180 s requests the top notice again
    /// for the player's world and language.
    /// </summary>
    public void SetNotices(System.Collections.Generic.List<string> strMsg)
    {
        _chat_notices.SetNotices(strMsg);
        fcCoroutineUtilities.SetCoroutine(180.0f, () =>
        {
            fcNetManager.Instance.m_WebHandler_Board.GetTopNotice(fcPlayerInfo.Instance.p_world_no, (int)fcGameServiceType.LANGUAGE_TYPE);
        });
    }

    /// <summary>
    /// Handles clicks by button name, using the names registered in Awake.
    /// </summary>
    private void Event_Click(string strName)
    {
        if (strName == _BtnSend)
        {
            UIInput temp = GetInput();

            // Empty input is ignored. Text that fcGameAdmin.ProcessAdmin handles is cleared and
            // not sent as chat.
            if (temp.value.Length == 0)
                return;

            if (fcGameAdmin.Instance.ProcessAdmin(temp.value) == true)
            {
                temp.value = string.Empty;
                return;
            }

            // SendChat reads the input again to save it to the recent list, so the input must be
            // cleared only after this call.
            SendChat(_chat_type, temp.value, true);

            temp.value = string.Empty;
        }
        else if (strName == _btn_close || strName == _btn_bg)
        {
            ToggleUI();
        }
        else if (strName == _btn_all)
        {
            // Clicking the tab that is already current does nothing.
            if (_chat_type == fcE_CHAT_TYPE.All)
                return;

            ChangeUI(fcE_CHAT_TYPE.All);
        }
        else if (strName == _btn_whisper)
        {
            if (_chat_type == fcE_CHAT_TYPE.Whisper)
                return;

            // Opening the Whisper tab hides the new-whisper badge.
            _go_new_whisper_message.SetActive(false);
            ChangeUI(fcE_CHAT_TYPE.Whisper);
        }
        else if (strName == _btn_guild)
        {
            if (_chat_type == fcE_CHAT_TYPE.Guild)
                return;

            if (fcPlayerInfo.Instance.p_guild_info != null && fcPlayerInfo.Instance.p_guild_info._guild_no > 0)
            {
                ChangeUI(fcE_CHAT_TYPE.Guild);
            }
            else
            {
                // ChangeUI with the current type puts the UI back on the current tab after the
                // toggle was clicked, then explains why Guild cannot be used.
                ChangeUI(p_chat_type);
                fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_Chat_NoGuild", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }
        }
        else if (strName == _btn_party)
        {
            if (_chat_type == fcE_CHAT_TYPE.Party)
                return;

            if (IsPartyChat() == true)
            {
                ChangeUI(fcE_CHAT_TYPE.Party);
            }
            else
            {
                ChangeUI(p_chat_type);
                fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_Chat_NoParty", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }
        }
        else if (strName == _btn_macro_set)
        {
            // The macro-set window is created on first use and reused after that.
            if (_macro_set == null)
            {
                _macro_set = fcUIManager.Instance.CreateUI<fcUIG_MacroSet>(this.gameObject.transform, "MacroSet");
            }

            _macro_set.Show(true);
        }
        else if (strName == _btn_delete_login)
        {
            // Removes login notices from the All tab.
            _chat_ui[0].DeleteMSG(fcE_CHAT_SUB_TYPE.Login);

            // Like the guild tab, this checks p_guild_info for null before reading _guild_no.
            if (fcPlayerInfo.Instance.p_guild_info != null && fcPlayerInfo.Instance.p_guild_info._guild_no > 0)
                fcNetManager.Instance.m_WebHandler_Board.GetGuildLog(fcPlayerInfo.Instance.p_guild_info._guild_no, true);
        }
    }

    IEnumerator Delay_Chat()
    {
        yield return StartCoroutine(fcCoroutineUtilities.WaitForRealTime(_chat_time));

        _chat_time = 0f;
    }

    /// <summary>
    /// Sends chat in this order: block check, one-second cooldown, markup removal, 63-character
    /// cap, prefix parsing, connection check, then the send by type. A failure shows a message and
    /// stops.
    /// </summary>
    void SendChat(fcE_CHAT_TYPE type, string str_chat, bool regist_chat = false)
    {
        // While a chat block is active, the remaining seconds and block reason are shown in a
        // message box and nothing is sent.
        if (fcPlayerInfo.Instance.p_base_info.m_chat_block_time > DateTime.Now)
        {
            TimeSpan p_time = fcPlayerInfo.Instance.p_base_info.m_chat_block_time - DateTime.Now;
            string reason = fcGameText.Instance.GetBlockReason((float)p_time.TotalSeconds, fcPlayerInfo.Instance.p_base_info.m_chat_block_reason);
            fcUIManager.Instance.p_message_box.ShowMessage(reason);
            return;
        }

        // A second send within a second of the last one shows the delay text as a System message.
        // The cooldown is started before any later check, so a send that fails afterwards still
        // uses it up.
        if (_chat_time > 0f)
        {
            AddChat(fcE_CHAT_TYPE.System, fcGameText.Instance.GetText("GT_Chat_Delay_Msg"));
            return;
        }
        _chat_time = 1f;
        StartCoroutine(Delay_Chat());

        // NGUI symbols are stripped first, then the text is cut to 63 characters. For example, a
        // 70-character message keeps its first 63.
        str_chat = NGUIText.StripSymbols(str_chat);
        if (str_chat.Length > 63)
        {
            str_chat = str_chat.Substring(0, 63);
        }

        // If ParsingChat fails, str_chat holds the reason, which is shown locally as a System
        // message.
        if (ParsingChat(ref type, ref str_chat) == false)
        {
            AddChat(fcE_CHAT_TYPE.System, str_chat);
            return;
        }

        if (fcNetManager.Instance._net_client_chat.p_IsConnected == false)
        {
            fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_NotCommunityServer");
            return;
        }

        if (type == fcE_CHAT_TYPE.All)
        {
            fcNetManager.Instance.m_packetHandler_Community.Packet_StringGroupcastStringReq(fcPlayerInfo.Instance.p_chat_channel, str_chat);
        }
        else if (type == fcE_CHAT_TYPE.Whisper)
        {
            // The whisper target comes from the whisper tab's name check. An empty name stops
            // here, before the recent list is updated.
            string strNickName = p_chat_whisper.CheckName();
            if (strNickName.Length == 0)
                return;

            fcNetManager.Instance.m_packetHandler_Community.Packet_UnicastStringReq(strNickName, str_chat);
            p_send_whisper = strNickName;
        }
        else if (type == fcE_CHAT_TYPE.Guild)
        {
            fcNetManager.Instance.m_packetHandler_Community.Packet_ScalarGroupcastStringReq(str_chat, fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_GUILD, fcPlayerInfo.Instance.p_guild_info._guild_no);
        }
        else if (type == fcE_CHAT_TYPE.Party)
        {
            // In a party, the message goes to the party group by party number. Otherwise, as in a
            // battle zone, it goes to the battle chat group.
            if (fcPartyManager.Instance.p_party_info._no > 0)
                fcNetManager.Instance.m_packetHandler_Community.Packet_ScalarGroupcastStringReq(str_chat, fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_PARTY, (long)fcPartyManager.Instance.p_party_info._no);
            else
                fcNetManager.Instance.m_packetHandler_Community.Packet_ScalarGroupcastStringReq(str_chat, fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_BATTLE_TEAM, (long)fcPlayerInfo.Instance._battle_chat_group_no);
        }

        // The recent list stores the input as typed, not the stripped and shortened text.
        // Duplicates are skipped. Once a 9th entry is added, the oldest entry at index 0 is
        // removed, so at most 8 remain.
        if (regist_chat == true)
        {
            UIInput temp = GetInput();
            string str = _regist_chat_list.items.Find(delegate (string item)
            {
                return String.Compare(item, temp.value) == 0;
            });

            if (str == null)
            {
                _regist_chat_list.AddItem(temp.value);
                if (_regist_chat_list.items.Count > 8)
                {
                    _regist_chat_list.items.RemoveAt(0);
                }
            }
        }
    }

    /// <summary>
    /// The compact view is given the full window's old state, so exactly one of the two is shown
    /// afterwards.
    /// </summary>
    public void ToggleUI()
    {
        _go_simple_chat_ui.SetActive(_go_chat_ui.activeSelf);

        if (_go_chat_ui.activeSelf == false)
        {
            // When opening, the window is activated before ChangeUI so the tab layout is rebuilt
            // on a live object, and then it tweens in.
            _go_chat_ui.SetActive(!_go_chat_ui.activeSelf);

            ChangeUI(_chat_type);

            _tw.Forward(
            () =>
            {
                // When the tween finishes, the badge is shown if a whisper arrived while the
                // window was closed and the Whisper tab is not current. The pending flag is then
                // cleared and the notices are reset.
                if (_chat_type != fcE_CHAT_TYPE.Whisper)
                {
                    _go_new_whisper_message.SetActive(_whisper_message);
                }
                _whisper_message = false;

                _chat_notices.Reset();
                SetFocusInput();
            }
            );
        }
        else if (_go_chat_ui.activeSelf == true)
        {
            // When closing, the window is deactivated only after the reverse tween finishes.
            _tw.Reverse(() => { _go_chat_ui.SetActive(!_go_chat_ui.activeSelf); });
        }
    }

    void OnSubmit()
    {
        Event_Click(_BtnSend);
    }

    public void CloseChannelUI()
    {
        if (_chat_ui[0] != null)
        {
            fcUIG_Chat_All all = _chat_ui[0] as fcUIG_Chat_All;
            all.ShowChanelUI(false);
        }
    }

    /// <summary>
    /// Opens the window if it is closed, then switches to Whisper with the given target name.
    /// </summary>
    public void SetUserWhisper(string UserName)
    {
        if (_go_chat_ui.activeSelf == false)
            ToggleUI();

        ChangeUI(fcE_CHAT_TYPE.Whisper);
        p_chat_whisper.SetUserName(UserName);

    }

    /// <summary>
    /// Outside a multiplayer mission, the battle macro list is hidden and all speech bubbles are
    /// removed, whatever show is. The list is filled from the user's macros only when it is shown
    /// while empty.
    /// </summary>
    public void ShowMacroChat(bool show)
    {
        //파티 배틀만 보이도록
        if (fcBattleManager.Instance._mission_data != null && !fcBattleManager.Instance._mission_data._is_multy_play_mission)
        {
            _go_macro_chat.SetActive(false);
            ClearBubble();
            return;
        }

        _go_macro_chat.SetActive(show);

        //매크로 멤버 추가
        if (show && _macro_chat_list.items.Count == 0)
        {
            foreach (string text in fcUserConfig.Instance.p_macro_list)
            {
                _macro_chat_list.AddItem(text);
            }
        }
    }

    /// <summary>
    /// Copies a recent-list entry into the visible input and focuses it 0.1 s later. Empty
    /// selections are ignored.
    /// </summary>
    void OnChangeRegistChat()
    {
        if (_regist_chat_list.value != null && _regist_chat_list.value.Length > 0)
        {
            UIInput temp = GetInput();

            temp.value = _regist_chat_list.value;

            Invoke("SetFocusInput", 0.1f);
        }
    }
    void OnChangeMacroChat()
    {
        if (_first_skip_macro == false)
        {
            _first_skip_macro = true;
        }
        else
        if (_macro_chat_list.value != null && _macro_chat_list.value.Length > 0)
        {
            // Battle macros go to party chat, or to guild chat in a GuildMatch sub-mission.
            fcE_CHAT_TYPE type = fcE_CHAT_TYPE.Party;
            if (fcBattleManager.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildMatch)
                type = fcE_CHAT_TYPE.Guild;
            SendChat(type, _macro_chat_list.value);
        }
    }
    void OnChangeMacroChatInPartyRoom()
    {
        if (_first_skip_macro_party_room == false)
        {
            _first_skip_macro_party_room = true;
        }
        else
        if (_macro_chat_list_party_room.value != null && _macro_chat_list_party_room.value.Length > 0)
        {
            SendChat(fcE_CHAT_TYPE.Party, _macro_chat_list_party_room.value);
        }
    }

    void SetFocusInput()
    {
    }

    //말풍선-------------------------------------------------
    public void AddBubble(fcCharacter target, string msg)
    {
        if (fcGameManager.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
            return;

        fcUIG_SpeechBubble bubble = null;
        int hash_key = target.p_name.GetHashCode();
        if (_speech_bubble_list.ContainsKey(hash_key) == false)
        {
            bubble = fcUIManager.Instance.CreateUI<fcUIG_SpeechBubble>(this.gameObject.transform, "SpeechBubble");
            _speech_bubble_list.Add(hash_key, bubble);
        }
        else
        {
            bubble = _speech_bubble_list[hash_key];
        }

        bubble.SetData(target, msg);
    }

    /// <summary>
    /// Looks up the named character in battle. If it is not found, the bubble is placed over the
    /// player's own hero.
    /// </summary>
    public void AddBubble(string name, string msg)
    {
        fcCharacter temp = fcBattleManager.Instance.GetCharacter(name);
        if (temp != null)
            AddBubble(temp, msg);
        else
            AddBubble(fcPlayerInfo.Instance.m_PlayerHero, msg);
    }

    /// <summary>
    /// Destroys every bubble object and clears the map, so the next AddBubble creates new ones.
    /// </summary>
    public void ClearBubble()
    {
        foreach (fcUIG_SpeechBubble data in _speech_bubble_list.Values)
        {
            GameObject.Destroy(data.gameObject);
        }
        _speech_bubble_list.Clear();
    }

    /// <summary>
    /// Updates every bubble each frame.
    /// </summary>
    void Update()
    {
        foreach (fcUIG_SpeechBubble temp in _speech_bubble_list.Values)
        {
            temp.UpdateUI();
        }
    }

    //---------------------------------------------------------------------
    public string GetEmoticon(fcE_CHAT_TYPE type, bool color = false)
    {
        string str = string.Empty;

        switch (type)
        {
            case fcE_CHAT_TYPE.All: str = fcUIManager.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat_All); break;
            case fcE_CHAT_TYPE.Whisper: str = fcUIManager.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat_Whisper); break;
            case fcE_CHAT_TYPE.Party: str = fcUIManager.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat_Party); break;
            case fcE_CHAT_TYPE.Guild: str = fcUIManager.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat_Guild); break;
        }

        if (color)
            str = GetChatColorString(type) + str;

        return str;
    }

    public string GetEmoticon()
    {
        return GetEmoticon(_chat_type, true);
    }

    /// <summary>
    /// Sets the current type without rebuilding the tab UI and notifies only the All tab. Setting
    /// the same type again does nothing.
    /// </summary>
    public void ChangeChatType(fcE_CHAT_TYPE type)
    {
        if (_chat_type == type)
            return;

        _chat_type = type;

        if (p_chat_all != null)
            p_chat_all.UpdateChatType(type);
    }

    /// <summary>
    /// Picks the type from the first prefix group found anywhere in the message, in the order p, g,
    /// r, w, a. Both r and w mean Whisper. Each group also accepts the upper-case letter and the
    /// Hangul letter on the same key of a Korean two-set keyboard.
    /// </summary>
    bool ParsingChat(ref fcE_CHAT_TYPE type, ref string msg)
    {
        if (msg.Contains("/p") || msg.Contains("/P") || msg.Contains("/ㅔ")) type = fcE_CHAT_TYPE.Party;
        else if (msg.Contains("/g") || msg.Contains("/G") || msg.Contains("/ㅎ")) type = fcE_CHAT_TYPE.Guild;
        else if (msg.Contains("/r") || msg.Contains("/R") || msg.Contains("/ㄱ")) type = fcE_CHAT_TYPE.Whisper;
        else if (msg.Contains("/w") || msg.Contains("/W") || msg.Contains("/ㅈ")) type = fcE_CHAT_TYPE.Whisper;
        else if (msg.Contains("/a") || msg.Contains("/A") || msg.Contains("/ㅁ")) type = fcE_CHAT_TYPE.All;

        // Only the first token found, checked in the same order, is removed, along with all its
        // occurrences. For example, "/g hello" gives Guild and " hello".
        if (msg.Contains("/p")) msg = msg.Replace("/p", string.Empty);
        else if (msg.Contains("/P")) msg = msg.Replace("/P", string.Empty);
        else if (msg.Contains("/ㅔ")) msg = msg.Replace("/ㅔ", string.Empty);

        else if (msg.Contains("/g")) msg = msg.Replace("/g", string.Empty);
        else if (msg.Contains("/G")) msg = msg.Replace("/G", string.Empty);
        else if (msg.Contains("/ㅎ")) msg = msg.Replace("/ㅎ", string.Empty);

        else if (msg.Contains("/r")) msg = msg.Replace("/r", string.Empty);
        else if (msg.Contains("/R")) msg = msg.Replace("/R", string.Empty);
        else if (msg.Contains("/ㄱ")) msg = msg.Replace("/ㄱ", string.Empty);

        else if (msg.Contains("/w")) msg = msg.Replace("/w", string.Empty);
        else if (msg.Contains("/W")) msg = msg.Replace("/W", string.Empty);
        else if (msg.Contains("/ㅈ")) msg = msg.Replace("/ㅈ", string.Empty);

        else if (msg.Contains("/a")) msg = msg.Replace("/a", string.Empty);
        else if (msg.Contains("/A")) msg = msg.Replace("/A", string.Empty);
        else if (msg.Contains("/ㅁ")) msg = msg.Replace("/ㅁ", string.Empty);

        // Guild without a guild, or Party when IsPartyChat is false, replaces msg with the
        // localized reason and returns false.
        if (type == fcE_CHAT_TYPE.Guild)
        {
            if (fcPlayerInfo.Instance.p_guild_info == null || fcPlayerInfo.Instance.p_guild_info._guild_no == 0)
            {
                msg = fcGameText.Instance.GetText("GT_Chat_NoGuild");
                return false;
            }
        }

        if (type == fcE_CHAT_TYPE.Party)
        {
            if (IsPartyChat() == false)
            {
                msg = fcGameText.Instance.GetText("GT_Chat_NoParty");
                return false;
            }
        }

        return true;
    }

    public void Clear_Chat(fcE_CHAT_TYPE type)
    {
        // Types beyond the tab array, such as System, are ignored.
        if ((int)type < _chat_ui.Length)
        {
            _chat_ui[(int)type].Clear_Chat_Window();
        }
    }

    /// <summary>
    /// Sends the herald value to the player's party group as a scalar cast.
    /// </summary>
    public void PartyHerald(int data)
    {
        fcNetManager.Instance.m_packetHandler_Community.Packet_ScalarGroupcastScalarReq(fcE_COMMUNITY_GROUP_TYPE.SCALAR_GROUP_PARTY, fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_HERALD_GET_ITEM, (long)fcPartyManager.Instance.p_party_info._no, data);
    }

    /// <summary>
    /// Both macro lists are emptied, but only the party-room list is refilled here. The battle list
    /// refills the next time ShowMacroChat(true) finds it empty.
    /// </summary>
    public void ClearMacroItem()
    {
        _macro_chat_list.Clear();
        _macro_chat_list_party_room.Clear();

        SetMacroChatInPartyRoom();
    }
}
