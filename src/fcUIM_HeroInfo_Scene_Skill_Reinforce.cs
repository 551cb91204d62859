/*
 * Shows the skill reinforcement popup, with the bonus at the current and next reinforce level, the
 * counts for two materials and the gold cost, and sends a one-step reinforce request. Show stores
 * the skill in _skill and activates or hides the popup; when showing, it loads the material icons
 * and then calls UpdateReinforceInfo to fill the counts and descriptions. UpdateReinforceInfo and
 * Event_Click both read _skill, so Show must have been called with a skill first. On OK,
 * Event_Click rechecks the max level, the material table, both material stacks and the gold
 * against current player data, and closes the popup after sending. The backdrop and Cancel both
 * just hide it.
 */
using System;
using UnityEngine;

public class fcUIM_HeroInfo_Scene_Skill_Reinforce : MonoBehaviour {

	/// <summary>
	/// The backdrop is registered as a button so that clicking outside closes the popup.
	/// </summary>
	private const string _btn_close							= "BlackBG";
	private const string _btn_ok							= "Btn_OK";
	private const string _btn_cancel						= "Btn_Cancel";

	private const string _btn_tip							= "Btn_Angelston_Tip";
	private const string _btn_special_tip					= "Material1";
	private const string _btn_normal_tip					= "Material2";

	/// <summary>
	/// Assigned by Show even when hiding. Event_Click's OK branch and UpdateReinforceInfo
	/// dereference it.
	/// </summary>
	private fcSkill _skill;
	private GameObject _before;		// 강화 이전 정보
	private GameObject _after;		// 강화 다음 정보
	private UILabel _before_text;
	private UILabel _after_text;
	// 특수 재료
	private UITexture _special_texture;
	private UILabel _special_count;
	// 일반 재료
	private UITexture _normal_texture;
	private UILabel _normal_count;
	// 강화 비용
	private UITexture _gold_texture;
	private UILabel _gold_count;

	private void Awake() {
		fcUIEventButton.EventClick(
			this.gameObject, 
			_btn_close, 
			fcE_SOUND_TYPE.Button
		);
		fcUIEventButton.EventClick(
			this.gameObject, 
			_btn_ok, 
			fcE_SOUND_TYPE.Button
		);
		fcUIEventButton.EventClick(
			this.gameObject, 
			_btn_cancel, 
			fcE_SOUND_TYPE.Button
		);
		fcUIEventButton.EventClick(
			this.gameObject, 
			_btn_tip, 
			fcE_SOUND_TYPE.Button
		);
		fcUIEventButton.EventClick(
			this.gameObject, 
			_btn_special_tip, 
			fcE_SOUND_TYPE.Button
		);
		fcUIEventButton.EventClick(
			this.gameObject, 
			_btn_normal_tip, 
			fcE_SOUND_TYPE.Button
		);

		// These containers are found before ResetUILabel runs at the end of Awake, because it
		// writes their titles.
		_before = fcGameObject.FindChild(this.gameObject, "ReinforceBefore");
		if (_before != null) {
			fcGameObject.FindComponent<UILabel>(_before, "Desc", ref _before_text, false);
		}
		_after = fcGameObject.FindChild(this.gameObject, "ReinforceAfter");
		if (_after != null) {
			fcGameObject.FindComponent<UILabel>(_after, "Desc", ref _after_text, false);
		}
		// Material1 and Material2 are registered as tip buttons above and are looked up again here
		// for their slot widgets.
		GameObject material1 = fcGameObject.FindChild(this.gameObject, _btn_special_tip);
		if (material1 != null) {
			fcGameObject.FindComponent<UITexture>(material1, "Texture", 	ref _special_texture,	false);
			fcGameObject.FindComponent<UILabel>(material1,	 	"Label", 		ref _special_count,	false);
		}
		GameObject material2 = fcGameObject.FindChild(this.gameObject, _btn_normal_tip);
		if (material2 != null) {
			fcGameObject.FindComponent<UITexture>(material2, "Texture", 	ref _normal_texture,	false);
			fcGameObject.FindComponent<UILabel>(material2,	 "Label", 		ref _normal_count,	false);
		}
		GameObject gold_name = fcGameObject.FindChild(this.gameObject, "Material3");
		if (gold_name != null) {
			fcGameObject.FindComponent<UITexture>(gold_name, "Texture", 	ref _gold_texture,	false);
			fcGameObject.FindComponent<UILabel>(gold_name, "Label", 		ref _gold_count,	false);
		}

		this.ResetUILabel();
	}

	/// <summary>
	/// Writes the localized before/after titles, the button labels and the yes/no prompt.
	/// </summary>
	public void ResetUILabel() {
		fcSingleton<fcUIManager>.Instance.SetUILabel(
			_before,
			"SkillDescTitle",
			"GT_Skill_Reinforce_Before_Text",
			true
		);
		fcSingleton<fcUIManager>.Instance.	SetUILabel(
			_after,
			"SkillDescTitle", 
			"GT_Skill_Reinforce_After_Text",
			true
		);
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
		fcSingleton<fcUIManager>.Instance.	SetUILabel(
			this.gameObject,
			"DescLabel", 
			"GT_Skill_Reinforce_Yes_No",
			true
		);
	}

	// 해당 재료에 대한 아이템 정보를 얻어오자!
	private fcItemInfo _FindItem(int item_key) {
		// The warehouse is searched first and the inventory only if nothing is found there, so a
		// stack in one place is not added to a stack in the other.
		fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(item_key);
		if (item == null) {
			item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(item_key);
		}
		return item;
	}

	public void Event_Click(string click_name) {
		if (click_name == _btn_close || click_name == _btn_cancel) {
			this.gameObject.SetActive(false);
		}
		else if (click_name == _btn_ok) {
			// 강화에 필요한 재료의 정보를 얻어오자
			int max_reinforce_level = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceMaxLevel(_skill.p_skill_grade);

			// 최대 단계 검증(UI상 강화 레벨 0인 경우도 체크됨)
			if (_skill.p_reinforce_level >= max_reinforce_level) {
				// The max level depends on the grade; for example, with a max of 3, levels 0 to 2
				// may proceed and level 3 gets this message.
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Skill_Reinforce_Max");
				return;
			}

			// 강화에 필요한 재료 정보
			fcOtherData.fcSkillReinforceNeedMaterial need_material = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceNeedMaterial(_skill.p_data_skill._item_skillstone_type);
			// The material pair comes from the skill's skillstone type; with no table entry the
			// click does nothing.
			if (need_material == null) {
				return;
			}

			// A missing stack gets the same message as a short one.
			fcItemInfo special_material = _FindItem(need_material._special_material_key);
			if (special_material == null) {
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_MATERIAL");
				return;
			}

			// 필요 재료가 충분한가?
			fcOtherData.fcSkillReinforceNeedCount reinforce_count = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceNeedCount(_skill.p_reinforce_level + 1);
			// The counts come from the row for the next level, e.g. at reinforce level 2 the
			// requirements of level 3.
			if (reinforce_count == null) {
				return;
			}

			if (special_material._stack_count < reinforce_count._special_material_count) {
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_MATERIAL");
				return;
			}

			fcItemInfo normal_material = _FindItem(need_material._normal_material_key);
			if (normal_material == null) {
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_MATERIAL");
				return;
			}

			if (normal_material._stack_count < reinforce_count._normal_material_count) {
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ITEM_ERROR_NEED_MATERIAL");
				return;
			}


			// The gold shortfall leads to the same shop jump as in grade-up, and the popup is left
			// open on this path.
			if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold < reinforce_count._reinforce_cost) {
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

			// 강화 요청
			// 기획 정책 상 강화는 한번에 1단계만 진행한다.
			fcSingleton<fcNetManager>.Instance.m_packetHandler_AngelStone.Packet_AngelStoneReinforceReq(_skill.p_data_skill._key, 1);
			// The popup closes right after sending, without waiting for a response.
			this.gameObject.SetActive(false);
		}
		else if (click_name == _btn_tip) {
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTipFromGameText("GT_Skill_Reinforce_Tip");
		}
		else if (click_name == _btn_special_tip) {
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTipFromGameText("GT_Skill_Reinforce_Material_Tip1");
		}
		else if (click_name == _btn_normal_tip) {
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTipFromGameText("GT_Skill_Reinforce_Material_Tip2");
		}
	}

	// 표시
	public void Show(bool is_show, fcSkill skill) {
		// The skill is stored before activation, even when hiding.
		_skill = skill;
		this.gameObject.SetActive(is_show);

		if (is_show) {
			fcOtherData.fcSkillReinforceNeedMaterial material = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceNeedMaterial(_skill.p_data_skill._item_skillstone_type);
			// Icons are set only when the material table exists. UpdateReinforceInfo is called
			// either way and returns on its own when the table is missing.
			if (material != null) {
				// 특수 재료
				fcDataInfoItem item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(
					material._special_material_key,
					fcE_DATAINFO_TYPE.Item
				);
				if (item_data != null) {
					fcSingleton<fcUIManager>.Instance.CreateTexture(
						_special_texture,
						item_data._resouce_icon,
                        fcE_CREATE_TEXTRUE_OPETION.Not_Transparant
					);
				}

				// 일반 재료
				fcDataInfoItem item_data2 = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(
					material._normal_material_key,
					fcE_DATAINFO_TYPE.Item
				);
				if (item_data2 != null) {
					fcSingleton<fcUIManager>.Instance.CreateTexture(
						_normal_texture,
						item_data2._resouce_icon,
                        fcE_CREATE_TEXTRUE_OPETION.Not_Transparant
					);
				}

				// 강화 비용
				fcSingleton<fcUIManager>.Instance.CreateTexture(
					_gold_texture,
					"Gold",
					fcE_CREATE_TEXTRUE_OPETION.Not_Transparant
				);
			}

			this.UpdateReinforceInfo();
		}
	}

	/// <summary>
	/// Refreshes the counts and the before/after bonus texts from _skill's current reinforce level
	/// and owned stacks.
	/// </summary>
	public void UpdateReinforceInfo() {
		// 다음 단계에서 필요한 재료의 개수
		fcOtherData.fcSkillReinforceNeedMaterial material = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceNeedMaterial(_skill.p_data_skill._item_skillstone_type);
		if (material == null) {
			return;
		}
			
		// 스킬 강화에 필요한 정보
		fcOtherData.fcSkillReinforceNeedCount need_count = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceNeedCount(_skill.p_reinforce_level + 1);
		// 특수 재료 현황
		int special_item_count = 0;
		// When need_count is null, both counts show "-/-" and the gold shows "-".
		fcItemInfo special_item = _FindItem(material._special_material_key);
		if (special_item != null) {
			// The stack count is cast to int for display and comparison.
			special_item_count	= (int)special_item._stack_count;
		}
		if(need_count == null){
			_special_count.text = "-/-";
		}
		else if (special_item_count < need_count._special_material_count) {			// 보유 재료 보다 필요 재료가 많다...	
			// Owning 1 of 4 shows "1/4" with the 1 in NGUI color markup; owning 4 or more shows
			// plain text.
			_special_count.text = "[ff0000]"
								+ special_item_count.ToString()
								+ "[-]/"
								+ need_count._special_material_count.ToString();
		}
		else {
			_special_count.text = special_item_count.ToString()
								+ "/"
								+ need_count._special_material_count.ToString();
		}

		// 일반 재료 현황
		int normal_item_count = 0;
		fcItemInfo normal_item = _FindItem(material._normal_material_key);
		if (normal_item != null) {
			normal_item_count	= (int)normal_item._stack_count;
		}
		if(need_count == null){
			_normal_count.text = "-/-";
		}
		else if (normal_item_count < need_count._normal_material_count) {			// 보유 재료 보다 필요 재료가 많다...	
			_normal_count.text = "[ff0000]"
								+ normal_item_count.ToString()
								+ "[-]/"
								+ need_count._normal_material_count.ToString();
		}
		else {
			_normal_count.text = normal_item_count.ToString()
								+ "/"
								+ need_count._normal_material_count.ToString();
		}

		if(need_count == null){
			_gold_count.text = "-";
		}else{
		// 골드 현황
			_gold_count.text = need_count._reinforce_cost.ToString("N0");
		}
		// 직전 상태는 강화 내용
		string before_reinforce_desc = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Invalid");;
		// At level 0 the Invalid text stays. Above 0 the bonus is level times the per-level
		// increase, using attack when _increase_attack is positive and HP otherwise; e.g. level 2
		// with an attack increase of 15 shows 30.
		if (_skill.p_reinforce_level > 0) {
			if (material._increase_attack > 0) {
				before_reinforce_desc = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Increase_Attack");
				before_reinforce_desc = before_reinforce_desc.Replace("{Value}", (_skill.p_reinforce_level * material._increase_attack).ToString());
			}
			else {
				before_reinforce_desc = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Increase_Hp");
				before_reinforce_desc = before_reinforce_desc.Replace("{Value}", (_skill.p_reinforce_level * material._increase_hp).ToString());
			}
		}
		_before_text.text = before_reinforce_desc;

		// The after text shows (level + 1) times the increase while the next level is within the
		// grade's max, e.g. 3 × 15 = 45; at the max level it shows the max message instead.
		int max_reinforce_level = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceMaxLevel(_skill.p_skill_grade);
		string after_reinforce_desc = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Max");;
		if (_skill.p_reinforce_level + 1 <= max_reinforce_level) {
			if (material._increase_attack > 0) {
				after_reinforce_desc = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Increase_Attack");
				after_reinforce_desc = after_reinforce_desc.Replace("{Value}", ((_skill.p_reinforce_level + 1) * material._increase_attack).ToString());
			}
			else {
				after_reinforce_desc = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Increase_Hp");
				after_reinforce_desc = after_reinforce_desc.Replace("{Value}", ((_skill.p_reinforce_level + 1) * material._increase_hp).ToString());
			}
		}
		_after_text.text = after_reinforce_desc;
	}
}
