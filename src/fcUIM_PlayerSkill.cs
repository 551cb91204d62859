/*
 * Runs the player skill screen, where four tabs share a point budget derived from the player level
 * and each tab lists skill items that spend or refund points before saving. Awake builds the
 * per-title point maps from the skill data table and the player's saved points. The first
 * _ChangeScene then fills the four scroll views. Skill items call PlusPoint and MinusPoint, which
 * track pending changes in _change_skills_info and move the remaining budget in _title_info. Save
 * sends one request per changed skill, Reset asks for gold and clears points, and ResetUI rebuilds
 * everything from player data.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_PlayerSkill : fcUIScene
{
  const string _tab_attack = "Attack";  // Widget
  const string _tab_Contents = "Contents";  // Widget
  const string _tab_defense = "Defense";  // Widget
	const string _tab_resource = "Resource";  // Widget


    const string _btn_reset = "Btn_Reset";  // Widget
	const string _btn_save = "Btn_Save";  // Widget


    // 임시 리셋 : 타이틀별, 스킬별 변화 된 값
    Dictionary<fcE_PLAYERSKILL_TITLE, Dictionary<int, int>> _change_skills_info = new Dictionary<fcE_PLAYERSKILL_TITLE, Dictionary<int, int>>();



	/// <summary>
	/// One scroll view per tab, found under each part's ScrollView child on the first _ChangeScene.
	/// </summary>
	fcUIM_PlayerSkill_SkillItem _attack_item = null;
	fcUIM_PlayerSkill_SkillItem _defense_item = null;
	fcUIM_PlayerSkill_SkillItem _contents_item = null;
	fcUIM_PlayerSkill_SkillItem _resources_item = null;


    /// <summary>
    /// Tab currently shown; Event_Click compares against it so that clicking the open tab does not
    /// switch the scene again.
    /// </summary>
    fcE_UI_PART _now_type = fcE_UI_PART.Attack;

    /// <summary>
    /// Per title, p_all_point is that title's share of the player level and p_point is what remains
    /// after saved and pending spends.
    /// </summary>
    Dictionary<fcE_PLAYERSKILL_TITLE, fcUIM_PlayerSkill_TitleInfo> _title_info = new Dictionary<fcE_PLAYERSKILL_TITLE, fcUIM_PlayerSkill_TitleInfo>();
    public Dictionary<fcE_PLAYERSKILL_TITLE, fcUIM_PlayerSkill_TitleInfo> p_title_info { get { return _title_info; } }

    /// <summary>
    /// Filled by fcUIM_PlayerSkill_SkillItem.Init through this property; _ChangeScene treats a
    /// non-empty map as already built.
    /// </summary>
    Dictionary<fcE_PLAYERSKILL_TITLE, List<fcUIM_PlayerSkill_Item>> _skill_item_info = new Dictionary<fcE_PLAYERSKILL_TITLE, List<fcUIM_PlayerSkill_Item>>();
	public Dictionary<fcE_PLAYERSKILL_TITLE, List<fcUIM_PlayerSkill_Item>> p_skill_item_info 
    {
        get
        {
            return _skill_item_info;
        }
        set
        {
            _skill_item_info = value;
        }
    }


    /// <summary>
    /// Title to skill key to saved point count; every skill in the data table gets an entry, which
    /// stays zero unless the player has points in it.
    /// </summary>
    Dictionary<fcE_PLAYERSKILL_TITLE, Dictionary<int, int>> _player_skill_info = new Dictionary<fcE_PLAYERSKILL_TITLE, Dictionary<int, int>>();
	public Dictionary<fcE_PLAYERSKILL_TITLE, Dictionary<int, int>> p_player_skill_info { get { return _player_skill_info; } }

    /// <summary>
    /// Highlight objects named Select; _SelectButton enables only the one under the active tab.
    /// </summary>
    List<GameObject> _select = new List<GameObject>();

    void Awake()
    {
        // Parts are registered with the fcE_UI_PART value as index, which _ChangeScene later uses
        // to reach m_UIPartList.
        FindPart<fcUIM_PlayerSkill_Contents>((int)fcE_UI_PART.Contents, "PlayerSkiil_Contents");
        FindPart<fcUIM_PlayerSkill_Attack>((int)fcE_UI_PART.Attack, "PlayerSkiil_Attack");
        FindPart<fcUIM_PlayerSkill_Defence>((int)fcE_UI_PART.Defense, "PlayerSkiil_Defense");
		FindPart<fcUIM_PlayerSkill_Resources>((int)fcE_UI_PART.Resource, "PlayerSkiil_Resources");

		fcUIEventButton.EventClick(gameObject, _tab_attack, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _tab_Contents, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _tab_defense, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _tab_resource, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_save, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_reset, fcE_SOUND_TYPE.Button);

        // The point maps must exist before any tab is shown, because _ChangeScene reads
        // _title_info by title.
        ResetUILabel();
        _SetPlayerSkillInfo();
        fcGameObject.FindChilds(gameObject, "Select", ref _select);
    }

    public override void _ChangeScene(int iPartType)
    {
		fcE_UI_PART  eType = (fcE_UI_PART)iPartType;
        // The part enum name is turned into a skill title by string, so part names and title names
        // must line up.
        fcE_PLAYERSKILL_TITLE title = fcDataType.GetPlayerSkillTitle(((fcE_UI_PART)iPartType).ToString());

        _SelectButton(eType.ToString());
        _now_type = eType;

        fcGameText.SetText("GT_PlayerSkill_Point");
        fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetText("GT_PlayerSkill_" + eType, true));

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SkillPointName_Label", fcGameText.p_temp_text);
        // Shows remaining over total points for the opened title, for example 3 / 5.
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SkillPoint_Label", _title_info[title].p_point + " / " + _title_info[title].p_all_point);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Level_Label", fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level.ToString());

        // Skill items are built only once; later tab changes only refresh labels and highlights.
        if (_skill_item_info.Count != 0)
            return;

		
		// Each Init reads p_player_skill_info and adds its items to _skill_item_info through
		// p_skill_item_info.
		fcGameObject.FindComponent<fcUIM_PlayerSkill_SkillItem>(m_UIPartList[(int)fcE_UI_PART.Attack].gameObject, "ScrollView", ref _attack_item, false);  
		_attack_item.Init(fcE_PLAYERSKILL_TITLE.Attack);

		fcGameObject.FindComponent<fcUIM_PlayerSkill_SkillItem>(m_UIPartList[(int)fcE_UI_PART.Defense].gameObject, "ScrollView", ref _defense_item, false);
		_defense_item.Init(fcE_PLAYERSKILL_TITLE.Defense);

		fcGameObject.FindComponent<fcUIM_PlayerSkill_SkillItem>(m_UIPartList[(int)fcE_UI_PART.Contents].gameObject, "ScrollView", ref _contents_item, false);
		_contents_item.Init(fcE_PLAYERSKILL_TITLE.Contents);

		fcGameObject.FindComponent<fcUIM_PlayerSkill_SkillItem>(m_UIPartList[(int)fcE_UI_PART.Resource].gameObject, "ScrollView", ref _resources_item, false);
		_resources_item.Init(fcE_PLAYERSKILL_TITLE.Resource);
    }

    public void ResetUILabel()
    {
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_reset, "GT_Reset", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_save, "GT_Save", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "PlayerLevel_Label", "GT_PlayerLevel", true);
    }

    public override bool OnBack()
    {
        // Back goes to the main screen only while this screen is active; otherwise it returns
        // false.
        if (gameObject.activeSelf == true)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
            return true;
        }
        else
        {
            return false;
        }
    }

    public override void _CloseScene()
    {

    }

    void Event_Click(string strName)
    {
        // Tab clicks go through the UI manager's ChangeScene with the part index, which switches
        // the part and runs _ChangeScene again.
        if (strName == _tab_attack)
        {
			if(_now_type != fcE_UI_PART.Attack)
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_PlayerSkill, (int)fcE_UI_PART.Attack);
        }
        else if (strName == _tab_Contents)
        {
            if (_now_type != fcE_UI_PART.Contents)
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_PlayerSkill, (int)fcE_UI_PART.Contents);
        }
        else if (strName == _tab_defense)
        {
	        if(_now_type != fcE_UI_PART.Defense)
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_PlayerSkill, (int)fcE_UI_PART.Defense);
	    }
		else if (strName == _tab_resource)
		{
			if(_now_type != fcE_UI_PART.Resource)
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_PlayerSkill, (int)fcE_UI_PART.Resource);
		}
		else if (strName == _btn_save)
		{
			// Saving asks for confirmation first; _SaveSkillPoint ignores anything but OK.
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_PlayerSkill_Save_Comment", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, _SaveSkillPoint);
		}
		else if (strName == _btn_reset)
		{
			// _PointCountCheck has already shown a notice when there is nothing to reset.
			if (_PointCountCheck())
				return;

			// The reset cost is compared with the player's gold; if it is affordable, OK clears
			// pending changes before the clear request is sent.
			if (fcSingleton<fcDataManager>.Instance._other_data._skill_initialization_cash <= fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_PlayerSkill_Reset_Comment", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
				{
					if (confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						_change_skills_info.Clear();
						fcSingleton<fcNetManager>.Instance.m_packetHandler_Player.Packet_ClearPlayerSkillPointReq();                        
					}
				}) ;
			}
			else
			{
			    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
			    {
			        if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
			            return;

			        // Reserves the current scene and part, then opens the shop on the part
			        // configured for gold.
			        fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
			        fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
			        fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
			    });
			}
		}
    }

    void _SaveSkillPoint(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
    {
        if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
            return;

        // Pending changes are flattened to skill key and added count, dropping entries brought
        // back to zero by minus; Attack {101:2, 102:0} gives {101:2}.
        Dictionary<int, int> result = new Dictionary<int, int>();
        foreach (fcE_PLAYERSKILL_TITLE title in _change_skills_info.Keys)
        {
            foreach (int skill_key in _change_skills_info[title].Keys)
            {
                if (_change_skills_info[title][skill_key] <= 0)
                    continue;
                else
                    result.Add(skill_key, _change_skills_info[title][skill_key]);
            }
        }

        // Pending changes are cleared even when nothing is sent.
        _change_skills_info.Clear();
        if (result.Count == 0)
            return;

        // One request per changed skill, carrying how many points to add.
        foreach (int skill_key in result.Keys)
        {
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Player.Packet_SetPlayerSkillPointReq(skill_key, result[skill_key]);
			
		}
    }

    /// <summary>
    /// Returns true and shows a notice when no skill has a point above zero, so there is nothing to
    /// reset; an empty skill collection also counts as all zero.
    /// </summary>
    bool _PointCountCheck()
    {
        // 모두 0이면 true
        foreach (fcPlayerSkillInfo data in fcSingleton<fcPlayerInfo>.Instance.p_player_skill.Values)
        {
            if (data._point > 0)
                return false;
        }

        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_PlayerSkill_Reset_NoSkillPoint", fcE_MESSAGE_BOX_TYPE.CANCEL, (Callback_1)null);

        return true;
    }

    // 이펙트창 라벨 변경(0 이면 모두 변경)
    public void ChangeItemLabel(int skill_key, bool all = false)
    {
        // Items are found by object name under this screen; with all set every item is refreshed,
        // otherwise only items whose data key equals skill_key, so 0 alone matches only a skill
        // keyed 0.
        List<GameObject> items = new List<GameObject>();
        fcGameObject.FindChilds(gameObject, "PlayerSkill_Skill_Item", ref items);

        foreach (GameObject go in items)
        {
            fcUIM_PlayerSkill_Item info = go.GetComponent<fcUIM_PlayerSkill_Item>();
            if (!all && info.p_data._key != skill_key)
                continue;

            info.ChangeCountLabel();
        }
    }

    // 포인트 증가
    public void PlusPoint(fcE_PLAYERSKILL_TITLE tilte, int skill_key)
    {
        // Creates the title and skill entries on first use starting at 1, otherwise adds one to
        // the pending count.
        if (!_change_skills_info.ContainsKey(tilte))
        {
            Dictionary<int, int> _new_skill = new Dictionary<int, int>();
            _new_skill.Add(skill_key, 1);
            _change_skills_info.Add(tilte, _new_skill);
        }
        else if (!_change_skills_info[tilte].ContainsKey(skill_key))
        {
            _change_skills_info[tilte].Add(skill_key, 1);
        }
        else
        {
            _change_skills_info[tilte][skill_key]++;
        }

        // The remaining budget drops by one; fcUIM_PlayerSkill_Item.ClickButton refuses plus when
        // it is already zero.
        _title_info[tilte].p_point--;
        _ChangeTitleLabel(tilte);
    }

    // 포인트 감소
    public void MinusPoint(fcE_PLAYERSKILL_TITLE tilte, int skill_key)
    {
        // Expects the entry PlusPoint created; the item only calls this while it has a pending
        // increase.
        _change_skills_info[tilte][skill_key]--;

        _title_info[tilte].p_point++;
        _ChangeTitleLabel(tilte);
    }

    // 스킬 포인트 라벨 변경
    void _ChangeTitleLabel(fcE_PLAYERSKILL_TITLE title)
    {
        // Tab label objects are named after the title, for example Attack_Label.
        string obj_name = title + "_Label";
        string text = fcSingleton<fcGameText>.Instance.GetText("GT_PlayerSkill_" + title, true);
        fcGameText.Reset();
        fcGameText.Append(text);

        // The remaining count is appended only while above zero, as in Attack ( 2 ), and
        // disappears once the budget is spent.
        if (_title_info[title].p_point > 0)
        {
            fcGameText.Append(" ( " + _title_info[title].p_point + " )");
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, obj_name, fcGameText.p_temp_text);

        // Every item of this title rechecks its plus and minus buttons, since the shared remaining
        // budget changed.
        for (int index = 0; index < _skill_item_info[title].Count; index++)
        {
            _skill_item_info[title][index].DisableCheck();
        }

        fcGameText.SetText("GT_PlayerSkill_Point");
        fcGameText.Replace("{Value}", text);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SkillPointName_Label", fcGameText.p_temp_text);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SkillPoint_Label", _title_info[title].p_point + " / " + _title_info[title].p_all_point);
    }

    void _SetPlayerSkillInfo()
    {
        // player_skill_info
        if (_player_skill_info.Count <= 0)
        {
            // The skeleton is built only once from the data table with zero points, so later calls
            // keep every key and only overwrite counts.
            List<fcDataInfoPlayerSkill> data_list = new List<fcDataInfoPlayerSkill>();
            foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.PlayerSkill].Values)
            {
                data_list.Add((fcDataInfoPlayerSkill)data);
            }

            for (int data_index = 0; data_index < data_list.Count; data_index++)
            {
                if (!_player_skill_info.ContainsKey(data_list[data_index]._player_skill_title))
                {
                    Dictionary<int, int> _skill_key_info = new Dictionary<int, int>();
                    _skill_key_info.Add(data_list[data_index]._key, 0);
                    _player_skill_info.Add(data_list[data_index]._player_skill_title, _skill_key_info);
                }
                else
                {
                    _player_skill_info[data_list[data_index]._player_skill_title].Add(data_list[data_index]._key, 0);
                }
		   }
        }

        // set point
        foreach (fcPlayerSkillInfo data in fcSingleton<fcPlayerInfo>.Instance.p_player_skill.Values)
        {
            // Overlays saved points from player data; each player skill's title and key must
            // already be in the skeleton.
            _player_skill_info[data._data._player_skill_title][data._data._key] = data._point;
        }

        // This order decides which titles receive the leftover points of the level split.
        List<string> list = new List<string>();
        list.Add(_tab_attack);
        list.Add(_tab_defense);
		list.Add(_tab_resource);
        list.Add(_tab_Contents);

        // Setting Title Info
        int _avg = fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level / list.Count;
        // The level is split evenly over the four titles and the remainder goes one each to the
        // earliest in the list; level 10 gives Attack 3, Defense 3, Resource 2, Contents 2.
        int _rest = fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level % list.Count;

        // Rebuilt from scratch, so only saved points are subtracted here, not pending ones.
        _title_info.Clear();
        foreach (string title in list)
        {
            int _now = _avg;
            if (_rest > 0)
            {
                _now++;
                _rest--;
            }

            fcE_PLAYERSKILL_TITLE title_type = fcDataType.GetPlayerSkillTitle(title);
			
			
            // Titles that the lookup maps to Count are skipped and get no entry.
            if (title_type != fcE_PLAYERSKILL_TITLE.Count)
            {
                int use_point = 0;
				
				if(_player_skill_info.ContainsKey(title_type))
				{               
					foreach (int skill_point in _player_skill_info[title_type].Values)
					{
						use_point += skill_point;
					}
				}

                fcUIM_PlayerSkill_TitleInfo temp = new fcUIM_PlayerSkill_TitleInfo();
                temp.p_all_point = _now;
                // Remaining points are the title share minus saved points; level 10 with 2 points
                // spent in Attack leaves 3 - 2 = 1.
                temp.p_point = _now - use_point;
                _title_info.Add(fcDataType.GetPlayerSkillTitle(title), temp);
            }
			
			
        }

        // Tab labels get the remaining count in parentheses when above zero, as in
        // _ChangeTitleLabel.
        foreach (fcE_PLAYERSKILL_TITLE title in _title_info.Keys)
        {
            string obj_name = title + "_Label";

            fcGameText.SetText("GT_PlayerSkill_" + title);
            if (_title_info[title].p_point > 0)
            {
                fcGameText.Append(" ( " + _title_info[title].p_point + " )");
            }

            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, obj_name, fcGameText.p_temp_text);
        }

        // Shows the reset cost as formatted by GetNumberComma.
        string _number_comma = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcDataManager>.Instance._other_data._skill_initialization_cash);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Reset_Count", _number_comma);
    }

    /// <summary>
    /// Rebuilds budgets from player data, drops every item's pending count and redraws the current
    /// title's point label.
    /// </summary>
    public void ResetUI()
    {
        _SetPlayerSkillInfo();
        ChangeItemLabel(0, true);

        fcE_PLAYERSKILL_TITLE title = fcDataType.GetPlayerSkillTitle(_now_type.ToString());
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "SkillPoint_Label", _title_info[title].p_point + " / " + _title_info[title].p_all_point);
    }

    void _SelectButton(string TabName)
    {
        foreach (GameObject go in _select)
        {
            // Highlights are matched by their parent's name, which must equal the tab name, such
            // as Attack.
            if (go.transform.parent.name == TabName)
                go.SetActive(true);
            else
                go.SetActive(false);
        }
    }
}
