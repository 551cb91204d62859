/*
 * Shows a confirmation panel for raising a skill's grade, previewing the current and next-grade
 * descriptions and the costs, and sends the grade-up request once client-side checks pass. Awake
 * caches the labels, scroll views and material slots and registers the buttons, then fills the
 * default texts. Show(true, data) stores the data in _skill_data, works out the next grade and the
 * skill points it needs, fills the panel and activates it. Event_Click compares its argument with
 * the button name constants; for OK it rechecks points, gold and materials against current player
 * state before calling the packet handler. A gold shortfall in Event_Click saves the current scene
 * and opens the gold shop.
 */
using System;
using UnityEngine;

public class fcUIM_HeroInfo_Scene_Skill_GradeUp : MonoBehaviour {

	/// <summary>
	/// These names are used both to find the buttons in Awake and to tell clicks apart in
	/// Event_Click.
	/// </summary>
	private const string _btn_grade_ok												= "Btn_OK";
	private const string _btn_grade_cancel											= "Btn_Cancel";

	private UILabel _before_grade;				// 이전 스킬 등급
	private UILabel _after_grade;				// 다음 스킬 등급
	private UILabel _compare_desc;
	private GameObject _btn_grade_ok_object;

	/// <summary>
	/// Holds the material slots and their own description; it starts hidden and Show turns it on
	/// only for skills at grade 6 or higher, hiding _compare_desc at the same time.
	/// </summary>
	private GameObject _compare_material;			// 초월석 강의 정보
	private UIScrollView _before_scroll;
	private UIScrollView _after_scroll;
	private UILabel _before_title;
	private UILabel _after_title;

	/// <summary>
	/// Set by Show only when it receives non-null data. Event_Click returns at once while this is
	/// null, and the value stays after the panel is hidden.
	/// </summary>
	private fcDataInfoSkill _skill_data;

	// 초월석 강의 정보
	private const string _btn_transcendence_tip										= "Material1";
	/// <summary>
	/// Used only to locate the skill-point slot in Awake; unlike Material1 it is not passed to
	/// EventClick.
	/// </summary>
	private const string _btn_skill_tip												= "Material2";
	private UITexture _transcendence_texture;
	private UILabel _transcendence_count;
	private UITexture _skill_texture;
	private UILabel _skill_count;
	private UITexture _gold_texture;
	private UILabel _gold_count;
	private UILabel _transcendence_desc;
	private const string _btn_compare_tip                                           = "Btn_Compare_Tip";


	private void Awake() {
		fcGameObject.FindComponent<UILabel>(
			this.gameObject, 
			"BeforeState_Label", 
			ref _before_grade, 
			false
		);
		fcGameObject.FindComponent<UILabel>(
			this.gameObject, 
			"AfterState_Label", 
			ref _after_grade, 
			false
		);
		fcGameObject.FindComponent<UILabel>(
			this.gameObject, 
			"Desc", 
			ref _compare_desc, 
			false
		);
		// The OK button object is kept so _EnableGradeOKButton can later toggle its collider and
		// tint.
		_btn_grade_ok_object = fcUIEventButton.EventClick(
			this.gameObject,
			_btn_grade_ok, 
			fcE_SOUND_TYPE.Button
		);
		fcUIEventButton.EventClick(
			this.gameObject, 
			_btn_grade_cancel, 
			fcE_SOUND_TYPE.Button
		);

        _compare_material = fcGameObject.FindChild(this.gameObject, "SkillUpGradeMaterial");
		// The transcendence slot is registered as a clickable tip, and the object that comes back
		// is the slot whose texture and count label are cached below.
		GameObject item_name = fcUIEventButton.EventClick(
            this.gameObject, _btn_transcendence_tip, fcE_SOUND_TYPE.Button
		);
		if (item_name != null)
		{
			fcGameObject.FindComponent<UITexture>(item_name, "Texture", 	ref _transcendence_texture,	false);
			fcGameObject.FindComponent<UILabel>(item_name,  "Label", 		ref _transcendence_count,	false);
		}

		GameObject skill_name = fcGameObject.FindChild(this.gameObject, _btn_skill_tip);
		if (skill_name != null)
		{
			fcGameObject.FindComponent<UITexture>(skill_name, "Texture", 	ref _skill_texture,			false);
			fcGameObject.FindComponent<UILabel>(skill_name,  "Label", 		ref _skill_count,			false);
		}
		GameObject gold_name = fcGameObject.FindChild(this.gameObject, "Material3");
		if (gold_name != null)
		{
			fcGameObject.FindComponent<UITexture>(gold_name, "Texture", 	ref _gold_texture,	false);
			fcGameObject.FindComponent<UILabel>(gold_name,  "Label", 		ref _gold_count,	false);
		}
        fcGameObject.FindComponent<UILabel>(_compare_material, "UpGradeDesc", ref _transcendence_desc, false);
		// Hidden here so the panel opens in the plain before/after layout until Show decides
		// otherwise.
		if (_compare_material != null)
		{
			_compare_material.SetActive(false);
		}

		// 스크롤, 텍스트
		GameObject before = fcGameObject.FindChild(this.gameObject, "UpGradeBefore");
		fcGameObject.FindComponent<UIScrollView>(before, "ScrollView",		ref _before_scroll,		false);
		fcGameObject.FindComponent<UILabel>(before, "SkillDescTitle",	ref _before_title,		false);
		GameObject after = fcGameObject.FindChild(this.gameObject, "UpGradeAfter");
		fcGameObject.FindComponent<UIScrollView>(after, "ScrollView",		ref _after_scroll,		false);
		fcGameObject.FindComponent<UILabel>(after, "SkillDescTitle",	ref _after_title,		false);

        fcUIEventButton.EventClick(
                this.gameObject,
                _btn_compare_tip,
                fcE_SOUND_TYPE.Button
            );

		// 대사 리셋
		ResetUILabel();
	}


	/// <summary>
	/// Writes the localized OK/Cancel texts and the default before/after titles. Show overwrites
	/// the titles for grade 6 and above, so calling this again restores the defaults.
	/// </summary>
	public void ResetUILabel() {
		fcSingleton<fcUIManager>.Instance.	SetUILabel(
			this.gameObject, 
			"OKLabel", 
			"GT_OK",
			true
		);
		fcSingleton<fcUIManager>.Instance.	SetUILabel(
			this.gameObject, 
			"CancelLabel", 
			"GT_Cancel",
			true
		);
		if (_before_title != null)
		{
			_before_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Before_Info", true);
		}
		// Unity's implicit bool on a UnityEngine.Object tests for null or destroyed, like the !=
		// null test above.
		if (_after_title)
		{
			_after_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_After_Info", true);
		}
	}


	/// <summary>
	/// The OK branch checks, in order, that the skill is owned, that the next grade is within the
	/// max, skill points, gold, the material table and transcendence eligibility. Each failure
	/// except gold returns without a message, and the panel is not closed here.
	/// </summary>
	public void Event_Click(string event_name) {
		if (event_name == _btn_grade_ok)
		{
			if (_skill_data == null) {
				return;
			}

			// 마스터리 확인
			fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_skill_data._key);
			if (skill == null) {
				//플레이어가 보유한 스킬이 아님!!!
				return;
			}

			// 스킬 포인트와 골드 확인
			int need_grade_skill_point = 0;
			int next_grade = 1;
			fcUIM_HeroInfo_Scene_SkillStone.GetSkillGradeNextPoint(skill, _skill_data, out need_grade_skill_point, out next_grade);
			// Past the configured max grade nothing happens.
			if (next_grade > fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade) {
				return;
			}

			if (skill.p_skill_point < need_grade_skill_point) {
				//스킬 포인트가  없음!!!
				return;
			}
			int need_grade_gold_cost = 0;
			fcSingleton<fcDataManager>.Instance._other_data.GetSkillGradeUpgradeGoldCost(next_grade, ref need_grade_gold_cost);
			// Too little gold opens an OK/Cancel box. On OK the current UI type and part are
			// stored as the reservation scene first, then the UI switches to M_Shop and its gold
			// tab.
			if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < need_grade_gold_cost) {
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText(
					"GT_Not_Enough_Carat_Go_Gold",
					fcE_MESSAGE_BOX_TYPE.OK_CANCEL,
					(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) => {
						if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) {
							return;
						}
						
						fcSingleton<fcUIManager>.Instance.SetReservationScene(
							(fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType,
							fcSingleton<fcUIManager>.Instance.m_iCurPart
						);		// 씬 정보를 저장해둠
						fcSingleton<fcUIManager>.Instance.ChangeScene(
							fcE_UI_TYPE.M_Shop,
							0
						);
						fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(
							fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(
								fcE_SHOP_TYPE.Gold
							)
						);
						return;
					}
				);

				return;
			}

			// 승급시 재료 필요량 체크
			int need_grade_material_cost = 0;
			// The material lookup must succeed even below grade 7, where its count is not compared
			// here; a false return stops the request.
			if (!fcSingleton<fcDataManager>.Instance._other_data.GetSkillGradeUpgradeMaterialCost(
				next_grade, ref need_grade_material_cost)) {
				return;
			}

			// 초월석 강의는 나와 있는 정보를 이용해서 변경을 하게 되므로 Enable을 체크함
			if (next_grade >= 7) {
				// 6등급은 특별 검사 따로 진행
				if (!fcUIM_HeroInfo_Scene_SkillStone.IsSkillTranscendence(next_grade, skill.p_data_skill._item_skillstone_type)) {
					return;
				}
			}
				
			// Only the skill key is sent. For a next grade of 7 or more the transcendence check
			// above must also have passed.
			fcSingleton<fcNetManager>.Instance.m_packetHandler_AngelStone.Packet_AngelStoneGradeUpReq(_skill_data._key);
		}
		else if (event_name == _btn_grade_cancel)
		{
			// Show(false) only deactivates the panel; _skill_data is kept.
			Show(false);
		}
		else if (event_name == _btn_transcendence_tip) {
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTipFromGameText("GT_Skill_Grade_Up_Material_Tip1");
		}
		else if (event_name == _btn_compare_tip) {
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTipFromGameText("GT_Skill_Transcendence_Tip");
		}
	}

	/// <summary>
	/// Disabling turns off the collider so the button takes no clicks, and tints the sprite and
	/// OKLabel gray; enabling restores white.
	/// </summary>
	private void _EnableGradeOKButton(bool is_enable) {
		if (_btn_grade_ok_object == null) {
			return;
		}
		_btn_grade_ok_object.GetComponent<Collider>().enabled= is_enable;
		Color enable_color = is_enable ? Color.white : Color.gray;

		UISprite button = _btn_grade_ok_object.GetComponent<UISprite>();
		if (button != null) {
			button.color = enable_color;
		}

		UILabel ok_label = null;
		fcGameObject.FindComponent<UILabel>(_btn_grade_ok_object, "OKLabel", ref ok_label, false);
		if (ok_label != null) {
			ok_label.color = enable_color;
		}
	}

	/// <summary>
	/// A false flag or null data just hides the panel. Every early return after that leaves the
	/// panel's active state unchanged. A grade-0 skill with enough points never opens the panel:
	/// after the texts are filled, a gold-cost OK/Cancel box appears, and OK there runs Event_Click
	/// with the OK name.
	/// </summary>
	public void Show(bool is_show, fcDataInfoSkill skill_data = null) {
		if (is_show == false || skill_data == null) {
			this.gameObject.SetActive(false);
			return;
		}
		_skill_data = skill_data;

		// 마스터리 확인
		fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(skill_data._key);
		if (skill == null) {
			// A skill the player does not own is reported with the not-enough-points message.
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Hero_Info_View_Skill_Not_Enough_Point");
			return;
		}


		// An ungraded skill must already meet the point requirement. A graded skill instead needs
		// skill level 5 or more, and its point shortage is shown inside the panel with OK
		// disabled.
		int need_grade_skill_point = 0;
		int next_grade = 1;
		fcUIM_HeroInfo_Scene_SkillStone.GetSkillGradeNextPoint(skill, skill_data, out need_grade_skill_point, out next_grade);
		if (next_grade > fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade) {
			return;
		}

		//승급 UI 내용은 6단계부터 나옴...
		if(skill.p_skill_grade == 0 && skill.p_skill_point < need_grade_skill_point) {
			//스킬 포인트가 필요한 양보다 적은경우...
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Hero_Info_View_Skill_Not_Enough_Point");
			return;
		}
		else if (skill.p_skill_grade > 0 && skill.p_skill_level < 5) {
			//승급시 필요한 스킬 레벨보다 낮을 경우
			string need_skill_level_string = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Grade_Up_Need_Skill_Level");
			// The literal 5 written into the message is the same value as the level test above;
			// change them together.
			need_skill_level_string = need_skill_level_string.Replace("{Value}", 5.ToString());
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(need_skill_level_string);
			return;
		}

		// 직전 상태의 등급 내용 표시
		string material_desc = string.Empty;
		// The first call describes the skill as it is now; the second passes the current level and
		// reinforce level with next_grade to describe the result.
		_before_grade.text = skill_data.ToGameText_Skill(
			fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level,
			skill,
			out material_desc
		);		// 강화는 제외하고 체크함
		_after_grade.text = skill_data.ToGameText_Skill(
			fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level,
			skill.p_skill_level,
			next_grade,
			skill.p_reinforce_level,
			out material_desc,
			false
		);		// 강화는 제외하고 체크함
		// Both scroll views go back to their start so the new text is not shown at an old offset.
		_before_scroll.ResetPosition();
		_after_scroll.ResetPosition();

		int need_grade_gold_cost = 0;
		fcSingleton<fcDataManager>.Instance._other_data.GetSkillGradeUpgradeGoldCost(next_grade, ref need_grade_gold_cost);
		// On a point shortage both descriptions get the same message and OK is disabled. For grade
		// 6 and above the material check below can still replace _transcendence_desc.
		if (skill.p_skill_point < need_grade_skill_point) {
			_compare_desc.text = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Not_Enough_Point");
			_transcendence_desc.text = _compare_desc.text;
			_EnableGradeOKButton(false);
		}
		else {
			_EnableGradeOKButton(true);
			string need_gold_cost = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Grade_Up_Cost");
			// "n0" adds group separators with no decimals in the current culture, e.g. 12500
			// becomes "12,500" under an English culture.
			need_gold_cost = need_gold_cost.Replace("{Value}", need_grade_gold_cost.ToString("n0"));

			_compare_desc.text = need_gold_cost;

			// 초월석 별도 대사
			_transcendence_desc.text = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Grade_Up_Transcendence_Text");

			// The grade-0 path ends here with the confirmation box instead of the panel.
			if (skill.p_skill_grade == 0)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(need_gold_cost, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE msg_type) => {
					if (msg_type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) {
						Event_Click(_btn_grade_ok);
					}
					return;
				});
				return;
			}
		}

		// The material section is for grade 6 and above. Any failed lookup here returns before
		// SetActive(true), so the texts already set stay but the panel is not activated.
		if (skill.p_skill_grade >= 6) {
			int material_count = 0;
			if (!fcSingleton<fcDataManager>.Instance._other_data.GetSkillGradeUpgradeMaterialCost(next_grade, ref material_count)) {
				return;
			}
				
			int material_item_key = 0;
			if (!fcSingleton<fcDataManager>.Instance._other_data.GetSkillTranscendenceMaterial(skill.p_data_skill._item_skillstone_type, ref material_item_key)) {
				return;
			}

			// 필요 재료 정보
			fcDataInfoItem item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(
				material_item_key,
				fcE_DATAINFO_TYPE.Item
			);
			if (item_data == null) {
				return;
			}

			fcSingleton<fcUIManager>.Instance.CreateTexture(
				_transcendence_texture,
				item_data._resouce_icon,
				fcE_CREATE_TEXTRUE_OPETION.Not_Transparant
			);

			int item_count = 0;
			fcItemInfo my_item = _FindItem(material_item_key);
			if (my_item != null) {
				item_count = (int)my_item._stack_count;
			}
			// Owning 3 with 5 needed gives "3/5" with the 3 in NGUI color markup closed by [-],
			// replaces the description and disables OK; owning 5 gives a plain "5/5".
			if (item_count < material_count) {
				_transcendence_count.text = "[ff0000]"
											+ item_count.ToString()
											+ "[-]/"
											+ material_count.ToString();

				_transcendence_desc.text = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Grade_Up_Transcendence_Not_Enough");
				_EnableGradeOKButton(false);
			}
			else {
				_transcendence_count.text =	item_count.ToString()
											+ "/"
											+ material_count.ToString();
			}
				
			fcSingleton<fcUIManager>.Instance.CreateTexture(
				_skill_texture,
				skill.p_data_skill._icon_name,
				fcE_CREATE_TEXTRUE_OPETION.Not_Transparant
			);
			// The same format is used for skill points; OK was already disabled for a shortage at
			// the point check above.
			if (skill.p_skill_point < need_grade_skill_point) {			// 보유 스킬 포인트 보다 필요 스킬 포인트가 많다...
				_skill_count.text = "[ff0000]" + skill.p_skill_point.ToString() + "[-]/" + need_grade_skill_point.ToString();
			}
			else {
				_skill_count.text = skill.p_skill_point.ToString() + "/" + need_grade_skill_point.ToString();
			}

			fcSingleton<fcUIManager>.Instance.CreateTexture(
				_gold_texture,
				"Gold",
				fcE_CREATE_TEXTRUE_OPETION.Not_Transparant
			);
			_gold_count.text = need_grade_gold_cost.ToString("n0");
				
			// The material slots replace the single cost line.
			_compare_material.SetActive(true);
			_compare_desc.gameObject.SetActive(false);

			// 만약 6등급이라면 앞에 있는 내용은 강화 정보로 표시할 필요가 없다.. 그냥 숙련도 등급에 대한 프리뷰....
			// 직전 상태는 강화 내용
			if (_before_title != null) {
				// At exactly grade 6 the before side keeps the normal title; at grade 7 and above
				// both sides use the transcendence preview titles.
				if (skill.p_skill_grade == 6) {
					_before_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Before_Info");
				}
				else {
					_before_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Transcendence_Preview");
				}
			}

			if (_after_title != null) {
				_after_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Transcendence_Next");
			}
		}
		else {
			// Below grade 6 the plain layout and default titles are restored, which undoes an
			// earlier grade-6+ display.
			_compare_material.gameObject.SetActive(false);
			_compare_desc.gameObject.SetActive(true);

			if (_before_title != null) {
				_before_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_Before_Info");
			}
			if (_after_title != null) {
				_after_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Hero_Info_View_Skill_After_Info");
			}
		}
			
		// Reached only when no check above returned.
		this.gameObject.SetActive(true);
	}

	// 해당 재료에 대한 아이템 정보를 얻어오자!
	private fcItemInfo _FindItem(int item_key) {
		// The warehouse is searched first and the inventory only if nothing is found there, so
		// counts from the two are not added together.
		fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(item_key);
		if (item == null) {
			item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(item_key);
		}
		return item;
	}
}
