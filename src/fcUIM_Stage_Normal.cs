/*
 * Drives the stage detail panel for the mission the player has selected. ChangePart calls SetData,
 * which reads the selected mission, sets up the title bar, tip button, background texture and
 * confirm panel, and then calls ResetUILabel to fill in the title and description text.
 * ResetUILabel and several static reward-description helpers build their text in the shared static
 * fcGameText buffer, so each sequence of Reset, Append and Replace must finish before p_temp_text
 * is read. Awake has to run first, because it caches the child widgets and the tween that
 * OnEnable, CloseSceneMove and the text code use.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

public class fcUIM_Stage_Normal : fcUIPart
{
	private const string _btn_tip = "Btn_Tip";

	private const string _difficulty_noraml = "Btn_Normal";
	private const string _difficulty_hard = "Btn_Hard";
	private const string _difficulty_veryhard = "Btn_VeryHard";

	/// <summary>
	/// The mission being shown. SetData reassigns it on every refresh, and the text, tip and battle
	/// code read it afterwards.
	/// </summary>
	fcDataInfoMission _mi;

    fcUITween _tp;
	UITexture	_bg;
    fcUIM_Stage_ContentsScrollView _tip_label_scrollview;
    fcUIM_Stage_ContentsScrollView _tip_label_otherscrollview;

	UILabel		_label_strategy_contents;
	UILabel		_label_strategy_ohtercontents;

	UISprite	_tip_label_bg;
	UISprite	_tip_label_otherbg;

	fcUIM_Reward_UI _reward_window;
	GameObject	_go_reward_info;
	GameObject	_go_clear;

	GameObject _go_difficulty;

	/// <summary>
	/// Filled in Awake with the "Select" children under the Difficulty object.
	/// </summary>
	List<GameObject> _difficulty_select = new List<GameObject>();

	/// <summary>
	/// The two scroll views are looked up before their Contents_Label and Label_Bg children,
	/// because those children are searched for under each scroll view's gameObject.
	/// </summary>
	void Awake()
	{
		fcUIEventButton.EventClick(gameObject,_btn_tip,fcE_SOUND_TYPE.Button);

		GameObject ui = fcGameObject.FindChild(gameObject,"UI");

		fcGameObject.FindComponent<UITexture>(gameObject, "SectorMap",ref _bg);
        fcGameObject.FindComponent<fcUIM_Stage_ContentsScrollView>(gameObject, "LabelScrollView", ref _tip_label_scrollview);
        fcGameObject.FindComponent<fcUIM_Stage_ContentsScrollView>(gameObject, "OtherLabelScrollView", ref _tip_label_otherscrollview);

		fcGameObject.FindComponent<UILabel>(_tip_label_scrollview.gameObject,"Contents_Label",ref _label_strategy_contents);
		fcGameObject.FindComponent<UISprite>(_tip_label_scrollview.gameObject, "Label_Bg", ref _tip_label_bg);

        fcGameObject.FindComponent<UILabel>(_tip_label_otherscrollview.gameObject, "Contents_Label", ref _label_strategy_ohtercontents);
        fcGameObject.FindComponent<UISprite>(_tip_label_otherscrollview.gameObject, "Label_Bg", ref _tip_label_otherbg);

		fcGameObject.FindComponent<fcUIM_Reward_UI>(gameObject,"RewardUI",ref _reward_window);

		_go_clear = fcGameObject.FindChild(gameObject,"Clear_Icon");

		_go_difficulty = fcGameObject.FindChild(gameObject, "Difficulty");
		fcGameObject.FindChilds(_go_difficulty, "Select", ref _difficulty_select);

		// The tween lives on the "UI" child. One is added if it is missing, so OnEnable and
		// CloseSceneMove always have one to play.
		_tp = ui.GetComponent<fcUITween>();

		if(_tp == null)
		{
			_tp = ui.AddComponent<fcUITween>();
		}
	}

	void ResetUILabel()
	{
		// Both title labels are cleared first, so the label that is not chosen below never keeps a
		// previous mission's title.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "StageTitle", string.Empty);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "OtherStageTitle_Label", string.Empty);

        fcGameText.Reset();
        fcGameText.Append(_mi._name);
        // Line breaks are removed from the mission name so the title stays on one line.
        fcGameText.Replace("\n", string.Empty);

		// Normal missions use StageTitle, except those with the MaxLevelMission subtype. Every
		// other mission uses OtherStageTitle_Label. SetData uses the same test to pick the
		// background style.
		if(_mi._mission_type == fcE_MISSION_TYPE.Normal && _mi._sub_mission_type != fcE_SUB_MISSION_TYPE.MaxLevelMission)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "StageTitle", fcGameText.p_temp_text);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "OtherStageTitle_Label", fcGameText.p_temp_text);
		}

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Reward_Label", "GT_Reward_Items",true);

        // The buffer is reset after the title has been read, so the description starts from an
        // empty buffer.
        fcGameText.Reset();

		_tip_label_scrollview.gameObject.SetActive(false);
		_tip_label_otherscrollview.gameObject.SetActive(false);

		_go_difficulty.SetActive(false);
		// Cleared on each refresh, so the null checks below look up RewardInfo again under the
		// scroll view.
		_go_reward_info = null;

		if(_mi._sub_mission_type == fcE_SUB_MISSION_TYPE.Normal)
		{
			_tip_label_otherscrollview.gameObject.SetActive(true);

			// This adds the S-rank condition text ahead of the description. It has to run before
			// the description is appended, because it rewrites {Time} across the whole buffer.
			_GetMissionClearTime();

			fcGameText.Append(_mi._desc);
			_label_strategy_ohtercontents.text = fcGameText.p_temp_text;
			
			// The background sprite takes the label's height so it covers the text that was just
			// set.
			_tip_label_otherbg.height = _label_strategy_ohtercontents.height;

			if(_go_reward_info == null)
			{
				_go_reward_info = fcGameObject.FindChild(_tip_label_otherscrollview.gameObject,"RewardInfo");
			}
			
			_go_reward_info.SetActive(false);

			_tip_label_otherscrollview.SetPivot(UIWidget.Pivot.Top);
		}
		else
		{
			_tip_label_otherscrollview.gameObject.SetActive(true);

			if(_mi._sub_mission_type == fcE_SUB_MISSION_TYPE.MaxLevelMission)
			{
				_GetMissionClearTime();
			}

			fcGameText.Append(_mi._desc);

			// The tip is only added when the required auto-battle point is above 1. The {color}
			// tag depends on whether the player's battle point for this deck type reaches the
			// requirement.
			if(_mi._auto_battle_point > 1)
			{
				int point = fcSingleton<fcPlayerInfo>.Instance.GetBattlePoint(_mi._deck_type);

				string tip = fcSingleton<fcGameText>.Instance.GetText("GT_MissionTip_AutoSkill");

				// {Equip} becomes the required point formatted with digit grouping.
				tip = tip.Replace("{Equip}", fcSingleton<fcGameText>.Instance.GetNumberComma(_mi._auto_battle_point));
				if(point >= _mi._auto_battle_point)
				{
                    tip = tip.Replace("{color}", "[ffc321]");
				}
				else
				{
					tip = tip.Replace("{color}", "[ff0000]");
				}
				
				fcGameText.Append("\n\n");
				fcGameText.Append(tip);
			}
	

			if(_go_reward_info == null)
			{
				_go_reward_info = fcGameObject.FindChild(_tip_label_otherscrollview.gameObject,"RewardInfo");
			}

			_go_reward_info.SetActive(false);

			_label_strategy_ohtercontents.text = fcGameText.p_temp_text;

			_tip_label_otherbg.height = _label_strategy_ohtercontents.height;

			_tip_label_otherscrollview.SetPivot(UIWidget.Pivot.Top);
		}
	}

	/// <summary>
	/// Appends the S-rank condition text to fcGameText and puts the formatted grade time in place
	/// of {Time}. Example: 125 seconds gives min 2 and sec2 5, so the minutes text with 2 is
	/// followed by a space and the seconds text with 5. 120 seconds gives the minutes text only,
	/// and 0 gives an empty string.
	/// </summary>
	void _GetMissionClearTime()
	{
        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_S_Rank_Condition"));
        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_GameTip_Srank"));

        var sb = new StringBuilder();
        int sec = _mi._s_grade_time;
        int min = sec / 60;
        if(min > 0)
        {
            sb.Reset();
            sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Minutes"));
            sb.Replace("{Value}", min.ToString());
        }
        int sec2 = sec % 60;
        if(sec2 > 0)
        {
            sb.Append(" " + fcSingleton<fcGameText>.Instance.GetText("GT_Seconds"));
            // By this point the minutes text has already had its {Value} replaced, so this Replace
            // only fills the seconds placeholder.
            sb.Replace("{Value}", sec2.ToString());
        }
        fcGameText.Replace("{Time}", sb.ToString());
        fcGameText.Append("\n");
	}

	public override void ChangePart ()
	{
		SetData(true);
	}

	void SetData(bool reflesh = false)
	{
		// The mission-info label is updated before the null check, so it is refreshed even when no
		// mission is selected.
		_mi = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;

        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.UpdateLabel();

		if(_mi == null)
		{
			return;
		}

		// The tip button is shown by default. The Normal case, and BattleZone with the NonePVPZone
		// subtype, hide it again.
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject,_btn_tip,true);

		switch (_mi._mission_type)
		{
			case fcE_MISSION_TYPE.Raid:
				fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.Raid);
			break;
			
			case fcE_MISSION_TYPE.Normal:
				fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.Normal);
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_tip,false);
			break;

			case fcE_MISSION_TYPE.BattleZone:
				if(_mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
				{
					fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_tip,false);
					fcSingleton<fcUIManager>.Instance.p_titlebar.SetStaminaInfo(fcE_STAMINA_TYPE.NonePVPZone);
				}
			break;		
			default:
			break;
		}

		// The old texture is cleared before a new one is created from the mission's bg_map.
		_bg.mainTexture = null;

		if(_mi._mission_type == fcE_MISSION_TYPE.Normal && _mi._sub_mission_type != fcE_SUB_MISSION_TYPE.MaxLevelMission)
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(_bg,_mi._bg_map, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

			// The opaque style gets an alpha texture, loaded by name and set on the material's
			// _AlphaTex slot.
			Texture2D alpha_tex = fcSingleton<fcResourceManager>.Instance.Load("StageEasy_R.png") as Texture2D;
			_bg.material.SetTexture("_AlphaTex",alpha_tex);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(_bg,_mi._bg_map, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
		}

        if (_mi._mission_type == fcE_MISSION_TYPE.Raid || _mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
        {
            fcSingleton<fcUIManager>.Instance.p_stage_ui.p_confirm.Show(true);
        }

		ResetUILabel();

		_reward_window.Init(_mi._sub_mission_type,_mi);

		// Whatever state the confirm panel was left in, it is hidden immediately if it is showing
		// and then shown again, so every refresh ends with it shown.
		if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_confirm.p_show)
		{
			fcSingleton<fcUIManager>.Instance.p_stage_ui.p_confirm.ImmediatelyHide();
		}

		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_confirm.Show(true);
	}

	public override void ClosePart()
	{
		if(fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip !=null)
		{
			fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.ShowSkipExapndUI(false);
			fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.CloseReslutUI();
		}
	}

	public override bool OnBack()
	{
		// The mission-info panel handles back first. When it does not, the back press closes this
		// part only if it is the current part and active. Otherwise false passes the press on.
		if(fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback())
		{
			return true;
		}

		if(p_scene.p_cur_part == (int)fcE_UI_PART.Normal && this.gameObject.activeSelf)
		{
			fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission.CloseAni();
			return true;
		}

		return false;
	}

	void Event_Click(string name)
	{
		if(_btn_tip == name)
		{
			// The tooltip key is built from the enum names. For example, a BattleZone mission with
			// the NonePVPZone subtype looks up "GT_Help_Tip_Contents_BattleZone_NonePVPZone".
			string ST = "GT_Help_Tip_Contents_" + _mi._mission_type;

			if(_mi._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
			{
				ST = ST + "_" + _mi._sub_mission_type;
			}

			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText(ST));
		}
	}

  	/// <summary>
  	/// Hides the confirm panel and plays the tween backwards. Only when close_by_mission is false
  	/// does the completion callback switch the stage UI to the Mission part.
  	/// </summary>
  	void CloseSceneMove(bool close_by_mission = false)
	{
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_confirm.Show(false);

		_tp.Reverse(() => {

			if(close_by_mission == false)
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage,(int)fcE_UI_PART.Mission);
			}
			
		});
	}

	/// <summary>
	/// Passes true so no scene change follows the tween, and then lets mission info run its own
	/// back handling.
	/// </summary>
	public void CloseAni()
	{
		CloseSceneMove(true);
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_mission_info.Onback();
	}

	/// <summary>
	/// Sends a skip request or a start-battle request for the selected mission's key. Nothing is
	/// sent when no mission is selected.
	/// </summary>
	public void StartBattle(bool skip = false, int skip_count = 0)
	{
		if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null)
		{
			if(skip == false)
			{
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key);
			}
			else
			{
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_SkipMissionReq(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._key);
			}
		}
	}

	void OnEnable()
	{
		// Plays the open tween each time the panel is enabled. This depends on Awake having
		// assigned _tp.
		_tp.Forward();
	}

	/// <summary>
	/// Builds the angel-stone name and count, a newline, and then the skill text for the player
	/// hero's current level and the matching skill from its skill controller. The out text is
	/// discarded.
	/// </summary>
	public static string GetRewardDesc(fcDataInfoSkill data)
    {
        if(data == null)
        {
            return string.Empty;
        }

        string desc = string.Empty;
        string msg_angel = string.Empty;

        msg_angel = fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(data);
        
        fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data._key);

        string temp = string.Empty;

        string msg_skill =  data.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level,skill,out temp);

        desc = msg_angel + "\n" + msg_skill;

        return desc;
    }

    /// <summary>
    /// The text is built in the shared fcGameText buffer and returned from p_temp_text. The name is
    /// wrapped in the grade color tag and closed with [-], and then the description for the hero's
    /// character type is added.
    /// </summary>
    public static string GetRewardDesc(fcDataInfoItem data)
    {
        if(data == null)
        {
            return string.Empty;
        }

        fcGameText.Reset();
        fcGameText.Append(fcItemManager.GetItemGradeColorString(data.p_item_grade) + data._name + "[-]\n");
     
        fcE_CHARACTER_TYPE current_char = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type;
        fcGameText.Append(data.GetItemDesc(current_char));
    
        return fcGameText.p_temp_text;
    }

	/// <summary>
	/// A level above 0 adds a prefix. For example, level 3 gives "Lv.3 ", and 0 or less gives none.
	/// The template is chosen by slot: weapons, accessories (necklace, bracelet, ring), or defense
	/// for anything else.
	/// </summary>
	public static string GetRewardDesc(fcE_SECTOR_REWARD_TYPE type, int level)
	{
		string level_str = string.Empty;
		if(level > 0)
			level_str = "Lv." + level + " ";
		else
			level_str = "";

		if(type == fcE_SECTOR_REWARD_TYPE.Weapon || type == fcE_SECTOR_REWARD_TYPE.SubWeapon)
		{
			level_str += fcSingleton<fcGameText>.Instance.GetText("GT_Reward_Desc_Weapon");
		}
		else if(type == fcE_SECTOR_REWARD_TYPE.Necklace || type == fcE_SECTOR_REWARD_TYPE.Bracelet ||
				type == fcE_SECTOR_REWARD_TYPE.Ring)
		{
			level_str += fcSingleton<fcGameText>.Instance.GetText("GT_Reward_Desc_Accessary");
		}
		else
		{
			level_str += fcSingleton<fcGameText>.Instance.GetText("GT_Reward_Desc_Defense");
		}

		// {item} becomes the text for "GT_ITEM_EQUIP_TYPE_" followed by the enum name, such as
		// GT_ITEM_EQUIP_TYPE_Ring.
		level_str = level_str.Replace("{item}",fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP_TYPE_"+ type));
		// The result comes back through the shared buffer: level_str is put in for {reward} from
		// GT_Reward_Desc, and {add} is cleared.
		fcGameText.Replace("GT_Reward_Desc","{reward}",level_str);
		fcGameText.Replace("{add}",string.Empty);

		string desc = fcSingleton<fcGameText>.Instance.GetEquipItemString((byte)type);

		// The equipment text is added on a new line, but only when it is not empty.
		if(desc.Length > 0)
			fcGameText.Append("\n" + desc);

        return fcGameText.p_temp_text;
	}

	void _SetRewardUI(int group_key)
	{
		fcRewardData reward = new fcRewardData(fcE_REWARD_TYPE.None,0,0);

		// The reward starts as None and is filled by reference. If no reward exists for the hero's
		// character type and group key, the labels are left unchanged.
		if(fcSingleton<fcDataManager>.Instance._other_data.GetGroupKeyRewardOne(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type,group_key,ref reward) == false)
		{
			return;
		}

		// SetRewardItemUI sets up the reward item under RewardInfo, and its return value becomes
		// the count label's text.
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_reward_info,"Reward_Count_Label",fcSingleton<fcUIManager>.Instance.SetRewardItemUI(reward,_go_reward_info));

		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_reward_info,"Clear_Reward_Label","GT_Mission_Step_First_Clear_Info",true);
	}
}
