/*
 * Runs the title bar shown across the top of the main and battle scenes: the screen title, gold,
 * carat and the stamina count for one selected stamina type, plus exit, shop, stamina purchase,
 * tip, home, option and chat buttons. Awake finds the child widgets by name and registers button
 * events. ChangeScene then resets the bar for each UI type and calls SetStaminaInfo, which picks
 * the stamina type and icon and calls UpdateUI to refresh the counters. Event_Click, Event_Press
 * and Event_Up compare the received name against the name fields to dispatch. The field
 * _select_stamina_type is shared by UpdateUI, the stamina details panel and the purchase button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_TitleBar : fcUIGlobal
{
	/// <summary>
	/// These names serve two purposes: Awake uses them to find the child buttons, and the event
	/// handlers compare against them to dispatch, so renaming one changes both the lookup and the
	/// dispatch.
	/// </summary>
	private string _str_btn_exit = "Btn_Exit";
	private string _str_btn_carat = "Btn_Carat";
	private string _str_btn_gold = "Btn_Gold";
	private string _str_btn_stamina = "Btn_Stamina";
	/// <summary>
	/// The stamina background is registered for press and release events rather than click, so the
	/// details panel stays open only while it is held.
	/// </summary>
	private string _btn_stamina_window = "bg_Stamina";
	private string _btn_Game_tip = "Btn_Tip";
	private string _btn_home = "Btn_Home";
	private string _btn_option = "Btn_Option";
	private string _btn_chat = "Btn_Chat";

	private UILabel _label_title;

	private UILabel _label_money;

	private UILabel _label_carat;

	private UILabel _label_stamina;

	private UILabel _label_next_stamina_time;

	private UILabel _label_stamina_purchase_value;
	private UILabel _label_stamina_remain_time_value;
	private UILabel _label_stamina_max_remain_value;

	private GameObject _background;

	private GameObject _btn_exit;

	private GameObject _asset;

	private GameObject _btn_tip;

	private BoxCollider _btn_carat_col;

	private BoxCollider _btn_gold_col;

	private BoxCollider _btn_stamina_col;

	private UISprite _stamina_icon;

	/// <summary>
	/// Stamina type whose count, icon and purchase target the bar shows. SetStaminaInfo sets it and
	/// returns early when it is asked for the same unmapped value again.
	/// </summary>
	private fcE_STAMINA_TYPE _select_stamina_type;

	private fcUIM_TitleBar_StaminaSrollView _stamina_scrollview;

	private GameObject _stamina_info;

	private fcUIM_OtherPlayerInfo _other_window;

	private GameObject _go_option_btn;

	private UIPanel _titlebar_panel;

	private GameObject _go_stamina_btn;

	private GameObject _go_disable_btn;

	private GameObject _go_chat_btn;

	private GameObject _go_chat_notify;

	/// <summary>
	/// Purchase-recommendation effect placed on the stamina button by SetStaminaInfo. It is
	/// destroyed when the stamina button is clicked or on the next SetStaminaInfo call.
	/// </summary>
	private fcEffectObject _eo;

	/// <summary>
	/// Window showing another player's hero. SetOtherHeroInfo replaces it, and both OnBack and
	/// ChangeScene close it while it is active.
	/// </summary>
	public fcUIM_OtherPlayerInfo p_other_window
	{
		get
		{
			return this._other_window;
		}
		set
		{
			this._other_window = value;
		}
	}

	/// <summary>
	/// True only when the window exists and its own GameObject is active; activeSelf ignores
	/// whether a parent is inactive.
	/// </summary>
	public bool p_active_other_window
	{
		get
		{
			return !(_other_window == null) && _other_window.gameObject.activeSelf;
		}
	}

	/// <summary>
	/// Caches every widget and registers every button under the bar's own GameObject, then hides
	/// the stamina panel, the chat marker and finally the whole bar until ChangeScene shows it.
	/// </summary>
	private void Awake()
	{
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_Title", ref this._label_title, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_Money", ref this._label_money, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_Carat", ref this._label_carat, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_Stamina", ref this._label_stamina, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Label_RateTime", ref this._label_next_stamina_time, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "MaxRemain_Value_Label", ref this._label_stamina_max_remain_value, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "RemainTime_Value_Label", ref this._label_stamina_remain_time_value, false);
		fcGameObject.FindComponent<UILabel>(base.gameObject, "Purchase_Value_Label", ref this._label_stamina_purchase_value, false);
		fcGameObject.FindComponent<BoxCollider>(base.gameObject, this._str_btn_carat, ref this._btn_carat_col, false);
		fcGameObject.FindComponent<BoxCollider>(base.gameObject, this._str_btn_gold, ref this._btn_gold_col, false);
		fcGameObject.FindComponent<BoxCollider>(base.gameObject, this._str_btn_stamina, ref this._btn_stamina_col, false);
		fcGameObject.FindComponent<UISprite>(base.gameObject, "Stamina_Icon", ref this._stamina_icon, false);
		// Overlay shown over the stamina button for the None and DeathMatch types; see
		// SetStaminaInfo.
		this._go_disable_btn = fcGameObject.FindChild(base.gameObject, "Btn_DisableStamina");
		this._background = fcGameObject.FindChild(base.gameObject, "Background");
		this._btn_exit = fcUIEventButton.EventClick(base.gameObject, this._str_btn_exit, fcE_SOUND_TYPE.Button);
		this._asset = fcGameObject.FindChild(base.gameObject, "Asset");
		this._stamina_info = fcGameObject.FindChild(base.gameObject, "StaminaInfo");
		this._stamina_info.SetActive(false);
		fcGameObject.FindComponent<fcUIM_TitleBar_StaminaSrollView>(base.gameObject, "Stamina_ScrollView", ref this._stamina_scrollview, false);
		fcUIEventButton.EventClick(base.gameObject, this._str_btn_carat, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(base.gameObject, this._str_btn_gold, fcE_SOUND_TYPE.Button);
		// The returned button object is kept so the purchase-recommendation effect can be attached
		// to it.
		this._go_stamina_btn = fcUIEventButton.EventClick(base.gameObject, this._str_btn_stamina, fcE_SOUND_TYPE.Button);
		this._btn_tip = fcUIEventButton.EventClick(base.gameObject, this._btn_Game_tip, fcE_SOUND_TYPE.Button);
		this._go_option_btn = fcUIEventButton.EventClick(base.gameObject, this._btn_option, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(base.gameObject, this._btn_home, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(base.gameObject, this._btn_chat, fcE_SOUND_TYPE.Button);
		// Kept so ChangeScene can turn the chat button back on each time it runs.
		this._go_chat_btn = fcUIEventButton.EventClick(base.gameObject, this._btn_chat, fcE_SOUND_TYPE.Button);
		this._go_chat_notify = fcGameObject.FindChild(base.gameObject, "NewMessage");
		this.ShowChatNotify(false);
		fcUIEventButton.EventPressUp(base.gameObject, this._btn_stamina_window, fcE_SOUND_TYPE.Button);
		// The bar starts hidden. ChangeScene activates it only in the main and battle scenes.
		base.gameObject.SetActive(false);
		this.ResetUILabel();
	}

	/// <summary>
	/// Fills the static captions of the stamina details panel from game-text keys. It is public so
	/// the captions can be applied again later.
	/// </summary>
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "MaxRemain_Label", "GT_Stamina_MaxRemain", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "RemainTime_Label", "GT_Stamina_RemainTime", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "Purchase_Label", "GT_Stamina_Purchase", true);
	}

	/// <summary>
	/// Does not toggle visibility. It moves the root object between the UI_GLOBAL layer with panel
	/// depth 17 and the UI_NORMAL layer with depth -10. The UIPanel is looked up lazily on the
	/// first call. Only the root's layer changes, not the layers of its children.
	/// </summary>
	public void Show(bool show)
	{
		if (_titlebar_panel == null)
		{
			_titlebar_panel = base.gameObject.GetComponent<UIPanel>();
		}
		if (show)
		{
			base.gameObject.layer = LayerMask.NameToLayer("UI_GLOBAL");
			_titlebar_panel.depth = 17;
		}
		else
		{
			base.gameObject.layer = LayerMask.NameToLayer("UI_NORMAL");
			_titlebar_panel.depth = -10;
		}
	}

	/// <summary>
	/// Returns true when the back action was used to close the other-player window, and false to
	/// let the caller handle back itself.
	/// </summary>
	public override bool OnBack()
	{
		if (this._other_window != null && this._other_window.gameObject.activeSelf)
		{
			this._other_window.Close();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Turns the carat, gold and stamina button colliders on or off together. ChangeScene turns
	/// them back on for every scene it shows.
	/// </summary>
	public void AssetCollider(bool show)
	{
		this._btn_carat_col.enabled = show;
		this._btn_gold_col.enabled = show;
		this._btn_stamina_col.enabled = show;
	}

	/// <summary>
	/// Outside the main and battle scenes the bar is hidden and nothing else changes. Otherwise
	/// every widget is reset to a default state first, and the switch then overrides it per UI
	/// type. Any type without a case hides the bar again.
	/// </summary>
	public override void ChangeScene(fcE_UI_TYPE type, int part)
	{
		if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene && fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene)
		{
			base.gameObject.SetActive(false);
			return;
		}
		// UpdateUI is called here directly because SetStaminaInfo only refreshes when the stamina
		// type actually changes. Without this call, gold and carat could go stale when the type
		// stays Normal.
		this.UpdateUI();
		this._go_chat_btn.SetActive(true);
		this._btn_exit.SetActive(true);
		this._background.SetActive(true);
		this._label_title.gameObject.SetActive(true);
		this._label_money.gameObject.SetActive(true);
		this._label_carat.gameObject.SetActive(true);
		this._label_stamina.gameObject.SetActive(true);
		// The title is cleared so that types whose case sets no title, such as M_Shop and
		// M_SelectHero, show it blank.
		this._label_title.text = string.Empty;
		// Normal is the default stamina type. M_Raid replaces it below with the selected mission's
		// type.
		this.SetStaminaInfo(fcE_STAMINA_TYPE.Normal, null);
		base.gameObject.SetActive(true);
		this.AssetCollider(true);
		this._asset.SetActive(true);
		this._btn_tip.SetActive(false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(base.gameObject, "Btn_Home", true);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(base.gameObject, "Btn_Option", false);
		// An other-player window left open is closed on every scene change in which the bar stays
		// shown.
		if (this._other_window != null && this._other_window.gameObject.activeSelf)
		{
			this._other_window.Close();
		}
		switch (type)
		{
		// The shop keeps the defaults, including the empty title and the hidden tip button.
		case fcE_UI_TYPE.M_Shop:
			break;
		case fcE_UI_TYPE.M_Friend:
			this._btn_tip.SetActive(true);
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Friend_GameFriend");
			break;
		case fcE_UI_TYPE.M_Notify:
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Notify_Event");
			break;
		case fcE_UI_TYPE.M_Guild:
			this._btn_tip.SetActive(true);
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Main_Guild");
			break;
		case fcE_UI_TYPE.M_MailBox:
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_MailBox");
			break;
		case fcE_UI_TYPE.M_Guild_GuildList:
			this._btn_tip.SetActive(true);
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Guild_GuildList");
			break;
		case fcE_UI_TYPE.M_Raid:
			this._btn_tip.SetActive(true);
			// SetStaminaInfo maps several mission stamina types back to Normal, so the raid screen
			// may still show normal stamina.
			this.SetStaminaInfo(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stamina_type, null);
			break;
		case fcE_UI_TYPE.M_Ranking:
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Ranking");
			break;
		case fcE_UI_TYPE.M_Reward:
			this.SetTilteLabel(fcSingleton<fcGameText>.Instance.GetText("GT_Main_Reward"));
			break;
		case fcE_UI_TYPE.M_HeroInfo_Equip:
		case fcE_UI_TYPE.M_HeroInfo_SkillStone:
		case fcE_UI_TYPE.M_HeroInfo_Smithing:
		case fcE_UI_TYPE.M_HeroInfo_Artifact:
		case fcE_UI_TYPE.M_HeroInfo_Warehouse:
		case fcE_UI_TYPE.M_HeroInfo_Avatar:
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_HERO_INFO_VIEW");
			break;
		case fcE_UI_TYPE.M_Main:
			// The main screen shows only the asset counters and the option button: exit,
			// background, title and home are hidden.
			this._btn_exit.SetActive(false);
			this._background.SetActive(false);
			this._label_title.gameObject.SetActive(false);
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(base.gameObject, "Btn_Home", false);
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(base.gameObject, "Btn_Option", true);
			break;
		case fcE_UI_TYPE.M_Option:
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Option");
			break;
		case fcE_UI_TYPE.M_Quest:
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Main_Achievement");
			break;
		case fcE_UI_TYPE.M_ContinueityQuest:
			this.SetTilteLabel(fcSingleton<fcGameText>.Instance.GetText("GT_OnceQuest"));
			break;
		case fcE_UI_TYPE.M_PlayerSkill:
			this._btn_tip.SetActive(true);
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_PlayerSkill");
			break;
		case fcE_UI_TYPE.M_Stage:
			this._label_title.text = fcSingleton<fcGameText>.Instance.GetText("GT_Mission_UI_Title");
			break;
		case fcE_UI_TYPE.M_SelectHero:
			// Entering hero selection clears the pending party invites, and also clears the top
			// message box when it is loaded and currently shown.
			fcSingleton<fcPartyManager>.Instance.p_stack_invite_list.Clear();
			if (fcSingleton<fcUIManager>.Instance.IsLoadGlobalUI(fcE_UI_TYPE.G_TopMessageBox) && fcSingleton<fcUIManager>.Instance.p_top_message_box.p_is_show)
			{
				fcSingleton<fcUIManager>.Instance.p_top_message_box.Clear();
			}
			break;
		default:
			base.gameObject.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Dispatches a button event by comparing its name against the name fields. A name that matches
	/// none of them is ignored.
	/// </summary>
	private void Event_Click(string event_name)
	{
		if (event_name == this._str_btn_exit)
		{
			fcSingleton<fcUIManager>.Instance.OnBack();
		}
		else if (event_name == this._str_btn_carat)
		{
			// The current screen is passed to SetReservationScene only when it is not the shop
			// itself. That way a click while already in the shop does not overwrite the stored
			// entry with the shop.
			if (fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Shop)
			{
				fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
			}
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
			// The shop screen is opened first, and then its tab is chosen from the part number for
			// the carat shop type.
			fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat));
		}
		else if (event_name == this._str_btn_gold)
		{
			if (fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Shop)
			{
				fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
			}
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
			fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
		}
		else if (event_name == this._str_btn_stamina)
		{
			// Clicking while the recommendation effect is shown removes the effect and records
			// that the recommendation was seen. The config is saved only when the flag actually
			// flips, and SetStaminaInfo checks this flag before creating the effect again.
			if (this._eo != null)
			{
				UnityEngine.Object.Destroy(this._eo.gameObject);
				this._eo = null;
				if (!fcSingleton<fcUserConfig>.Instance.p_stamina_purchase_recommend)
				{
					fcSingleton<fcUserConfig>.Instance.p_stamina_purchase_recommend = true;
					fcGameConfig.Set("StaminaPurchaseRecommend", fcSingleton<fcUserConfig>.Instance.p_stamina_purchase_recommend);
					fcGameConfig.Save();
				}
			}
			// Opens the purchase dialog for whichever stamina type the bar currently shows.
			fcSingleton<fcUIManager>.Instance.p_purchase.SetData(this._select_stamina_type, true);
		}
		else if (event_name == this._btn_Game_tip)
		{
			// The help text depends on the current UI type. Friend help is built in the shared
			// fcGameText buffer so VIP text can be appended when that content is on. On the raid
			// screen, only the Raid and DeathMatch mission types show a tooltip. Any other screen
			// shows nothing.
			if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Friend)
			{
				fcGameText.SetText("GT_Help_Tip_Contents_Friend");
				if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ShowVIP))
				{
					fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_FriendWindow_VIP"));
				}
				fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcGameText.p_temp_text, string.Empty);
			}
			else if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild_GuildList)
			{
				fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_GuildList"), string.Empty);
			}
			else if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_PlayerSkill)
			{
				fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_PlayerSkill"), string.Empty);
			}
			else if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Raid)
			{
				if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid)
				{
					fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_Raid"), string.Empty);
				}
				else if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
				{
					fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_DeathMatch_Party"), string.Empty);
				}
			}
			else if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Guild)
			{
				fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_Contents_Guild"), string.Empty);
			}
		}
		else if (event_name == this._btn_home)
		{
			if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == 46)
			{
				return;
			}
			// A party number above zero means the player is in a party. DeathMatch parties send a
			// leave request and fall through to go home straight away. Any other party first asks
			// for confirmation and returns, leaving the scene change to the dialog callback.
			if (fcSingleton<fcPartyManager>.Instance.p_party_info._no > 0UL)
			{
				if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission != null && fcSingleton<fcPartyManager>.Instance.p_party_info._mission._mission_type == fcE_MISSION_TYPE.DeathMatch)
				{
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_RemoveDeathMatchPartyPlayerReq();
				}
				else
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Raid_Quit_Message", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
					{
						if (confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
						{
							// The mission is checked again inside the callback because party state
							// can change while the dialog is open. Only raid parties send a leave
							// request, but OK goes home in every case.
							if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission != null && fcSingleton<fcPartyManager>.Instance.p_party_info._mission._mission_type == fcE_MISSION_TYPE.Raid)
							{
								fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_RemoveRaidPartyPlayerReq();
							}
							fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
						}
					});
					return;
				}
			}
			switch ((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType)
			{
			// Leaving any hero-info screen clears the new-item markers on both the inventory and
			// the warehouse before going home.
			case fcE_UI_TYPE.M_HeroInfo_Equip:
			case fcE_UI_TYPE.M_HeroInfo_SkillStone:
			case fcE_UI_TYPE.M_HeroInfo_Smithing:
			case fcE_UI_TYPE.M_HeroInfo_Artifact:
			case fcE_UI_TYPE.M_HeroInfo_Warehouse:
			case fcE_UI_TYPE.M_HeroInfo_Avatar:
				fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.ResetNewItemValue();
				fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.ResetNewItemValue();
				break;
			}
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
		}
		else if (event_name == this._btn_option)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Option, 14);
		}
		else if (event_name == this._btn_chat)
		{
			// Opening or closing chat also clears the new-message marker.
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
			this.ShowChatNotify(false);
		}
	}

	/// <summary>
	/// Held-press handler that fills and shows the stamina details panel: remaining purchases,
	/// recovery time, the clock time when stamina is full, and the per-type scroll list. Only the
	/// eight types listed are handled. For any other type the panel stays hidden.
	/// </summary>
	private void Event_Press(string strName)
	{
		if (strName == this._btn_stamina_window)
		{
			if (this._select_stamina_type != fcE_STAMINA_TYPE.Normal && this._select_stamina_type != fcE_STAMINA_TYPE.Raid && this._select_stamina_type != fcE_STAMINA_TYPE.BattleZone && this._select_stamina_type != fcE_STAMINA_TYPE.WorldBoss && this._select_stamina_type != fcE_STAMINA_TYPE.DeathMatch && this._select_stamina_type != fcE_STAMINA_TYPE.EndlessDungeon && this._select_stamina_type != fcE_STAMINA_TYPE.GuildMatch && this._select_stamina_type != fcE_STAMINA_TYPE.NonePVPZone)
			{
				return;
			}
			this._stamina_info.SetActive(true);
			// Each type that passes the guard has a branch below, so these zeros are only starting
			// values.
			int purchaseRight = 0;
			int purchaseUsed = 0;
			int vipLevel = fcSingleton<fcDataManager>.Instance.GetVipLevel((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point);
			if (this._select_stamina_type == fcE_STAMINA_TYPE.Normal)
			{
				purchaseRight = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vipLevel, fcE_VIP_CONTENTS_TYPE.NormalMissionPurchaseRight);
				purchaseUsed = fcSingleton<fcPlayerInfo>.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.NormalMissionPurchaseRight);
			}
			else if (this._select_stamina_type == fcE_STAMINA_TYPE.Raid)
			{
				purchaseRight = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vipLevel, fcE_VIP_CONTENTS_TYPE.RaidMissionPurchaseRight);
				purchaseUsed = fcSingleton<fcPlayerInfo>.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.RaidMissionPurchaseRight);
			}
			else if (this._select_stamina_type == fcE_STAMINA_TYPE.BattleZone)
			{
				purchaseRight = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vipLevel, fcE_VIP_CONTENTS_TYPE.BattlezoneMissionPurchaseRight);
				purchaseUsed = fcSingleton<fcPlayerInfo>.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.BattlezoneMissionPurchaseRight);
			}
			else if (this._select_stamina_type == fcE_STAMINA_TYPE.WorldBoss)
			{
				purchaseRight = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vipLevel, fcE_VIP_CONTENTS_TYPE.WorldbossMissionPurchaseRight);
				purchaseUsed = fcSingleton<fcPlayerInfo>.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.WorldbossMissionPurchaseRight);
			}
			else if (this._select_stamina_type == fcE_STAMINA_TYPE.DeathMatch)
			{
				purchaseRight = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vipLevel, fcE_VIP_CONTENTS_TYPE.DeathMatchPurchaseRight);
				purchaseUsed = fcSingleton<fcPlayerInfo>.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DeathMatchPurchaseRight);
			}
			else if (this._select_stamina_type == fcE_STAMINA_TYPE.EndlessDungeon)
			{
				purchaseRight = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vipLevel, fcE_VIP_CONTENTS_TYPE.EndlessDungeonPurchaseRight);
				purchaseUsed = fcSingleton<fcPlayerInfo>.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.EndlessDungeonPurchaseRight);
			}
			else if (this._select_stamina_type == fcE_STAMINA_TYPE.NonePVPZone)
			{
				purchaseRight = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vipLevel, fcE_VIP_CONTENTS_TYPE.NonePVPZoneMissionPurchaseRight);
				purchaseUsed = fcSingleton<fcPlayerInfo>.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.NonePVPZoneMissionPurchaseRight);
			}
			else if (this._select_stamina_type == fcE_STAMINA_TYPE.GuildMatch)
			{
				purchaseRight = fcSingleton<fcDataManager>.Instance.GetVipContentsValue(vipLevel, fcE_VIP_CONTENTS_TYPE.GuildMatchPurchaseRight);
				purchaseUsed = fcSingleton<fcPlayerInfo>.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.GuildMatchPurchaseRight);
			}
			// Example: a right of 5 with 2 used gives "3 / 5".
			int purchaseRemain = purchaseRight - purchaseUsed;
			this._label_stamina_purchase_value.text = purchaseRemain + " / " + purchaseRight;
			int missionInfoStaminaMaximum = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaMaximum(this._select_stamina_type);
			int stamina = 0;
			// Types with an enum value up to 8 recover over time and index m_stamina directly.
			// Higher values show the daily-recharge text in both fields.
			if ((int)this._select_stamina_type <= 8)
			{
				int missionInfoStaminaRecoveryTime = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaRecoveryTime(this._select_stamina_type);
				// The recovery time is in seconds and is shown in whole hours, or in minutes when
				// it is under an hour. For example, 1800 gives 30 minutes, 7200 gives 2 hours, and
				// 5400 gives 1 hour because integer division drops the remainder.
				int recoveryHours = missionInfoStaminaRecoveryTime / 60 / 60;
				if (recoveryHours <= 0)
				{
					fcGameText.SetText("GT_Minutes");
					fcGameText.Replace("{Value}", (missionInfoStaminaRecoveryTime / 60).ToString());
				}
				else
				{
					fcGameText.SetText("GT_Hours");
					fcGameText.Replace("{Value}", (missionInfoStaminaRecoveryTime / 60 / 60).ToString());
				}
				this._label_stamina_remain_time_value.text = fcGameText.p_temp_text;
				stamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)this._select_stamina_type];
				if (stamina < missionInfoStaminaMaximum)
				{
					int secondsToFull = 0;
					// The time left for every missing point after the next one is added to the
					// time left for the next point. For example, a max of 10, stamina of 7,
					// recovery of 300 and next of 120 gives 2*300+120 = 720 seconds, which is
					// shown as the local clock time 12 minutes from now.
					secondsToFull = (missionInfoStaminaMaximum - stamina - 1) * missionInfoStaminaRecoveryTime + fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_next_stamina_second[(int)this._select_stamina_type];
					this._label_stamina_max_remain_value.text = DateTime.Now.AddSeconds((double)secondsToFull).ToShortTimeString();
				}
				else
				{
					this._label_stamina_max_remain_value.text = "Max";
				}
			}
			else
			{
				this._label_stamina_remain_time_value.text = fcSingleton<fcGameText>.Instance.GetText("GT_DailyStamina_Recharge");
				this._label_stamina_max_remain_value.text = fcSingleton<fcGameText>.Instance.GetText("GT_DailyStamina_Recharge");
			}
			// The scroll list is rebuilt for the current type on every press.
			this._stamina_scrollview.CreateStaminaItem(this._select_stamina_type);
		}
	}

	/// <summary>
	/// Releasing the stamina background hides the panel again, so it is visible only while the
	/// background is held.
	/// </summary>
	private void Event_Up(string strName)
	{
		if (strName == this._btn_stamina_window)
		{
			this._stamina_info.SetActive(false);
		}
	}

	/// <summary>
	/// Writes gold and carat with thousands separators and the stamina as "current/max" for the
	/// selected type. WorldBoss and DeathMatch read daily counters at slots 0 and 6 and hide the
	/// countdown. Other types read m_stamina by enum value, and a type value of 0 shows 0.
	/// </summary>
	public void UpdateUI()
	{
		this._label_money.text = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_gold);
		this._label_carat.text = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_carat);
		int missionInfoStaminaMaximum = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaMaximum(this._select_stamina_type);
		int stamina = 0;
		int nextStaminaSecond = 0;
		if (this._select_stamina_type == fcE_STAMINA_TYPE.WorldBoss)
		{
			this._label_next_stamina_time.gameObject.SetActive(false);
			stamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[0];
		}
		else if (this._select_stamina_type == fcE_STAMINA_TYPE.DeathMatch)
		{
			this._label_next_stamina_time.gameObject.SetActive(false);
			stamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[6];
		}
		else
		{
			this._label_next_stamina_time.gameObject.SetActive(true);
			int select_stamina_type = (int)this._select_stamina_type;
			if (select_stamina_type != 0)
			{
				stamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[select_stamina_type];
				nextStaminaSecond = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_next_stamina_second[select_stamina_type];
			}
			else
			{
				stamina = 0;
			}
		}
		this._label_stamina.text = stamina + "/" + missionInfoStaminaMaximum;
		if (this._select_stamina_type != fcE_STAMINA_TYPE.WorldBoss && this._select_stamina_type != fcE_STAMINA_TYPE.DeathMatch)
		{
			if (stamina < missionInfoStaminaMaximum)
			{
				// The countdown is shown as minutes, then seconds padded to two digits. For
				// example, 125 gives "2 : 05", and 3700 gives "61 : 40" because the minutes are
				// not wrapped into hours.
				int seconds = nextStaminaSecond % 60;
				if (seconds < 10)
				{
					this._label_next_stamina_time.text = nextStaminaSecond / 60 + " : 0" + seconds;
				}
				else
				{
					this._label_next_stamina_time.text = nextStaminaSecond / 60 + " : " + seconds;
				}
			}
			else
			{
				this._label_next_stamina_time.text = "Max";
			}
		}
	}

	/// <summary>
	/// Sets the title text as given. ChangeScene uses it for the reward and one-time quest screens.
	/// </summary>
	public void SetTilteLabel(string Title)
	{
		this._label_title.text = Title;
	}

	/// <summary>
	/// The recommendation effect is rebuilt on every call, even when the type is unchanged, because
	/// the early return comes after it. The effect appears only for Normal, when the recommendation
	/// has not been seen yet and normal stamina is below 5. The check uses the type before
	/// remapping, so remapped types never trigger it.
	/// </summary>
	public void SetStaminaInfo(fcE_STAMINA_TYPE type, fcDataInfoMission data = null)
	{
		if (this._eo != null)
		{
			UnityEngine.Object.Destroy(this._eo.gameObject);
			this._eo = null;
		}
		if (type == fcE_STAMINA_TYPE.Normal && !fcSingleton<fcUserConfig>.Instance.p_stamina_purchase_recommend && fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)type] < 5)
		{
			this._eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.StaminaPurchase, this._go_stamina_btn, 20, 1f);
		}
		if (type == this._select_stamina_type)
		{
			return;
		}
		// These mission stamina values are shown as normal stamina. The early return above
		// compares the value before remapping, so such values always refresh the bar again.
		if (((int)type >= 102 && (int)type <= 104) || type == fcE_STAMINA_TYPE.Treasure || ((int)type >= 106 && (int)type <= 112))
		{
			type = fcE_STAMINA_TYPE.Normal;
		}
		this._select_stamina_type = type;
		// The icon is made visible and the overlay hidden before the switch. None hides the icon
		// and shows the overlay, and DeathMatch shows the overlay over its icon. A type with no
		// case keeps the previous sprite name.
		this._stamina_icon.enabled = true;
		this._go_disable_btn.SetActive(false);
		switch (type)
		{
		case fcE_STAMINA_TYPE.None:
			this._stamina_icon.enabled = false;
			this._go_disable_btn.SetActive(true);
			break;
		case fcE_STAMINA_TYPE.Normal:
			this._stamina_icon.spriteName = "Icon_06";
			break;
		case fcE_STAMINA_TYPE.Raid:
			this._stamina_icon.spriteName = "RaidStamina";
			break;
		case fcE_STAMINA_TYPE.WorldBoss:
			this._stamina_icon.spriteName = "WorldBossStamina";
			break;
		case fcE_STAMINA_TYPE.BattleZone:
			this._stamina_icon.spriteName = "PvpStamina";
			break;
		case fcE_STAMINA_TYPE.DeathMatch:
			this._stamina_icon.spriteName = "DeathMatchStamina";
			this._go_disable_btn.SetActive(true);
			break;
		case fcE_STAMINA_TYPE.EndlessDungeon:
			this._stamina_icon.spriteName = "DungeonStamina";
			break;
		case fcE_STAMINA_TYPE.NonePVPZone:
			this._stamina_icon.spriteName = "PvpStamina2";
			break;
		case fcE_STAMINA_TYPE.GuildMatch:
			this._stamina_icon.spriteName = "PvpStamina2";
			break;
		}
		// Refreshes the counters for the newly selected type, which also covers the WorldBoss and
		// DeathMatch daily slots.
		this.UpdateUI();
	}

	/// <summary>
	/// Replaces any existing other-player window with a new one parented to the bar and fills it
	/// with the packet data, items and optional hero. Destroy takes effect at the end of the frame,
	/// so the old window can briefly exist next to the new one. When the current UI type is 35, a
	/// depth controller raises the window by 5.
	/// </summary>
	public void SetOtherHeroInfo(fcPacket_GetHeroInfoAck data, List<ItemProperty> items, fcCharacter hero_data = null)
	{
		if (this._other_window != null)
		{
			UnityEngine.Object.Destroy(this._other_window.gameObject);
		}
		this._other_window = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_OtherPlayerInfo>(base.gameObject.transform, "UIM_OtherPlayerInfo", true);
		this._other_window.SetCharacterData(data, items, hero_data);
		if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == 35)
		{
			fcUIDepthController depth_controller = this._other_window.gameObject.AddComponent<fcUIDepthController>();
			depth_controller.AddDepth(5);
		}
	}

	/// <summary>
	/// Shows or hides the new-message marker on the chat button. Awake hides it, and a chat click
	/// clears it.
	/// </summary>
	public void ShowChatNotify(bool show)
	{
		this._go_chat_notify.SetActive(show);
	}
}
