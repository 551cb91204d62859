/*
 * Shows a preview panel for one hero skill, where the player steps the skill's level and grade up
 * or down and reads the description text for that combination. Awake caches child widgets and
 * registers the named buttons, and Event_Click tells the buttons apart by comparing the name it
 * receives with those same names. SetSkillData loads a skill, starting from the player's own level
 * and grade for it, or 1 if the player's hero has no such skill. Each change updates the shared
 * _current_tab, _current_level and _current_grade, then redraws through _SetSkillGrade,
 * _SetSkillLevel and _SetSkillDesc. Step buttons are tinted white while a step is possible and
 * gray at a limit.
 */
using UnityEngine;

/// <summary>
/// 이름 : fcUIM_HeroInfo_Scene_SkillPreview
/// 설명 : 영웅 스킬 미리보기 ui
/// </summary>
public class fcUIM_HeroInfo_Scene_SkillPreview : MonoBehaviour 
{
	private UISprite _skill_type = null;
	private UILabel _skill_name = null;
	private UITexture _skill_icon = null;
	private UILabel _skill_level = null;
	private UISprite _skill_grade = null;
	private UISlider _stone_progress = null;
	private UILabel _skill_transcendence = null;

	private fcDataInfoSkill _skill_data = null;

	/// <summary>
	/// These names are used twice: Awake uses them to find the button children, and Event_Click
	/// compares each incoming event name against them.
	/// </summary>
	private const string _back = "BlackBG";
	private const string _tab_skill_preview = "SkillPreview";
	private const string _tab_pvp_preview = "PVPPreview";
	private const string _grade_next = "BTN_GradePlus";
	private const string _grade_prev = "BTN_GradeMinus";
	private const string _grade_max = "BTN_GradeMAX";
	private const string _level_next = "BTN_LevelPlus";
	private const string _level_prev = "BTN_LevelMinus";
	private const string _level_max = "BTN_LevelMAX";
	private UILabel _desc = null;
	private UIScrollView _desc_scroll = null;

	private GameObject _tab_skill_object = null;
	private GameObject _tab_pvp_object = null;

	private GameObject _grade_next_object = null;
	private GameObject _grade_prev_object = null;
	private GameObject _grade_max_object = null;

	private GameObject _level_next_object = null;
	private GameObject _level_prev_object = null;
	private GameObject _level_max_object = null;

	/// <summary>
	/// The preview state is kept between clicks, and every handler in Event_Click reads all three
	/// fields when it redraws the description.
	/// </summary>
	private fcE_Skill_Desc_Tab _current_tab = fcE_Skill_Desc_Tab.Skill;
	/// <summary>
	/// _current_level stays between 1 and _max_hero_level, and _current_grade between 1 and
	/// _max_skill_grade, because Event_Click refuses any step that would cross those limits.
	/// </summary>
	private int _current_level = 1;
	private int _current_grade = 1;

	void Awake()
	{
		fcGameObject.FindComponent<UISprite>(this.gameObject, "SkillType", ref _skill_type);
		fcGameObject.FindComponent<UILabel>(this.gameObject, "SkillName", ref _skill_name);
		fcGameObject.FindComponent<UITexture>(this.gameObject, "ItemIcon", ref _skill_icon);
		fcGameObject.FindComponent<UILabel>(this.gameObject, "SkillLevel", ref _skill_level);
		fcGameObject.FindComponent<UISprite>(this.gameObject, "Grade", ref _skill_grade);
		fcGameObject.FindComponent<UISlider>(this.gameObject, "GradeGaugeInfo", ref _stone_progress);
		fcGameObject.FindComponent<UILabel>(this.gameObject, "UltimateLabel", ref _skill_transcendence);

		// The transcendence label starts empty and only shows a number once _SetSkillGrade sets a
		// grade above 6.
		if(_skill_transcendence != null)
			_skill_transcendence.text = string.Empty;

		fcUIEventButton.EventClick(this.gameObject, _back, fcE_SOUND_TYPE.Button);
		// The tab and step button objects are kept so their labels can be rewritten and their
		// child widgets recolored later.
		_tab_skill_object = fcUIEventButton.EventClick(this.gameObject, _tab_skill_preview, fcE_SOUND_TYPE.Button);
		_tab_pvp_object = fcUIEventButton.EventClick(this.gameObject, _tab_pvp_preview, fcE_SOUND_TYPE.Button);
		_grade_next_object = fcUIEventButton.EventClick(this.gameObject, _grade_next, fcE_SOUND_TYPE.Button);
		_grade_prev_object = fcUIEventButton.EventClick(this.gameObject, _grade_prev, fcE_SOUND_TYPE.Button);
		_grade_max_object = fcUIEventButton.EventClick(this.gameObject, _grade_max, fcE_SOUND_TYPE.Button);
		_level_next_object = fcUIEventButton.EventClick(this.gameObject, _level_next, fcE_SOUND_TYPE.Button);
		_level_prev_object = fcUIEventButton.EventClick(this.gameObject, _level_prev, fcE_SOUND_TYPE.Button);
		_level_max_object = fcUIEventButton.EventClick(this.gameObject, _level_max, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent<UILabel>(this.gameObject, "Notify_Contents_Label", ref _desc);
		GameObject desc = fcGameObject.FindChild(this.gameObject, "SkillDescInfo");
		if(desc != null)
			fcGameObject.FindComponent<UIScrollView>(desc, "ScrollView", ref _desc_scroll);

		// This call depends on the tab objects found just above, since it writes the tab labels
		// into them.
		ResetUILabel();
	}

	public void ResetUILabel()
	{
		// Writes the localized text keys into the title, the two tab labels and the grade and
		// level headers, skipping either header whose child is absent.
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "SkillDescTitle", "GT_Hero_Info_View_Skill_Preview_Title");
		fcSingleton<fcUIManager>.Instance.SetUILabel(_tab_skill_object, "Label", "GT_Hero_Info_View_Skill_Mission_Skill");
		fcSingleton<fcUIManager>.Instance.SetUILabel(_tab_pvp_object, "Label", "GT_Hero_Info_View_Skill_Pvp_Skill");

		GameObject grade = fcGameObject.FindChild(this.gameObject, "GradeValue");
		if(grade != null) { fcSingleton<fcUIManager>.Instance.SetUILabel(grade, "Label", "GT_Hero_Info_View_Skill_Grade"); }

		GameObject level = fcGameObject.FindChild(this.gameObject, "LevelValue");
		if(level != null) { fcSingleton<fcUIManager>.Instance.SetUILabel(level, "Label", "GT_Hero_Info_View_Skill_Level"); }
	}

	/// <summary>
	/// Sets the skill data.
	/// </summary>
	public void SetSkillData(fcDataInfoSkill skill_data)
	{
		_skill_data = skill_data;
		// Every newly loaded skill opens on the mission tab, and the skill tab's UIToggle is
		// switched on so the visible toggle matches _current_tab.
		_current_tab = fcE_Skill_Desc_Tab.Skill;

		if(_tab_skill_object != null)
		{
			UIToggle toggle = _tab_skill_object.GetComponent<UIToggle>();
			if(toggle != null)
				toggle.Set(true);
		}

		// When a PVP record exists but its _is_change_pvp flag is not set, the PVP tab is hidden
		// and the skill tab's label joins both tab names, because one description covers both
		// modes. With no PVP record at all, the tab state is left as it was.
		fcDataInfoSkill pvp_skill = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPSkill(_skill_data._key);
		if(pvp_skill != null)
		{
			if(pvp_skill._is_change_pvp)
			{
				_tab_pvp_object.SetActive(true);
				fcSingleton<fcUIManager>.Instance.SetUILabel(_tab_skill_object, "Label", "GT_Hero_Info_View_Skill_Mission_Skill");
				fcSingleton<fcUIManager>.Instance.SetUILabel(_tab_pvp_object, "Label", "GT_Hero_Info_View_Skill_Pvp_Skill");
			}
			else
			{
				_tab_pvp_object.SetActive(false);
				fcSingleton<fcUIManager>.Instance.SetUILabel(_tab_skill_object, "Label", fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Mission_Skill") + " / " + fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Pvp_Skill"), false);
			}
		}

		// skill_base is the player's own instance of this skill and may be null. The stone call
		// only receives the progress slider, while the base-info call fills the icon, type and
		// name.
		fcSkill skill_base = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(skill_data._key);
		fcUIM_HeroInfo_Scene_SkillStone.SetSkillMyInfo(null, null, _stone_progress, null, null, skill_base, skill_data);
		fcUIM_HeroInfo_Scene_SkillStone.SetSkillBaseInfo(_skill_icon, _skill_type, _skill_name, skill_base, skill_data);

		this._current_level = 1;
		this._current_grade = 1;

		if(skill_base != null)
		{
			this._current_level = skill_base.p_skill_level;
			this._current_grade = skill_base.p_skill_grade;
		}

		// Values below 1 are raised to 1, so a level or grade of 0 on the player's skill still
		// previews as 1.
		if(this._current_level < 1) { this._current_level = 1; }
		if(this._current_grade < 1) { this._current_grade = 1; }

		_SetSkillGrade(_current_grade);
		_SetSkillLevel(_current_level);

		// The scroll view is reset before new text is written, so the description opens at its
		// top.
		_desc_scroll.ResetPosition();
		_SetSkillDesc(_current_level, _current_grade, skill_data);
	}

	private void Event_Click(string event_name)
	{
		if(event_name == _back)
		{
			this.gameObject.SetActive(false);
		}
		else if(event_name == _tab_skill_preview)
		{
			// Clicking the tab that is already active returns early and does not rebuild the text.
			if(_current_tab == fcE_Skill_Desc_Tab.Skill) { return; }
			_current_tab = fcE_Skill_Desc_Tab.Skill;
			_SetSkillDesc(_current_level, _current_grade, _skill_data);
		}
		else if(event_name == _tab_pvp_preview)
		{
			if(_current_tab == fcE_Skill_Desc_Tab.PVP) { return; }
			_current_tab = fcE_Skill_Desc_Tab.PVP;
			_SetSkillDesc(_current_level, _current_grade, _skill_data);
		}
		else if(event_name == _grade_next)
		{
			// A grade step is refused once it would exceed _max_skill_grade. For example, with a
			// max of 9 and a current grade of 9, pressing next does nothing.
			if(_current_grade + 1 > fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade) { return; }
			_current_grade = _current_grade + 1;
			_SetSkillGrade(_current_grade);
			_SetSkillDesc(_current_level, _current_grade, _skill_data);
		}
		else if(event_name == _grade_prev)
		{
			if(_current_grade - 1 < 1) return;
			_current_grade -= 1;
			_SetSkillGrade(_current_grade);
			_SetSkillDesc(_current_level, _current_grade, _skill_data);
		}
		else if(event_name == _grade_max)
		{
			// The max button jumps straight to the limit and does nothing when the grade is
			// already there.
			if(_current_grade >= fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade) { return; }
			_current_grade = fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade;
			_SetSkillGrade(_current_grade);
			_SetSkillDesc(_current_level, _current_grade, _skill_data);
		}
		else if(event_name == _level_next)
		{
			// The level is capped by _max_hero_level rather than by any limit on the skill itself.
			if(_current_level + 1 > fcSingleton<fcDataManager>.Instance._other_data._max_hero_level) { return; }
			_current_level = _current_level + 1;
			_SetSkillLevel(_current_level);
			_SetSkillDesc(_current_level, _current_grade, _skill_data);
		}
		else if(event_name == _level_prev)
		{
			if(_current_level - 1 < 1) return;
			_current_level -= 1;
			_SetSkillLevel(_current_level);
			_SetSkillDesc(_current_level, _current_grade, _skill_data);
		}
		else if(event_name == _level_max)
		{
			// Like the grade max button, this one jumps straight to _max_hero_level and does
			// nothing when the level is already at that limit.
			if(_current_level >= fcSingleton<fcDataManager>.Instance._other_data._max_hero_level) { return; }
			_current_level = fcSingleton<fcDataManager>.Instance._other_data._max_hero_level;
			_SetSkillLevel(_current_level);
			_SetSkillDesc(_current_level, _current_grade, _skill_data);
		}
	}

	/// <summary>
	/// 스킬 레벨 세팅
	/// </summary>
	private void _SetSkillLevel(int set_level)
	{
		if(_skill_level == null)
			return;

		if(_skill_level != null) { _skill_level.text = "Lv." + set_level.ToString(); }

		// The next and max buttons share one tint, gray once the level reaches _max_hero_level,
		// while the prev button turns gray at level 1.
		Color next_color = Color.white;
		Color prev_color = Color.white;

		if(set_level >= fcSingleton<fcDataManager>.Instance._other_data._max_hero_level)
			next_color = Color.gray;

		if(set_level <= 1)
			prev_color = Color.gray;

		// Every UIWidget under the button is recolored, so both the background and the label
		// change together.
		UIWidget[] next_widgets = this._level_next_object.GetComponentsInChildren<UIWidget>();
		foreach(UIWidget widget in next_widgets)
		{
			widget.color = next_color;
		}

		UIWidget[] max_widgets = this._level_max_object.GetComponentsInChildren<UIWidget>();
		foreach(UIWidget widget in max_widgets)
		{
			widget.color = next_color;
		}
	
		UIWidget[] prev_widgets = this._level_prev_object.GetComponentsInChildren<UIWidget>();
		foreach(UIWidget widget in prev_widgets)
		{
			widget.color = prev_color;
		}
	}

	/// <summary>
	/// 스킬 초월 세팅
	/// </summary>
	private void _SetSkillGrade(int set_grade)
	{
		if(_skill_grade == null)
			return;

		if(_skill_grade != null)
		{
			// Grades above 6 all share the Grade7 sprite, and the label shows how far past 6 the
			// grade is. For example, grade 9 shows Grade7 with the text "3", while grade 4 shows
			// Grade4 and an empty label.
			if(set_grade > 6)
			{
				_skill_grade.spriteName = "Grade7";

				if(_skill_transcendence != null)
					_skill_transcendence.text = (set_grade - 6).ToString();
			}
			else
			{
				_skill_grade.spriteName = "Grade" + set_grade;

				if(_skill_transcendence != null)
					_skill_transcendence.text = string.Empty;
			}

			// MakePixelPerfect resizes the sprite to the native size of the sprite just assigned.
			_skill_grade.MakePixelPerfect();
		}

		Color next_color = Color.white;
		Color prev_color = Color.white;

		// The tinting works as in _SetSkillLevel, with _max_skill_grade as the upper bound instead
		// of the hero level limit.
		if(set_grade >= fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade)
			next_color = Color.gray;

		if(set_grade <= 1)
			prev_color = Color.gray;

		UIWidget[] next_widgets = this._grade_next_object.GetComponentsInChildren<UIWidget>();
		foreach(UIWidget widget in next_widgets)
		{
			widget.color = next_color;
		}

		UIWidget[] max_widgets = this._grade_max_object.GetComponentsInChildren<UIWidget>();
		foreach(UIWidget widget in max_widgets)
		{
			widget.color = next_color;
		}
	
		UIWidget[] prev_widgets = this._grade_prev_object.GetComponentsInChildren<UIWidget>();
		foreach(UIWidget widget in prev_widgets)
		{
			widget.color = prev_color;
		}
	}

	/// <summary>
	/// 스킬 설명 세팅
	/// </summary>
	private void _SetSkillDesc(int level, int grade, fcDataInfoSkill skill_data)
	{
		_desc.text = string.Empty;
		// The level and grade come from the arguments, but the tab is read from _current_tab, so
		// callers set the tab before calling this.
		switch(_current_tab)
		{
		case fcE_Skill_Desc_Tab.Skill:
			{
				string ability_type = string.Empty;
				// The player's current hero level is passed along with the previewed level and
				// grade. The ability_type output is not used here.
				_desc.text = skill_data.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, level, grade, 0, out ability_type);
				break;
			}
		case fcE_Skill_Desc_Tab.PVP:
			{
				// On the PVP tab the PVP record replaces the skill data when one exists, and
				// otherwise the mission data is shown.
				fcDataInfoSkill pvp_skill = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPSkill(skill_data._key);
				if(pvp_skill != null)
					skill_data = pvp_skill;

				string ability_type = string.Empty;
				_desc.text = skill_data.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, level, grade, 0, out ability_type);
				break;
			}
		}

		// The collider on the label is refitted to the text that was just set.
		NGUITools.AddWidgetCollider(_desc.gameObject);
	}
}
