/*
 * Drives a shop detail popup with two panels: a large one for single skills, items, skip cards or
 * browsable lists, and a small one for shop products that contain several rewards. Each public
 * SetItemPopup or SetList call turns on the matching panel and its sub-panels, fills textures and
 * labels, writes the body text through _SetLabel, and then plays the panel's opening tween. Text
 * is built in the shared fcGameText buffer, so each builder resets or appends to it before handing
 * p_temp_text to a label. Close plays the tweens in reverse and hides each panel inside the tween
 * callback. For the big panel, that callback also destroys the list entries created by SetList and
 * clears the checked selection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds references to child widgets that are looked up once in Awake, plus a few fields that are
/// looked up again on each call because one field serves several sub-panels.
/// </summary>
public class fcUIM_Shop_Popup : MonoBehaviour {

	private const string			_popup_bg				= "Big_PopupBG";
	private const string			_small_popup_bg			= "Small_PopupBG";
	private const string			_close					= "Big_BTN_Close";
	private const string			_small_close			= "Small_BTN_Close";

	/// <summary>
	/// Opening tween for the big panel. Forward plays it when a panel is shown, and Close checks
	/// its GameObject and reverses it.
	/// </summary>
	protected fcUITween				_big_ts;
	/// <summary>
	/// Opening tween for the small panel, used the same way as _big_ts.
	/// </summary>
	protected fcUITween				_small_ts;

	private UISprite				_big_buy_type;
	private UISprite				_popup_label_bg;
	/// <summary>
	/// Skill-stone frame sprite. It is set to null and found again under the skill sub-panel on
	/// every skill popup.
	/// </summary>
	private UISprite				_angelstone;
	private UISprite				_ability_type;

	private fcUIScrollView			_popup_scrollview;
	private fcUIScrollView			_angelstone_scrollview;

	private UILabel					_popup_option_label;
	private UILabel					_ability_value_label;
	private UILabel					_ability_type_label;

	/// <summary>
	/// Reward texture of whichever panel or sub-panel was filled last. It is set to null and looked
	/// up again on each call.
	/// </summary>
	private UITexture				_popup_tex;

	private GameObject				_go_ability;
	private GameObject				_go_big_popup;
	private GameObject				_go_small_popup;
	private GameObject				_go_info_window;
	private GameObject				_go_angelstone_window;
	private GameObject				_go_buy_info;
	private GameObject				_go_item;
	private GameObject				_go_skill;
	private GameObject				_go_normal;
	private GameObject				_go_normal_bg;
	/// <summary>
	/// Mileage marker in the small panel. It is shown only for Mileage products, and then it takes
	/// the place of the buy-type icon.
	/// </summary>
	private GameObject				_go_small_mileage;

	private UISprite				_samll_buy_type;
	/// <summary>
	/// The list entry whose check mark is on. SetListInfo keeps at most one entry checked, and
	/// closing the big panel clears it.
	/// </summary>
	private fcUIM_Shop_List_Item	_select_list_item;

	/// <summary>
	/// List entries created by SetList under the scroll view grid. _DestroyItem destroys and clears
	/// them before each new list and when the big panel closes.
	/// </summary>
	private List<fcUIM_Shop_List_Item> _items = new List<fcUIM_Shop_List_Item>();
	
	/// <summary>
	/// Gets or sets the select list item.
	/// </summary>
	/// <value>The select list item.</value>
	public fcUIM_Shop_List_Item p_select_list_item {
		get {
			return _select_list_item;
		}
		set {
			_select_list_item = value;
		}
	}
	


	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake() {
		// Both panels are children of this object. Every later lookup searches under one of them,
		// so these two must be found first.
		_go_big_popup		= fcGameObject.FindChild(gameObject, "BigPoppup");
		_go_small_popup		= fcGameObject.FindChild(gameObject, "SmallPoppup");
		
		// These four names are the only ones Event_Click reacts to, and each of them closes the
		// popup.
		fcUIEventButton.EventClick(gameObject, _popup_bg,fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _small_popup_bg, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _close, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _small_close, fcE_SOUND_TYPE.Button);

		_go_ability				= fcGameObject.FindChild(_go_big_popup, "Ability");
		_go_info_window			= fcGameObject.FindChild(_go_big_popup, "InfoWindow");
		_go_angelstone_window	= fcGameObject.FindChild(_go_big_popup, "AngelStoneWindow");
		_go_buy_info			= fcGameObject.FindChild(_go_big_popup, "BuyInfo");
		_go_item				= fcGameObject.FindChild(_go_big_popup, "Item");
		_go_skill				= fcGameObject.FindChild(_go_big_popup, "Skill");
		_go_normal				= fcGameObject.FindChild(_go_big_popup, "Normal");
		
		fcGameObject.FindComponent<UISprite>(_go_big_popup, "Buy_Type", ref _big_buy_type);
		fcGameObject.FindComponent<UISprite>(_go_small_popup, "Buy_Type", ref _samll_buy_type);

		fcGameObject.FindComponent<fcUIScrollView>(_go_big_popup, "AngelstoneScrollView", ref _angelstone_scrollview);
		
		fcGameObject.FindComponent<UILabel>(_go_big_popup, "AbilityValueLabel", ref _ability_value_label);
		fcGameObject.FindComponent<UILabel>(_go_big_popup, "AbilityTypeLabel", ref _ability_type_label);
		fcGameObject.FindComponent<UISprite>(_go_big_popup, "AbilityType", ref _ability_type);

		_big_ts					= fcGameObject.FindComponent<fcUITween>(_go_big_popup, "Pupup_Tween", ref _big_ts,true);
		_small_ts				= fcGameObject.FindComponent<fcUITween>(_go_small_popup, "Pupup_Tween", ref _small_ts,true);
		
		_go_small_mileage		= fcGameObject.FindChild(_go_small_popup, "Mileage_Type");
		// Both panels start hidden. A Set call shows one of them, and IsActiveSelf reports whether
		// either is visible.
		_go_big_popup.SetActive(false);
		_go_small_popup.SetActive(false);
	}


	/// <summary>
	/// Events the on click.
	/// </summary>
	/// <param name="strName">String name.</param>
	private void Event_Click(string strName) {
		// The large and small backgrounds and both close buttons all call Close. Any other clicked
		// name is ignored.
		if(strName == _popup_bg || _close == strName  || _small_close == strName || _small_popup_bg == strName) {
			Close();
		}
	}


	public bool IsActiveSelf() {
		// Returns true when either panel is visible, regardless of whether its tween is still
		// running.
		if(_go_big_popup.activeSelf || _go_small_popup.activeSelf) {
			return true;
		}
		return false;
	}


	/// <summary>
	/// Sets the item popup.
	/// </summary>
	/// <param name="skill_data">Skill data.</param>
	/// <param name="count">Count.</param>
	/// <param name="buy_type">Buy type.</param>
	/// <param name="buy_value">Buy value.</param>
	public void SetItemPopup(fcDataInfoSkill skill_data , int count , fcE_SHOP_BUY_TYPE buy_type , int buy_value ) {
		// Skill popup: shows the info window with the skill sub-panel, and hides the item and
		// normal sub-panels so nothing from an earlier popup stays visible.
		_go_big_popup.SetActive(true);
		
		_go_info_window.SetActive( true);
		_go_angelstone_window.SetActive(false);
		_go_buy_info.SetActive(true);
		
		_go_item.SetActive(false);
		_go_skill.SetActive(true);
		_go_normal.SetActive(false);

		_popup_tex = null;
		_angelstone = null;
		
		fcGameObject.FindComponent<UITexture>(_go_skill, "Reward_Texture", ref _popup_tex);
		fcSingleton<fcUIManager>.Instance.CreateTexture(_popup_tex , skill_data._icon_name );
		fcGameObject.FindComponent<UISprite>(_go_skill, "AngelStone", ref _angelstone);
		
		// Chooses the frame sprite from the skill stone type. A type not listed here keeps
		// whatever sprite the frame already had.
		switch(skill_data._item_skillstone_type) {
		case fcE_ITEM_SKILLSTONE_TYPE.Active:
			_angelstone.spriteName = "BTN_ActiveSkillStoneBG";
			break;
		case fcE_ITEM_SKILLSTONE_TYPE.Passive:
			_angelstone.spriteName = "BTN_PassiveSkillStoneBG";
			break;
		case fcE_ITEM_SKILLSTONE_TYPE.Summon:
			_angelstone.spriteName = "BTN_SummonSkillStoneBG";
			break;
		}
		
		// The hero's own copy of the skill and the hero's level are passed into the skill
		// description, so the text can reflect the player's current state.
		fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(skill_data._key);
		string text = string.Empty;
		text = fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(skill_data , true) + "\n";

		string needSlotContent = string.Empty;
		string eltext = skill_data.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, skill , out needSlotContent);
		
		text += eltext;
		_SetLabel(text , _go_big_popup);
		
		// The title is the skill name followed by the count. For example, a count of 3 gives the
		// name followed by " x 3".
		fcGameText.Reset();
		fcGameText.Append(skill_data._name);
		fcGameText.Append(" x " + count.ToString());
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_big_popup , "Name_Label" , fcGameText.p_temp_text);
		
		// Price icon and value are set last, just before the opening tween plays.
		SetItemPopupUI(buy_type , buy_value);
		
		if(_big_ts != null) {
			_big_ts.Forward();
		}
	}


	/// <summary>
	/// Sets the item popup.
	/// </summary>
	/// <param name="count">Count.</param>
	/// <param name="buy_type">Buy type.</param>
	/// <param name="buy_value">Buy value.</param>
	public void SetItemPopup(int count , fcE_SHOP_BUY_TYPE buy_type , int buy_value) {
		// Skip-card popup: uses the normal sub-panel with the fixed "Skip" texture and the
		// skip-card title and description texts.
		_go_big_popup.SetActive(true);

		_go_info_window.SetActive(true);
		_go_angelstone_window.SetActive(false);
		_go_buy_info.SetActive(true);
		
		_go_item.SetActive(false);
		_go_skill.SetActive(false);
		_go_normal.SetActive(true);

		_popup_tex = null;

		fcGameObject.FindComponent<UITexture>(_go_normal, "Reward_Texture", ref _popup_tex);

		fcSingleton<fcUIManager>.Instance.CreateTexture(_popup_tex , "Skip");
		
		// The title is the skip-card text plus " x" and the count, for example " x5" for a count
		// of 5.
		fcGameText.SetText("GT_Mission_SkipCard");
		fcGameText.Append(" x" + count);
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_big_popup , "Name_Label" , fcGameText.p_temp_text);
		
		_SetLabel(fcSingleton<fcGameText>.Instance.GetText("GT_Mission_SkipCard_Contents" , true) , _go_big_popup);
		
		SetItemPopupUI(buy_type , buy_value);

		
		if(_big_ts != null) {
			_big_ts.Forward();
		}
	}



	/// <summary>
	/// Sets the item popup.
	/// </summary>
	/// <param name="item_data">Item_data.</param>
	/// <param name="buy_type">Buy_type.</param>
	/// <param name="buy_value">Buy_value.</param>
	public void SetItemPopup(fcDataInfoItem item_data , fcE_SHOP_BUY_TYPE buy_type , int buy_value) {
		// Item popup: shows the item sub-panel. For equipment it builds a grade-coloured title,
		// the option list, a grade-based note and equip help. Consumables get a description text
		// instead.
		_go_big_popup.SetActive(true);
		
		_go_info_window.SetActive(true);
		_go_angelstone_window.SetActive(false);
		_go_buy_info.SetActive(true);
		
		_go_skill.SetActive(false);
		_go_item.SetActive(true);
		_go_normal.SetActive(false);

		_popup_tex = null;
		_angelstone = null;
		
		fcGameObject.FindComponent<UITexture>(_go_item, "Reward_Texture", ref _popup_tex);
		fcSingleton<fcUIManager>.Instance.CreateTexture(_popup_tex , item_data._resouce_icon );
		
		// The grade maps to the number placed in the shop option note: Rare gives 1, Epic and
		// Legend give 3, and every other grade gives 0.
		int gradePercentage = 0;
		
		fcGameText.Reset();
		// Non-consumables show "Lv." with the equip level and a grade tag before the name.
		// Consumables clear the level label and show the plain name.
		if(item_data.p_item_type != fcE_ITEM_TYPE.Consumable) {
			fcSingleton<fcUIManager>.Instance.SetUILabel(_go_big_popup , "Level_Label" , "Lv. " + item_data._equip_level);
			
			if(item_data.p_item_grade == fcE_ITEM_GRADE.Rare) {
				gradePercentage = 1;
			}
			else if(item_data.p_item_grade == fcE_ITEM_GRADE.Epic) {
				gradePercentage = 3;
			}
			else if(item_data.p_item_grade == fcE_ITEM_GRADE.Legend) {
				gradePercentage = 3;
			}
			
			fcGameText.Append(fcItemManager.GetItemGradeColorString(item_data.p_item_grade) + "[" + item_data.GetString_GradeType() + "]");
		}
		else {
			fcSingleton<fcUIManager>.Instance.SetUILabel(_go_big_popup , "Level_Label" , string.Empty);
		}
		
		fcGameText.Append(item_data._name);
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_big_popup , "Name_Label" , fcGameText.p_temp_text);
		
		fcItemInfo info = new fcItemInfo(item_data._key);

		// The option list stays empty when the item data has no option group, and then no option
		// lines are written.
		List<fcDataInfoItemOption> options = new List<fcDataInfoItemOption>();
		if(info.p_data._option_group != null) {
			info.p_data._option_group.GetItemOptionList(ref options);
		}
		
		// The body text starts from a fresh buffer, separate from the title built above.
		fcGameText.Reset();
		// The unique-option heading and its option type line appear only for non-artifact items
		// that carry item option data.
		if(item_data.p_is_artifact == false && item_data._item_option_data != null) {
			fcGameText.Append("[FFFFFF]" + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Option_Unique" , true) + "\n");
			fcGameText.Append("[ed841a]" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + " " + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_" + item_data._item_option_data._option_type.ToString() , true) + "\n\n");
		}
		

		// The option lines take this colour tag. For consumables the white tag that follows
		// overrides it for the description text.
		fcGameText.Append("[7d7aff]");
		if(item_data.p_item_type != fcE_ITEM_TYPE.Consumable) {
			foreach(fcDataInfoItemOption option in options) {
				fcGameText.Append(option.ToGameText_Option(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level , true) + "\n");
			}
		}
		else {
			fcGameText.Append("[FFFFFF]" + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INFO_" + item_data._key , true));
		}
		

		// After the options, non-consumables get the shop option note with its {Value} placeholder
		// filled from gradePercentage. For example, an Epic item shows 3.
		if(item_data.p_item_type != fcE_ITEM_TYPE.Consumable) {
			
			fcGameText.Append("\n[FFFFFF]" + fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Optioin_Label", true));
			fcGameText.Replace("{Value}", gradePercentage.ToString());
		}

		// Only Equip items look up help text by equip type, and it is added only when the returned
		// string is not empty.
		if(item_data.p_item_type == fcE_ITEM_TYPE.Equip) {
			string str_help_info = fcSingleton<fcGameText>.Instance.GetEquipItemString((byte)item_data.p_item_equip_type);
			
			if(str_help_info.Length > 0) {
				fcGameText.Append("\n\n" + str_help_info);
			}
		}
		
		_SetLabel(fcGameText.p_temp_text , _go_big_popup);
		

		// The ability row is shown only when the ability value is positive. The sprite name and
		// label text key both come from the ability type's enum name.
		if(item_data._ability_value > 0) {
			_go_ability.SetActive(true);
			
			_ability_type.spriteName = item_data._ability_type.ToString();
			_ability_type_label.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + item_data._ability_type.ToString() , true);
			_ability_value_label.text = fcSingleton<fcGameText>.Instance.GetNumberComma(item_data._ability_value);
		}
		else {
			_go_ability.SetActive(false);
		}

		SetItemPopupUI(buy_type , buy_value);
		
		if(_big_ts != null) {
			_big_ts.Forward();
		}
	}


	/// <summary>
	/// Sets the item popup.
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetItemPopup(fcDataInfoShop data) {
		// Small popup for a shop product. The buy-type icon and mileage marker are reset first
		// because the Mileage case below swaps them.
		_go_small_popup.SetActive(true);
		_samll_buy_type.gameObject.SetActive(true);
		_go_small_mileage.SetActive(false);
		
		_popup_tex = null;
		
		fcGameObject.FindComponent<UITexture>(_go_small_popup, "Reward_Texture", ref _popup_tex);

		fcSingleton<fcUIManager>.Instance.CreateTexture(_popup_tex , data._icon , true);
		// The icon is resized to its texture's native pixel size after CreateTexture sets it.
		_popup_tex.MakePixelPerfect();

		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_small_popup , "Name_Label" , data._shop_name);
		
		string buyV = fcSingleton<fcGameText>.Instance.GetNumberComma(data._shop_buy_value);
		
		// For Purchase products the price text comes from the purchase manager instead of the
		// comma-formatted buy value.
		if(data._shop_buy_type == fcE_SHOP_BUY_TYPE.Purchase) {
			buyV = fcSingleton<fcPurchaseManager>.Instance.GetPrice(data);
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_small_popup , "Buy_Value_Label" , buyV);



		// The product's reward list comes from its random group. The group is dereferenced without
		// a check, so the key must resolve to data.
		fcDataRandomGroup datas = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData(data._random_group_key);
		List<fcDataInfoRandomGroup> data_random_list = new List<fcDataInfoRandomGroup>();
		datas.GetDataInfoRandomGroupList(ref data_random_list);

		fcGameText.Reset();

		// Package products use the package heading, and all other products use the plain list
		// heading.
		if(data._shop_sell_type == fcE_SHOP_SELL_TYPE.Package) {
			fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Package_List" , true) + "\n");
		}
		else {
			fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_List" , true) + "\n");
		}

		StringBuilder sb = new StringBuilder();
		
		// The sum of all reward rates. Each reward's share is taken against this sum further down.
		int total = 0;
		foreach(fcDataInfoRandomGroup itemdata in data_random_list) {
			total += itemdata._rate;
		}

		// Cash packages list the carat amount, taken from the sell value, before the individual
		// rewards.
		if(data._shop_sell_type == fcE_SHOP_SELL_TYPE.CashPackage) {
			fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Carat" , true) + " x" + fcSingleton<fcGameText>.Instance.GetNumberComma(data._shop_sell_value) + "\n");
		}
		
		// Records (grade, special type) pairs that have already been listed, so several artifact
		// entries of the same grade and kind produce one line.
		List<KeyValuePair<fcE_ITEM_GRADE , fcE_SPECIAL_ITEM_TYPE>> artifactlist = new List<KeyValuePair<fcE_ITEM_GRADE, fcE_SPECIAL_ITEM_TYPE>>();
		
		foreach(fcDataInfoRandomGroup itemdata in data_random_list) {
			// The line buffer is cleared for each reward. A reward that leaves it empty is skipped
			// further down.
			sb.Reset();
			switch(itemdata._type) {
			case fcE_RANDOM_GROUP_TYPE.Gold :
				sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Gold" , true));
				break;
				
			case fcE_RANDOM_GROUP_TYPE.Stamina :
				
				// The reward's value key is read as a stamina type. Only types below
				// ActivityCount, and not None, produce text. Any other type leaves the line empty,
				// so the reward is skipped.
				fcE_STAMINA_TYPE stamina = (fcE_STAMINA_TYPE)itemdata._value_key;
				if(stamina < fcE_STAMINA_TYPE.ActivityCount && stamina != fcE_STAMINA_TYPE.None) {
					sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_" + stamina.ToString() , true) + " " + fcSingleton<fcGameText>.Instance.GetText("GT_Stamina" , true));
				}
				break;
				
			case fcE_RANDOM_GROUP_TYPE.SkipCard :
				sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Mission_SkipCard" , true));
				break;
				
			case fcE_RANDOM_GROUP_TYPE.ShopProduct :
				// Scans every shop entry for the one whose key equals the reward's value key. Its
				// name gets {Value} replaced by its sell value, and Buff products also get {Buff}
				// from the linked player buff.
				foreach(fcDataInfoBase basedata in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values) {
					fcDataInfoShop shopdata = basedata as fcDataInfoShop;
					
					if(shopdata._key != itemdata._value_key) continue;
					
					sb.Append(shopdata._shop_name);
					sb.Replace("{Value}" , fcSingleton<fcGameText>.Instance.GetNumberComma(shopdata._shop_sell_value));
					
					if(shopdata._shop_sell_type == fcE_SHOP_SELL_TYPE.Buff) {
						fcDataInfoPlayerBuff playerbuff = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>(shopdata._shop_param1 , fcE_DATAINFO_TYPE.PlayerBuff);
						sb.Replace("{Buff}" , fcSingleton<fcGameText>.Instance.GetNumberComma(playerbuff._value));
					}
					
					break;
				}
				break;
				
			case fcE_RANDOM_GROUP_TYPE.Item :
				// An item key that does not resolve leaves the line empty, so the reward is not
				// listed.
				fcDataInfoItem item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(itemdata._value_key , fcE_DATAINFO_TYPE.Item);
				if(item != null) {
					sb.Append(item._name);
				}
				
				break;
				
			case fcE_RANDOM_GROUP_TYPE.ArtifactGrade :
				List<fcDataInfoItem> itemlist = new List<fcDataInfoItem>();
				// Artifact rewards use the first item returned for the hero's character type to
				// read the grade and special type.
				bool result = itemdata.GetItemInfoList(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type , ref itemlist);
				
				if(result == true) {
					KeyValuePair<fcE_ITEM_GRADE , fcE_SPECIAL_ITEM_TYPE> key = new KeyValuePair<fcE_ITEM_GRADE , fcE_SPECIAL_ITEM_TYPE>(itemlist[0].p_item_grade , itemlist[0]._special_item_type);
					
					if(artifactlist.Contains(key) == false) {
						
						// Ancient artifacts use their own type text. All other artifacts use the
						// general artifact text.
						if(itemlist[0]._special_item_type == fcE_SPECIAL_ITEM_TYPE.Ancient) {
							sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_TYPE_AncientArtifacts" , true));
						}
						else {
							sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_TYPE_Artifacts" , true));
						}
						sb.Append(" ");
						sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Artifact" , true));
						// The shown grade number is the grade's enum value plus one. For example,
						// a grade whose value is 2 is shown as 3.
						sb.Replace("{value}" , ((int)itemlist[0].p_item_grade + 1).ToString());
						
						artifactlist.Add(key);
					}
				}
				
				break;
			}
			
			if(sb.ToString() == string.Empty) continue;
			
			// For Gold products the amount is the reward count times the product's sell value. For
			// example, a count of 3 and a sell value of 1000 shows 3000 after comma formatting.
			// Other products show "xN" only when the count is above 1.
			if(data._shop_sell_type == fcE_SHOP_SELL_TYPE.Gold) {
				fcGameText.Append(sb.ToString() + " x" + fcSingleton<fcGameText>.Instance.GetNumberComma(itemdata._count * data._shop_sell_value));
				
			}
			else {
				if(itemdata._count > 1)
					fcGameText.Append(sb.ToString() + " x" + fcSingleton<fcGameText>.Instance.GetNumberComma(itemdata._count));
				else
					fcGameText.Append(sb.ToString());
			}
			
			
			// Mileage, Gold and Artifact products add a rate band after each reward line. The same
			// three types get the band legend at the end.
			if(data._shop_sell_type == fcE_SHOP_SELL_TYPE.Mileage ||
			   data._shop_sell_type == fcE_SHOP_SELL_TYPE.Gold ||
			   data._shop_sell_type == fcE_SHOP_SELL_TYPE.Artifact) {
				
				// The reward's percentage share of the total. For example, rates of 10, 30 and 60
				// give the middle reward 30 / 100 * 100 = 30. If every rate is 0 the result is
				// NaN, every comparison in _GetRateString fails, and the very-low text is used.
				float rate = itemdata._rate / (float)total * 100.0f;
				
				fcGameText.Append(" (" + _GetRateString( rate ) +")");
			}
			
			fcGameText.Append("\n");
		}


		if(data._shop_sell_type == fcE_SHOP_SELL_TYPE.Package || data._shop_sell_type == fcE_SHOP_SELL_TYPE.CashPackage) {
			
			// The package time is given in hours and split into days and hours. For example, 50
			// hours gives 2 days and 2 hours. A day count of 1100 or more shows no remaining-time
			// line, and so does a time of zero.
			int day		= data._shop_param1 / 24;
			int hour	= data._shop_param1 % 24;
			if(day < 1100) {
				if(day > 0 || hour > 0) {
					fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Package_Remain" , true) + " ");
					
					// Each time text is appended and has its {Value} filled before the next one is
					// added, so days and hours each get their own number.
					if(day > 0) {
						fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Days" , true));
						fcGameText.Replace("{Value}" , day.ToString());
					}
					if(hour > 0) {
						fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Hours" , true));
						fcGameText.Replace("{Value}" , hour.ToString());
					}
				}
			}
			
		}
		else if(data._shop_sell_type == fcE_SHOP_SELL_TYPE.Mileage) {
			// Mileage products show the mileage marker in place of the buy-type icon, which also
			// skips the icon sprite switch below.
			_go_small_mileage.SetActive(true);
			_samll_buy_type.gameObject.SetActive(false);
		}
		
		
		// The icon sprite is set only while the icon is visible. Buy types not listed keep the
		// previous sprite.
		if(_samll_buy_type.gameObject.activeSelf){
			switch(data._shop_buy_type) {
			case fcE_SHOP_BUY_TYPE.Carat :
				_samll_buy_type.spriteName = "Icon_04";
				break;
				
			case fcE_SHOP_BUY_TYPE.Purchase :
				_samll_buy_type.spriteName = "CashIcon";
				break;
				
			case fcE_SHOP_BUY_TYPE.GamePoint :
				_samll_buy_type.spriteName = "DeathMatchGold";
				break;
			}			
		}

		if(data._shop_sell_type == fcE_SHOP_SELL_TYPE.Mileage || 
		   data._shop_sell_type == fcE_SHOP_SELL_TYPE.Gold ||
		   data._shop_sell_type == fcE_SHOP_SELL_TYPE.Artifact) {
			fcGameText.Append("\n" + _GetRateContentsString());
		}
		
		// The finished buffer becomes the small panel's body, and then the small tween plays.
		_SetLabel(fcGameText.p_temp_text , _go_small_popup);
		
		if(_small_ts != null) {
			_small_ts.Forward();
		}
	}



	//레이트 문자열 가져오기
	/// <summary>
	/// Gets the rate string.
	/// </summary>
	/// <returns>The rate string.</returns>
	/// <param name="rate">Rate.</param>
	private string _GetRateString(float rate) {
		string result = string.Empty;
		
		// Checks the configured thresholds from highest to lowest and returns the first band the
		// rate reaches. For example, with a high threshold of 20 and a very-high threshold of 50,
		// a rate of 30 returns the high text. Below the low threshold it returns the very-low
		// text.
		if(rate >= fcSingleton<fcDataManager>.Instance._other_data._rate_very_high) {
			result = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_VeryHigh" , true);
		}
		else if(rate >= fcSingleton<fcDataManager>.Instance._other_data._rate_high) {
			result = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_High" , true);
		}
		else if(rate >= fcSingleton<fcDataManager>.Instance._other_data._rate_normal) {
			result = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_Normal" , true);
		}
		else if(rate >= fcSingleton<fcDataManager>.Instance._other_data._rate_low) {
			result = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_Low" , true);
		}
		else {
			result = fcSingleton<fcGameText>.Instance.GetText("GT_Rate_VeryLow" , true);
		}
		
		return result;
	}

	/// <summary>
	/// Gets the rate contents string.
	/// </summary>
	/// <returns>The rate contents string.</returns>
	private string _GetRateContentsString() {
		string result = string.Empty;
		
		// Builds a grey legend of the five rate bands from the same thresholds _GetRateString
		// uses. The NGUI colour tag opened here is closed by "[-]" at the end.
		result += "[a4a4a4]";
		
		result += fcSingleton<fcDataManager>.Instance._other_data._rate_very_high + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Exceeding" , true) + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_VeryHigh" , true) + "\n";
		result += fcSingleton<fcDataManager>.Instance._other_data._rate_very_high + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Not_Exceeding" , true) + " ~ " + fcSingleton<fcDataManager>.Instance._other_data._rate_high + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Exceeding" , true) + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_High" , true) + "\n";
		result += fcSingleton<fcDataManager>.Instance._other_data._rate_high + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Not_Exceeding" , true) + " ~ " + fcSingleton<fcDataManager>.Instance._other_data._rate_normal + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Exceeding" , true) + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_Normal" , true) + "\n";
		result += fcSingleton<fcDataManager>.Instance._other_data._rate_normal + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Not_Exceeding" , true) + " ~ " + fcSingleton<fcDataManager>.Instance._other_data._rate_low + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Exceeding" , true) + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_Low" , true) + "\n";
		result += fcSingleton<fcDataManager>.Instance._other_data._rate_low + "%" + fcSingleton<fcGameText>.Instance.GetText("GT_Not_Exceeding" , true) + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Rate_VeryLow" , true);
		result += "[-]";
		
		return result;
	}
	
	
	/// <summary>
	/// Sets the list.
	/// </summary>
	/// <param name="items">Items.</param>
	public void SetList(Dictionary<int , fcDataInfoItem> items) {
		// Item list view: swaps the info window for the list window, titles it, and replaces any
		// previous entries with one entry per item.
		_go_big_popup.SetActive(true);
		
		_go_info_window.SetActive(false);
		_go_angelstone_window.SetActive(true);
		
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_big_popup, "Name_Label", "GT_Artifact_List", true);
		
		_DestroyItem();
		
		// New entries are parented under the scroll view's Grid child, and then placed by hand
		// below.
		GameObject grid = fcGameObject.FindChild(_angelstone_scrollview.gameObject , "Grid");
		foreach(fcDataInfoItem data in items.Values) {
			fcUIM_Shop_List_Item item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Shop_List_Item>(grid.transform , "UIM_Shop_List_Item", true);
			item.SetData(data);

			_items.Add(item);
		}
		
		// Lays entries out in rows of three: x takes the values 0, 145 and 290, then 435 reaches
		// the 300 limit and wraps. The fourth entry therefore lands at (0, -145), and each new row
		// sits 145 lower.
		float height = 0.0f;
		float width = 0.0f;
		foreach(fcUIM_Shop_List_Item item in _items) {
			if(height >= 300.0f) {
				height = 0.0f;
				width -= 145.0f;
			}
			item.gameObject.transform.localPosition = new Vector3(height , width, 0.0f);
			height += 145.0f;
		}


		// The scroll view is anchored at its top after the entries are placed.
		_angelstone_scrollview.SetPivot(UIWidget.Pivot.Top);
		
		
		if(_big_ts != null) {
			_big_ts.Forward();
		}
	}


	/// <summary>
	/// Sets the list.
	/// </summary>
	/// <param name="skills">Skills.</param>
	public void SetList(Dictionary<int , fcDataInfoSkill> skills) {
		// Skill list view: works the same as the item overload, but takes skill data and uses the
		// angel stone list title.
		_go_big_popup.SetActive(true);
		
		_go_info_window.SetActive(false);
		_go_angelstone_window.SetActive(true);
		
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_big_popup, "Name_Label", "GT_AngelStone_List", true);
		
		_DestroyItem();
		
		GameObject grid = fcGameObject.FindChild(_angelstone_scrollview.gameObject , "Grid");
		foreach(fcDataInfoSkill data in skills.Values) {
			fcUIM_Shop_List_Item item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Shop_List_Item>(grid.transform , "UIM_Shop_List_Item", true);
			item.SetData(data);

			_items.Add(item);
		}

		float height = 0.0f;
		float width = 0.0f;
		foreach(fcUIM_Shop_List_Item item in _items) {
			if(height >= 300.0f) {
				height = 0.0f;
				width -= 145.0f;
			}
			item.gameObject.transform.localPosition = new Vector3(height , width, 0.0f);
			height += 145.0f;
		}

		_angelstone_scrollview.SetPivot(UIWidget.Pivot.Top);
		
		if(_big_ts != null) {
			_big_ts.Forward();
		}
	}


	/// <summary>
	/// Sets the list info.
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetListInfo(fcUIM_Shop_List_Item data) {
		// Unchecks the previous selection before checking the new one, so at most one entry is
		// marked. The argument must not be null.
		if(_select_list_item != null) {
			_select_list_item.p_check.SetActive(false);
		}
		
		_select_list_item = data;
		data.p_check.SetActive(true);
		
		// The selected entry's contents replace the big panel's body text.
		_SetLabel(data.p_contents , _go_big_popup);
	}
	
	
	/// <summary>
	/// Sets the label.
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="root">Root.</param>
	private void _SetLabel(string text , GameObject root) {
		
		// These fields are shared by both panels, so they are cleared and found again under the
		// given root on every call.
		_popup_label_bg = null;
		_popup_option_label = null;
		_popup_scrollview = null;
		
		fcGameObject.FindComponent<UISprite>(root, "Label_Bg", ref _popup_label_bg);
		fcGameObject.FindComponent<UILabel>(root, "Option_Label", ref _popup_option_label);
		
		fcGameObject.FindComponent<fcUIScrollView>(root , "ScrollView" , ref _popup_scrollview);
		
		_popup_option_label.text = text;
		// The background height is copied from the label after the text is set, so the background
		// matches the new text height.
		_popup_label_bg.height = _popup_option_label.height;

		// Scrolling is anchored at the top after the text changes.
		_popup_scrollview.SetPivot(UIWidget.Pivot.Top);
	}

	
	private void SetItemPopupUI(fcE_SHOP_BUY_TYPE buy_type , int buy_value) {
		// Gold and Carat show the plain price icon (Icon_05 for Gold, Icon_04 for Carat) and hide
		// the "Wolrdboss_Buy_Type" object. Every other buy type shows that object instead. The
		// value label is set in all cases.
		if(buy_type == fcE_SHOP_BUY_TYPE.Gold || buy_type == fcE_SHOP_BUY_TYPE.Carat) {
			_big_buy_type.gameObject.SetActive(true);
			fcGameObject.FindChild(_go_big_popup, "Wolrdboss_Buy_Type").SetActive(false);
			if(buy_type == fcE_SHOP_BUY_TYPE.Gold) {
				_big_buy_type.spriteName = "Icon_05";
			}
			else if(buy_type == fcE_SHOP_BUY_TYPE.Carat) {
				_big_buy_type.spriteName = "Icon_04";
			}
		}
		else {
			_big_buy_type.gameObject.SetActive(false);
			fcGameObject.FindChild(_go_big_popup, "Wolrdboss_Buy_Type").SetActive(true);
		}

		string text = fcSingleton<fcGameText>.Instance.GetNumberComma(buy_value);
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_big_popup, "Buy_Value_Label", text );
	}
	
	/// <summary>
	/// Close this instance.
	/// </summary>
	public void Close() {
		// Each panel is closed on its own, judged by whether its tween object is active. The big
		// panel's cleanup runs inside the callback given to Reverse.
		if(_big_ts.gameObject.activeSelf) {
			_big_ts.Reverse(() => {
				// Clears list entries and the checked selection before hiding, so the next SetList
				// or SetListInfo starts with nothing selected.
				_DestroyItem();

				if(_select_list_item != null) {
					_select_list_item.p_check.SetActive(false);
				}
				_select_list_item = null;

				_go_big_popup.SetActive(false);
			});
		}
		
		if(_small_ts.gameObject.activeSelf) {
			// The small panel needs no cleanup beyond being hidden.
			_small_ts.Reverse(() => {
				_go_small_popup.SetActive(false);
			});
		}
	}

	private void _DestroyItem() {
		// Destroys each entry's GameObject, then empties the list so no references to destroyed
		// objects remain.
		foreach(fcUIM_Shop_List_Item item in _items) {
			Destroy(item.gameObject);
		}
		_items.Clear();
	}
}
