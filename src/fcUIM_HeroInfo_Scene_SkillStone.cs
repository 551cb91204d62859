/*
 * Drives the hero skill-stone screen, where five type tabs filter the hero's skill stones and each
 * refresh sorts them into a grid of grade-ready stones, owned stones, found stones at grade zero
 * and undiscovered stones. Awake looks up the tab widgets and popups. _ChangeScene and tab clicks
 * go through _SelectType to _UpdateStoneSlot, which rebuilds _stone_list and hands it to the
 * scroll view. _stone_list and _selected_data_skill are the shared state that slot navigation and
 * the grade-up and level-up requests read. After a change, the Update methods refresh one slot and
 * the tab markers without rebuilding the list, and public static helpers compute grade costs,
 * progress, sort order and notify checks.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_HeroInfo_Scene_SkillStone : fcUIScene
{
	/// <summary>
	/// Five slots per array, indexed by the integer value of the stone type; the index whose type
	/// is None holds the All tab. Event_Click matches incoming button names against _btn_names to
	/// pick the tab.
	/// </summary>
	private string[] _btn_names = new string[5];
	private UISprite[] _sprite_backgrounds = new UISprite[5];
	private UISprite[] _sprite_icons = new UISprite[5];
	private UILabel[] _label_names = new UILabel[5];
	private GameObject[] _btn_notifys = new GameObject[5];

	private fcUIM_HeroInfo_View_Base _base_view;
	private fcUIM_HeroInfo_View_SkillStone_ScrollView _sv;
	private fcUIScrollViewMove _stone_scroll_move;
	private fcE_ITEM_SKILLSTONE_TYPE _current_type;
	private UILabel _label_tatal_skill_point;
	private fcUIM_HeroInfo_Scene_SkillPopup _skill_detail_popup;
	private fcDataInfoSkill _selected_data_skill;
	// 스킬 레벨업
	public const int _notify_skill_level_up = 10;
	private fcUIM_HeroInfo_SkillStone_Levelup_Popup _skill_levelup_popup;
	private fcUIM_HeroInfo_SkillStone_Check_Popup _skill_levelup_check_popup;

	/// <summary>
	/// Display order last handed to _sv.Init, with null entries standing for blank grid cells; slot
	/// navigation indexes into it, so it must stay in step with the scroll view.
	/// </summary>
	private List<fcDataInfoSkill> _stone_list = new List<fcDataInfoSkill>();
	private const string _btn_angelstone_tip = "Btn_Angelston_Tip";
	private const string _btn_all_levelup = "Btn_MaxLevel";

	public fcUIM_HeroInfo_Scene_SkillPopup p_skill_detail_popup { get { return _skill_detail_popup; } }
	public fcDataInfoSkill p_selected_skill_data { get { return _selected_data_skill; } }
	public fcUIM_HeroInfo_SkillStone_Levelup_Popup p_skill_levelup_popup { get { return _skill_levelup_popup; } }
	public fcUIM_HeroInfo_SkillStone_Check_Popup p_skill_levelup_check_popup { get { return _skill_levelup_check_popup; } }

	#region 유니티용 함수
	private void Awake()
	{
		// Base View 설정
		GameObject asset_base = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(this.gameObject, "UIM_HeroInfo_View_Base");
		_base_view = asset_base.GetComponent<fcUIM_HeroInfo_View_Base>();
		GameObject skill_parent = fcGameObject.FindChild(this.gameObject, "Center_View");
		_base_view.SetCenterPos(skill_parent);

		// 스킬 리스트
		GameObject asset_skill_list = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(this.gameObject, "UIM_HeroInfo_View_SkillList");
		fcUIEventButton.EventClick(this.gameObject, _btn_angelstone_tip, fcE_SOUND_TYPE.Button);

		// ScrollView
		fcGameObject.FindComponent< fcUIM_HeroInfo_View_SkillStone_ScrollView>(this.gameObject, "ScrollView_SkillList_New", ref _sv);
		fcGameObject.FindComponent<fcUIScrollViewMove>(this.gameObject, "ScrollView_SkillList", ref _stone_scroll_move);
		fcGameObject.FindComponent<UILabel>(this.gameObject, "Label_TotalSkillPoint", ref _label_tatal_skill_point);

		// ToggleButton
		for (int i = 0; i < 5; i++)
		{
			// Tab object names come from the enum name, except the None value, which maps to the
			// All button and label.
			fcE_ITEM_SKILLSTONE_TYPE type = (fcE_ITEM_SKILLSTONE_TYPE)i;
			string btn_name = "Btn_" + type.ToString();
			string label_name = "Label_" + type.ToString();
			if (type == fcE_ITEM_SKILLSTONE_TYPE.None)
			{
				label_name = "Label_All";
				btn_name = "Btn_All";
			}

			_btn_names[i] = btn_name;
			GameObject btn_object = fcUIEventButton.EventClick(this.gameObject, _btn_names[i], fcE_SOUND_TYPE.Button);
			fcGameObject.FindComponent<UISprite>(btn_object, "Background", ref _sprite_backgrounds[i]);
			fcGameObject.FindComponent<UISprite>(btn_object, "Icon", ref _sprite_icons[i]);
			fcGameObject.FindComponent<UILabel>(btn_object, label_name, ref _label_names[i]);
			// Every notify marker starts hidden; _UpdateStoneSlot turns the relevant ones on.
			_btn_notifys[i] = fcGameObject.FindChild(btn_object, "Notify");
			_btn_notifys[i].SetActive(false);
		}

		// 스킬 레벨업
		fcUIEventButton.EventClick(this.gameObject, _btn_all_levelup, fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<fcUIM_HeroInfo_SkillStone_Levelup_Popup>(this.gameObject, "SkillStoneLevelUPPopup", ref _skill_levelup_popup);
		fcGameObject.FindComponent<fcUIM_HeroInfo_SkillStone_Check_Popup>(this.gameObject, "SkillStoneLevelUPCheckPopup", ref _skill_levelup_check_popup);
		ResetUILabel();
	}

	public void ResetUILabel()
	{
		// 라벨 초기화
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Tite", "GT_ITEM_BASEVIEW_SKILLSTONE");
		// ToggleButton
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_All", "GT_Hero_Info_View_Skill_Type_All");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_Active", "GT_ITEM_SKILLSTONE_TYPE_Active");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_Passive", "GT_ITEM_SKILLSTONE_TYPE_Passive");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_Summon", "GT_ITEM_SKILLSTONE_TYPE_Summon");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Label_Ultimate", "GT_ITEM_SKILLSTONE_TYPE_Ultimate");

		// UILabelButton
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _btn_all_levelup, "GT_All_Skill_Levelup");
	}

	public override void _ChangeScene(int iPartType)
	{
		fcSingleton<fcDataManager>.Instance.LoadRewardInfo();

		fcSingleton<fcUIManager>.Instance.p_equip_view = null;
		fcSingleton<fcUIManager>.Instance.p_inven_view = null;
		fcSingleton<fcUIManager>.Instance.p_base_view = null;
		_base_view.UpdateSelect(1);

		_base_view.SceneChange();

		switch ((fcE_UI_PART)iPartType)
		{
		case fcE_UI_PART.DetailView:
			if (_skill_detail_popup == null)
			{
				// The detail popup part is created on the first DetailView switch only and reused
				// afterward.
				_skill_detail_popup = AddPart<fcUIM_HeroInfo_Scene_SkillPopup>(48, "UIM_HeroInfo_View_SkillList_DescPopup");
			}
			break;
		}

		// When the history scene is this same scene, the tab is not reselected, so the list and
		// its scroll position stay as they were.
		if (fcSingleton<fcUIManager>.Instance.p_history_scene != fcE_UI_TYPE.M_HeroInfo_SkillStone)
			_SelectType(_current_type);
	}

	public override bool OnBack()
	{
		// Back closes the topmost open layer first, in the order level-up popup, check popup,
		// detail popup, then exits the scene, and each returns true to mark the press as handled.
		// The level-up popup is hidden only in its OK-button state; otherwise it is switched into
		// that state.
		if (_skill_levelup_popup != null && _skill_levelup_popup.gameObject.activeSelf)
		{
			if (_skill_levelup_popup.p_is_ok_button)
				_skill_levelup_popup.Show(false);
			else
				_skill_levelup_popup.SetButton(true);
			return true;
		}

		if (_skill_levelup_check_popup != null && _skill_levelup_check_popup.gameObject.activeSelf)
		{
			_skill_levelup_check_popup.Show(false);
			return true;
		}

		if (_skill_detail_popup != null && _skill_detail_popup.gameObject.activeSelf)
		{
			_skill_detail_popup.OnBack();
			return true;
		}

		// Exits only when this scene is the current UI type; otherwise false leaves the back press
		// to the caller.
		if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_HeroInfo_SkillStone)
		{
			_base_view.OnClick_Exit();
			return true;
		}

		return false;
	}

	public override void _CloseScene()
	{
		fcSingleton<fcUIManager>.Instance.p_equip_view = null;
		fcSingleton<fcUIManager>.Instance.p_inven_view = null;
		if (_skill_detail_popup != null && _skill_detail_popup.gameObject.activeSelf) _skill_detail_popup.OnBack();
		if (_skill_levelup_check_popup != null && _skill_levelup_check_popup.gameObject.activeSelf) _skill_levelup_check_popup.Show(false);
	}
	#endregion
	#region 이벤트 함수
	public void Event_Click(string event_name)
	{
		if (event_name == _btn_angelstone_tip)
		{
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_Angelstone"));
		}
		else if (event_name == _btn_all_levelup)
		{
			if (_skill_levelup_check_popup != null)
			{
				// The check popup opens only if at least one skill can be leveled at the hero's
				// current level; otherwise a message box is shown instead.
				if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetLevelUpAbleCount(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level) > 0)
					_skill_levelup_check_popup.Show(true);
				else
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Can_Not_All_Skill_Levelup");
			}
		}
		else
		{
			for (int i = 0; i < 5; i++)
			{
				if (event_name == _btn_names[i])
				{
					// Changing tab clears the selection, so next and prev navigation start with no
					// current slot.
					_selected_data_skill = null;
					_SelectType((fcE_ITEM_SKILLSTONE_TYPE)i);
				}
			}
		}
	}

	private void _SelectType(fcE_ITEM_SKILLSTONE_TYPE select_type)
	{
		_current_type = select_type;
		for (int i = 0; i < 5; i++)
		{
			// Every tab is first reset to the inactive look, then only the chosen index is
			// highlighted; icons are null-checked while backgrounds and labels are not.
			_sprite_backgrounds[i].spriteName = "BTN_Tab3";
			_label_names[i].color = Color.gray;
			if (_sprite_icons[i] != null)
			{
				_sprite_icons[i].color = Color.gray;
			}
		}
		int index = (int)_current_type;
		_sprite_backgrounds[index].spriteName = "BTN_Tab2";
		_label_names[index].color = Color.white;
		if (_sprite_icons[index] != null)
		{
			_sprite_icons[index].color = Color.white;
		}
		// Passing true rebuilds _stone_list and re-initialises the scroll view.
		_UpdateStoneSlot(_current_type, true);
	}

	public void ResetMarkerStoneSlot()
	{
		_sv.ResetSelect();
	}

	private void _UpdateStoneSlot(fcE_ITEM_SKILLSTONE_TYPE select_type, bool reset_position)
	{
		// Nothing refreshes while the scene object is inactive, so markers and list stay as they
		// were until a later call.
		if (!gameObject.activeSelf) return;

		List<fcDataInfoSkill> exist_skill_list = new List<fcDataInfoSkill>();
		List<fcSkill> find_skill_list = new List<fcSkill>();
		List<fcDataInfoSkill> grade_up_skill_list = new List<fcDataInfoSkill>();

		bool[] isNotifys = new bool[5];
		for (int i = 0; i < isNotifys.Length; i++)
		{
			isNotifys[i] = false;
		}
		// notify button init
		foreach (GameObject notify_object in _btn_notifys)
		{
			notify_object.SetActive(false);
		}

		// Every real type is classified, not just the selected one, because each tab's notify
		// marker needs its own result; only the selected type, or all of them for None, feeds the
		// merged lists.
		for (int i = 0; i < 5; i++)
		{
			fcE_ITEM_SKILLSTONE_TYPE type = (fcE_ITEM_SKILLSTONE_TYPE)i;
			if (type == fcE_ITEM_SKILLSTONE_TYPE.None) continue;

			List<fcDataInfoSkill> group_exist_skill_list = new List<fcDataInfoSkill>();
			List<fcSkill> group_find_skill_list = new List<fcSkill>();
			List<fcDataInfoSkill> group_grade_up_skill_list = new List<fcDataInfoSkill>();
			List<fcDataInfoSkill> stone_list = fcSingleton<fcDataManager>.Instance._other_data.GetSkillstoneTypeList(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type, type);
			_SortSkillList(stone_list, group_exist_skill_list, group_find_skill_list, group_grade_up_skill_list);
			// 스킬 레벨 업 마크 체크
			if (_IsSkillLevelUp(stone_list))
			{
				// 개별 타입 없데이트 표시
				isNotifys[(int)type] = true;
				// A level-up marker lights both its own tab and the All tab.
				_btn_notifys[(int)type].SetActive(true);
				// 전체 타입 업데이트 표시
				_btn_notifys[(int)fcE_ITEM_SKILLSTONE_TYPE.None].SetActive(true);
			}
			// 등급업 버튼 체크
			if (group_grade_up_skill_list.Count > 0)
			{
				// 전체 타입 업데이트 표시
				_btn_notifys[(int)fcE_ITEM_SKILLSTONE_TYPE.None].SetActive(true);
				foreach (var skill_data in group_grade_up_skill_list)
				{
					// 개별 타입 없데이트 표시
					_btn_notifys[(int)skill_data._item_skillstone_type].SetActive(true);
				}
			}

			// 마지막에 선택한 타입이만 데이터를 가져오기
			if (select_type == fcE_ITEM_SKILLSTONE_TYPE.None || (select_type == type))
			{
				exist_skill_list.AddRange(group_exist_skill_list);
				find_skill_list.AddRange(group_find_skill_list);
				grade_up_skill_list.AddRange(group_grade_up_skill_list);
			}
		}
		// With reset_position false, only markers and the battle-point label update; _stone_list
		// and the scroll view keep their current order.
		if (reset_position)
		{
			find_skill_list.Sort(AngelStoneSort);
			// Grade-up candidates still at grade 0 go ahead of owned ones; ties fall back to
			// AngelStoneSort.
			grade_up_skill_list.Sort(new System.Comparison<fcDataInfoSkill>((fcDataInfoSkill x, fcDataInfoSkill y) =>
			{
				fcSkill x_skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(x._key);
				fcSkill y_skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(y._key);
				if (x_skill.p_skill_grade == 0 && y_skill.p_skill_grade != 0) return -1;
				if (y_skill.p_skill_grade == 0 && x_skill.p_skill_grade != 0) return 1;
				return AngelStoneSort(x_skill, y_skill);
			}));
			// Undiscovered stones are ordered by stone type only.
			exist_skill_list.Sort(new System.Comparison<fcDataInfoSkill>((fcDataInfoSkill x, fcDataInfoSkill y) =>
			{
				return x._item_skillstone_type.CompareTo(y._item_skillstone_type);
			}));

			// Final order is grade-up ready, found with grade above 0, blank padding, found at
			// grade 0, then undiscovered.
			_stone_list.Clear();
			_stone_list.AddRange(grade_up_skill_list);
			List<fcDataInfoSkill> exist_list = new List<fcDataInfoSkill>();
			List<fcDataInfoSkill> not_exist_list = new List<fcDataInfoSkill>();
			foreach (var find_skill in find_skill_list)
			{
				if (find_skill.p_skill_grade > 0)
				{
					exist_list.Add(find_skill.p_data_skill);
				}
				else
				{
					not_exist_list.Add(find_skill.p_data_skill);
				}
			}
			_stone_list.AddRange(exist_list);
			// 빈공간
			if (not_exist_list.Count > 0 || exist_skill_list.Count > 0)
			{
				// Padding fills the current row of three and then adds one empty row. Example: 7
				// stones give 7 % 3 = 1, so 2 nulls bring it to 9, then 3 more make 12, and the
				// grade-0 stones start on a fresh row after a blank one. With 6 stones no fill is
				// added, only the blank row.
				int const_column = 3;
				int column = _stone_list.Count % const_column;
				if (column != 0)
				{
					int gap = const_column - column;
					for (int i = 0; i < gap; i++)
					{
						_stone_list.Add(null);
					}
				}
				for (int i = 0; i < const_column; i++)
				{
					_stone_list.Add(null);
				}
			}
			// 미발견
			_stone_list.AddRange(not_exist_list);
			// 발견 못한 스킬
			_stone_list.AddRange(exist_skill_list);
			_sv.Init(_stone_list);
		}

		// 전투력 표시
		if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetAllSkillBattlePoint() > 0)
		{
			// The label is written only when the total is above zero; at zero it keeps its earlier
			// text.
			_label_tatal_skill_point.text = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Battle_Point") + ": " + fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetAllSkillBattlePoint();
		}
	}

	/// <summary>
	/// Appends each stone to one of three lists, so callers can accumulate across types. Owned
	/// stones go to grade_up_skill_list when the next grade is within the maximum and points cover
	/// its cost, and above grade 6 the transcendence material must also be on hand; otherwise they
	/// go to find_skill_list. Unowned stones go to skill_list only when p_is_drop_show is set and
	/// are skipped otherwise.
	/// </summary>
	private static void _SortSkillList(List<fcDataInfoSkill> stone_list, List<fcDataInfoSkill> skill_list, List<fcSkill> find_skill_list, List<fcDataInfoSkill> grade_up_skill_list)
	{
		foreach (fcDataInfoSkill data in stone_list)
		{
			fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data._key);
			if (skill != null)
			{
				int next_point = 0;
				int next_grade = 1;
				GetSkillGradeNextPoint(skill, skill.p_data_skill, out next_point, out next_grade);
				if (next_grade <= fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade && (skill.p_skill_point >= next_point))
				{
					// 초월 했는지 체크
					if (next_grade > 6)
					{
						if (IsSkillTranscendence(next_grade, data._item_skillstone_type))
						{
							// 등급 업
							grade_up_skill_list.Add(data);
						}
						else
						{
							// 발견
							find_skill_list.Add(skill);
						}
					}
					else
					{
						// 등급 업
						grade_up_skill_list.Add(data);
					}
				}
				else
				{
					// 발견
					find_skill_list.Add(skill);
				}
			}
			// 발견 못함
			else
			{
				// 드랍 정보에 없으면 오픈하지 않은 스킬
				if (!data.p_is_drop_show) continue;
				skill_list.Add(data);
			}
		}
	}
	#endregion
	#region 유틸리티 함수
	// 아이콘과 이름 초기화
	public static void SetSkillBaseInfo(UITexture icon_texture, UISprite type_icon, UILabel skill_name, fcSkill skill, fcDataInfoSkill data_skill)
	{
		if (icon_texture != null)
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(icon_texture, data_skill._icon_name);
		}

		if (type_icon != null)
		{
			type_icon.spriteName = "Icon_SkillSton" + data_skill._item_skillstone_type;
		}

		if (skill_name != null)
		{
			skill_name.text = data_skill.GetEmoticonName();
		}
	}

	/// <summary>
	/// Texture-load callback; param must be a KeyValuePair of target texture and option. The
	/// texture is skipped if it was destroyed or is no longer active in the hierarchy when the load
	/// finishes.
	/// </summary>
	private static void _CompleteLoad(string strUpperName, Object load_data, object param)
	{
		KeyValuePair<UITexture, fcE_CREATE_TEXTRUE_OPETION> pair = (KeyValuePair<UITexture, fcE_CREATE_TEXTRUE_OPETION>)param;
		if (pair.Key == null || !pair.Key.gameObject.activeInHierarchy) return;
		fcSingleton<fcUIManager>.Instance.CreateTexture(pair.Key, load_data.name, pair.Value);
	}

	/// <summary>
	/// Fills whichever widgets are non-null and returns the fraction of points gathered toward the
	/// next grade.
	/// </summary>
	public static float SetSkillMyInfo(UISprite grade_icon, UILabel level_text, UISlider progress, UILabel reinforce, UILabel transcendence, fcSkill skill, fcDataInfoSkill data_skill)
	{
		#region 정보 설정
		int skill_point = 0;
		// A skill at grade 0 is shown as not owned, but its points still feed the progress bar.
		if (skill != null && skill.p_skill_grade > 0)
		{
			if (level_text != null)
			{
				level_text.text = "Lv." + skill.p_skill_level;
			}
			if (grade_icon != null)
			{
				grade_icon.gameObject.SetActive(true);
				// 초월 검사
				if (skill.p_skill_grade > 6)
				{
					grade_icon.spriteName = "Grade7";
					if (transcendence != null)
					{
						transcendence.text = (skill.p_skill_grade - 6).ToString();
					}
				}
				else
				{
					grade_icon.spriteName = "Grade" + skill.p_skill_grade;
					if (transcendence != null)
					{
						transcendence.text = string.Empty;
					}
				}
				grade_icon.MakePixelPerfect();
			}
			skill_point = skill.p_skill_point;
		}
		else
		{
			if (level_text != null)
			{
				level_text.text = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Not_Exist");
			}
			if (grade_icon != null)
			{
				grade_icon.gameObject.SetActive(false);
			}
			if (skill != null)
			{
				skill_point = skill.p_skill_point;
			}
		}
		#endregion
		#region 프로그레스 설정 (다음 등급만큼의 포인트 계산)
		int next_point = 0;
		int next_grade = 1;
		GetSkillGradeNextPoint(skill, data_skill, out next_point, out next_grade);

		// Progress stays 1.0 when next_point is 0, which GetSkillGradeNextPoint returns past the
		// maximum grade. Example: 30 points toward a cost of 50 gives 0.6 and the label 30/50; at
		// the maximum grade the label is just 30.
		float progress_value = 1.0f;

		if (next_point > 0)
		{
			progress_value = (float)skill_point / (float)next_point;
		}
		if (progress != null)
		{
			UILabel value = null;
			fcGameObject.FindComponent(progress.gameObject, "ValueLabel", ref value);
			if (value != null)
			{
				string value_text = skill_point.ToString();
				if (next_point > 0) value_text += "/" + next_point;
				value.text = value_text;
			}
			progress.value = progress_value;
			UISprite fore_ground_sprite = null;
			fcGameObject.FindComponent(progress.gameObject, "Foreground", ref fore_ground_sprite);
			if (fore_ground_sprite != null)
			{
				Color color = fore_ground_sprite.color;
				// Bar colour depends on stone type; any other type keeps the sprite's current
				// colour.
				switch (data_skill._item_skillstone_type)
				{
					case fcE_ITEM_SKILLSTONE_TYPE.Active: color = new Color(1f, 0.184313f, 0f); break;
					case fcE_ITEM_SKILLSTONE_TYPE.Summon: color = new Color(0f, 0.876f, 1f); break;
					case fcE_ITEM_SKILLSTONE_TYPE.Passive: color = new Color(0f, 1f, 0.168627f); break;
					case fcE_ITEM_SKILLSTONE_TYPE.Ultimate: color = new Color(0.760784f, 0.207843f, 1f); break;
				}

				fore_ground_sprite.color = color;
			}
		}
		#endregion
		#region 강화치 설정
		// 강화치 설정
		if (reinforce != null)
		{
			// Reinforce text is cleared first and set to +N only for a positive level.
			reinforce.text = string.Empty;
			if (skill != null)
			{
				if (skill.p_reinforce_level > 0)
				{
					reinforce.text = "+" + skill.p_reinforce_level;
				}
			}
		}
		#endregion
		return progress_value;
	}

	public void UpdateAngelStoneGradeUp(fcDataInfoSkill data_skill)
	{
		_sv.UpdateInfo(data_skill);
		// Passing false refreshes the markers while keeping the list order and scroll position.
		_UpdateStoneSlot(_current_type, false);

		// 팝업이 떠 있다면
		if (_skill_detail_popup != null)
		{
			_skill_detail_popup.ChangePart();
		}

		if (_base_view != null)
			_base_view.Check_Notify();
	}

	public void SelectedSkillData(fcDataInfoSkill data_skill)
	{
		_selected_data_skill = data_skill;
	}

	/// <summary>
	/// A missing or grade-0 skill targets grade 1 at the grade-1 cost. Otherwise the target is the
	/// next grade, and its cost is looked up only while it is within the maximum, leaving
	/// next_point 0 past it. Example: grade 3 with a maximum above 3 gives next_grade 4 and the
	/// grade-4 cost.
	/// </summary>
	public static void GetSkillGradeNextPoint(fcSkill skill, fcDataInfoSkill data_skill, out int next_point, out int next_grade)
	{
		next_grade = 1;
		next_point = 0;
		if (skill == null || skill.p_skill_grade == 0)
		{
			next_point = fcSingleton<fcDataManager>.Instance._other_data.GetSkillGradeUpgradeSkillstoneCost(1);
		}
		else
		{
			next_grade = skill.p_skill_grade + 1;
			if (next_grade <= fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade)
			{
				next_point = fcSingleton<fcDataManager>.Instance._other_data.GetSkillGradeUpgradeSkillstoneCost(next_grade);
			}
		}
	}

	private static bool _IsSkillLevelUp(List<fcDataInfoSkill> stone_list)
	{
		#region 스킬 레벨 업
		// Level-up markers appear only while the hero is below level _notify_skill_level_up; then
		// any owned stone whose level trails the hero level triggers one. Example: hero level 7
		// with an owned skill at level 5 returns true.
		if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < _notify_skill_level_up)
		{
			for (int i = 0; i < stone_list.Count; i++)
			{
				fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(stone_list[i]._key);
				if (skill != null)
				{
					if (skill.p_skill_grade > 0)
					{
						if (skill.p_skill_level < fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level)
						{
							return true;
						}
					}
				}
			}
		}
		#endregion
		return false;
	}

	/// <summary>
	/// Runs the same classification as _UpdateStoneSlot without touching UI, returning true on the
	/// first type with a level-up, or if any stone across all types is ready to grade up.
	/// </summary>
	public static bool IsSkillNotify()
	{
		List<fcDataInfoSkill> exist_skill_list = new List<fcDataInfoSkill>();
		List<fcSkill> find_skill_list = new List<fcSkill>();
		List<fcDataInfoSkill> grade_up_skill_list = new List<fcDataInfoSkill>();

		for (int i = 0; i < 5; i++)
		{
			fcE_ITEM_SKILLSTONE_TYPE type = (fcE_ITEM_SKILLSTONE_TYPE)i;
			if (type == fcE_ITEM_SKILLSTONE_TYPE.None) continue;

			List<fcDataInfoSkill> stone_list = fcSingleton<fcDataManager>.Instance._other_data.GetSkillstoneTypeList(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type, type);
			_SortSkillList(stone_list, exist_skill_list, find_skill_list, grade_up_skill_list);
			// 스킬 레벨 업 마크 체크
			if (_IsSkillLevelUp(stone_list))
			{
				return true;
			}
		}
		if (grade_up_skill_list.Count > 0)
		{
			return true;
		}
		return false;
	}
	#endregion
	#region 스톤 슬롯
	public void SelectStoneSlot(int index)
	{
		if (index < 0 || index > _stone_list.Count) return;
		// Clicks the scroll view child at this index so it is selected as if tapped.
		fcUIM_HeroInfo_StoneSlot_New slot = _sv.GetChild<fcUIM_HeroInfo_StoneSlot_New>(index);
		if (slot != null)
		{
			slot.OnClick();
		}
	}

	#region 앤젤스톤 이동
	/// <summary>
	/// Availability only checks that the neighbouring index exists in _stone_list; a neighbouring
	/// null padding cell still counts.
	/// </summary>
	public bool IsNextStoneSlot()
	{
		int index = _GetCurrentSlotIndex();
		if (index + 1 < 0 || index + 1 >= _stone_list.Count) return false;
		return true;
	}

	public void NextStoneSlot()
	{
		int index = _GetCurrentSlotIndex();
		if (index + 1 < 0 || index + 1 >= _stone_list.Count) return;
		// Steps over null padding so the selection lands on a real stone.
		do
		{
			index++;
		}
		while (_stone_list[index] == null && index < _stone_list.Count);
		_selected_data_skill = _stone_list[index];
		_MoveStoneSlot(_selected_data_skill, false);
	}

	public bool IsPrevStoneSlot()
	{
		int index = _GetCurrentSlotIndex();
		if (index - 1 < 0 || index - 1 >= _stone_list.Count) return false;
		return true;
	}

	public void PrevStoneSlot()
	{
		int index = _GetCurrentSlotIndex();
		if (index - 1 < 0 || index - 1 >= _stone_list.Count) return;
		do
		{
			index--;
		}
		while (_stone_list[index] == null && index > 0);
		_selected_data_skill = _stone_list[index];
		_MoveStoneSlot(_selected_data_skill, true);
	}

	private int _GetSlotItemIndex(fcDataInfoSkill data_skill)
	{
		return _sv.GetSlotIndex(data_skill);
	}

	private void _MoveStoneSlot(fcDataInfoSkill data_skill, bool is_up)
	{
		if (data_skill == null) return;
		// The _stone_list entry is converted to the scroll view's own slot index before moving and
		// clicking.
		int index = _GetSlotItemIndex(data_skill);
		_sv.Move(index);

		SelectStoneSlot(index);
	}

	private int _GetCurrentSlotIndex()
	{
		// Finds the selected stone in _stone_list by key, skipping null cells, and returns -1 when
		// nothing is selected or the stone is not listed; with -1, Next starts from the first
		// entry.
		if (_stone_list.Count == 0 || _selected_data_skill == null)
			return -1;

		for (int i = 0; i < _stone_list.Count; i++)
		{
			fcDataInfoSkill stone = _stone_list[i];
			if (stone == null) continue;
			if (stone._key == _selected_data_skill._key)
			{
				return i;
			}
		}

		return -1;
	}
	#endregion
	#endregion
	#region 앤젤스톤 관리 
	public void ExecutionGradeUp()
	{
		if (_selected_data_skill == null) return;
		// Sends the request for the selected stone's key and does nothing without a selection;
		// this method does not refresh the UI itself.
		fcSingleton<fcNetManager>.Instance.m_packetHandler_AngelStone.Packet_AngelStoneGradeUpReq(_selected_data_skill._key);
	}

	public void ExecutionLevelUp()
	{
		if (_selected_data_skill == null) return;
		fcSingleton<fcNetManager>.Instance.m_packetHandler_AngelStone.Packet_AngelStoneLevelUpReq(_selected_data_skill._key, 1);
	}

	/// <summary>
	/// Orders by level, grade, reinforce level and points, each descending, then by name ascending.
	/// Example: two level-5, grade-3 skills with reinforce 2 and 1 put the +2 one first.
	/// </summary>
	public static int AngelStoneSort(fcSkill x, fcSkill y)
	{
		int skill_level = y.p_skill_level.CompareTo(x.p_skill_level);
		if (skill_level != 0) return skill_level;
		int skill_grde = y.p_skill_grade.CompareTo(x.p_skill_grade);
		if (skill_grde != 0) return skill_grde;
		int reinforce = y.p_reinforce_level.CompareTo(x.p_reinforce_level);
		if (reinforce != 0) return reinforce;
		int point = y.p_skill_point.CompareTo(x.p_skill_point);
		if (point != 0) return point;
		return (x.p_data_skill._name.CompareTo(y.p_data_skill._name));
	}

	public void UpdateSkillLevelUp(fcDataInfoSkill skill_data)
	{
		_sv.UpdateInfo(skill_data);
		// The leveled stone becomes the selection before the markers are refreshed.
		SelectedSkillData(skill_data);
		if (_skill_detail_popup != null && _skill_detail_popup.gameObject.activeSelf)
		{
			_skill_detail_popup.ChangePart();
		}
		_UpdateStoneSlot(_current_type, false);
	}

	public void ClosePopup()
	{
		// 스킬 정보창에서 나왔으면.
		if (fcSingleton<fcUIManager>.Instance.p_history_scene == fcE_UI_TYPE.M_HeroInfo_SkillStone && fcSingleton<fcUIManager>.Instance.p_history_part == (int)fcE_UI_PART.DetailView)
		{
			// Switches back to the ScrollView part only when the last history entry is this
			// scene's DetailView part.
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone, (int)fcE_UI_PART.ScrollView);
		}
	}

	// 강화 UI 갱신
	public void UpdateReinforceInfo(fcDataInfoSkill data_skill)
	{
		_sv.UpdateInfo(data_skill);
		_UpdateStoneSlot(_current_type, false);
		// 팝업이 떠 있다면
		if (_skill_detail_popup != null)
		{
			_skill_detail_popup.UpdateReinforceInfo();
		}
	}

	public static bool IsSkillTranscendence(int check_grade, fcE_ITEM_SKILLSTONE_TYPE skill_stone_type)
	{
		// Transcendence applies only above grade 6 and needs a material cost for the grade, a
		// material key for the stone type, and at least that many of the item; any failed lookup
		// returns false.
		if (check_grade <= 6) return false;
		int cost = 0;
		if (!fcSingleton<fcDataManager>.Instance._other_data.GetSkillGradeUpgradeMaterialCost(check_grade, ref cost))
			return false;
		int material_key = 0;
		if (!fcSingleton<fcDataManager>.Instance._other_data.GetSkillTranscendenceMaterial(skill_stone_type, ref material_key))
			return false;
		fcItemInfo item = _FindItem(material_key);
		if (item == null || item._stack_count < cost)
			return false;
		return true;
	}

	private static fcItemInfo _FindItem(int item_key)
	{
		// The warehouse is searched first, then the inventory; only the first match's stack is
		// checked, so counts from both are not summed.
		fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(item_key);
		if (item == null)
		{
			item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(item_key);
		}
		return item;
	}
	#endregion
}
