/*
 * Holds the guild settings panel, where the join type, minimum leader hero level, guild icon,
 * guild name and guild nation are edited. AddInfo loads a GuildInfo into two request packets:
 * _option collects the player's edits and _temp_option keeps the loaded values. On save, SaveCheck
 * compares the two, so a save sends Packet_SetGuildInfoReq only when join type, level or icon
 * actually changed. SetSaveData then applies the edits to the guild info view on success. Name and
 * nation changes bypass SaveCheck and send their own requests after a purchase or confirm dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class fcUIM_Guild_Option : MonoBehaviour
{
    #region   variable

	/// <summary>
	/// Child object names, matched against the clicked name in Event_Click; Btn_On and Btn_Off are
	/// the nation choices.
	/// </summary>
	private const string _btn_back                 =    "Btn_back";
    private const string _btn_auto                 =    "Btn_Auto";
    private const string _btn_accept               =    "Btn_Accept";
    private const string _btn_disable              =    "Btn_Disable";

    private const string _btn_on                   =    "Btn_On";
    private const string _btn_off                  =    "Btn_Off";

    private const string _btn_save                 =    "Btn_Save";
    private const string _btn_more                 =    "Btn_More";
    private const string _bg                       =    "BlackBG";
    private const string _btn_change_name          =    "Btn_GuildNameSave";
    private const string _btn_change_nation        =    "Btn_FlagSettingSave";

    /// <summary>
    /// Level input, limited to 4 characters and cleaned by _InputData on submit and on save.
    /// </summary>
    private UIInput _input;
    private UIInput _name_input;
    protected fcUITween _ts;
    
    /// <summary>
    /// Four icon part ids, mirrored into the four UITextures found as Icon_01 to Icon_04.
    /// </summary>
    private short[] _icon_list = new short[4];
    private UITexture[] _icon = new UITexture[4];
    private fcUIM_Guild_GuildIcon _icon_making = null;
    /// <summary>
    /// _option is the packet actually sent on save; _temp_option only holds the values from the
    /// last AddInfo, as the baseline SaveCheck compares against.
    /// </summary>
    private fcPacket_SetGuildInfoReq _option = new fcPacket_SetGuildInfoReq();
    private fcPacket_SetGuildInfoReq _temp_option = new fcPacket_SetGuildInfoReq();

    private List<GameObject> _select = new List<GameObject>();

    private GameObject _master_country;
    private GameObject _all_country;
    private UITexture _flag;
    /// <summary>
    /// Pending nation code sent by the change-nation button; Btn_Off sets it to empty, Btn_On to
    /// the player's own country.
    /// </summary>
    private string _change_nation = string.Empty;

    /// <summary>
    /// Last loaded guild name; the rename button does nothing while the input still equals it.
    /// </summary>
    private string _old_name = string.Empty;

    #endregion

    #region property

    public fcUIM_Guild_GuildIcon p_icon_making
    {
        get { return _icon_making; }
        set { _icon_making = value; }
    }

    /// <summary>
    /// Write-only, so a caller can move the rename baseline without reopening the panel.
    /// </summary>
    public string p_old_name
    {
        set { _old_name = value; }
    }

    #endregion
    #region event

    private void Awake()
    {
        // _ts must be found here, since both Close and the icon editor callback rely on it.
        _ts = fcGameObject.FindComponent<fcUITween>(gameObject, "Base", ref _ts, true);
        fcUIEventButton.EventClick(gameObject, _btn_back, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_auto, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_accept, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_disable, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_save, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_more, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_on, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_off, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_change_name, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_change_nation, fcE_SOUND_TYPE.Button);

        for (int i = 0; i < 4; ++i)
        {
            fcGameObject.FindComponent<UITexture>(gameObject, "Icon_0" + (i + 1), ref _icon[i], false);
        }
        fcGameObject.FindComponent<UIInput>(gameObject, "Input", ref _input, false);
        // Pressing submit cleans the text to digits right away, not only on save.
        _input.onSubmit.Add(new EventDelegate(_InputData));
        _input.characterLimit = 4;

        fcGameObject.FindComponent<UIInput>(gameObject, "NameInput", ref _name_input, false);

        _SetLabel();

        fcGameObject.FindChilds(gameObject, "Select", ref _select);

        _master_country = fcGameObject.FindChild(gameObject, "Master_Select");
        _all_country = fcGameObject.FindChild(gameObject, "ALL_Select");

        // Both nation markers stay hidden until AddInfo picks one from the guild's nation code.
        _master_country.SetActive(false);
        _all_country.SetActive(false);

        fcGameObject.FindComponent<UITexture>(gameObject, "Master_Flag", ref _flag, false);
    }

    void _SetLabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_Guild_Option", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GuildIcon_Label", "GT_Guild_GuildIcon", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Type_Label", "GT_Guild_Type", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Criteria_Label", "GT_Guild_Criteria", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "FlagSettingLabel", "GT_Country", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "On_Label", "GT_Guild_Country_Master", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Off_Label", "GT_Country_UNITED", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "GuildNameSettingLabel", "GT_Guild_Name", true);

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_auto, "GT_Guild_AUTO", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_accept, "GT_Guild_ACCEPT", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_disable, "GT_Guild_DISABLE", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_save, "GT_Save", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_more, "GT_More", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_change_name, "GT_Change", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_change_nation, "GT_Change", true);
    }

    /// <summary>
    /// Handles every button name registered in Awake. Join type buttons only edit _option and move
    /// the highlight, and the On/Off buttons only set _change_nation. Nothing is sent until Save,
    /// change name or change nation is pressed.
    /// </summary>
    void Event_Click(string strName)
    {
        if(strName == _btn_back || _bg == strName)
        {
            Close();
        }
        else if(strName == _btn_auto)
        {
            _SelectButton(_btn_auto);
            _option.join_type = (int)fcE_GUILD_JOIN_TYPE.AUTO;
        }
        else if(strName == _btn_accept)
        {
            _SelectButton(_btn_accept);
            _option.join_type = (int)fcE_GUILD_JOIN_TYPE.ACCEPT;
        }
        else if(strName == _btn_disable)
        {
            _SelectButton(_btn_disable);
            _option.join_type = (int)fcE_GUILD_JOIN_TYPE.DISABLE;
        }
        else if (strName == _btn_on)
        {
            _all_country.SetActive(false);
            _master_country.SetActive(true);
            _change_nation = fcSingleton<fcPlayerInfo>.Instance._user_country;
        }
        else if(strName == _btn_off)
        {
            _all_country.SetActive(true);
            _master_country.SetActive(false);
            _change_nation = string.Empty;
        }
        else if(strName == _btn_save)
        {
            // An empty field keeps the loaded level. _InputData first strips the text to digits
            // capped at the max hero level, so Convert.ToInt16 gets a valid number.
            _InputData();
            if (_input.value != string.Empty)
            {
                _option.acceptable_leader_hero_level = Convert.ToInt16(_input.value);
            }
           
            // With no difference from the loaded values, the panel just closes and no packet is
            // sent.
            if(!SaveCheck())
            {
                Close();
            }
            else
            {
                // The panel stays open here; SetSaveData hides it once the result arrives.
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_SetGuildInfoReq(_option);
            }
        }
        else if(strName == _btn_more)
        {
            // The icon editor is created once and reused on later clicks.
            if (_icon_making == null)
            {
                _icon_making = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Guild_GuildIcon>(fcSingleton<fcUIManager>.Instance.p_guild_ui.gameObject.transform, "UIM_Guild_Icon", true);
            }

            _icon_making.gameObject.SetActive(true);
            // On confirm the icon editor returns here: the panel tween plays forward again, and
            // the chosen ids are copied into _option.symbol so SaveCheck sees the change.
            _icon_making.SetData(() =>
            {
                if (_ts != null)
                {
                    _ts.Forward(null);
                }

                _icon_list = p_icon_making.p_icon_list;

                for(int i = 0; i < _icon_list.Length; ++i)
                {
                    _option.symbol[i] = _icon_list[i];
                }

                fcSingleton<fcUIManager>.Instance.SetGuildIcon(_icon, _icon_list);
            });
        }
        else if (strName == _btn_change_name)
        {
            // A name is accepted at 2 to 18 characters and must differ from the loaded name. For
            // example, "A" shows the minimum-length message, and an unchanged name returns
            // silently.
            if (_name_input.value == string.Empty)
                return;

            if (_old_name == _name_input.value)
                return;

            if (_name_input.value.Length > 18)
            {
                fcGameText.SetText("GT_Name_System_Message_01");
                fcGameText.Replace("{Value}", 18.ToString());
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text);

                return;
            }

            if (_name_input.value.Length < 2)
            {
                fcGameText.SetText("GT_Name_System_Message_02");
                fcGameText.Replace("{Value}", 2.ToString());
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text);

                return;
            }

            fcGameText.SetText("GT_Guild_ChangeName_Contents");
            fcGameText.Replace("{Name}", _name_input.value);
            // Shows a purchase dialog with the guild rename cost in carats; the rename request is
            // sent only from its confirm callback.
            fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcGameText.p_temp_text
                , fcSingleton<fcDataManager>.Instance._other_data._guild_name_change_cost, fcE_SHOP_BUY_TYPE.Carat, () =>
                {
                    fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_PlayerInfoChangeReq(fcE_PLAYER_INFO_CHANGE_TYPE.GuildName, _name_input.value);
                });
        }
        else if (strName == _btn_change_nation)
        {
            string country_code = fcNetManager.ConvertString(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info.public_info.nation_code);
            // Asking again for a non-empty code the guild already has is skipped; an empty code
            // still goes to the confirm dialog.
            if (country_code != string.Empty && country_code == _change_nation)
            {
                return;
            }

            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Guild_Country_Contents"
                , fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (eType) =>
                {
                    if(eType == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    {
                        fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_SetGuildNationCodeReq(_change_nation);
                    }
                });

        }
    }

    /// <summary>
    /// Keeps only the digits and caps the number at the max hero level, then writes the result to
    /// both the label and the value. For example, "a12b3" with a max of 60 becomes "123", then
    /// "60". Text with no digits becomes empty.
    /// </summary>
    void _InputData()
    {
        string iStr = string.Empty;
        int maxLevel = fcSingleton<fcDataManager>.Instance._other_data._max_hero_level;
        foreach(char c in _input.value)
        {
            if(c >= '0' && c <= '9')
            {
                iStr += c;
            }
        }

        if(iStr != string.Empty)
        {
            int convertData = System.Convert.ToInt32(iStr);
            if(convertData > maxLevel)
            {
                iStr = maxLevel.ToString();
            }
        }

        _input.label.text = iStr;
        _input.value = iStr;
    }

    /// <summary>
    /// Each "Select" marker is shown only when its parent object has the given button name, so one
    /// join type stays highlighted.
    /// </summary>
    void _SelectButton(string TabName)
    {
        foreach(var item in _select)
        {
            item.SetActive(item.transform.parent.name == TabName ? true : false);
        }
    }

    #endregion

    #region interface

    /// <summary>
    /// Opens the panel and loads a guild's current settings. Join type, level and icon are copied
    /// into both packets, so SaveCheck reports no change until the player edits something; guild_no
    /// goes only into _option.
    /// </summary>
    public void AddInfo(GuildInfo Data)
    {
        if (_ts != null)
        {
            _ts.Forward(null);
        }

        _option.acceptable_leader_hero_level = Data.public_info.join_info.acceptable_leader_hero_level;
        _temp_option.acceptable_leader_hero_level = Data.public_info.join_info.acceptable_leader_hero_level;

        _option.join_type = Data.public_info.join_info.join_type;
        _temp_option.join_type = Data.public_info.join_info.join_type;
        _option.guild_no = Data.public_info.no;

        SetIconInfo(Data.public_info.symbol.symbol);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Point_Label", _option.acceptable_leader_hero_level.ToString(), false);
        // A join type outside the three known values leaves every highlight as it was.
        switch((fcE_GUILD_JOIN_TYPE)Data.public_info.join_info.join_type)
        {
            case fcE_GUILD_JOIN_TYPE.AUTO:
                _SelectButton(_btn_auto);
                break;
            case fcE_GUILD_JOIN_TYPE.ACCEPT:
                _SelectButton(_btn_accept);
                break;
            case fcE_GUILD_JOIN_TYPE.DISABLE:
                _SelectButton(_btn_disable);
                break;
        }

        _old_name = fcNetManager.ConvertString(Data.public_info.name);
        _name_input.value = _old_name;

        _all_country.SetActive(false);
        _master_country.SetActive(false);

        // The master flag shows the player's own country and is hidden when the player has none.
        _flag.gameObject.SetActive(fcSingleton<fcPlayerInfo>.Instance._user_country == string.Empty ? false : true);
        if (fcSingleton<fcPlayerInfo>.Instance._user_country != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag, fcSingleton<fcPlayerInfo>.Instance._user_country);
        }

        _change_nation = fcNetManager.ConvertString(Data.public_info.nation_code);
        // The guild's code picks the marker: the player's country shows Master, "UNITED" shows
        // All, and any other code shows neither.
        if (_change_nation == fcSingleton<fcPlayerInfo>.Instance._user_country)
        {
            _master_country.SetActive(true);
            
        }
        else if (_change_nation == "UNITED")
        {
            _all_country.SetActive(true);
        }
    }

    /// <summary>
    /// Replaces _icon_list with the given array and writes each entry into both packets, so an icon
    /// load never counts as an unsaved change.
    /// </summary>
    void SetIconInfo(short[] Data)
    {
        _icon_list = Data;

        for(int i = 0; i < _icon_list.Length; ++i)
        {
            _temp_option.symbol[i] = _icon_list[i];
            _option.symbol[i] = _icon_list[i];
        }

        fcSingleton<fcUIManager>.Instance.SetGuildIcon(_icon, _icon_list);
    }

    /// <summary>
    /// True if join type, leader level or any icon slot differs between the edited and loaded
    /// packets; name and nation are not compared.
    /// </summary>
    bool SaveCheck()
    {
        bool ret = false;

        if (_option.join_type != _temp_option.join_type)
        {
            ret = true;
        }

        if(_option.acceptable_leader_hero_level != _temp_option.acceptable_leader_hero_level)
        {
            ret = true;
        }

        for(int i = 0; i < _option.symbol.Length; ++i)
        {
            if(_option.symbol[i] != _temp_option.symbol[i])
            {
                ret = true;
                break;
            }
        }

        return ret;
    }

    /// <summary>
    /// Edits are pushed to the guild info view only on NET_SUCCESS, but the panel hides on any
    /// result, without the reverse tween.
    /// </summary>
    public void SetSaveData(byte result)
    {
        if(result == fcGlobal_Define.NET_SUCCESS)
        {
            fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_info.SetChangeOption(_option);
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Plays the close tween, then re-enables the title bar collider and hides the panel.
    /// </summary>
    public void Close()
    {
        _ts.Reverse(() =>
        {
            fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(true);
            gameObject.SetActive(false);
        });
    }

    #endregion
}
