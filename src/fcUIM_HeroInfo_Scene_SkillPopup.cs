/*
 * Drives the popup that shows one skill stone from the hero's skill list: its icon, grade, level,
 * progress, reinforce state, description and where it drops. ChangePart reads the selected skill
 * from the parent SkillStone scene and refreshes every widget from the player's learned skill
 * (fcSkill) and the static skill data. Button events arrive by name in Event_Click, Event_Press
 * and Event_Up and lead to level-up requests, grade-up, reinforce and preview sub-panels, or
 * moving to the previous or next stone. Holding plus or minus runs a coroutine that changes
 * _increase_level_up, the number of levels bought in one request, and the level-up label and cost
 * follow that count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_HeroInfo_Scene_SkillPopup : fcUIPart
{
	/// <summary>
	/// One row of the drop-location list: a mission or shop tag plus its data, either a
	/// fcDataInfoMission or an element of the skill's random shop drop list.
	/// </summary>
	public class fcLocation_info
	{
		public fcE_Location_Type _location_type;

		/// <summary>
		/// Typed as object so mission and shop entries share one list; duplicate checks compare it
		/// by reference.
		/// </summary>
		public object _location_data;

		public fcLocation_info(fcE_Location_Type location_type, object location_data)
		{
			_location_type = location_type;
			_location_data = location_data;
		}
	}

	public enum fcE_Location_Type
	{
		Mission,
		Shop
	}

	private UISprite _detail_skill_type;

	private UILabel _detail_skill_name;

	private UITexture _detail_skill_icon;

	private UILabel _detail_skill_level;

	private UISprite _detail_skill_grade;

	private UISlider _detail_stone_progress;

	private UILabel _detail_skill_reinforce;

	private UILabel _detail_skill_transcendence;

	private const string _detail_btn_level_up = "Btn_LevelUP";

	private GameObject _detail_btn_level_up_object;

	private const string _detail_btn_grade_up = "Btn_GradeUP";

	private GameObject _detail_btn_grade_up_object;

	private UIScrollView2 _location_scroll_view;

	private fcUIM_HeroInfo_LocationSlot _location_slot;

	private UILabel _location_not_found;

	private UILabel _desc;

	private UIScrollView _desc_scroll;

	private fcEffectObject _grade_up_effect;

	private GameObject _get_skill_ani;

	/// <summary>
	/// Scene that owns this popup; set lazily in ChangePart from p_scene and used for the selected
	/// skill and prev/next navigation.
	/// </summary>
	private fcUIM_HeroInfo_Scene_SkillStone _ui_parent;

	private fcDataInfoSkill _skill_data;

	private const string _btn_prev = "Btn_Prev";

	private GameObject _btn_prev_object;

	private const string _btn_next = "Btn_Next";

	private GameObject _btn_next_object;

	private const string _btn_close = "BlackBG";

	private fcEffectObject _level_up_effect;

	/// <summary>
	/// Icon's own material; _gray is a copy using the same shader name plus "_Gray" and is shown
	/// when the skill is not learned.
	/// </summary>
	private Material _org;

	private Material _gray;

	private const string _btn_plus = "BTN_Plus";

	private const string _btn_minus = "BTN_Minus";

	private bool _press_plus;

	private bool _press_minus;

	private GameObject _notify_level_up;

	/// <summary>
	/// Handle to the running _PressUpdate loop, kept so a new press can stop the old loop before
	/// starting another.
	/// </summary>
	private IEnumerator _coroutine_level_up;

	private UISprite _sprite_plus;

	private UISprite _sprite_minus;

	private const string _btn_skill_preview = "Btn_SkillPreview";

	private fcUIM_HeroInfo_Scene_SkillPreview _skill_preview;

	private const string _btn_mission_skill = "Btn_SkillAbility";

	private const string _btn_pvp_skill = "Btn_PVPAbility";

	private const string _btn_skill_reinforce = "Btn_Reinforce";

	private GameObject _btn_mission_object;

	private GameObject _btn_pvp_object;

	private GameObject _btn_reinforce_object;

	/// <summary>
	/// Which description the text area shows; ChangePart resets it to Skill and the mission/PVP
	/// buttons switch it.
	/// </summary>
	private fcE_Skill_Desc_Tab _desc_tab;

	private fcUIM_HeroInfo_Scene_Skill_Reinforce _reinforce_root;

	private fcUIM_HeroInfo_Scene_Skill_Reinforce_Result _reinforce_result;

	private fcUIM_HeroInfo_Scene_Skill_GradeUp _skill_grade_up;

	/// <summary>
	/// Levels to add in one level-up request; never below 1, reset to 1 on each ChangePart and
	/// changed by holding plus or minus.
	/// </summary>
	private int _increase_level_up = 1;

	/// <summary>
	/// Rebuilt by _ShowLocationInfo and read by index in _CallbackLocationInfo as the scroll view
	/// fills its rows.
	/// </summary>
	private List<fcLocation_info> _location_list = new List<fcLocation_info>();

	private UITable _table_skill_value;

	private UILabel _label_skill_value;

	private UISprite _sprite_battle_power;

	/// <summary>
	/// Searches the children, inactive ones included, on every read rather than caching the result.
	/// </summary>
	public fcUIM_Skill_Board p_skill_board { get { return base.gameObject.GetComponentInChildren<fcUIM_Skill_Board>(true); } }

	/// <summary>
	/// Looks up every widget by child name once and registers button events; later methods use
	/// these references without null checks, so the named children are expected to exist.
	/// </summary>
	private void Awake()
	{
		fcGameObject.FindComponent<UIScrollView2>(base.gameObject, "ScrollView_LocationList", ref _location_scroll_view);
		_location_slot = null;
		// The slot is moved under the root, reset and hidden so it can serve as the template
		// passed to the scroll view's Init.
		fcGameObject.FindComponent<fcUIM_HeroInfo_LocationSlot>(base.gameObject, "Slot_Location", ref _location_slot);
		_location_slot.gameObject.transform.parent = base.gameObject.transform;
		_location_slot.gameObject.transform.localPosition = Vector3.zero;
		_location_slot.gameObject.transform.localRotation = Quaternion.identity;
		_location_slot.gameObject.transform.localScale = Vector3.one;
		_location_slot.gameObject.SetActive(false);
		fcGameObject.FindComponent<UISprite>(base.gameObject, "SkillType", ref _detail_skill_type);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "SkillName", ref _detail_skill_name);
		fcGameObject.FindComponent<UITexture>(base.gameObject, "ItemIcon", ref _detail_skill_icon);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "SkillLevel", ref _detail_skill_level);
		fcGameObject.FindComponent<UISprite>(base.gameObject, "Grade", ref _detail_skill_grade);
		fcGameObject.FindComponent<UISlider>(base.gameObject, "GradeGaugeInfo", ref _detail_stone_progress);
		GameObject item_root = fcGameObject.FindChild(base.gameObject, "Item");
		if (item_root != null)
		{
			fcGameObject.FindComponent<UILabel>(item_root, "SkillReinforce", ref _detail_skill_reinforce);
			fcGameObject.FindComponent<UILabel>(item_root, "UltimateLabel", ref _detail_skill_transcendence);
			if (_detail_skill_transcendence != null)
			{
				_detail_skill_transcendence.text = string.Empty;
			}
		}
		_detail_btn_level_up_object = fcUIEventButton.EventClick(base.gameObject, _detail_btn_level_up, fcE_SOUND_TYPE.Button);
		_detail_btn_grade_up_object = fcUIEventButton.EventClick(base.gameObject, _detail_btn_grade_up, fcE_SOUND_TYPE.Button);
		_btn_prev_object = fcUIEventButton.EventClick(base.gameObject, _btn_prev, fcE_SOUND_TYPE.Button);
		// Both prev and next buttons get m_delayTime set to 0.5 on their event component.
		fcUIEventButton event_button = _btn_prev_object.GetComponent<fcUIEventButton>();
		event_button.m_delayTime = 0.5f;
		_btn_next_object = fcUIEventButton.EventClick(base.gameObject, _btn_next, fcE_SOUND_TYPE.Button);
		event_button = _btn_next_object.GetComponent<fcUIEventButton>();
		event_button.m_delayTime = 0.5f;
		fcUIEventButton.EventClick(base.gameObject, _btn_close, fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "NotfoundLabel", ref _location_not_found);
		_location_not_found.gameObject.SetActive(false);
		_get_skill_ani = fcGameObject.FindChild(base.gameObject, "GetSkill_Ani");
		_get_skill_ani.SetActive(false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Notify_Contents_Label", ref _desc);
		GameObject desc_info = fcGameObject.FindChild(base.gameObject, "SkillDescInfo");
		if (desc_info != null)
		{
			fcGameObject.FindComponent<UIScrollView>(desc_info, "ScrollView", ref _desc_scroll);
		}
		_org = _detail_skill_icon.material;
		_gray = Object.Instantiate(_org);
		// The gray material keeps the icon's texture and only swaps the shader, looked up by the
		// original shader name plus "_Gray".
		_gray.shader = Shader.Find(_org.shader.name + "_Gray");
		GameObject grade_compare = fcGameObject.FindChild(base.gameObject, "GradeCompare");
		// The grade-up and reinforce panels are added as components at runtime and start hidden
		// until their buttons are pressed.
		_skill_grade_up = grade_compare.AddComponent<fcUIM_HeroInfo_Scene_Skill_GradeUp>();
		_skill_grade_up.gameObject.SetActive(false);
		fcUIEventButton.EventPressUp(base.gameObject, _btn_plus, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventPressUp(base.gameObject, _btn_minus, fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UISprite>(base.gameObject, _btn_plus, ref _sprite_plus);
		fcGameObject.FindComponent<UISprite>(base.gameObject, _btn_minus, ref _sprite_minus);
		// The "New" badge sits under the level-up button; ChangePart decides whether to show it.
		_notify_level_up = fcGameObject.FindChild(_detail_btn_level_up_object, "New");
		_notify_level_up.SetActive(false);
		fcUIEventButton.EventClick(base.gameObject, _btn_skill_preview, fcE_SOUND_TYPE.Button);
		_btn_mission_object = fcUIEventButton.EventClick(base.gameObject, _btn_mission_skill, fcE_SOUND_TYPE.Button);
		_btn_pvp_object = fcUIEventButton.EventClick(base.gameObject, _btn_pvp_skill, fcE_SOUND_TYPE.Button);
		_btn_reinforce_object = fcUIEventButton.EventClick(base.gameObject, _btn_skill_reinforce, fcE_SOUND_TYPE.Button);
		GameObject reinforce_info = fcGameObject.FindChild(base.gameObject, "SkillReinforceInfo");
		if (reinforce_info != null)
		{
			_reinforce_root = reinforce_info.AddComponent<fcUIM_HeroInfo_Scene_Skill_Reinforce>();
			_reinforce_root.gameObject.SetActive(false);
		}
		fcGameObject.FindComponent<UITable>(base.gameObject, "Table_SkillValue", ref _table_skill_value);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_SkillValue", ref _label_skill_value);
		fcGameObject.FindComponent<UISprite>(base.gameObject, "Sprite_BattlePower", ref _sprite_battle_power);
		ResetUILabel();
	}

	/// <summary>
	/// The last argument is true where the third is a text key and false where the text is given as
	/// is, as with the empty description title.
	/// </summary>
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "ItemLocationTitle", "GT_Hero_Info_View_Skill_Location", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "SkillDescTitle", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "LevelUPLabel", "GT_Hero_Info_View_Skill_Level_Up", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "GradeUPLabel", "GT_Hero_Info_View_Skill_Grade_Up", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "NotfoundLabel", "GT_Hero_Info_View_Skill_Not_Found_Location", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_mission_object, "Label", "GT_Hero_Info_View_Skill_Mission_Skill", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_pvp_object, "Label", "GT_Hero_Info_View_Skill_Pvp_Skill", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_reinforce_object, "ReinforceLabel", "GT_Skill_Reinforce_Text", true);
	}

	/// <summary>
	/// Each branch matches the event name against a button's child name, so renaming a button
	/// object must match its constant.
	/// </summary>
	public void Event_Click(string event_name)
	{
		if (event_name == _detail_btn_grade_up)
		{
			if (_skill_data == null)
			{
				return;
			}
			_skill_grade_up.Show(true, _skill_data);
		}
		else if (event_name == _detail_btn_level_up)
		{
			// Stops early when the skill is missing, unlearned or would pass the max hero level;
			// the first two cases already show a message.
			if (!_CheckSkillLevelUp())
			{
				return;
			}
			fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_data._key);
			int next_level = skill.p_skill_level + _increase_level_up;
			// The target level may not exceed the hero level; with skill level 5,
			// _increase_level_up 3 and hero level 7, next_level 8 is refused.
			if (next_level > fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Hero_Info_View_Skill_Limit_Level", fcE_MESSAGE_BOX_TYPE.OK, null);
				return;
			}
			int gold_cost = 0;
			// Sums the cost of each level being bought: from level 5 buying 3 adds the costs of
			// levels 6, 7 and 8.
			for (int i = 0; i < _increase_level_up; i++)
			{
				fcDataInfoCharacterLevel characterLevelData = fcSingleton<fcDataManager>.Instance.GetCharacterLevelData(skill.p_skill_level + (i + 1));
				gold_cost += characterLevelData._skill_upgrade_gold_cost;
			}
			if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < gold_cost)
			{
				// On OK, the current scene and part are reserved before moving to the gold tab of
				// the shop.
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
				{
					if (confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
						fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
						fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
					}
				});
			}
			else
			{
				// Only the request is sent here; level-up visuals are started elsewhere through
				// ShowLevelUpSkill.
				fcSingleton<fcNetManager>.Instance.m_packetHandler_AngelStone.Packet_AngelStoneLevelUpReq(_skill_data._key, _increase_level_up);
			}
		}
		else if (event_name == _btn_prev)
		{
			// Effects are closed before the parent picks the neighbouring stone, so the old
			// stone's effects do not carry over.
			ClosePart();
			_ui_parent.PrevStoneSlot();
		}
		else if (event_name == _btn_next)
		{
			ClosePart();
			_ui_parent.NextStoneSlot();
		}
		else if (event_name == _btn_close)
		{
			// Leaves the popup by switching back to the skill stone scene, the same call OnBack
			// makes last.
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone, 47);
		}
		else if (event_name == _btn_skill_preview)
		{
			if (_skill_preview == null)
			{
				// The preview UI is created on first use under this popup and reused afterwards.
				_skill_preview = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_HeroInfo_Scene_SkillPreview>(base.gameObject.transform, "UIM_SkillPreview");
			}
			_skill_preview.gameObject.SetActive(true);
			_skill_preview.SetSkillData(_skill_data);
		}
		else if (event_name == _btn_mission_skill)
		{
			// Switching only when the tab changes avoids rebuilding the same description.
			if (_desc_tab != fcE_Skill_Desc_Tab.Skill)
			{
				_desc_tab = fcE_Skill_Desc_Tab.Skill;
				_SetSkillDesc(_skill_data);
			}
		}
		else if (event_name == _btn_pvp_skill)
		{
			if (_desc_tab != fcE_Skill_Desc_Tab.PVP)
			{
				_desc_tab = fcE_Skill_Desc_Tab.PVP;
				_SetSkillDesc(_skill_data);
			}
		}
		else
		{
			// Any name other than the reinforce button is ignored here.
			if (!(event_name == _btn_skill_reinforce))
			{
				return;
			}
			// The checks run in order: not learned, grade below the reinforce limit, at the
			// reinforce cap for the max grade, then at the cap for the current grade; the first
			// failure shows its message and stops.
			fcSkill reinforce_skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_data._key);
			if (reinforce_skill == null)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Skill_Reinforce_Limit_Grade", fcE_MESSAGE_BOX_TYPE.OK, null);
				return;
			}
			if (reinforce_skill.p_skill_grade < fcSingleton<fcDataManager>.Instance._other_data._skill_reinforce_limit_grade)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Skill_Reinforce_Limit_Grade", fcE_MESSAGE_BOX_TYPE.OK, null);
				return;
			}
			int max_reinforce_level = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceMaxLevel(fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade);
			if (reinforce_skill.p_reinforce_level >= max_reinforce_level)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Skill_Reinforce_Max", fcE_MESSAGE_BOX_TYPE.OK, null);
				return;
			}
			int grade_reinforce_level = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceMaxLevel(reinforce_skill.p_skill_grade);
			if (reinforce_skill.p_reinforce_level >= grade_reinforce_level)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Skill_Reinforce_Need_Next_Grade", fcE_MESSAGE_BOX_TYPE.OK, null);
				return;
			}
			_reinforce_root.Show(true, reinforce_skill);
		}
	}

	/// <summary>
	/// A new press stops any running loop first, so only one _PressUpdate runs at a time.
	/// </summary>
	private void Event_Press(string event_name)
	{
		if (event_name == _btn_plus)
		{
			_press_plus = true;
			if (_coroutine_level_up != null)
			{
				StopCoroutine(_coroutine_level_up);
			}
			_coroutine_level_up = _PressUpdate();
			StartCoroutine(_coroutine_level_up);
		}
		else if (event_name == _btn_minus)
		{
			_press_minus = true;
			if (_coroutine_level_up != null)
			{
				StopCoroutine(_coroutine_level_up);
			}
			_coroutine_level_up = _PressUpdate();
			StartCoroutine(_coroutine_level_up);
		}
	}

	/// <summary>
	/// Clearing the flag ends the matching loop in _PressUpdate on its next check; the handle is
	/// dropped without stopping the coroutine.
	/// </summary>
	private void Event_Up(string event_name)
	{
		if (event_name == _btn_plus)
		{
			_press_plus = false;
			_coroutine_level_up = null;
		}
		else if (event_name == _btn_minus)
		{
			_press_minus = false;
			_coroutine_level_up = null;
		}
	}

	/// <summary>
	/// Runs the plus loop while plus is held and then the minus loop while minus is held, stepping
	/// every 0.1 seconds.
	/// </summary>
	private IEnumerator _PressUpdate()
	{
		while (_press_plus)
		{
			if (_CheckSkillLevelUp())
			{
				fcSkill skill_data = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_data._key);
				// Stops one level before passing the hero level: skill 5, hero 10 lets the count
				// grow to 5 (next level 10); at count 5 the check is 5+5+1 = 11 > 10, so a notice
				// shows and the loop ends.
				int limit_level = skill_data.p_skill_level + _increase_level_up + 1;
				if (limit_level > fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)
				{
					fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Limit_Level"), Color.red, 5f);
					yield break;
				}
				_increase_level_up++;
				_SetLevelUpLabel(skill_data.p_skill_level, skill_data.p_skill_grade, false);
			}
			yield return new WaitForSeconds(0.1f);
		}
		while (_press_minus)
		{
			// The count drops by one each step but is clamped at 1, so holding minus at 1 keeps it
			// there.
			_increase_level_up--;
			if (_increase_level_up < 1)
			{
				_increase_level_up = 1;
			}
			if (_CheckSkillLevelUp())
			{
				fcSkill minus_skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_data._key);
				_SetLevelUpLabel(minus_skill.p_skill_level, minus_skill.p_skill_grade, false);
			}
			yield return new WaitForSeconds(0.1f);
		}
		_coroutine_level_up = null;
	}

	/// <summary>
	/// Refreshes the whole popup for the skill chosen in the parent scene; runs on open, on
	/// prev/next and from UpdateReinforceInfo.
	/// </summary>
	public override void ChangePart()
	{
		if (_ui_parent == null)
		{
			_ui_parent = p_scene as fcUIM_HeroInfo_Scene_SkillStone;
		}
		_skill_data = _ui_parent.p_selected_skill_data;
		_desc_scroll.ResetPosition();
		_btn_prev_object.SetActive(_ui_parent.IsPrevStoneSlot());
		_btn_next_object.SetActive(_ui_parent.IsNextStoneSlot());
		// Press state and the level count are reset so a new stone starts from buying one level.
		_increase_level_up = 1;
		_press_plus = false;
		_press_minus = false;
		_desc_tab = fcE_Skill_Desc_Tab.Skill;
		if (_btn_mission_object != null)
		{
			UIToggle mission_toggle = _btn_mission_object.GetComponent<UIToggle>();
			if (mission_toggle != null)
			{
				mission_toggle.Set(true);
			}
		}
		// With PVP data that changes the skill, both tabs show; otherwise the PVP button hides and
		// the mission button label joins both texts.
		fcDataInfoSkill pvp_skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPSkill(_skill_data._key);
		if (pvp_skill_data != null)
		{
			if (pvp_skill_data._is_change_pvp)
			{
				_btn_pvp_object.SetActive(true);
				fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_mission_object, "Label", "GT_Hero_Info_View_Skill_Mission_Skill", true);
				fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_pvp_object, "Label", "GT_Hero_Info_View_Skill_Pvp_Skill", true);
			}
			else
			{
				_btn_pvp_object.SetActive(false);
				fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_mission_object, "Label", fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Mission_Skill") + " / " + fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Pvp_Skill"), false);
			}
		}
		fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_data._key);
		// The returned progress is compared with 1 below to decide whether the grade-up effect and
		// button color apply.
		float stone_progress = fcUIM_HeroInfo_Scene_SkillStone.SetSkillMyInfo(_detail_skill_grade, _detail_skill_level, _detail_stone_progress, _detail_skill_reinforce, _detail_skill_transcendence, skill, _skill_data);
		// An unlearned skill is treated as grade 0, level 1 for the labels and checks below.
		int skill_grade = 0;
		int skill_level = 1;
		if (skill != null)
		{
			skill_grade = skill.p_skill_grade;
			skill_level = skill.p_skill_level;
		}
		fcUIM_HeroInfo_Scene_SkillStone.SetSkillBaseInfo(_detail_skill_icon, _detail_skill_type, _detail_skill_name, skill, _skill_data);
		Material material = _org;
		if (skill == null || skill.p_skill_grade <= 0)
		{
			material = _gray;
		}
		_detail_skill_icon.material = material;
		_SetLevelUpLabel(skill_level, skill_grade, skill_grade == 0);
		_notify_level_up.SetActive(false);
		// The "New" badge shows only while the hero is below level 10, the skill is learned and
		// its level is below the hero level.
		if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < 10 && skill_grade > 0 && skill_level < fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)
		{
			_notify_level_up.SetActive(true);
			UIWidget[] notify_widgets = _notify_level_up.GetComponentsInChildren<UIWidget>();
			foreach (UIWidget widget in notify_widgets)
			{
				widget.color = Color.white;
			}
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "GradeUPLabel", "GT_Hero_Info_View_Skill_Grade_Up", true);
		// Any grade-up effect from the previous refresh is destroyed before a new one may be made.
		if (_grade_up_effect != null)
		{
			Object.Destroy(_grade_up_effect.gameObject);
		}
		Color button_color = Color.white;
		// The effect needs a next grade within the max and progress at or above 1; next grades
		// above 6 also need IsSkillTranscendence for this stone type.
		if (skill_grade + 1 <= fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade && stone_progress >= 1f)
		{
			if (skill_grade + 1 > 6)
			{
				if (fcUIM_HeroInfo_Scene_SkillStone.IsSkillTranscendence(skill_grade + 1, _skill_data._item_skillstone_type))
				{
					_grade_up_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UIAngelStoneGradeUp, _detail_btn_grade_up_object, 50);
				}
			}
			else
			{
				_grade_up_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UIAngelStoneGradeUp, _detail_btn_grade_up_object, 50);
			}
		}
		// Grade 0 turns the button into the learn action, grayed until progress reaches 1; the max
		// grade grays it, and grades 6 and up use the transcendence label.
		if (skill_grade == 0)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "GradeUPLabel", "GT_Hero_Info_View_Skill_Learn", true);
			if (stone_progress < 1f)
			{
				button_color = Color.gray;
			}
		}
		else if (skill_grade >= fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade)
		{
			button_color = Color.gray;
			fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "GradeUPLabel", "GT_Hero_Info_View_Skill_Max_Grade", true);
		}
		else if (skill_grade >= 6)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "GradeUPLabel", "GT_Skill_Grade_Up_Transcendence", true);
		}
		UIWidget[] grade_widgets = _detail_btn_grade_up_object.GetComponentsInChildren<UIWidget>();
		foreach (UIWidget widget in grade_widgets)
		{
			widget.color = button_color;
		}
		_ShowLocationInfo(_skill_data);
		_SetSkillDesc(_skill_data);
		// Battle power is shown only for a learned skill with a grade above 0; repositionNow makes
		// the table lay out again after the text change.
		if (skill != null && skill_grade > 0)
		{
			_table_skill_value.gameObject.SetActive(true);
			_label_skill_value.text = skill.GetSkillBattlePoint().ToString();
			_sprite_battle_power.gameObject.SetActive(true);
			_table_skill_value.repositionNow = true;
		}
		else
		{
			_table_skill_value.gameObject.SetActive(false);
		}
		button_color = Color.white;
		if (skill == null)
		{
			button_color = Color.gray;
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_reinforce_object, "ReinforceLabel", "GT_Skill_Reinforce_Text", true);
			// The reinforce button is grayed at the cap for the max grade or below the reinforce
			// grade limit; the max-level label is set only when that cap is not -1.
			int max_reinforce_level = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceMaxLevel(fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade);
			if (skill.p_reinforce_level >= max_reinforce_level)
			{
				button_color = Color.gray;
				if (max_reinforce_level != -1)
				{
					fcSingleton<fcUIManager>.Instance.SetUILabel(_btn_reinforce_object, "ReinforceLabel", "GT_Skill_Reinforce_Max_Level", true);
				}
			}
			else if (skill.p_skill_grade < fcSingleton<fcDataManager>.Instance._other_data._skill_reinforce_limit_grade)
			{
				button_color = Color.gray;
			}
		}
		UIWidget[] reinforce_widgets = _btn_reinforce_object.GetComponentsInChildren<UIWidget>();
		foreach (UIWidget widget in reinforce_widgets)
		{
			widget.color = button_color;
		}
	}

	/// <summary>
	/// Hides the level-up effect and the learn animation and grade-up panel; called before
	/// prev/next navigation.
	/// </summary>
	public override void ClosePart()
	{
		_CloseLevelupEffect();
		_CloseLearnEffect();
	}

	/// <summary>
	/// Fills _location_list from the skill's mission and shop drops and points the scroll view at
	/// it; with neither list holding entries it shows the not-found label instead.
	/// </summary>
	private void _ShowLocationInfo(fcDataInfoSkill data_skill)
	{
		if (data_skill == null)
		{
			return;
		}
		if (data_skill._drop_mission_list.Count == 0 && data_skill._drop_random_shop_list.Count == 0)
		{
			_location_not_found.gameObject.SetActive(true);
			_location_scroll_view.gameObject.SetActive(false);
			return;
		}
		_location_not_found.gameObject.SetActive(false);
		_location_scroll_view.gameObject.SetActive(true);
		_location_list.Clear();
		for (int i = 0; i < data_skill._drop_mission_list.Count; i++)
		{
			fcDataInfoMission mission_data = data_skill._drop_mission_list[i];
			// A battle-zone drop is replaced by the battle-zone missions for the hero's level;
			// when that lookup fails, one mission at the battle-zone restriction level is used.
			if (mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.BattleZone)
			{
				List<fcDataInfoMission> list = new List<fcDataInfoMission>();
				if (fcSingleton<fcDataManager>.Instance._other_data.GetMapKeyByHeroLevelList(fcE_MISSION_TYPE.BattleZone, ref list, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, fcE_SUB_MISSION_TYPE.BattleZone))
				{
					foreach (fcDataInfoMission data_mission in list)
					{
						// Missions are added once each, compared by reference, so several drops of
						// the same mission give one row.
						if (_location_list.Find((fcLocation_info item) => item._location_data == data_mission) == null)
						{
							_location_list.Add(new fcLocation_info(fcE_Location_Type.Mission, data_mission));
						}
					}
					continue;
				}
				mission_data = fcSingleton<fcDataManager>.Instance._other_data.GetMapKeyByHeroLevelOne(fcE_MISSION_TYPE.BattleZone, fcSingleton<fcDataManager>.Instance._other_data._battlezone_restriction_level, fcE_SUB_MISSION_TYPE.BattleZone);
			}
			if (mission_data != null && _location_list.Find((fcLocation_info item) => item._location_data == mission_data) == null)
			{
				_location_list.Add(new fcLocation_info(fcE_Location_Type.Mission, mission_data));
			}
		}
		// Shop entries are appended after missions and are not checked for duplicates.
		for (int j = 0; j < data_skill._drop_random_shop_list.Count; j++)
		{
			_location_list.Add(new fcLocation_info(fcE_Location_Type.Shop, data_skill._drop_random_shop_list[j]));
		}
		_location_scroll_view.Init(_location_list.Count, _CallbackLocationInfo, _location_slot.gameObject);
		_location_scroll_view.ResetPosition();
	}

	/// <summary>
	/// Called by the scroll view for each row; an index past the list, or no selected skill, hides
	/// the row.
	/// </summary>
	private void _CallbackLocationInfo(ListItem item, int index)
	{
		if (_skill_data == null || index >= _location_list.Count)
		{
			item.Target.SetActive(false);
			return;
		}
		item.Target.SetActive(true);
		fcUIM_HeroInfo_LocationSlot slot = item.Target.GetComponentInChildren<fcUIM_HeroInfo_LocationSlot>();
		if (slot == null)
		{
			return;
		}
		slot.SetLocationInfo(_location_list[index]);
	}

	private void _CloseLearnEffect()
	{
		if (_get_skill_ani != null)
		{
			_get_skill_ani.SetActive(false);
		}
		if (_skill_grade_up != null)
		{
			_skill_grade_up.Show(false, null);
		}
	}

	/// <summary>
	/// Starts the learn animation and sound, hides the title bar and runs the popup coroutine that
	/// restores it when the animation ends.
	/// </summary>
	public void ShowLearnSkill(fcDataInfoSkill data_skill)
	{
		if (data_skill == null)
		{
			return;
		}
		_get_skill_ani.SetActive(true);
		fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.SkillLearn);
		if (_skill_grade_up != null)
		{
			_skill_grade_up.Show(false, null);
		}
		UISprite bg_sprite = null;
		fcGameObject.FindComponent<UISprite>(_get_skill_ani.gameObject, "BG", ref bg_sprite);
		bg_sprite.enabled = true;
		fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);
		StartCoroutine(_ShowLearnSkillPopup(data_skill));
	}

	/// <summary>
	/// Polls layer 0 of the animator each frame; past 0.6 of the clip it shows the reward popup
	/// once and hides the background, and at 1 it hides the animation.
	/// </summary>
	private IEnumerator _ShowLearnSkillPopup(fcDataInfoSkill data_skill)
	{
		bool show_reward = false;
		Animator am = _get_skill_ani.GetComponent<Animator>();
		AnimatorStateInfo asi = am.GetCurrentAnimatorStateInfo(0);
		while (asi.normalizedTime < 1f)
		{
			asi = am.GetCurrentAnimatorStateInfo(0);
			if (asi.normalizedTime > 0.6f && !show_reward)
			{
				fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data_skill._key);
				fcSingleton<fcUIManager>.Instance.p_reward_popup.ShowSkill(skill);
				UISprite bg_sprite = null;
				fcGameObject.FindComponent<UISprite>(_get_skill_ani.gameObject, "BG", ref bg_sprite);
				bg_sprite.enabled = false;
				show_reward = true;
			}
			yield return null;
		}
		_get_skill_ani.SetActive(false);
		fcSingleton<fcUIManager>.Instance.p_titlebar.Show(true);
	}

	/// <summary>
	/// The effect is deactivated and destroyed, then the field cleared so later calls skip it.
	/// </summary>
	private void _CloseLevelupEffect()
	{
		if (_level_up_effect != null)
		{
			_level_up_effect.gameObject.SetActive(false);
			Object.Destroy(_level_up_effect.gameObject);
			_level_up_effect = null;
		}
	}

	/// <summary>
	/// Closes any earlier effect first, so only one level-up effect exists on the level label.
	/// </summary>
	public void ShowLevelUpSkill()
	{
		_CloseLevelupEffect();
		_level_up_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.SkillLevelup, _detail_skill_level.gameObject, 60);
		fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.SkillLevelup);
	}

	/// <summary>
	/// The PVP tab shows the PVP version of the skill when it exists and falls back to the mission
	/// data otherwise; the extra out value is not used.
	/// </summary>
	private void _SetSkillDesc(fcDataInfoSkill data_skill)
	{
		switch (_desc_tab)
		{
		case fcE_Skill_Desc_Tab.Skill:
		{
			string value2 = string.Empty;
			_desc.text = data_skill.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data_skill._key), out value2);
			break;
		}
		case fcE_Skill_Desc_Tab.PVP:
		{
			fcDataInfoSkill pvp_skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPSkill(data_skill._key);
			if (pvp_skill_data != null)
			{
				data_skill = pvp_skill_data;
			}
			string value = string.Empty;
			_desc.text = data_skill.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data_skill._key), out value);
			break;
		}
		}
		// The collider is added after the text changes so it fits the new text size for the
		// description scroll.
		NGUITools.AddWidgetCollider(_desc.gameObject);
	}

	/// <summary>
	/// Only stores the data; the popup is not refreshed until ChangePart runs.
	/// </summary>
	public void SelectedSkillData(fcDataInfoSkill data_skill)
	{
		_skill_data = data_skill;
	}

	/// <summary>
	/// Closes the topmost open layer in order: preview, reinforce result, reinforce panel; with
	/// none open it leaves to the skill stone scene, and it always reports the back press as
	/// handled.
	/// </summary>
	public override bool OnBack()
	{
		if (_skill_preview != null && _skill_preview.gameObject.activeSelf)
		{
			_skill_preview.gameObject.SetActive(false);
			return true;
		}
		if (_reinforce_result != null && _reinforce_result.gameObject.activeSelf)
		{
			_reinforce_result.Show(false, null);
			return true;
		}
		if (_reinforce_root != null && _reinforce_root.gameObject.activeSelf)
		{
			_reinforce_root.gameObject.SetActive(false);
			return true;
		}
		fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone, 47);
		return true;
	}

	/// <summary>
	/// Gate for level-up: needs selected data, a learned skill with a grade above 0, and a target
	/// level (current plus _increase_level_up) not above the max hero level.
	/// </summary>
	private bool _CheckSkillLevelUp()
	{
		if (_skill_data == null)
		{
			return false;
		}
		fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_data._key);
		if (skill == null)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Skill_Level_Up_Need_To_Learn", fcE_MESSAGE_BOX_TYPE.OK, null);
			return false;
		}
		if (skill.p_skill_grade == 0)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Skill_Level_Up_Need_To_Learn", fcE_MESSAGE_BOX_TYPE.OK, null);
			return false;
		}
		if (skill.p_skill_level + _increase_level_up > fcSingleton<fcDataManager>.Instance._other_data._max_hero_level)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Updates the level-up button, label, cost and plus/minus colors for the given level and the
	/// current _increase_level_up; is_learn is not read.
	/// </summary>
	private void _SetLevelUpLabel(int skill_level, int skill_grade, bool is_learn)
	{
		UIWidget[] componentsInChildren = _detail_btn_level_up_object.GetComponentsInChildren<UIWidget>();
		// Disabled when unlearned, at the max hero level, or not below the hero level: skill 10
		// with hero 10 is disabled.
		bool is_disabled = skill_grade == 0 || skill_level >= fcSingleton<fcDataManager>.Instance._other_data._max_hero_level || !(skill_level < fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
		Color button_color = Color.white;
		if (is_disabled)
		{
			button_color = Color.gray;
		}
		foreach (UIWidget widget in componentsInChildren)
		{
			widget.color = button_color;
		}
		int gold_cost = 0;
		// Unlike Event_Click this loop skips levels with no level data, so the shown cost only
		// counts levels that have data.
		for (int i = 0; i < _increase_level_up; i++)
		{
			fcDataInfoCharacterLevel characterLevelData = fcSingleton<fcDataManager>.Instance.GetCharacterLevelData(skill_level + (i + 1));
			if (characterLevelData != null)
			{
				gold_cost += characterLevelData._skill_upgrade_gold_cost;
			}
		}
		int next_level = skill_level + _increase_level_up;
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "LevelUPLabel", "GT_Hero_Info_View_Skill_Level_Up", true);
		// At the max level only the current level is shown and the cost becomes 0.
		if (skill_level >= fcSingleton<fcDataManager>.Instance._other_data._max_hero_level)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "LevelUPLabel", "GT_Hero_Info_View_Skill_Max_Level", true);
			fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "NextLevelLabel", string.Format("Lv.{0}", skill_level), false);
			gold_cost = 0;
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "NextLevelLabel", string.Format("Lv.{0} {1} Lv.{2}", skill_level, fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Next_Arrow), next_level), false);
		}
		string cost_color = string.Empty;
		// A color tag is prefixed to the cost when the player's gold is short.
		if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < gold_cost)
		{
			cost_color = "[ff0000]";
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "LevelUPCostLabel", cost_color + gold_cost.ToString("n0"), false);
		// Plus is lit only when the button is enabled and the next level stays below the hero
		// level and below the max hero level.
		_sprite_plus.color = ((!is_disabled && next_level < fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level) ? Color.white : Color.gray);
		if (next_level >= fcSingleton<fcDataManager>.Instance._other_data._max_hero_level)
		{
			_sprite_plus.color = Color.gray;
		}
		_sprite_minus.color = ((!is_disabled) ? Color.white : Color.gray);
		// Minus is grayed at a count of 1, matching the clamp in _PressUpdate.
		if (_increase_level_up <= 1)
		{
			_sprite_minus.color = Color.gray;
		}
		if (fcSingleton<fcUIManager>.Instance.p_base_view != null)
		{
			fcSingleton<fcUIManager>.Instance.p_base_view.Check_Notify();
		}
	}

	/// <summary>
	/// Rebuilds the popup and then refreshes the reinforce panel if it is open.
	/// </summary>
	public void UpdateReinforceInfo()
	{
		ChangePart();
		if (_reinforce_root != null && _reinforce_root.gameObject.activeSelf)
		{
			_reinforce_root.UpdateReinforceInfo();
		}
	}

	/// <summary>
	/// The result UI is created and given its component on first use, then reused for later
	/// results.
	/// </summary>
	public void SkillReinforceEffect()
	{
		if (_reinforce_result == null)
		{
			GameObject result_object = fcSingleton<fcUIManager>.Instance.CreateUI(base.gameObject.transform, "UIM_HeroInfo_View_SkillSmithingResult");
			_reinforce_result = result_object.AddComponent<fcUIM_HeroInfo_Scene_Skill_Reinforce_Result>();
		}
		_reinforce_result.Show(true, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_data._key));
	}

	/// <summary>
	/// Looks in the warehouse first and falls back to the inventory.
	/// </summary>
	private fcItemInfo _FindItem(int item_key)
	{
		fcItemInfo item_info = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(item_key);
		if (item_info == null)
		{
			item_info = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(item_key);
		}
		return item_info;
	}
}
