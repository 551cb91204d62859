/*
 * A three-step guild emblem picker. Each step from FirstIcon to ThirdIcon owns one slot, and
 * ChangeIcon sets or clears that slot's icon key and texture. Save/Next advances one step; on the
 * last step it checks that a slot is set, then calls the caller's callback and closes. Reset
 * returns to the first step and clears all slots. Random fills the slots from icons grouped by
 * type in Awake and jumps to the last step.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Guild_GuildIcon : MonoBehaviour
{
    #region UnityEngine

    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_back, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_reset, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_save, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_random, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);
        
        // The arrays have four entries, but the loops stop at Length - 1, so only slots 0 to 2 are
        // used, one for each Icon step.
        for (int i = 0; i < _icon.Length - 1; i++)
        {
            fcGameObject.FindComponent(gameObject, "Guild_Icon_" + i, ref _icon[i]);
        }

        fcGameObject.FindComponent(gameObject, "ScrollView", ref _scr);
        _ts = fcGameObject.FindComponent(gameObject, "BG", ref _ts, true);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", fcE_Localize.GT_Guild_IconChoice.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Change_Label", fcE_Localize.GT_Guild_IconChange.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_reset, fcE_Localize.GT_Reset.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_save, fcE_Localize.GT_Next.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_random, fcE_Localize.GT_Guild_Icon_Random.ToString(), true);

        // Icons are grouped by _icon_type as an int; _GetRandomIcon looks up groups 0, 1 and 2 by
        // slot index, so slot i draws from type i.
        foreach (fcDataInfoGuildIcon create_info in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.GuildIcon].Values)
        {
            int type_key = (int)create_info._icon_type;
            if (_ran_list.ContainsKey(type_key) == false)
            {
                _ran_list.Add(type_key, new List<fcDataInfoGuildIcon>());
            }

            // Contains stops the same data object from being added to a group twice.
            if (_ran_list[type_key].Contains(create_info) == false)
            {
                _ran_list[type_key].Add(create_info);
            }
        }
    }
    #endregion

    #region Local Variables

    const string _btn_back = "Btn_back",
               _btn_reset = "Btn_ReSet",
               _btn_save = "Btn_Save",
               _btn_random = "Btn_Random",
               _bg = "BlackBG";

    /// <summary>
    /// The current step; its int value is the slot index that ChangeIcon writes.
    /// </summary>
    fcUIM_Guild_GuildIcon.Icon _now_part;
    fcUIM_Guild_IconScollView _scr;
    protected fcUITween _ts = null;
    Callback _handle = null;

    enum Icon
    {
        FirstIcon,
        SecondIcon,
        ThirdIcon,
    }

    UITexture[] _icon = new UITexture[4];
    /// <summary>
    /// Holds each slot's icon data key, where 0 means empty; _Save needs at least one positive key.
    /// </summary>
    short[] _icon_list = new short[4];
    public short[] p_icon_list { get { return _icon_list; } }

    Dictionary<int, List<fcDataInfoGuildIcon>> _ran_list
        = new Dictionary<int, List<fcDataInfoGuildIcon>>();
    #endregion


    void Event_Click(string strName)
    {
		if (strName == _btn_back || _bg == strName)
		{
			Close();
		}
		else if (strName == _btn_reset)
		{
			_ChangePart(fcUIM_Guild_GuildIcon.Icon.FirstIcon);
		}
		else if (strName == _btn_random)
		{
			_ChangePart(fcUIM_Guild_GuildIcon.Icon.ThirdIcon);

			// This assigns a new array, so anyone holding the old p_icon_list reference keeps the
			// old values.
			_icon_list = _GetRandomIcon();

			for (int i = 0; i < _icon.Length - 1; i++)
			{
				// A slot whose type group is missing stays 0 and keeps its previous texture.
				if (_icon_list[i] == 0)
					continue;

				fcDataInfoGuildIcon icon_info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoGuildIcon>(_icon_list[i], fcE_DATAINFO_TYPE.GuildIcon);
				fcSingleton<fcUIManager>.Instance.CreateTexture(_icon[i], icon_info._texture_name, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
				// Alpha 255 shows the slot; ChangeIcon and _ChangePart hide slots by setting alpha
				// to 0.
				_icon[i].color = new Color(255, 255, 255, 255);
			}

		}
		else if (strName == _btn_save)
		{
			_NextPart(_now_part);
		}
    }

    public void SetData(Callback handle)
    {
        if (_ts != null)
            _ts.Forward();

		_handle = handle;
        _ChangePart(fcUIM_Guild_GuildIcon.Icon.FirstIcon);
    }

    public void ChangeIcon(fcDataInfoGuildIcon ItemInfo, bool setting)
    {
		// The step chooses the slot; for example, on SecondIcon, index 1 is set or cleared.
		int icon_count = (int)_now_part;

        if (setting)
        {
            _icon_list[icon_count] = (short)ItemInfo._key;
            fcSingleton<fcUIManager>.Instance.CreateTexture(_icon[icon_count], ItemInfo._texture_name, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
			_icon[icon_count].color = new Color(255, 255, 255, 255);
        }
        else
        {
            _icon_list[icon_count] = 0;
			_icon[icon_count].color = new Color(255, 255, 255, 0);
        }
    }

    void _NextPart(fcUIM_Guild_GuildIcon.Icon iPartType)
    {
		int part = (int)_now_part;
        // Steps move FirstIcon to SecondIcon to ThirdIcon. On ThirdIcon the value computed here is
        // not used, and the button saves instead.
        Icon next_part = (Icon)(part + 1);

		if (_now_part != fcUIM_Guild_GuildIcon.Icon.ThirdIcon)
		{
			_ChangePart(next_part);
		}
		else
			_Save();
    }
    
    /// <summary>
    /// Each change resets the scroll items. Only FirstIcon also calls Init, gives all three slots
    /// icon 1's texture with alpha 0 and zeroes their keys, which is why Reset clears everything.
    /// </summary>
    void _ChangePart(fcUIM_Guild_GuildIcon.Icon iPartType)
    {
        _now_part = iPartType;
		_scr.InitItem();
        
        if (iPartType == Icon.FirstIcon)
        {
            _scr.Init();

            fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_save, fcE_Localize.GT_Next.ToString(), true);

			for (int j = 0; j < _icon.Length-1; j++)
			{
				fcSingleton<fcUIManager>.Instance.CreateTexture(_icon[j], fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoGuildIcon>(1, fcE_DATAINFO_TYPE.GuildIcon)._texture_name,
                    fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
				_icon[j].color = new Color(255, 255, 255, 0);
			}

            for(int i = 0; i < _icon_list.Length - 1; i++)
            {
                _icon_list[i] = 0;
            }
        }
        else if (iPartType == Icon.ThirdIcon)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_save, fcE_Localize.GT_Save.ToString(), true);
        }

        // The label key comes from the step number; for example, SecondIcon gives
        // "GT_Guild_Icon_2".
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Choice_Label", "GT_Guild_Icon_" + ((int)iPartType + 1), true);
    }

    short[] _GetRandomIcon()
    {
        // Index 3 is never filled and stays 0.
        short[] randomlist = new short[4];

        System.Random ran = new System.Random();
        for (int i = 0; i < randomlist.Length-1; i++)
        {
            if (_ran_list.ContainsKey(i) == false)
                continue;

			// Next(0, Count) picks an index from 0 to Count - 1 within the slot's type group.
			int num = ran.Next(0, _ran_list[i].Count);
            randomlist[i] = (short)_ran_list[i][num]._key;
        }

        return randomlist;
    }

    void _Save()
    {
        bool check = false;

        // Keys of 0 or below count as empty; one positive key is enough to save.
        for (int i = 0; i < _icon_list.Length - 1; i++)
        {
            if (_icon_list[i] <= 0)
                continue;

            check = true;
            break;
        }

        // With no icon chosen, an error box is shown and the popup stays open at the last step.
        if (check)
        {
            _handle();
            Close();
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText(fcE_Localize.GT_Guild_Error_Message_5.ToString(), true), fcE_MESSAGE_BOX_TYPE.OK);
        }
    }

    public void Close()
    {
        // Deactivation happens in the callback given to Reverse, not at once.
        _ts.Reverse(delegate ()
        {
            gameObject.SetActive(false);

        });
    }
}
