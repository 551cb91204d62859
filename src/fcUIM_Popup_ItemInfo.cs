/*
 * Drives an item detail popup: it finds its child widgets once in Awake, then a caller sets a mode
 * (SetPopupMode, ShowOtherPopup) and an item (ShowPopup or ShowSyncPopup). ShowPopup fills the
 * text and stat widgets through SetupItemInfo. It then sets buttons in a fixed order:
 * UpdateButton, UpdateActionButton, then UpdateSmithingButton, which reads the action button state
 * the previous call left. A second instance of the class can serve as a compare popup; it is shown
 * in sync mode with its action buttons hidden and closed together with its owner. Clicks arrive by
 * GameObject name in Event_Click, which branches on item kind and mode to send item requests, open
 * smithing views, ask for confirmation or step to neighbouring slots.
 */
using UnityEngine;
using System.Text;

public class fcUIM_Popup_ItemInfo : MonoBehaviour {

	/// <summary>
	/// Inven, Equip, Equip_Artifact and Equip_Avatar are the browsing modes, which get equip, use
	/// and smithing menu buttons plus prev/next navigation. Every Smithing_ value is a picking
	/// mode, in which the action button puts the item into, or takes it out of, the open smithing
	/// screen's slot.
	/// </summary>
	public enum eItemPopupMode
	{
		Inven = 0,
		Equip,
		Equip_Artifact,
		Equip_Avatar,
		Smithing_Reinforce,
		Smithing_Dismantle,
		Smithing_ReOption,
		Smithing_ReAbnormal,
		Smithing_Combination,
		Smithing_Alchemy,
		Smithing_Artifact_Reinforce,
		Smithing_Artifact_RankUp,
		Smithing_Artifact_Combination,
		Smithing_Artifact_Trans,
		Smithing_Artifact_Dismantle,
		Smithing_Avatar_RankUp,
		Smithing_Avatar_Reinforce_Option,
		Smithing_Avatar_Transfer_Option,
	}	

	/// <summary>
	/// Set by SetPopupMode or ShowOtherPopup and read by every button update and click branch;
	/// ShowPopup does not change it, so it must be set before an item is shown.
	/// </summary>
	private eItemPopupMode						_popup_mode;
	private fcItemInfo							_item;	// 원천 아이템.

	/// <summary>
	/// True only after ShowSyncPopup; ShowPopup resets it to false on every call, so a sync popup
	/// keeps the flag only because ShowSyncPopup sets it after its ShowPopup call.
	/// </summary>
	private bool								_is_sync_popup = false;
	public bool									p_is_sync_popup { get { return _is_sync_popup; } }
	/// <summary>
	/// Both accessors return 0 while no item is shown, which is also the state after ClosePopup and
	/// SetPopupMode.
	/// </summary>
	public ulong								p_item_uid { get { return (_item != null)? _item.p_uid: 0; } }
	public int									p_item_key { get { return (_item != null)? _item.p_key: 0; } }

	// 비교팝업.
	private fcUIM_Popup_ItemInfo				_popup_compare;
	/// <summary>
	/// The item the shown one is measured against; SetupItemInfo turns the difference into coloured
	/// delta text, and ShowPopup hands it to the compare popup.
	/// </summary>
	private fcItemInfo							_item_compare;	// 비교 아이템.
	


	// UI Object.
	private StringBuilder						_sb_string = new StringBuilder();
	/// <summary>
	/// Lives under the DetailView object and gets the item data only while the detail panel is
	/// open; ShowDetailView clears it otherwise.
	/// </summary>
	private fcUIR_RenderView					_render_view;
	/// <summary>
	/// Its level colours the required-level text and feeds option text, and it is dereferenced
	/// while building equipment and artifact text, so the mode setter must supply it before such
	/// items are shown.
	/// </summary>
	private fcCharacter							_player_hero;
	
	private GameObject							_btn_close;
	
	// 판매 버튼.
	private GameObject							_btn_sell;
	private GameObject							_btn_sell_single;
	private GameObject							_btn_sell_multi;

	// 유물 상세정보.
	private GameObject							_go_detail_view;
	private GameObject							_btn_show_detail_view;
	private GameObject							_btn_close_detail_view;
	private UILabel								_labal_artifact_name;
	private UILabel								_labal_artifact_info;
	private UIScrollView						_scroll_detailinfo;

	// 액션 버튼.
	private GameObject							_btn_action;
	private GameObject							_btn_action_long;

	// 장금, 잠금 버튼.
	private GameObject							_btn_lock;
	private UISprite							_sprite_lock;

	// 제련 버튼.
	private UIPlayTween							_play_tween_sell;

	private UIPlayTween							_play_tween_smithing;
	private UIPlayTween							_play_tween_smithing_artifact;
	private UIPlayTween							_play_tween_smithing_avatar;

	private GameObject							_btn_smithing;
	private GameObject							_btn_smithing_reoption;
	private GameObject							_btn_smithing_reabnormal;
	private GameObject							_btn_smithing_dismantle;
	private GameObject							_btn_smithing_reinforce;
	private GameObject							_btn_smithing_combination;

	private GameObject							_btn_artifact;
	private GameObject							_btn_smithing_reinforce_artifact;
	private GameObject							_btn_smithing_combination_artifact;
	private GameObject							_btn_smithing_rankup_artifact;
	private GameObject							_btn_smithing_trans_artifact;
	private GameObject							_btn_smithing_dismantle_artifact;

	private GameObject							_btn_avatar;
	private GameObject							_btn_smithing_reinforce_option_avatar;
	private GameObject							_btn_smithing_rankup_avatar;
	private GameObject							_btn_smithing_transfer_option_avatar;

	// 이전, 다음 버튼.
	private GameObject							_btn_next;
	private GameObject							_btn_prev;

	// 변경 텍스트.
	private UILabel								_label_action;
	private UILabel								_label_action_long;

	// 아이템 정보.	
	private UILabel								_label_name;
	private UILabel								_label_type;
	private UILabel								_label_value;			// 어빌리티 수치.
	private UILabel								_label_reinforce_value;	// 어빌리티 강화수치.
	private UILabel								_label_value_type;
	private UISprite							_sprite_ability_type;

	private UITable								_table_equip_value;		// 장비 전투력 수치.
	private UILabel								_label_equip_value;		// 장비 투력 수치.
	private UISprite							_sprite_equip_value;	// 장비 투력 스프라이트.
	private UISprite							_sprite_artifact_value;	// 유물 투력 스프라이트.
	private UISprite							_sprite_avatar_value;	// 아바타 투력 스프라이트.
	private UILabel								_label_reinforce_rate;	// 강화 성공율.
	
	// 아이템 슬롯.
	private GameObject							_go_item_slot;
	private fcUIM_ItemSlot						_item_slot;

	// 옵션 정보.
	private UIScrollView						_scroll_optioninfo;
	private UILabel								_label_optioninfo;

	// 하단 정보.
	private UILabel								_label_price;
	private UILabel								_label_request_level;

	// 유물 경험치.
	private UISlider							_slider_artifact_exp;

	// 장착 표시.
	private UILabel								_label_equip;


	/// <summary>
	/// Set when a mission-entry item is used and read later by _EnterMission after the skill
	/// selection closes; while it is null that callback does nothing.
	/// </summary>
	private fcDataInfoMission					_find_enter_mission = null;		// 진입하려는 던전 데이터.
	

	/// <summary>
	/// Binds every field to the child with the given name under this popup, so these names must
	/// match the prefab's hierarchy. fcUIEventButton.EventClick registers the object for clicks and
	/// returns it, and Event_Click later compares clicked names against these objects' names.
	/// </summary>
	void Awake()
	{	
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Name", ref _label_name);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Type", ref _label_type);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Value", ref _label_value);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_ReinfoceValue", ref _label_reinforce_value);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_ValueType", ref _label_value_type);

		_go_item_slot = fcGameObject.FindChild(gameObject, "Icon");
		// The item icon is a separate UI instance created under the Icon object; SetupItemInfo
		// hands it the item to draw.
		_item_slot = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(_go_item_slot.transform, "UIM_ItemSlot");

		fcGameObject.FindComponent<UIScrollView>(gameObject, "ScrollView_OptionInfo", ref _scroll_optioninfo);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_OptionInfo", ref _label_optioninfo);
		// Registering the option label for clicks routes its name to Event_Click, where it opens
		// the option tooltip; the returned object is overwritten by the lock button below, so only
		// the registration matters here.
		_btn_lock = fcUIEventButton.EventClick(gameObject, "Label_OptionInfo", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Price", ref _label_price);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_ReqLV", ref _label_request_level);

		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Equip", ref _label_equip);
		fcGameObject.FindComponent<UISlider>(gameObject, "ProgressBar_Exp", ref _slider_artifact_exp);
		_slider_artifact_exp._use_label_f1 = true;

		_btn_lock =  fcUIEventButton.EventClick(gameObject, "Btn_Lock", fcE_SOUND_TYPE.Button);
		// The lock button's own sprite is switched between the Lock and UnLock sprite names in
		// SetupItemInfo.
		_sprite_lock = _btn_lock.GetComponent<UISprite>();
		_btn_close = fcUIEventButton.EventClick(gameObject, "Btn_Close", fcE_SOUND_TYPE.Button);
		
		_go_detail_view = fcGameObject.FindChild(gameObject, "DetailView");
		_btn_show_detail_view = fcUIEventButton.EventClick(gameObject, "Btn_Show_DetailView", fcE_SOUND_TYPE.Button);
		_btn_close_detail_view = fcUIEventButton.EventClick(gameObject, "Btn_Close_DetailView", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_DetailName", ref _labal_artifact_name);
		fcGameObject.FindComponent<UIScrollView>(gameObject, "ScrollView_DetailInfo", ref _scroll_detailinfo);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_DetailInfo", ref _labal_artifact_info);
		// The render view is fetched before DetailView is hidden on the next line; the show button
		// also starts hidden and UpdateButton reveals it for artifacts only.
		_render_view = _go_detail_view.GetComponentInChildren<fcUIR_RenderView>();
		_go_detail_view.SetActive(false);
		_btn_show_detail_view.SetActive(false);
		
		_btn_sell = fcUIEventButton.EventClick(gameObject, "Btn_Sell", fcE_SOUND_TYPE.Button);
		_btn_sell_single = fcUIEventButton.EventClick(gameObject, "Btn_Sell_Single", fcE_SOUND_TYPE.Button);
		_btn_sell_multi = fcUIEventButton.EventClick(gameObject, "Btn_Sell_Multi", fcE_SOUND_TYPE.Button);

		_btn_action = fcUIEventButton.EventClick(gameObject, "Btn_Action", fcE_SOUND_TYPE.Button);
		_btn_action_long = fcUIEventButton.EventClick(gameObject, "Btn_Action_Long", fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<UILabel>(_btn_action, "Label", ref _label_action);  
		fcGameObject.FindComponent<UILabel>(_btn_action_long, "Label", ref _label_action_long);

		// These four tween players expand the smithing, sell, artifact and avatar submenus;
		// OnEnable and the group button clicks collapse them through CloseTween.
		fcGameObject.FindComponent<UIPlayTween>(gameObject, "Btn_Smithing", ref _play_tween_smithing);
		fcGameObject.FindComponent<UIPlayTween>(gameObject, "Btn_Sell", ref _play_tween_sell);
		fcGameObject.FindComponent<UIPlayTween>(gameObject, "Btn_Artifact", ref _play_tween_smithing_artifact);
		fcGameObject.FindComponent<UIPlayTween>(gameObject, "Btn_Avatar", ref _play_tween_smithing_avatar);

		_btn_smithing = fcUIEventButton.EventClick(gameObject, "Btn_Smithing", fcE_SOUND_TYPE.Button);
		_btn_smithing_reinforce = fcUIEventButton.EventClick(gameObject, "Btn_Reinforce", fcE_SOUND_TYPE.Button);
		_btn_smithing_dismantle = fcUIEventButton.EventClick(gameObject, "Btn_Dismantle", fcE_SOUND_TYPE.Button);
		_btn_smithing_reoption = fcUIEventButton.EventClick(gameObject, "Btn_Reoption", fcE_SOUND_TYPE.Button);
		_btn_smithing_reabnormal = fcUIEventButton.EventClick(gameObject, "Btn_ReAbnormal", fcE_SOUND_TYPE.Button);
		_btn_smithing_combination = fcUIEventButton.EventClick(gameObject, "Btn_Combination", fcE_SOUND_TYPE.Button);

		_btn_artifact = fcUIEventButton.EventClick(gameObject, "Btn_Artifact", fcE_SOUND_TYPE.Button);
		_btn_smithing_reinforce_artifact = fcUIEventButton.EventClick(gameObject, "Btn_Reinforce_Artifact", fcE_SOUND_TYPE.Button);
		_btn_smithing_combination_artifact = fcUIEventButton.EventClick(gameObject, "Btn_Combination_Artifact", fcE_SOUND_TYPE.Button);	
		_btn_smithing_rankup_artifact = fcUIEventButton.EventClick(gameObject, "Btn_Rankup_Artifact", fcE_SOUND_TYPE.Button);	
		_btn_smithing_dismantle_artifact = fcUIEventButton.EventClick(gameObject, "Btn_Dismantle_Artifact", fcE_SOUND_TYPE.Button);

		_btn_avatar = fcUIEventButton.EventClick(gameObject, "Btn_Avatar", fcE_SOUND_TYPE.Button);
		_btn_smithing_reinforce_option_avatar = fcUIEventButton.EventClick(gameObject, "Btn_Reinforce_Option_Avatar", fcE_SOUND_TYPE.Button);	
		_btn_smithing_rankup_avatar = fcUIEventButton.EventClick(gameObject, "Btn_Rankup_Avatar", fcE_SOUND_TYPE.Button);	
		_btn_smithing_transfer_option_avatar = fcUIEventButton.EventClick(gameObject, "Btn_Transfer_Option_Avatar", fcE_SOUND_TYPE.Button);

		_btn_smithing_trans_artifact = fcUIEventButton.EventClick(gameObject, "Btn_Trans_Artifact", fcE_SOUND_TYPE.Button);	

		// With artifact transcendence content off, its button is hidden for the popup's lifetime
		// and the artifact submenu background is set to height 310. UpdateSmithingButton may still
		// colour that button as enabled, but nothing here reactivates it.
		if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ArtifactTranscendence) == false)
		{
			_btn_smithing_trans_artifact.SetActive(false);

			UISprite background = null;
			fcGameObject.FindComponent<UISprite>(gameObject, "Background_Artifact", ref background);
			background.height = 310;
		}

		_btn_next = fcUIEventButton.EventClick(gameObject, "Btn_Next", fcE_SOUND_TYPE.Button);
		_btn_prev = fcUIEventButton.EventClick(gameObject, "Btn_Prev", fcE_SOUND_TYPE.Button);


		fcGameObject.FindComponent<UISprite>(gameObject, "Sprite_AbilityType", ref _sprite_ability_type);

		fcGameObject.FindComponent<UITable>(gameObject, "Table_EquipValue", ref _table_equip_value);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_EquipValue", ref _label_equip_value);
		fcGameObject.FindComponent<UISprite>(gameObject, "Sprite_EquipValue", ref _sprite_equip_value);
		fcGameObject.FindComponent<UISprite>(gameObject, "Sprite_ArtifactValue", ref _sprite_artifact_value);
		fcGameObject.FindComponent<UISprite>(gameObject, "Sprite_AvatarValue", ref _sprite_avatar_value);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_ReinforceRate", ref _label_reinforce_rate);

		// Captions are filled last because ResetUILabel reads the names of the buttons found
		// above.
		ResetUILabel();
	}

	/// <summary>
	/// Each time the popup becomes active all four submenus start collapsed, whatever was open when
	/// it was last hidden.
	/// </summary>
	void OnEnable()
	{
		CloseTween(_play_tween_smithing_artifact);
		CloseTween(_play_tween_smithing);
		CloseTween(_play_tween_sell);
		CloseTween(_play_tween_smithing_avatar);
	}

	/// <summary>
	/// Collapses a submenu without animation: the target is deactivated and each tweener on it is
	/// rewound to its start, so the next expand plays from the beginning instead of resuming
	/// midway.
	/// </summary>
	void CloseTween( UIPlayTween tween_player)
	{
		tween_player.tweenTarget.SetActive(false);
		
		UITweener[] tweener = tween_player.tweenTarget.GetComponents<UITweener>();
		foreach(UITweener tween in tweener)
			tween.ResetToBeginning();

		
	}

	/// <summary>
	/// Writes localized captions onto the sell, smithing, artifact and avatar buttons, found by
	/// button name. It needs only the buttons bound in Awake and is public, so it can be called
	/// again to refresh the captions.
	/// </summary>
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_sell.name, "GT_ITEM_SELL");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_sell_single.name, "GT_ITEM_SINGLE_SELL");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_sell_multi.name, "GT_ITEM_MULTI_SELL");

		if(_label_equip != null)	_label_equip.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_MAKER_EQUIP");

		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing.name, "GT_ITEM_BASEVIEW_SMITHING");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_reoption.name, "GT_ITEM_SMITHING_REOPTION");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_reabnormal.name, "GT_ITEM_SMITHING_REABNORMAL");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_dismantle.name, "GT_ITEM_SMITHING_DISMANTLE");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_reinforce.name, "GT_ITEM_SMITHING_REINFORCE");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_combination.name, "GT_ITEM_COMBINATION_TITLE");

		// The smithing, artifact and avatar group buttons share one caption key; only their
		// submenu entries differ.
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_artifact.name, "GT_ITEM_BASEVIEW_SMITHING");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_reinforce_artifact.name, "GT_ITEM_REINFORCE_ARTIFACT_TITLE");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_combination_artifact.name, "GT_ITEM_COMBINATION_ARTIFACT_TITLE");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_rankup_artifact.name, "GT_ITEM_RANKUP_ARTIFACT_TITLE");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_trans_artifact.name, "GT_ITEM_TRANS_ARTIFACT_TITLE");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_dismantle_artifact.name, "GT_Artifact_Smithing_Dismantle");

		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_avatar.name, "GT_ITEM_BASEVIEW_SMITHING");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_reinforce_option_avatar.name, "GT_Avatar_Option_Reinforce");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_rankup_avatar.name, "GT_Avatar_Combination_Rankup");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_smithing_transfer_option_avatar.name, "GT_Avatar_Option_Transfer");
	}


	/// <summary>
	/// Stores the hero and mode for the next ShowPopup and forgets the current item, so p_item_uid
	/// and p_item_key read 0 until an item is shown.
	/// </summary>
	public void SetPopupMode(fcCharacter hero, eItemPopupMode mode)
	{
		_player_hero = hero;
		_popup_mode = mode;
		_item = null;
	}
	/// <summary>
	/// Shows a read-only copy. ShowPopup runs with is_sync_popup true, so this instance is not
	/// registered with the UI manager, and ShowPopup's own button updates run first. The lines
	/// below then hide every action, sell, lock, group and navigation button; the close button
	/// appears only when show_close is true.
	/// </summary>
	public void ShowSyncPopup(fcItemInfo item, fcItemInfo compare_item = null, bool show_close=false)
	{
		ShowPopup(item, compare_item, null, true);
		// Set after ShowPopup because ShowPopup clears the flag; ReflashIteminfo reads it to skip
		// button refreshes that would undo the hiding below.
		_is_sync_popup = true;
		_btn_close.SetActive(show_close);
        _btn_lock.SetActive(false);
		_btn_sell.SetActive(false);
		_btn_action.SetActive(false);
		_btn_action_long.SetActive(false);
		_btn_smithing.SetActive(false);
		_btn_artifact.SetActive(false);
		_btn_avatar.SetActive(false);

		_btn_prev.SetActive(false);
		_btn_next.SetActive(false);
	}
	/// <summary>
	/// Shows another player's item: mode and hero are stored and the popup is not registered with
	/// the UI manager. Lock, sell, action and group buttons are hidden, while close and prev/next
	/// stay as ShowPopup left them, so browsing that player's slots still works.
	/// </summary>
	public void ShowOtherPopup(fcCharacter hero, fcItemInfo item, eItemPopupMode mode)
	{
		_popup_mode = mode;
		_player_hero = hero;

		ShowPopup(item, null, null, true);
        _btn_lock.SetActive(false);
		_btn_sell.SetActive(false);
		_btn_action.SetActive(false);
		_btn_action_long.SetActive(false);
		_btn_smithing.SetActive(false);
		_btn_artifact.SetActive(false);
		_btn_avatar.SetActive(false);
	}

	/// <summary>
	/// Main entry point. Unless called in sync mode, it registers this instance and its compare
	/// popup with the UI manager. A null item hides the popup. Otherwise it resets the detail view
	/// and navigation, swaps in the new compare popup, activates the object and rebuilds text and
	/// buttons. The compare popup gets the compare item last, after this popup is fully set up.
	/// </summary>
	public void ShowPopup(fcItemInfo item, fcItemInfo compare_item=null, fcUIM_Popup_ItemInfo compare_popup=null, bool is_sync_popup=false)
	{
		_item = item;
		_is_sync_popup = false;	

		if(is_sync_popup == false)
		{
			fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view = this;
			fcSingleton<fcUIManager>.Instance.p_sync_popup_iteminfo_view = compare_popup;
		}

		// A null item hides the popup and returns before anything below runs; the compare popup
		// and compare item from the previous call stay assigned in that case.
		if(_item == null)
		{
			gameObject.SetActive(false);
			return;
		}

		_btn_close.SetActive(true);
		_btn_sell.SetActive(true);

		// Every new item starts with the artifact detail panel closed and its rendered model
		// cleared.
		ShowDetailView(false);
		UpdatePrevNextBtn();

		// The previous compare popup is closed before being replaced, even when the same instance
		// is passed again; it is reopened at the end of this method when a compare item is given.
		if(_popup_compare != null)	_popup_compare.ClosePopup();
		_popup_compare = compare_popup;
		_item_compare = compare_item;
		
		// If the popup was inactive, activation runs OnEnable here, collapsing the submenus before
		// the widgets are filled.
		gameObject.SetActive(true);

		// The order below matters: UpdateSmithingButton reads the active state that
		// UpdateActionButton has just given the two action buttons.
		SetupItemInfo(_item_compare);
		UpdateButton();
		UpdateActionButton();
		UpdateSmithingButton();

		// Needs both a compare popup and a compare item; the compare popup itself receives no
		// compare item, so its text shows no deltas.
		if(_popup_compare != null && _item_compare != null) compare_popup.ShowSyncPopup(_item_compare, null);
	}

	/// <summary>
	/// Shows the prev/next arrows only where the current list has a neighbour. Branches are tried
	/// in order and the first view that exists and matches the mode wins, so the player's own
	/// equip, artifact and avatar views take precedence over the other-player views for the same
	/// mode.
	/// </summary>
	void UpdatePrevNextBtn(bool show=true)
	{
		_btn_prev.SetActive(false);
		_btn_next.SetActive(false);

		if(show == false)	return;

		// Inventory works by index. For an item at index 0 of 5 visible items, prev is hidden and
		// next shown. At index 4, next is hidden because 4 < 5-1 fails. An item not found (-1)
		// leaves both hidden.
		if(fcSingleton<fcUIManager>.Instance.p_inven_view != null &&
		   (_popup_mode == eItemPopupMode.Inven))
		{	
			int curr_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemSlotIndex(_item); 
			if(curr_index != -1)
			{
				_btn_prev.SetActive((curr_index > 0));
				_btn_next.SetActive((curr_index < fcSingleton<fcUIManager>.Instance.p_inven_view.GetViewItemCount()-1));
			}
		}
		else if(fcSingleton<fcUIManager>.Instance.p_equip_view != null &&
			    (_popup_mode == eItemPopupMode.Equip))
		{
			// For slot lists an arrow depends only on a neighbouring slot existing; a neighbouring
			// empty slot still shows the arrow, and the click handler then ignores it because the
			// slot holds no item.
			_btn_prev.SetActive((fcSingleton<fcUIManager>.Instance.p_equip_view.GetPrevItemSlot(_item) != null));
			_btn_next.SetActive((fcSingleton<fcUIManager>.Instance.p_equip_view.GetNextItemSlot(_item) != null));
		}
		else if(fcSingleton<fcUIManager>.Instance.p_artifact_view != null &&
			    (_popup_mode == eItemPopupMode.Equip_Artifact))
		{
			_btn_prev.SetActive((fcSingleton<fcUIManager>.Instance.p_artifact_view.GetPrevItemSlot(_item) != null));
			_btn_next.SetActive((fcSingleton<fcUIManager>.Instance.p_artifact_view.GetNextItemSlot(_item) != null));
		}
		else if(fcSingleton<fcUIManager>.Instance.p_avatar_view != null &&
			    (_popup_mode == eItemPopupMode.Equip_Avatar))
		{
			_btn_prev.SetActive((fcSingleton<fcUIManager>.Instance.p_avatar_view.GetPrevItemSlot(_item) != null));
			_btn_next.SetActive((fcSingleton<fcUIManager>.Instance.p_avatar_view.GetNextItemSlot(_item) != null));
		}
		else if(fcSingleton<fcUIManager>.Instance.p_other_player_equip_view != null &&
			    (_popup_mode == eItemPopupMode.Equip))
		{
			_btn_prev.SetActive((fcSingleton<fcUIManager>.Instance.p_other_player_equip_view.GetPrevItemSlot(_item) != null));
			_btn_next.SetActive((fcSingleton<fcUIManager>.Instance.p_other_player_equip_view.GetNextItemSlot(_item) != null));
		}
		else if(fcSingleton<fcUIManager>.Instance.p_other_player_artifact_view != null &&
			    (_popup_mode == eItemPopupMode.Equip_Artifact))
		{
			_btn_prev.SetActive((fcSingleton<fcUIManager>.Instance.p_other_player_artifact_view.GetPrevItemSlot(_item) != null));
			_btn_next.SetActive((fcSingleton<fcUIManager>.Instance.p_other_player_artifact_view.GetNextItemSlot(_item) != null));
		}
		else if(fcSingleton<fcUIManager>.Instance.p_other_player_avatar_view != null &&
			    (_popup_mode == eItemPopupMode.Equip_Avatar))
		{
			_btn_prev.SetActive((fcSingleton<fcUIManager>.Instance.p_other_player_avatar_view.GetPrevItemSlot(_item) != null));
			_btn_next.SetActive((fcSingleton<fcUIManager>.Instance.p_other_player_avatar_view.GetNextItemSlot(_item) != null));
		}
	}

	/// <summary>
	/// Opens or closes the artifact detail panel. The render view gets the item data only when
	/// opening with an item and is cleared otherwise. The prev/next arrows are hidden while the
	/// panel is open and recomputed when it closes.
	/// </summary>
	void ShowDetailView(bool show)
	{	
		_go_detail_view.SetActive(show);
		if(show && _item != null)	_render_view.SetRenderObject(_item.p_data);
		else _render_view.SetRenderObject(null);

		UpdatePrevNextBtn(!show);
	}
	/// <summary>
	/// Decides which group button (smithing, artifact, avatar) is shown, which of its entries look
	/// enabled, and whether the short or long action button is used. It must run after
	/// UpdateActionButton: it first swaps a visible short action button for the long one, and a
	/// branch below swaps it back when a group button shares the row.
	/// </summary>
	void UpdateSmithingButton()
	{
		_btn_smithing.SetActive(false);
		_btn_artifact.SetActive(false);
		_btn_avatar.SetActive(false);

		if(_btn_action.activeSelf == true || _btn_action_long.activeSelf == true)
		{
			_btn_action.SetActive(false);
			_btn_action_long.SetActive(true);
		}
	
		// In smithing modes no group button is shown and the action button stays long.
		if(_popup_mode != eItemPopupMode.Equip &&
		   _popup_mode != eItemPopupMode.Inven &&
			_popup_mode != eItemPopupMode.Equip_Artifact &&
			_popup_mode != eItemPopupMode.Equip_Avatar)	return;

		// _item must be set here; ShowPopup reaches this call only after its null check. For
		// artifacts the short action button is restored even when no artifact entry qualifies, and
		// _btn_artifact appears once any entry does.
		if(_item.IsArtifactItem())
		{
			// Reinforce is offered while the reinforce level is below the artifact maximum;
			// combination and rank up share the same rank-up check.
			SetArtifactButton(_item.IsArtifactItem() && _item.p_reinforce_level < _item.GetArtifact_MaxReinforceLevel(), _btn_smithing_reinforce_artifact);
			SetArtifactButton(_item.IsCanArtifactRankUp(), _btn_smithing_combination_artifact);
			SetArtifactButton(_item.IsCanArtifactRankUp(), _btn_smithing_rankup_artifact);
			SetArtifactButton(_item.IsCanArtifactTrans(), _btn_smithing_trans_artifact);
			SetArtifactButton(_item.IsCanArtifactDismantle(), _btn_smithing_dismantle_artifact);

			if(_btn_action.activeSelf == true || _btn_action_long.activeSelf == true)
			{
				_btn_action.SetActive(true);
				_btn_action_long.SetActive(false);
			}
		}
		else if(_item.IsAvatarItem())
		{
			// Avatar entries appear only while avatar content is on. The short action button then
			// stays visible only when the avatar's character type equals the player hero's;
			// otherwise both action buttons are hidden.
			if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.Avatar))
			{
				SetAvatarButton(_item.IsCanAvatarReinforceOption(), _btn_smithing_reinforce_option_avatar);
				SetAvatarButton(_item.IsCanAvatarRankUp(), _btn_smithing_rankup_avatar);
				SetAvatarButton(_item.IsCanAvatarTransferOption(), _btn_smithing_transfer_option_avatar);

				if(_btn_action.activeSelf == true || _btn_action_long.activeSelf == true)
				{
					_btn_action.SetActive((_item.p_data.p_character_type == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type));
					_btn_action_long.SetActive(false);
				}
			}
			else
			{
				// With avatar content off, an avatar item gets neither an action button nor the
				// avatar group.
				if(_btn_action.activeSelf == true || _btn_action_long.activeSelf == true)
				{
					_btn_action.SetActive(false);
					_btn_action_long.SetActive(false);
				}
			}
		}
		else
		{
			// Each SetSmithingButton call greys or lights its entry and shows the smithing group
			// once any entry qualifies, so the group stays hidden when all five checks fail.
			SetSmithingButton(_item.IsCanReinforce(), _btn_smithing_reinforce);
			SetSmithingButton(_item.IsCanDismantle(), _btn_smithing_dismantle);
			SetSmithingButton(_item.IsCanReoption(), _btn_smithing_reoption);
			SetSmithingButton(_item.IsCanReAbnormal(), _btn_smithing_reabnormal);
			SetSmithingButton(_item.IsCanCombinationItem(true), _btn_smithing_combination);

			// The action button shrinks back only when the smithing group is visible; equipment
			// with no available smithing entry keeps the long action button.
			if( _btn_smithing.activeSelf == true)
			{
				if(_btn_action.activeSelf == true || _btn_action_long.activeSelf == true)
				{
					_btn_action.SetActive(true);
					_btn_action_long.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Sets the sell, lock and detail buttons. Sell is activated by ShowPopup and only coloured
	/// here. An unsellable item greys it out and leaves the multi-sell entry in whatever state it
	/// had before.
	/// </summary>
	void UpdateButton()
	{
		if(_item.IsCanSell() == false)
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_sell, false);
		}
		else
		{		
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_sell, true);
			// Multi sell is lit for sellable, non-important sell items, equipment or artifacts,
			// the kinds that Event_Click's multi-sell branch handles.
			if(_item.IsImportantItem() == false && (_item.IsSellItem() || _item.IsEquipItem() || _item.IsArtifactItem()))
				fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_sell_multi, true);
			else fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_sell_multi, false);
		}		

		// The lock toggle is shown for artifacts and avatars, and for equipment unless that item
		// is currently placed in the open smithing screen; other kinds get no lock.
		if(_item.IsArtifactItem() || _item.IsAvatarItem() || (_item.IsEquipItem() && (fcSingleton<fcUIManager>.Instance.p_smithing_ui == null ||
                                         !fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid)))) // 장금.
        {
            _btn_lock.SetActive(true);
        }
        else	// 잠금.
        {
            _btn_lock.SetActive(false);
        }

		if(_item.IsArtifactItem())	_btn_show_detail_view.SetActive(true);
		else _btn_show_detail_view.SetActive(false);
	}
	/// <summary>
	/// Shared pattern of the three setters: the entry is coloured enabled or disabled, and the
	/// group button is only ever switched on, never off, which is why UpdateSmithingButton hides
	/// all groups before calling them.
	/// </summary>
	void SetSmithingButton(bool active, GameObject go)
	{
		if(active)
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(go, true);
			_btn_smithing.SetActive(true);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(go, false);
		}
	}
	/// <summary>
	/// Same pattern as SetSmithingButton, for the artifact group.
	/// </summary>
	void SetArtifactButton(bool active, GameObject go)
	{
		if(active)
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(go, true);
			_btn_artifact.SetActive(true);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(go, false);
		}
	}
	/// <summary>
	/// Same pattern as SetSmithingButton, for the avatar group.
	/// </summary>
	void SetAvatarButton(bool active, GameObject go) 
	{
		if(active)
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(go, true);
			_btn_avatar.SetActive(true);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(go, false);
		}
	}
	/// <summary>
	/// Chooses caption, visibility and enabled colour of the action button pair. Browsing modes
	/// pick by item kind in a fixed order: use item, combination material, alchemy, equipment,
	/// artifact, avatar. An item matching none leaves both buttons hidden. Each smithing mode shows
	/// the button, captioned unequip when the item is already in the smithing slot and with the
	/// operation name otherwise.
	/// </summary>
	void UpdateActionButton()
	{
		bool enable = false, show = false;
		string button_name = string.Empty;

		if(_popup_mode == eItemPopupMode.Inven ||
		   _popup_mode == eItemPopupMode.Equip ||
			_popup_mode == eItemPopupMode.Equip_Artifact ||
			_popup_mode == eItemPopupMode.Equip_Avatar)
		{	
			if(_item.IsUseItem())
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_USE");
				show = true;
				enable = _item.IsCanUseItem();
			}
			else if(_item.IsCombinationMaterial())
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_COMBINATION_PROCESS");
				show = true;
				enable = true;
			}
			else if(_item.IsAlchemyItem())
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_ALCHEMY_PROCESS");
				show = true;
				enable = true;
			}
			else if(_item.IsEquipItem())
			{
				show = true;
				// Equipped items are always enabled for taking off; inventory equipment is enabled
				// only when IsCanEquip allows it, while artifacts and avatars are enabled in both
				// lists.
				if(_item.p_list_type == fcItemManager.eListType.equip)
				{
					button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
					enable = true;
				}
				else
				{
					button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP");
					if(_item.IsCanEquip())	enable = true;
				}
			}
			else if(_item.IsArtifactItem())
			{
				show = true;
				if(_item.p_list_type == fcItemManager.eListType.equip)
				{
					button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
					enable = true;
				}
				else
				{
					button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP");
					enable = true;
				}
			}
			else if(_item.IsAvatarItem())
			{
				show = true;
				if(_item.p_list_type == fcItemManager.eListType.equip)
				{
					button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
					enable = true;
				}
				else
				{
					button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP");
					enable = true;
				}
			}
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Dismantle)
		{
			// p_smithing_ui is dereferenced without a null check in every smithing mode, so these
			// modes require the smithing screen to exist.
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_DISMANTLE");
			}
			show = true;
			enable = true;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Reinforce)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE");
			}
			show = true;
			enable = true;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_ReOption)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REOPTION");
			}
			show = true;
			enable = true;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_ReAbnormal)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REABNORMAL");
			}
			show = true;
			enable = true;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Combination)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_COMBINATION_PROCESS");
			}
			show = true;
			// Combination, artifact rank up, artifact combination and transcendence can show a
			// disabled button when the item fails its check; the other smithing modes are always
			// enabled.
			if(_item.IsCanCombinationItem(true))	enable = true;
			else enable = false;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Artifact_Reinforce)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_REINFORCE_ARTIFACT_PROCESS");
			}
			show = true;
			enable = true;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Artifact_RankUp)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_RANKUP_ARTIFACT_PROCESS");
			}
			show = true;
			if(_item.IsCanArtifactRankUp())	enable = true;
			else enable = false;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Artifact_Combination)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_COMBINATION_ARTIFACT_PROCESS");
			}
			show = true;
			if(_item.IsCanArtifactRankUp())	enable = true;
			else enable = false;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Artifact_Trans)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SMITHING_TRANS_ARTIFACT_PROCESS");
			}
			show = true;
			if(_item.IsCanArtifactTrans())	enable = true;
			else enable = false;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Artifact_Dismantle)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_Artifact_Smithing_Dismantle");
			}
			show = true;
			enable = true;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Avatar_Reinforce_Option)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Option_Reinforce");
			}
			show = true;
			enable = true;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Avatar_RankUp)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Combination_Rankup");
			}
			show = true;
			enable = true;
		}
		else if(_popup_mode == eItemPopupMode.Smithing_Avatar_Transfer_Option)
		{
			if(fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_UNEQUIP");
			}
			else
			{
				button_name = fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Option_Transfer");
			}
			show = true;
			enable = true;
		}

		// An item with uid 0 never gets an enabled action button, whatever the branch above
		// decided.
		if(_item.p_uid == 0)	enable = false;

		// Both variants get the same state and caption; UpdateSmithingButton later picks which one
		// stays visible.
		_btn_action.SetActive(show);
		_btn_action_long.SetActive(show);
		fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_action, enable);
		fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_action_long, enable);
		_label_action.text = button_name;
		_label_action_long.text = button_name;
	}
	/// <summary>
	/// Formats a stat difference for the compare view. For 5 it returns a space, a green tag, the
	/// up-triangle emoticon and 5, then a white reset tag. For -3 it uses red and the down-triangle
	/// with 3, since Mathf.Abs drops the sign. For 0 it returns an empty string.
	/// </summary>
	string GetCompareString(int comp)
	{
		if(comp > 0)
		{
			return string.Format(" [00FF00]{0}{1}[FFFFFF]", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.UpTriangle), Mathf.Abs(comp));
		}
		if(comp < 0)
		{
			return string.Format(" [FF0000]{0}{1}[FFFFFF]", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.DownTriangle), Mathf.Abs(comp));
		}
		return string.Empty;
	}
	/// <summary>
	/// Fills every text widget for _item. All fields are cleared first, so no value from the
	/// previous item remains on one that lacks it. A branch per item kind then sets type text,
	/// stats and slider, and collects the long description in _sb_string, which ends up in the
	/// scrolling option label. compare_item only adds delta text and may be null.
	/// </summary>
	void SetupItemInfo(fcItemInfo compare_item)
	{
		if(_item != null)
		{
			_label_type.text = string.Empty;
			_label_value.text = string.Empty;	
			_label_value_type.text = string.Empty;
			_label_optioninfo.text = string.Empty;
			_label_reinforce_value.text = string.Empty;
			_sprite_ability_type.gameObject.SetActive(false);
			_table_equip_value.gameObject.SetActive(false);
			_label_reinforce_rate.text = string.Empty;

			_label_request_level.text = string.Empty;
			_slider_artifact_exp.gameObject.SetActive(false);

			// The equipped marker depends only on the list the item sits in.
			_label_equip.gameObject.SetActive((_item.p_list_type == fcItemManager.eListType.equip));
			
			_item_slot.SetItem(_item, false);
			_label_name.text = _item.p_item_name;
			// The detail panel's title mirrors the main name.
			_labal_artifact_name.text = _label_name.text;
			
			if(_item.IsCanSell() == false)
			{
				_label_price.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_NotForSale");
			}
			else
			{
				// The shown price comes from the data's price lookup for the current stack count
				// and is formatted with thousands separators.
				int price = _item!=null? _item.p_data.GetItemSalesPrice((int)_item._stack_count): 0;
				_label_price.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SELL_PRICE").Replace("{price}", fcSingleton<fcGameText>.Instance.GetNumberComma(price));
			}

			if(_item.p_is_lock)
			{
				_sprite_lock.spriteName = "Lock";
			}
			else 
			{
                _sprite_lock.spriteName = "UnLock";
			}
			
			
			// Base ability stats appear only when the item data has a positive ability value; the
			// ability type name selects both the caption key and the sprite name.
			if(_item.p_data._ability_value > 0)
			{
				_label_value_type.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_"+_item.p_data._ability_type.ToString());
				_label_value.text = _item.p_ability_reinforce.ToString();
				// The breakdown appears only for reinforced items: with ability 100, reinforce
				// gain 20 and bonus 5 it reads (100+20+5), and with no bonus, (100+20).
				if(_item.p_reinforce_level > 0)
				{	
					if(_item.p_reinforce_bounus > 0) 
						_label_reinforce_value.text = string.Format("({0}+{1}+{2})", _item.p_ability_value, _item.p_reinforce_withoutbounus, _item.p_reinforce_bounus);
					else 
						_label_reinforce_value.text = string.Format("({0}+{1})", _item.p_ability_value, _item.p_reinforce_withoutbounus);
				}
				// The delta compares the two reinforced values; 150 against 140 appends a green up
				// marker with 10 through GetCompareString.
				if(compare_item != null)
				{
					_label_value.text += GetCompareString(_item.p_ability_reinforce-compare_item.p_ability_reinforce);
				}
				_sprite_ability_type.spriteName = _item.p_data._ability_type.ToString();
				_sprite_ability_type.gameObject.SetActive(true);
			}

			// Cleared once here; each branch below appends to it, and the shared item-info text is
			// added after them.
			string_Expension.Reset(_sb_string);
			
			if(_item.IsEquipItem())
			{
				_label_type.text = string.Format("{0}{1} {2}", fcItemManager.GetItemGradeColorString(_item.p_data.p_item_grade, false), _item.p_data.GetString_GradeType(), _item.p_data.GetString_EquipType());
				// The tier hint appears only in combination mode when the compare item is a
				// special upgrade material; its text key ends in the shown item's tier rating.
				if(compare_item != null && compare_item.p_data._is_special_item_upgrade && _popup_mode == eItemPopupMode.Smithing_Combination)
				{
					// 강화 특수 재료.
					_sb_string.AppendLine( fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_COMBINATION_2T_Info_"+_item.p_data._item_tier_rating.ToString()));
				}

				// 특수.
				if(_item.p_data_abnormal != null)
				{
					// Linked and unique option blocks use a white heading and an orange body, each
					// ended by a blank line.
					_sb_string.AppendFormat("[ffffff]{0}\n[ed841a]{1}\n\n", 
					                        fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Option_Linked"),
					                        _item.p_data_abnormal.ToGameText_ItemAbnormal(_player_hero.p_level, true, 1, 1));
				}

				if(_item.p_data.p_is_artifact == false && _item.p_data._item_option_data != null)
				{
					_sb_string.AppendFormat("[ffffff]{0}\n[ed841a]{1}\n\n", 
					                        fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Option_Unique"),
					                        _item.p_data._item_option_data.ToGameText_Option(_player_hero.p_level));
				}
				// Options are either unknown (p_options null), shown as one Lozenge line with the
				// total count, or known, listed one per line with a trailing Lozenge line for
				// slots still unknown. For example, option_max 4 and p_option_count 3 gives a
				// final line ending in x1.
				int option_max = _item.p_data.GetOptionCount ();
				if( _item.p_options == null)
				{
					if( option_max > 0)
					{
						_sb_string.AppendFormat("{2}{0} x{1}\n\n",fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_Unknow"), option_max,
						                        fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge));
					}
				}
				else
				{
					_sb_string.AppendFormat("[ffffff]"+ fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Option_Random")+"\n");
					for(int i=0; i<_item.p_option_count; i++)
					{
                        // p_reoption_no counts from 1, so a value of 2 gives index 1 the brighter
                        // colour; the compare text from GetCompairValue ends each line.
                        _sb_string.AppendFormat("{0}{1}{2}\n", (_item.p_reoption_no == i+1? "[3575FF]": "[7d7aff]"), _item.p_options[i].ToGameText_ItemOption(_player_hero.p_level), _item.p_options[i].GetCompairValue(compare_item));				
					}
					if(option_max - _item.p_option_count  > 0)
					{
						_sb_string.AppendFormat("{2}{0} x{1}\n",fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_Unknow"), option_max - _item.p_option_count,
						                        fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge));
					}

					_sb_string.Append("\n");
				}

				// Equipment shows its power value with the equipment sprite and hides the artifact
				// and avatar sprites; repositionNow makes the table lay out again after the sprite
				// change.
				_table_equip_value.gameObject.SetActive(true);
				_label_equip_value.text = _item.p_data.GetEquipPoint(_item.p_reinforce_value).ToString();
				_sprite_equip_value.gameObject.SetActive(true);
				_sprite_artifact_value.gameObject.SetActive(false);
				_sprite_avatar_value.gameObject.SetActive(false);
                _table_equip_value.repositionNow = true;

				// From tier 3 on, an item with a positive tier-up add value gets a second, purple
				// rate in brackets after the normal reinforce rate.
				_label_reinforce_rate.text = string.Format("{0} {1}%", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REINFORCE_BATTINGAVERAGE"), _item.GetUIReinforceRate(false));
				if(_item.p_data._item_tier_rating >= 3 && _item.GetReinforceTierupAddValue() > 0)
					_label_reinforce_rate.text += " [8500ff](" + _item.GetUIReinforceRate(true) + "%)";
				// Required level is red when above the hero's level and white otherwise; a level
				// 30 item for a level 25 hero shows red.
				_label_request_level.text = string.Format("{0}{1}{2}", 
					(_item.p_data._equip_level > _player_hero.p_level?"[ff0000]":"[ffffff]"), 
					fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP_LEVEL"), 
					_item.p_data._equip_level);
			}
			else if(_item.IsUseBox())
			{
				_label_type.text = string.Format("{0}{1} {2}", 
					fcItemManager.GetItemGradeColorString(_item.p_data.p_item_grade, false), 
					_item.p_data.GetString_GradeType(),
					fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_CONSUMABLE_UseItem"));
				_label_request_level.text = string.Format("{0}{1}{2}", 
					(_item.p_data._equip_level > _player_hero.p_level?"[ff0000]":"[ffffff]"), 
					fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP_USELEVEL"), 
					_item.p_data._equip_level);
                // Use boxes take their description for the player hero's character type, not for
                // _player_hero.
                _sb_string.Append(_item.p_data.GetItemDesc(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type));
			}
			else if(_item.IsArtifactItem())
			{
				// For artifacts the item-info text goes to the detail panel instead of the main
				// list, which is why the shared info block at the end skips artifacts.
				_labal_artifact_info.text = fcSingleton<fcGameText>.Instance.GetText(string.Concat("GT_ITEM_INFO_", _item.p_key.ToString()));
				NGUITools.UpdateWidgetCollider(_labal_artifact_info.gameObject);
				_scroll_detailinfo.ResetPosition();
				_scroll_detailinfo.UpdatePosition();

				_label_type.text = string.Format("{0}{1} {2}", 
					fcItemManager.GetItemGradeColorString(_item.p_data.p_item_grade, false), 
					_item.p_data.GetString_GradeType(), 
					_item.p_data.GetString_EquipType());
				
				_sb_string.Append(_item.p_data.GetString_ArtifactSubDesc(_player_hero, _item.p_reinforce_level, 
				                                                         (compare_item != null? compare_item.p_data: null), 
				                                                         (compare_item != null? compare_item.p_reinforce_level: 0)));

				_table_equip_value.gameObject.SetActive(true);
				_label_equip_value.text = _item.p_data.GetArtifactPoint(_item.p_reinforce_level).ToString();
				_sprite_equip_value.gameObject.SetActive(false);
				_sprite_artifact_value.gameObject.SetActive(true);
				_sprite_avatar_value.gameObject.SetActive(false);
                _table_equip_value.repositionNow = true;

				_slider_artifact_exp.gameObject.SetActive(true);
				// The experience bar is full at max reinforce level. Otherwise current exp is
				// divided by the exp needed for the next level and floored to three decimals: 1234
				// of 10000 is 0.1234, times 1000 is 123.4, floored to 123, giving 0.123.
				if(_item.p_reinforce_level >= _item.GetArtifact_MaxReinforceLevel())
				{
					_slider_artifact_exp.value = 1f;
				}
				else
				{
					_slider_artifact_exp.value = Mathf.Floor(((float)_item.p_artifact_exp / fcSingleton<fcDataManager>.Instance._other_data.GetArtifactMaxExp(_item.p_data.p_item_grade, _item.p_reinforce_level+1))*1000f)*0.001f;
				}
			

				if(_item.p_data._item_option_data != null)
				{
					// The option caption has its {Value} placeholder removed so only the name
					// remains; the value label shows the artifact option percentage at the current
					// reinforce level.
					_label_value_type.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_"+_item.p_data._item_option_data._option_type.ToString());
					_label_value_type.text = _label_value_type.text.Replace("{Value}", string.Empty);
					_label_value.text = string.Format("{0}%", _item.p_data._item_option_data.Get_ArtifactValue(_item.p_reinforce_level) );
					if(compare_item != null)
					{
						_label_value.text += _item.p_data.GetString__ArtifactCompareValue(_item.p_reinforce_level, compare_item.p_data, compare_item.p_reinforce_level);
					}
					if(_item.p_reinforce_level > 0)
					{
						// Reinforced artifacts show the base option value plus the reinforce gain,
						// for example (5+3).
						_label_reinforce_value.text = string.Format("({0}+{1})", _item.p_data._item_option_data._artifact_value, _item.p_data._item_option_data.Get_ArtifactReinforceValue(_item.p_reinforce_level));
					}

					_sprite_ability_type.spriteName = _item.p_data._item_option_data._option_type.ToString();
					_sprite_ability_type.gameObject.SetActive(true);
				}
			}
			else if(_item.IsAvatarItem())
			{
				// Avatar type text uses a fixed colour tag instead of the grade colour used by the
				// other kinds.
				_label_type.text = string.Format("{0}{1} {2} {3}", "[00c09b]", _item.p_data.GetString_GradeType(), _item.p_data.GetString_EquipType(), fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_BASEVIEW_AVATAR"));
				
				_table_equip_value.gameObject.SetActive(true);
				_label_equip_value.text = _item.p_data.GetAvatarPoint(_item.p_reinforce_level).ToString();
				_sprite_equip_value.gameObject.SetActive(false);
				_sprite_artifact_value.gameObject.SetActive(false);
				_sprite_avatar_value.gameObject.SetActive(true);
				_table_equip_value.repositionNow = true;

				// The experience bar is shown only when the next upgrade needs more than 0 exp; at
				// or above the configured maximum option level it is full, otherwise it uses the
				// same three-decimal floor as artifacts.
				float avator_exp = fcSingleton<fcDataManager>.Instance._other_data.GetAvatarOptionUpgradeNextExp(_item.p_reinforce_level);
				if(avator_exp > 0f)
				{
					_slider_artifact_exp.gameObject.SetActive(true);
					if(_item.p_reinforce_level >= fcSingleton<fcDataManager>.Instance._other_data._max_avatar_reinforce_option)
					{
						_slider_artifact_exp.value = 1f;
					}
					else
					{
						_slider_artifact_exp.value = Mathf.Floor(((float)_item.p_avatar_exp / avator_exp)*1000f)*0.001f;
					}
				}

				if(_item.p_data._item_option_data != null)
				{
					_sb_string.AppendFormat("[ffffff]{0}\n[ed841a]{1}%\n\n", 
					                        fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Option_Unique"),
					                        _item.p_data._item_option_data.Get_AvatarValue());
				}
				// Avatar options follow the equipment layout, but with one colour and no reroll
				// highlight.
				int option_max = _item.p_data.GetOptionCount ();
				if( _item.p_options == null)
				{
					if( option_max > 0)
					{
						_sb_string.AppendFormat("{2}{0} x{1}\n\n",fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Option"), option_max,
						                        fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge));
					}
				}
				else
				{
					_sb_string.Append("[ffffff]"+ fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Option")+"\n");
					for(int i=0; i<_item.p_option_count; i++)
					{
						_sb_string.AppendFormat("{0}{1}{2}\n","[7d7aff]", _item.p_options[i].ToGameText_AvatarOption(), _item.p_options[i].GetCompairValue(compare_item));
					}
					if(option_max - _item.p_option_count  > 0)
					{
						_sb_string.AppendFormat("{2}{0} x{1}\n",fcSingleton<fcGameText>.Instance.GetText("GT_Avatar_Option"), option_max - _item.p_option_count,
						                        fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge));
					}
					
					_sb_string.Append("\n");
				}
			}
			else if(_item.IsSellItem())
			{
				_label_type.text = string.Format("{0}{1} {2}", 
				                                 fcItemManager.GetItemGradeColorString(_item.p_data.p_item_grade, false), 
				                                 _item.p_data.GetString_GradeType(), 
				                                 fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_TYPE_Sellitem"));
			}
			else if(_item.IsCombinationMaterial())
			{
				_label_type.text = string.Format("{0}{1}", 
					fcItemManager.GetItemGradeColorString(_item.p_data.p_item_grade, false), 
					 fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_CONSUMABLE_CombineMaterial"));
			}
			else if(_item.IsEventItem())
			{
				_label_type.text = string.Format("{0}{1}", 
					fcItemManager.GetItemGradeColorString(_item.p_data.p_item_grade, false), 
					 fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_CONSUMABLE_Event"));
			}
			else if(_item.IsAlchemyItem())
			{
				_label_type.text = string.Format("{0}{1}", 
					fcItemManager.GetItemGradeColorString(_item.p_data.p_item_grade, false), 
					 fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_CONSUMABLE_Alchemy"));
			}
			else
			{
				_label_type.text = string.Empty;
			}

			// Non-artifact items append the text keyed GT_ITEM_INFO_ plus the item key when such
			// text exists, with a separating line break only if something was written before.
			if(!_item.IsArtifactItem()){
				if(fcSingleton<fcGameText>.Instance.IsHasText(string.Concat("GT_ITEM_INFO_", _item.p_key.ToString())))
				{
					if(_sb_string.Length > 0) _sb_string.Append("\n");
	                _sb_string.Append(fcSingleton<fcGameText>.Instance.GetText(string.Concat("GT_ITEM_INFO_", _item.p_key.ToString())));
				}
			}

			// After the text changes, the collider is resized and the scroll view reset, so the
			// new text starts at the top and its whole area stays clickable for the tooltip.
			_label_optioninfo.text = _sb_string.ToString();
			NGUITools.UpdateWidgetCollider(_label_optioninfo.gameObject);
			_scroll_optioninfo.ResetPosition();
			_scroll_optioninfo.UpdatePosition();
		}
	}
	/// <summary>
	/// Handles every click by comparing the clicked object's name with each button's name in turn.
	/// The first match wins, so two buttons with equal names would always run the earlier branch.
	/// Most branches use _item, so a click assumes an item is shown.
	/// </summary>
	void Event_Click(string event_name)
	{
		if(event_name == _btn_close.name)	
		{
			ClosePopup();
		}
		else if(event_name == _btn_lock.name)		// 장금.
        {
            // Asks the server to flip the lock state; within this class the lock sprite changes
            // only when SetupItemInfo runs again.
            fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_ItemUpdateStateReq(_item.p_uid, !_item.p_is_lock);
        }
		else if(event_name == _btn_sell.name)
		{
			// Opening one group collapses the other three, so at most one submenu is expanded at a
			// time; the clicked group's own tween is left to its UIPlayTween.
			CloseTween(_play_tween_smithing);
			CloseTween(_play_tween_smithing_artifact);
			CloseTween(_play_tween_smithing_avatar);

		}
		else if(event_name == _btn_smithing.name)
		{
			CloseTween(_play_tween_sell);
			CloseTween(_play_tween_smithing_artifact);
			CloseTween(_play_tween_smithing_avatar);
		}
		else if(event_name == _btn_artifact.name)
		{
			CloseTween(_play_tween_sell);
			CloseTween(_play_tween_smithing);
			CloseTween(_play_tween_smithing_avatar);
		}
		else if(event_name == _btn_sell_multi.name)			// 전체 판매.
		{
			CloseTween(_play_tween_sell);

			// For sell items the total covers every sellable sell item in the inventory. When
			// exactly one qualifies, the request names this item and its stack count; otherwise a
			// multi request without arguments is sent.
			if(_item.IsSellItem())
			{
				int totalPrice = 0;
				int sell_count = 0;
					
				// 잠겨있지 않은 모든 판매 아이템 판매하기.
				foreach(fcItemInfo info in fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.p_item_list)
				{
					if(info.IsSellItem() && info.IsCanSell())	
					{
						totalPrice += info.p_data.GetItemSalesPrice((int)info._stack_count);
						sell_count++;
					}	
				}
					
					
				string message = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_MULTI_SELL_ASK_MESSAGE");
				message = message.Replace("{price}", fcSingleton<fcGameText>.Instance.GetNumberComma(totalPrice));
					
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE type)=>
				{
					if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{		
						fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.Sell_Item, true);

						if(sell_count == 1)
							fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_SellItemReq(_item.p_uid, _item._stack_count);
						else 
							fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_SellItemMultiReq();
						
						ClosePopup();
					}
				});
			}	
			else if(_item.IsEquipItem())
			{
				// Equipment multi sell gathers at most 10 uids: this item first, then other
				// non-important, sellable equipment of the same grade. With two other matches,
				// entries 0 to 2 are filled and 3 to 9 stay 0.
				ulong[] lst_uid = new ulong[10];

				string message = string.Format("{0}({1})\n", _item.p_item_name, _item.p_data.GetString_GradeType());
				lst_uid[0] = _item.p_uid;
				int totalPrice = _item.p_data.GetItemSalesPrice((int)_item._stack_count);
				
				int index = 1;

				// 잠겨있지 않은 모든 판매 아이템 판매하기.
				foreach(fcItemInfo info in fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.p_item_list)
				{
					if(_item != info &&
						info.IsImportantItem() == false &&
						info.IsEquipItem() && 
					   info.IsCanSell() && 
					   info.p_data.p_item_grade == _item.p_data.p_item_grade)	
					{
						totalPrice += info.p_data.GetItemSalesPrice((int)info._stack_count);
						lst_uid[index] = info.p_uid;
						index++;
						
						message += string.Format("{0}({1})\n", info.p_item_name, info.p_data.GetString_GradeType());
						// The loop stops once index reaches 10, so later candidates are neither
						// priced nor listed.
						if(index >= lst_uid.Length)	break;
					}	
				}
				

				string question = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SELL_ASK_MESSAGE");
				// The price goes in as plain digits, and the collected name lines replace {item}.
				question = question.Replace("{price}", totalPrice.ToString());
				question = question.Replace("{item}", message);
				
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(question, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE type)=>
				{
					if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{

						fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.Sell_Item, true);

						fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_SellEquipItemMultiReq(lst_uid);
						
						ClosePopup();
					}
				});
			}
			else if(_item.IsArtifactItem())
			{
				// Artifact multi sell follows the equipment path, with IsArtifactItem as the kind
				// filter and the same request.
				ulong[] lst_uid = new ulong[10];

				string message = string.Format("{0}({1})\n", _item.p_item_name, _item.p_data.GetString_GradeType());
				lst_uid[0] = _item.p_uid;
				int totalPrice = _item.p_data.GetItemSalesPrice((int)_item._stack_count);
				
				int index = 1;
				
				// 잠겨있지 않은 모든 판매 아이템 판매하기.
				foreach(fcItemInfo info in fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.p_item_list)
				{
					if(_item != info && info.IsImportantItem() == false && info.IsArtifactItem() && info.IsCanSell() && 
					   info.p_data.p_item_grade == _item.p_data.p_item_grade)	
					{
						totalPrice += info.p_data.GetItemSalesPrice((int)info._stack_count);
						lst_uid[index] = info.p_uid;
						index++;
						
						message += string.Format("{0}({1})\n", info.p_item_name, info.p_data.GetString_GradeType());
						if(index >= lst_uid.Length)	break;
					}	
				}
				
				
				string question = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SELL_ASK_MESSAGE");
				question = question.Replace("{price}", totalPrice.ToString());
				question = question.Replace("{item}", message);
				
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(question, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE type)=>
				{
					if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						
						fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.Sell_Item, true);
						
						fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_SellEquipItemMultiReq(lst_uid);
						
						ClosePopup();
					}
				});
			}
		}
		else if(event_name == _btn_sell_single.name && _item.IsCanSell())
		{			
			// Reached only for sellable items; otherwise a click on this button matches no later
			// branch and does nothing. Sell items are sold at once without a confirmation box.
			CloseTween(_play_tween_sell);

			if(_item.IsSellItem())
			{
				fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.Sell_Item, true);
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_SellItemReq(_item.p_uid, _item._stack_count);
				ClosePopup();
			}
			else
			{
				string message = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_SELL_ASK_MESSAGE");
				message = message.Replace("{price}", _item.p_data.GetItemSalesPrice((int)_item._stack_count).ToString());
				// Equipment is named with its grade, stacks over 1 show x and the count (x5 for
				// five), and anything else uses the plain data name.
				if(_item.IsEquipItem())	message = message.Replace("{item}", string.Format("\n{0}({1})", _item.p_item_name, _item.p_data.GetString_GradeType()));
				else if(_item._stack_count > 1)	message = message.Replace("{item}", string.Format("\n{0}(x{1})", _item.p_item_name, _item._stack_count));
				else message = message.Replace("{item}", _item.p_data._name);
				
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, (fcE_MESSAGE_BOX_CONFIRM_TYPE type)=>
				{
					if(type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.Sell_Item, true);
						fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_SellItemReq(_item.p_uid, _item._stack_count);
						ClosePopup();
					}
				});
			}
		}
		else if(event_name == _btn_action.name || event_name == _btn_action_long.name)
		{

			// Item kind is checked before mode, so a combination material, alchemy or use item
			// opens its screen or is used even in a smithing mode.
			if(_item.IsCombinationMaterial())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination, null);
			}
			else if(_item.IsAlchemyItem())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Alchemy, null);
			}
			else if(_item.IsUseItem())
			{
				_find_enter_mission = null;
				// Using needs inventory room for the box contents for the hero's character type;
				// otherwise a full-inventory message is shown and nothing is sent.
				if(_player_hero.CheckInvneSlotSize(_item.p_data.GetUseBoxItemCount(_player_hero.p_data_character._character_type), false)== false)
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE"), fcE_MESSAGE_BOX_TYPE.OK);
					return;
				}			

				// Mission-entry items send nothing here. The mission is looked up from the item's
				// parameter and stored, then the skill selection opens with _EnterMission as its
				// callback; an unknown mission does nothing.
				if(_item.IsUseEnterMission())
				{
		
					// 보너스 스킬 선택창.
					_find_enter_mission = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(_item.p_data._param, fcE_DATAINFO_TYPE.Mission);
					if(_find_enter_mission != null)
					{
						fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(_find_enter_mission);
						fcSingleton<fcUIManager>.Instance.p_select_skill.Show(deck:_find_enter_mission._deck_type, call_back:_EnterMission);
					}
				}
				else
				{
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_UseItemReq(_item.p_uid);
				}
			}
			else if(_popup_mode == eItemPopupMode.Equip || 
				   _popup_mode == eItemPopupMode.Equip_Artifact || 
				   _popup_mode == eItemPopupMode.Equip_Avatar ||
				   _popup_mode == eItemPopupMode.Inven)
			{			
				if(_item.p_list_type == fcItemManager.eListType.equip)
				{
					// Taking an item off needs a free inventory slot, except in inventory mode.
					if(_popup_mode != eItemPopupMode.Inven && 
						_player_hero.IsInvneFull())
					{
						fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE"), fcE_MESSAGE_BOX_TYPE.OK);
						return;
					}
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_EquipOffReq(_item.p_uid);
					ClosePopup();
				}
				else if(_item.p_list_type == fcItemManager.eListType.invne)
				{
					if(_item.IsEquipItem())
					{ 
						// The equip request carries the slot type for the item's kind; artifacts
						// and avatars first switch to their hero view when it is not already open.
						fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_EquipOnReq(_item.p_uid, (byte)_item.p_data.p_item_equip_type);
					}
					else if(_item.IsArtifactItem())
					{
						if(fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_HeroInfo_Artifact)			// 영웅 :: 유물 뷰로 강제 이동.
						{
							fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Artifact, 0);
						}
						fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_EquipOnReq(_item.p_uid, (byte)_item.p_data.p_item_artifact_type);	
					}
					else if(_item.IsAvatarItem())
					{
						if(fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_HeroInfo_Avatar)			// 영웅 :: 아바타 뷰로 강제 이동.
						{							
							fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Avatar, 0);
						}
						fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_EquipOnReq(_item.p_uid, (byte)_item.p_data.p_item_avatar_type);	
					}
					ClosePopup();
				}
				// The equip sound plays after either request; for a list type that is neither
				// equip nor inventory it still plays, and the popup stays open.
				fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.Equip_Item, true);
			}
			else if(_popup_mode == eItemPopupMode.Smithing_Dismantle ||
			        _popup_mode == eItemPopupMode.Smithing_Reinforce ||
			        _popup_mode == eItemPopupMode.Smithing_ReOption ||
			        _popup_mode == eItemPopupMode.Smithing_ReAbnormal ||
			        _popup_mode == eItemPopupMode.Smithing_Combination ||
			       _popup_mode == eItemPopupMode.Smithing_Artifact_Reinforce ||
			       _popup_mode == eItemPopupMode.Smithing_Artifact_RankUp ||
		           _popup_mode == eItemPopupMode.Smithing_Artifact_Combination ||
		           _popup_mode == eItemPopupMode.Smithing_Artifact_Trans ||
		           _popup_mode == eItemPopupMode.Smithing_Artifact_Dismantle ||
				       _popup_mode == eItemPopupMode.Smithing_Avatar_Reinforce_Option ||
				       _popup_mode == eItemPopupMode.Smithing_Avatar_RankUp ||
		           _popup_mode == eItemPopupMode.Smithing_Avatar_Transfer_Option)
			{
				// In smithing modes the action toggles: an item not yet in the smithing slot is
				// placed there, and one already there is removed by passing null.
				if(!fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(_item.p_uid))
				{
					fcSingleton<fcUIManager>.Instance.p_smithing_ui.SetSmithingItem(_item);
					ClosePopup();
				}
				else
				{
					fcSingleton<fcUIManager>.Instance.p_smithing_ui.SetSmithingItem(null);
					ClosePopup();
				}
			}
		}
		else if(event_name == _btn_smithing_reoption.name)
		{
			// Each smithing entry rechecks its condition before switching to the smithing scene
			// and opening the matching view with this item, so a greyed entry does nothing when
			// clicked.
			if(_item.IsCanReoption())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reoption, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_reabnormal.name)
		{
			if(_item.IsCanReAbnormal())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReAbnormal, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_reinforce.name)
		{		
			if(_item.IsCanReinforce())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_dismantle.name)
		{
			if(_item.IsCanDismantle())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_combination.name)
		{
			if(_item.IsCanCombinationItem(true))
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_reinforce_artifact.name)
		{
			// Artifact and avatar entries check only the item kind, not the condition that
			// coloured them, so a greyed entry still opens its view.
			if(_item.IsArtifactItem())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce_Artifact, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_combination_artifact.name)
		{
			if(_item.IsArtifactItem())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_rankup_artifact.name)
		{
			if(_item.IsArtifactItem())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_trans_artifact.name)
		{
			if(_item.IsArtifactItem())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_dismantle_artifact.name)
		{
			if(_item.IsArtifactItem())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle_Artifact, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_reinforce_option_avatar.name)
		{
			if(_item.IsAvatarItem())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReinforceOption_Avatar, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_rankup_avatar.name)
		{
			if(_item.IsAvatarItem())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Avatar, _item);
				ClosePopup();
			}
		}
		else if(event_name == _btn_smithing_transfer_option_avatar.name)
		{
			if(_item.IsAvatarItem())
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing, 0);
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.TransferOption_Avatar, _item);
				ClosePopup();
			}
		}	
		else if(event_name == _btn_prev.name)
		{
			// While the other-player window is open, navigation uses the other-player views for
			// the mode, ahead of the player's own lists.
			if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window != null &&
			   (fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window).gameObject.activeSelf)
			{
				fcUIM_ItemSlot prev_slot = null;
				if(_popup_mode == eItemPopupMode.Equip)
				{
					prev_slot = fcSingleton<fcUIManager>.Instance.p_other_player_equip_view.GetPrevItemSlot(_item);
				}
				else if(_popup_mode == eItemPopupMode.Equip_Artifact)
				{
					prev_slot = fcSingleton<fcUIManager>.Instance.p_other_player_artifact_view.GetPrevItemSlot(_item);
				}
				else if(_popup_mode == eItemPopupMode.Equip_Avatar)
				{
					prev_slot = fcSingleton<fcUIManager>.Instance.p_other_player_avatar_view.GetPrevItemSlot(_item);
				}

				if(prev_slot != null && prev_slot.p_item_info != null)
				{
					prev_slot._on_click_callback(prev_slot);
				}
			}
			else if(_popup_mode == eItemPopupMode.Inven)
			{
				// Inventory steps by index: from index 3, prev calls the slot callback for index
				// 2, and next does the same with index 4.
				int curr_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemSlotIndex(_item); 
				fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(curr_index-1);   
			}
			else if(_popup_mode == eItemPopupMode.Equip)
			{
				// Slot lists step only to a neighbour holding an item, by invoking that slot's
				// click callback as a tap on it would.
				fcUIM_ItemSlot prev_slot = fcSingleton<fcUIManager>.Instance.p_equip_view.GetPrevItemSlot(_item);
				if(prev_slot != null && prev_slot.p_item_info != null)
				{
					prev_slot._on_click_callback(prev_slot);
				}
			}
			else if(_popup_mode == eItemPopupMode.Equip_Artifact)
			{
				fcUIM_ItemSlot prev_slot = fcSingleton<fcUIManager>.Instance.p_artifact_view.GetPrevItemSlot(_item);
				if(prev_slot != null && prev_slot.p_item_info != null)
				{
					prev_slot._on_click_callback(prev_slot);
				}
			}
			else if(_popup_mode == eItemPopupMode.Equip_Avatar)
			{
				fcUIM_ItemSlot prev_slot = fcSingleton<fcUIManager>.Instance.p_avatar_view.GetPrevItemSlot(_item);
				if(prev_slot != null && prev_slot.p_item_info != null)
				{
					prev_slot._on_click_callback(prev_slot);
				}
			}
		}
		else if(event_name == _btn_next.name)
		{
			if(fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window != null &&
			   (fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window).gameObject.activeSelf)
			{
				fcUIM_ItemSlot next_slot = null;
				if(_popup_mode == eItemPopupMode.Equip)
				{
					next_slot = fcSingleton<fcUIManager>.Instance.p_other_player_equip_view.GetNextItemSlot(_item);
				}
				else if(_popup_mode == eItemPopupMode.Equip_Artifact)
				{
					next_slot = fcSingleton<fcUIManager>.Instance.p_other_player_artifact_view.GetNextItemSlot(_item);
				}
				else if(_popup_mode == eItemPopupMode.Equip_Avatar)
				{
					next_slot = fcSingleton<fcUIManager>.Instance.p_other_player_avatar_view.GetNextItemSlot(_item);
				}

				if(next_slot != null && next_slot.p_item_info != null)
				{
					next_slot._on_click_callback(next_slot);
				}
			}
			else if(_popup_mode == eItemPopupMode.Inven)
			{
				int curr_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemSlotIndex(_item); 
				fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(curr_index+1);
			}
			else if(_popup_mode == eItemPopupMode.Equip)
			{
				fcUIM_ItemSlot next_slot = fcSingleton<fcUIManager>.Instance.p_equip_view.GetNextItemSlot(_item);
				if(next_slot != null && next_slot.p_item_info != null)
				{
					next_slot._on_click_callback(next_slot);
				}
			}
			else if(_popup_mode == eItemPopupMode.Equip_Artifact)
			{
				fcUIM_ItemSlot next_slot = fcSingleton<fcUIManager>.Instance.p_artifact_view.GetNextItemSlot(_item);
				if(next_slot != null && next_slot.p_item_info != null)
				{
					next_slot._on_click_callback(next_slot);
				}
			}
			else if(_popup_mode == eItemPopupMode.Equip_Avatar)
			{					
				fcUIM_ItemSlot next_slot = fcSingleton<fcUIManager>.Instance.p_avatar_view.GetNextItemSlot(_item);
				if(next_slot != null && next_slot.p_item_info != null)
				{
					next_slot._on_click_callback(next_slot);
				}
			}
		}
		else if(event_name == _btn_show_detail_view.name)
		{
			// Opening the detail panel also hides the prev/next arrows; closing it recomputes
			// them.
			ShowDetailView(true);
		}
		else if(event_name == _btn_close_detail_view.name)
		{
			ShowDetailView(false);
		}
		else if(event_name == _label_optioninfo.gameObject.name && _item != null)
		{	

			// Clicking the option text of equipment or avatars lists every option of the item's
			// option group; options the item already has are coloured [7d7aff] and the rest white.
			if(_item.IsEquipItem() || _item.IsAvatarItem())
			{
				string tooptipString = string.Empty;
				string color_string = string.Empty;

				System.Collections.Generic.List<fcDataInfoItemOption> 			item_option_list = new System.Collections.Generic.List<fcDataInfoItemOption>();
				if(_item.p_data._option_group != null)	_item.p_data._option_group.GetItemOptionList(ref item_option_list);
				
				foreach(fcDataInfoItemOption option in item_option_list)
				{
					// When the item has no known options, color_string stays empty and the lines
					// get no colour tag.
					if(_item.p_options != null && _item.p_option_count > 0)		
					{
						color_string = "[ffffff]";
						for(int i=0; i<_item.p_option_count; i++)
						{
							if(_item.p_options[i].p_data_itemoption._key == option._key )
							{
								color_string = "[7d7aff]";
								break;
							}
						}
					}
					
					// The reinforce level is passed for avatars only; equipment passes 0.
					tooptipString += color_string + option.ToGameText_Option(_player_hero.p_level, true,(_item.IsAvatarItem()? _item.p_reinforce_level: 0))+"\n";
				}

				// No tooltip appears when the option group is missing or yields no options.
				if(string.IsNullOrEmpty(tooptipString) == false)
				{
					fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(tooptipString, _item.p_item_name);
				}
			}
			
		}
	}
	/// <summary>
	/// Skill selection callback for mission-entry items: it needs the player's item slot check to
	/// pass and a stored mission, then marks that mission selected and requests a battle start with
	/// its key.
	/// </summary>
	void _EnterMission()
	{
		if(fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot() == false) 	return;
		if(_find_enter_mission == null) 									return;
		
		fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data = _find_enter_mission;
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(_find_enter_mission._key, false);
	}
	/// <summary>
	/// Closes the compare popup first, then drops item, compare item and compare popup, so the
	/// accessors return 0 and a later ShowPopup starts clean. The check uses Unity's object
	/// truthiness, which is false for a destroyed object as well as for null.
	/// </summary>
	public void ClosePopup()
	{
		if(_popup_compare)
		{
			_popup_compare.ClosePopup();
		}
		_item = null;
		_item_compare = null;
		_popup_compare = null;
		gameObject.SetActive(false);
	}


	/// <summary>
	/// Runs the action branch from outside; Event_Click treats the short and long action names
	/// alike.
	/// </summary>
	public void Action()
	{
		Event_Click(_btn_action.name);
	}

	/// <summary>
	/// Rebuilds the text for the current item and compare item; sync popups skip the button updates
	/// because those would reveal the buttons ShowSyncPopup hid.
	/// </summary>
	public void ReflashIteminfo()
	{
		if(_item != null)
		{
			SetupItemInfo(_item_compare);
			if(_is_sync_popup == false)
			{
				UpdateButton();
				UpdateActionButton();
				UpdateSmithingButton();
			}
		}
	}

	/// <summary>
	/// Lets other UI trigger any click branch by name, under the same first-match rule as a real
	/// click.
	/// </summary>
	public void EventClickByButtonName(string name)
	{
		Event_Click(name);
	}
}
