/*
 * Runs a purchase confirmation popup. A SetData overload fills the window with a message, a price
 * and a currency icon, then plays the BG tween forward. OK or Cancel runs the stored callback and
 * plays the tween back. Before OK runs its callback, the price in _cost is checked against the
 * player's balance for the chosen currency or point type, and a shortfall shows a message box
 * instead. The stamina SetData builds its own text from VIP purchase-right counts and data tables,
 * then reuses the Carat path with a callback that sends a shop purchase request.
 */
using UnityEngine;

public class fcUIG_Purchase : fcUIGlobal
{
	const string _btn_cancel	= "Btn_Cancel";
	const string _btn_ok		= "Btn_Ok";

	/// <summary>
	/// Set on each showing by _SetInfo; OK clears both before running its own, and the close
	/// tween's completion clears both again.
	/// </summary>
	Callback	_ok_call;
	Callback	_cancel_call;

	UISprite	_icon;
	/// <summary>
	/// Tween on the BG child: Forward shows the popup and Reverse hides it, and the window is
	/// deactivated only from the Reverse completion.
	/// </summary>
	protected fcUITween		_ts;
	GameObject				_window;
	GameObject				_go_mileage;

	/// <summary>
	/// Shop entry for a stamina purchase, set only by the stamina SetData and read by its OK
	/// delegate when that delegate runs.
	/// </summary>
	fcDataInfoShop			_shop_data;
	/// <summary>
	/// After a string SetData at most one of _buy_type and _point_type is non-None, and the balance
	/// checks and icon choice key off whichever one is set.
	/// </summary>
	fcE_SHOP_BUY_TYPE		_buy_type;
	fcE_ITEM_GAMEPOINT_TYPE	_point_type;
	/// <summary>
	/// Price compared against the balance on OK; set by the int SetData overloads and forced to 0
	/// when the price text equals the free text.
	/// </summary>
	int						_cost;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_cancel, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_ok, fcE_SOUND_TYPE.Button);

		// _Show and _Close skip their work when _ts is null, while _icon and _go_mileage are used
		// later without a null check.
		_ts = fcGameObject.FindComponent<fcUITween>(gameObject, "BG", ref _ts);
		fcGameObject.FindComponent<UISprite>(gameObject, "Icon", ref _icon, false);
		_go_mileage = fcGameObject.FindChild(gameObject, "MileageIcon");

		_window = fcGameObject.FindChild(gameObject, "PurchaseWindow");
		// Starts hidden, so OnBack reports nothing open until a SetData call shows the window.
		_window.SetActive(false);
	}

	// 초기화
	void _Init()
	{
		_cost = 0;
		_buy_type = fcE_SHOP_BUY_TYPE.None;
		_ok_call = null;
		_cancel_call = null;
	}

	// 뒤로가기버튼 처리
	public override bool OnBack()
	{
		// Stays true during the close tween as well, since the window is deactivated only when
		// Reverse completes.
		if (_window != null &&
			_window.activeSelf == true) return true;

		return false;
	}

	void Event_Click(string strName)
	{
		if(strName == _btn_ok)
		{
			// The checks run in order and the first shortfall wins; the currency checks can match
			// only when _buy_type was set, the point checks only when _point_type was set.
			// Example: Carat with _cost 300 and m_carat 250 shows the carat message and returns
			// without running the OK callback.
			if (_buy_type == fcE_SHOP_BUY_TYPE.Gold && 
				fcPlayerInfo.Instance.p_base_info.m_gold < _cost)
			{
				// Gold and Carat shortfalls pass a handler that can move to the shop; the other
				// shortfalls show an OK-only box with no handler.
				_FailPurchase("GT_Not_Enough_Carat_Go_Gold", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, _GoGoldMessage);
				return;
			}

			else if (_buy_type == fcE_SHOP_BUY_TYPE.Carat && 
					 fcPlayerInfo.Instance.p_base_info.m_carat < _cost)
			{
				_FailPurchase("GT_Shop_Message", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, _GoCaratMessage);
				return;
			}
			else if (_buy_type == fcE_SHOP_BUY_TYPE.Mileage &&
					fcPlayerInfo.Instance.p_base_info.m_mileage < _cost)
			{
				_FailPurchase("GT_Shop_Mileage_Error", fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}
			else if (_buy_type == fcE_SHOP_BUY_TYPE.PublicGuildPoint &&
					fcPlayerInfo.Instance.p_guild_info._guild_info.public_info.point < _cost)
			{
				_FailPurchase("GT_Guild_Faild_UseGuildPoint", fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}
			else if (_point_type == fcE_ITEM_GAMEPOINT_TYPE.WorldBossPoint &&
					fcPlayerInfo.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint) < _cost)
			{
				_FailPurchase("GT_Not_Conquest_Point", fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}
			else if (_point_type == fcE_ITEM_GAMEPOINT_TYPE.DeathMatchPoint &&
					fcPlayerInfo.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.DeathMatchPoint) < _cost)
			{
				_FailPurchase("GT_Not_DeathMatchPoint", fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}
			else if (_point_type == fcE_ITEM_GAMEPOINT_TYPE.GuildPoint &&
					fcPlayerInfo.Instance.GetGamePoint(fcE_ITEM_GAMEPOINT_TYPE.GuildPoint) < _cost)
			{
				_FailPurchase("GT_Not_GuildCoin", fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}

			// The OK callback runs before the close tween starts. Both callbacks are cleared before
			// it runs, so a second click during the tween cannot run a callback again.
			if(_ok_call != null)
			{
				Callback ok_call = _ok_call;
				_ok_call = null;
				_cancel_call = null;
				ok_call();
			}

			_Close();
		}
		else if(strName == _btn_cancel) 
		{
			if(_cancel_call != null)
			{
				_cancel_call();
			}

			_Close();
		}
	}

	/// <summary>
	/// A failed check counts as a cancel: the cancel callback runs first, then the message box
	/// opens from the game text key, then the popup closes. The optional call receives the box's
	/// confirm result.
	/// </summary>
	void _FailPurchase(string message, fcE_MESSAGE_BOX_TYPE type, Callback_1 call = null)
	{
		if (_cancel_call != null)
		{
			_cancel_call();
		}

		fcUIManager.Instance.p_message_box.ShowMessageFromGameText(message, type, call);
		_Close();
	}

	/// <summary>
	/// 데이터 셋팅
	/// </summary>
	/// <param name="contents">상점 아이템 판매 문구</param>
	/// <param name="cost">상점 아이템 판매 가격</param>
	/// <param name="type">상점 판매 화폐 타입</param>
	/// <param name="ok_call">확인 버튼 클릭</param>
	/// <param name="cancel_call">취소 버튼 클릭</param>
	public void SetData(string contents, int cost, fcE_SHOP_BUY_TYPE type, 
						Callback ok_call = null, Callback cancel_call = null)
	{
		// Keeps the numeric price for the balance check and shows it comma-formatted; the string
		// overload it forwards to does not touch _cost.
		_cost = cost;
		string cost_str = fcGameText.Instance.GetNumberComma(cost);

		SetData(contents, cost_str, type, ok_call, cancel_call);
	}

	/// <summary>
	/// 데이터 셋팅
	/// </summary>
	/// <param name="contents">상점 아이템 판매 문구</param>
	/// <param name="cost">상점 아이템 판매 가격</param>
	/// <param name="type">상점 판매 화폐 타입</param>
	/// <param name="ok_call">확인 버튼 클릭</param>
	/// <param name="cancel_call">취소 버튼 클릭</param>
	public void SetData(string contents, int cost, fcE_ITEM_GAMEPOINT_TYPE type,
						Callback ok_call = null, Callback cancel_call = null)
	{
		_cost = cost;
		string cost_str = fcGameText.Instance.GetNumberComma(cost);
		
		SetData(contents, cost_str, type, ok_call, cancel_call);
	}

	/// <summary>
	/// 데이터 셋팅
	/// </summary>
	/// <param name="contents">상점 아이템 판매 문구</param>
	/// <param name="cost">상점 아이템 판매 가격</param>
	/// <param name="type">상점 판매 화폐 타입</param>
	/// <param name="ok_call">확인 버튼 클릭</param>
	/// <param name="cancel_call">취소 버튼 클릭</param>
	public void SetData(string contents, string cost, fcE_SHOP_BUY_TYPE type,
						Callback ok_call = null, Callback cancel_call = null)
	{
		// Both type fields are cleared so a value left from an earlier showing cannot match a
		// balance check or an icon case.
		_point_type = fcE_ITEM_GAMEPOINT_TYPE.None;
		_buy_type = fcE_SHOP_BUY_TYPE.None;

		_buy_type = type;
		_SetInfo(contents, cost, ok_call, cancel_call);
	}

	/// <summary>
	/// 데이터 셋팅
	/// </summary>
	/// <param name="contents">상점 아이템 판매 문구</param>
	/// <param name="cost">상점 아이템 판매 가격</param>
	/// <param name="type">상점 판매 화폐 타입</param>
	/// <param name="ok_call">확인 버튼 클릭</param>
	/// <param name="cancel_call">취소 버튼 클릭</param>
	public void SetData(string contents, string cost, fcE_ITEM_GAMEPOINT_TYPE type, 
						Callback ok_call = null, Callback cancel_call = null)
	{
		// Only _point_type is set here, so the currency switch in _SetInfo finds no case and the
		// point switch picks the icon.
		_point_type = fcE_ITEM_GAMEPOINT_TYPE.None;
		_buy_type = fcE_SHOP_BUY_TYPE.None;

		_point_type = type;

		_SetInfo(contents, cost, ok_call, cancel_call);
	}

	void _SetInfo(string contents, string cost, Callback ok_call = null, Callback cancel_call = null)
	{
		// Icon and mileage visibility are reset on every showing because an earlier Mileage or
		// free showing may have toggled them.
		_window.SetActive(true);

		_icon.gameObject.SetActive(true);
		_go_mileage.SetActive(false);
		fcUIManager.Instance.SetUILabelButton(gameObject, _btn_cancel, "GT_Cancel");
		fcUIManager.Instance.SetUILabelButton(gameObject, _btn_ok, "GT_OK");

		_ok_call = ok_call;
		_cancel_call = cancel_call;

		fcUIManager.Instance.SetUILabel(gameObject, "Contents_Label", contents);

		// Reset starts a new text in fcGameText's buffer; the currency prefix and the price are
		// appended to it and read back through p_temp_text.
		fcGameText.Reset();

		string icon = string.Empty;

		// A price equal to the localized free text gets no prefix or icon and _cost 0, so every
		// balance check passes. Example: a Gold price of 1,500 shows the gold word, a space, then
		// 1,500, with Icon_05.
		if (fcGameText.Instance.GetText("GT_Free") != cost)
		{
			switch (_buy_type)
			{
			case fcE_SHOP_BUY_TYPE.Carat:
				icon = "Icon_04";
				fcGameText.Append(fcGameText.Instance.GetText("GT_Carat") + " ");
				break;
			case fcE_SHOP_BUY_TYPE.Gold:
				icon = "Icon_05";
				fcGameText.Append(fcGameText.Instance.GetText("GT_Gold") + " ");
				break;
			// Mileage leaves icon empty, so the sprite is hidden below and only the separate
			// mileage object shows.
			case fcE_SHOP_BUY_TYPE.Mileage:
				_icon.gameObject.SetActive(false);
				_go_mileage.SetActive(true);
				break;
			case fcE_SHOP_BUY_TYPE.Purchase:
				icon = "CashIcon";
				break;
			case fcE_SHOP_BUY_TYPE.PublicGuildPoint:
				icon = "GuildGold";
				break;
			}

			// Runs after the currency switch, so a point type icon would replace any currency
			// icon; with a point type set, the currency switch matches nothing.
			switch (_point_type)
			{
			case fcE_ITEM_GAMEPOINT_TYPE.WorldBossPoint:
				icon = "WorldBossGold";
				break;
			case fcE_ITEM_GAMEPOINT_TYPE.DeathMatchPoint:
				icon = "DeathMatchGold";
				break;
			case fcE_ITEM_GAMEPOINT_TYPE.GuildPoint:
				icon = "GuildGold";
				break;
			}
		}
		else
		{
			_cost = 0;
		}

		fcGameText.Append(cost);
		fcUIManager.Instance.SetUILabel(gameObject, "Count_Label", fcGameText.p_temp_text);
		
		// An empty icon name (free price, Mileage, or a type with no case) hides the sprite rather
		// than showing the previous sprite name.
		if (icon != string.Empty)
		{
			_icon.spriteName = icon;
		}
		else
		{
			_icon.gameObject.SetActive(false);
		}

		_Show();
	}

	void _GoGoldMessage(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
	{
		if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
		{
			return;
		}

		// When called from a screen other than the shop, the current screen and part are reserved
		// before the shop opens, then the shop is switched to its gold part.
		if (fcUIManager.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Shop)
		{
			fcUIManager.Instance.SetReservationScene((fcE_UI_TYPE)fcUIManager.Instance.m_iCurUIType, fcUIManager.Instance.m_iCurPart);
		}

		fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
		fcUIManager.Instance.p_shop_ui.ChangeScene(fcDataManager.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
	}

	/// <summary>
	/// Same flow as _GoGoldMessage, but it ends on the shop's carat part.
	/// </summary>
	void _GoCaratMessage(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
	{
		if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
		{
			return;
		}

		if (fcUIManager.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Shop)
		{
			fcUIManager.Instance.SetReservationScene((fcE_UI_TYPE)fcUIManager.Instance.m_iCurUIType, fcUIManager.Instance.m_iCurPart);
		}

		fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Shop);
		fcUIManager.Instance.p_shop_ui.ChangeScene(fcDataManager.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat));
	}

	void _Show()
	{
		if (_ts != null)
		{
			_ts.Forward();
		}
	}

	/// <summary>
	/// 배경 사라지는 처리
	/// </summary>
	void _Close()
	{
		// The callbacks are cleared and the window hidden only in the Reverse completion, not when
		// _Close is called.
		if (_ts != null)
		{
			_ts.Reverse(delegate
			{
				_ok_call = null;
				_cancel_call = null;

				_window.SetActive(false);
			});
		}
	}

	//===============================================//
	// 알림 메시지 셋팅
	//===============================================//

	// 체력 교환
	/// <summary>
	/// 체력 교환 
	/// </summary>
	public void SetData(fcE_STAMINA_TYPE type, bool is_shop = false)
	{
		// 남은 구매 횟수 체크
		if (_PurchaseStaminaCheck(type) == true) return;

		// 최대 체력 넘는 환전 횟수 체크
		if (MaxStaminaCheck(type, fcDataManager.Instance._other_data.GetMissionInfoStaminaMaximum(type)) == false) 
		{
			// MaxStaminaCheck shows its own message but does not close the popup, so it is closed
			// here.
			_Close();
			return;
		}

		// Cleared first, so when nothing matches the field stays null and the method returns below
		// instead of buying an entry from an earlier call.
		_shop_data = null;

		// 판매 리스트에서 체력 타입과 맞는 상점 정보 알아내기
		fcDataInfoShop shop = null;
		// Takes the first Shop entry, in the dictionary's enumeration order, whose sell type is
		// Stamina and whose stamina type matches.
		foreach (fcDataInfoBase item in fcDataManager.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
		{
			shop = (fcDataInfoShop)item;

			if (shop._shop_sell_type != fcE_SHOP_SELL_TYPE.Stamina) continue;
			if (shop._stamina_type != type) continue;

			_shop_data = shop;
			break;
		}

		// A missing shop entry returns without showing anything or opening a message box.
		if(_shop_data == null) return;

		// VIP 등급 정보
		int vip_level = fcDataManager.Instance.GetVipLevel((int)fcPlayerInfo.Instance.p_base_info._vip_point);

		// VIP 미션 구매 체력 진행 횟수 정보 초기화
		int vip_left_count = 0;
		// GetVipContents is read as the player's remaining count (the check above refuses at 0 or
		// less) and GetVipContentsValue as the maximum for the VIP level. Types with no branch
		// below leave both at 0.
		int vip_max_count = 0;
		bool is_daily = false;

		// 각 컨텐츠에 맞는 진행 횟수 VIP 혜택 정보 받아오기
		if (type == fcE_STAMINA_TYPE.Normal)
		{
			vip_left_count = fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.NormalMissionPurchaseRight);
			vip_max_count = fcDataManager.Instance.GetVipContentsValue(vip_level, fcE_VIP_CONTENTS_TYPE.NormalMissionPurchaseRight);
		}
		else if (type == fcE_STAMINA_TYPE.Raid)
		{
			vip_left_count = fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.RaidMissionPurchaseRight);
			vip_max_count = fcDataManager.Instance.GetVipContentsValue(vip_level, fcE_VIP_CONTENTS_TYPE.RaidMissionPurchaseRight);
		}
		else if (type == fcE_STAMINA_TYPE.BattleZone)
		{
			vip_left_count = fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.BattlezoneMissionPurchaseRight);
			vip_max_count = fcDataManager.Instance.GetVipContentsValue(vip_level, fcE_VIP_CONTENTS_TYPE.BattlezoneMissionPurchaseRight);
		}
		else if (type == fcE_STAMINA_TYPE.WorldBoss)
		{
			vip_left_count = fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.WorldbossMissionPurchaseRight);
			vip_max_count = fcDataManager.Instance.GetVipContentsValue(vip_level, fcE_VIP_CONTENTS_TYPE.WorldbossMissionPurchaseRight);
		}
		else if (type == fcE_STAMINA_TYPE.DeathMatch)
		{
			vip_left_count = fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DeathMatchPurchaseRight);
			vip_max_count = fcDataManager.Instance.GetVipContentsValue(vip_level, fcE_VIP_CONTENTS_TYPE.DeathMatchPurchaseRight);
		}
		else if (type == fcE_STAMINA_TYPE.EndlessDungeon)
		{
			vip_left_count = fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.EndlessDungeonPurchaseRight);
			vip_max_count = fcDataManager.Instance.GetVipContentsValue(vip_level, fcE_VIP_CONTENTS_TYPE.EndlessDungeonPurchaseRight);
		}
		else if ((fcE_STAMINA_TYPE.DailyDungeonReset1 <= type &&
				type <= fcE_STAMINA_TYPE.DailyDungeonReset7))
		{
			// The range test compares underlying enum values; the switch then picks the matching
			// purchase right for each of the seven resets.
			fcE_VIP_CONTENTS_TYPE vip_type = fcE_VIP_CONTENTS_TYPE.None;
			switch (type)
			{
			case fcE_STAMINA_TYPE.DailyDungeonReset1: vip_type = fcE_VIP_CONTENTS_TYPE.DailyDungeonReset1PurchaseRight; break;
			case fcE_STAMINA_TYPE.DailyDungeonReset2: vip_type = fcE_VIP_CONTENTS_TYPE.DailyDungeonReset2PurchaseRight; break;
			case fcE_STAMINA_TYPE.DailyDungeonReset3: vip_type = fcE_VIP_CONTENTS_TYPE.DailyDungeonReset3PurchaseRight; break;
			case fcE_STAMINA_TYPE.DailyDungeonReset4: vip_type = fcE_VIP_CONTENTS_TYPE.DailyDungeonReset4PurchaseRight; break;
			case fcE_STAMINA_TYPE.DailyDungeonReset5: vip_type = fcE_VIP_CONTENTS_TYPE.DailyDungeonReset5PurchaseRight; break;
			case fcE_STAMINA_TYPE.DailyDungeonReset6: vip_type = fcE_VIP_CONTENTS_TYPE.DailyDungeonReset6PurchaseRight; break;
			case fcE_STAMINA_TYPE.DailyDungeonReset7: vip_type = fcE_VIP_CONTENTS_TYPE.DailyDungeonReset7PurchaseRight; break;
			}

			vip_left_count = fcPlayerInfo.Instance.GetVipContents(vip_type);
			vip_max_count = fcDataManager.Instance.GetVipContentsValue(vip_level, vip_type);

			// Daily resets share one content name built from the DailyDungeon mission type instead
			// of the shop entry's stamina type.
			is_daily = true;
		}
		else if (type == fcE_STAMINA_TYPE.NonePVPZone)
		{
			vip_left_count = fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.NonePVPZoneMissionPurchaseRight);
			vip_max_count = fcDataManager.Instance.GetVipContentsValue(vip_level, fcE_VIP_CONTENTS_TYPE.NonePVPZoneMissionPurchaseRight);
		}
		else if (type == fcE_STAMINA_TYPE.GuildMatch)
		{
			vip_left_count = fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.GuildMatchPurchaseRight);
			vip_max_count = fcDataManager.Instance.GetVipContentsValue(vip_level, fcE_VIP_CONTENTS_TYPE.GuildMatchPurchaseRight);
		}

		// Each template's placeholders are replaced right after it is appended, before the next
		// template that also uses {Value} is added.
		fcGameText.Reset();
		// 컨텐츠 이름 받아오기
		string contents_name = fcGameText.Instance.GetText("GT_" + (is_daily == true ?
																	fcE_MISSION_TYPE.DailyDungeon.ToString() :
																	_shop_data._stamina_type.ToString()));

		// 상점에서 넘어온게 아닐 때의 문구 설정
		if (!is_shop)
		{
			fcGameText.Append(fcGameText.Instance.GetText("GT_Stamina_Purchase_Message"));
			fcGameText.Replace("{Value}", contents_name);
		}

		// The amount shown is the same table value that MaxStaminaCheck added to the current
		// stamina.
		int purchase_count = fcDataManager.Instance._other_data.GetMissionInfoStaminaMaximum(type);
		fcGameText.Append(fcGameText.Instance.GetText("GT_Stamina_Purchase_Contents"));
		fcGameText.Replace("{Value}", purchase_count.ToString());
		fcGameText.Replace("{Type}", contents_name);

		// 남은 구매 횟수 만큼 설정
		int tmp_left_count = vip_max_count - vip_left_count <= 0 ? 0 : (vip_max_count - vip_left_count);
		fcGameText.Append("\n" + fcGameText.Instance.GetText("GT_Vip_PurchaseRight_Count"));
		fcGameText.Replace("{Value}", tmp_left_count.ToString());
		fcGameText.Replace("{Max}", vip_max_count.ToString());
		
		// 체력 환전 비용
		int stamina_cost = fcDataManager.Instance._other_data.GetStaminaPurchaseCost(type, vip_max_count - vip_left_count + 1);
		// Always priced in carat, so the OK click checks m_carat against stamina_cost; the
		// delegate reads the _shop_data field when it runs, not when it is created.
		SetData(fcGameText.p_temp_text, stamina_cost, fcE_SHOP_BUY_TYPE.Carat,
				delegate { fcNetManager.Instance.m_packetHandler_Shop.Packet_PurchaseShopItemReq(_shop_data, stamina_cost); });
	}

	// 체력 구매의 남은 횟수 체크 함수
	bool _PurchaseStaminaCheck(fcE_STAMINA_TYPE type)
	{
		// Types with no case in the switch keep false and are let through.
		bool is_check = false;

		// 각 컨텐츠에 맞는 구매 남은 횟수가 몇개인지 받아와서 0이면 구매 불가능
		switch (type)
		{
		case fcE_STAMINA_TYPE.Normal:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.NormalMissionPurchaseRight);
			break;
		case fcE_STAMINA_TYPE.Raid:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.RaidMissionPurchaseRight);
			break;
		case fcE_STAMINA_TYPE.BattleZone:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.BattlezoneMissionPurchaseRight);
			break;
		case fcE_STAMINA_TYPE.WorldBoss:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.WorldbossMissionPurchaseRight);
			break;
		case fcE_STAMINA_TYPE.DeathMatch:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DeathMatchPurchaseRight);
			break;
		case fcE_STAMINA_TYPE.EndlessDungeon:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.EndlessDungeonPurchaseRight);
			break;
		case fcE_STAMINA_TYPE.DailyDungeonReset1:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DailyDungeonReset1PurchaseRight);
			break;
		case fcE_STAMINA_TYPE.DailyDungeonReset2:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DailyDungeonReset2PurchaseRight);
			break;
		case fcE_STAMINA_TYPE.DailyDungeonReset3:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DailyDungeonReset3PurchaseRight);
			break;
		case fcE_STAMINA_TYPE.DailyDungeonReset4:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DailyDungeonReset4PurchaseRight);
			break;
		case fcE_STAMINA_TYPE.DailyDungeonReset5:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DailyDungeonReset5PurchaseRight);
			break;
		case fcE_STAMINA_TYPE.DailyDungeonReset6:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DailyDungeonReset6PurchaseRight);
			break;
		case fcE_STAMINA_TYPE.DailyDungeonReset7:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.DailyDungeonReset7PurchaseRight);
			break;
		case fcE_STAMINA_TYPE.NonePVPZone:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.NonePVPZoneMissionPurchaseRight);
			break;
		case fcE_STAMINA_TYPE.GuildMatch:
			is_check = 0 >= fcPlayerInfo.Instance.GetVipContents(fcE_VIP_CONTENTS_TYPE.GuildMatchPurchaseRight);
			break;
		}

		if (is_check)
		{
			// Built with plain string Replace rather than the fcGameText buffer: {Value} becomes
			// the type's text plus the stamina word, and the level-up hint is added only when
			// ShowVIP content is on.
			string txt = fcGameText.Instance.GetText("GT_Vip_PurchaseRight_Error") + "\n";

			string value = fcGameText.Instance.GetText("GT_" + type) + " " + fcGameText.Instance.GetText("GT_Stamina");
			txt = txt.Replace("{Value}", value);
			if(fcDataManager.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ShowVIP) == true)
			{
				txt += fcGameText.Instance.GetText("GT_Vip_Level_Up_Please");
			}

			fcUIManager.Instance.p_message_box.ShowMessage(txt, fcE_MESSAGE_BOX_TYPE.OK);
			_Close();
		}

		return is_check;
	}

	/// <summary>
	/// 체력 구매 시 최대치가 넘는지 체크 
	/// </summary>
	public bool MaxStaminaCheck(fcE_STAMINA_TYPE type, int add_value)
	{
		int stamina = 0;

		// Types up to WorldBoss index m_stamina by their enum value; later types are mapped to a
		// daily activity type and read from m_daily_stamina.
		if (type <= fcE_STAMINA_TYPE.WorldBoss)
		{
			stamina = fcPlayerInfo.Instance.p_base_info.m_stamina[(int)type];
		}
		else
		{
			fcE_DAILY_ACTIVITY_TYPE daily_ativity_type = fcDataInfoMission.GetDailyActivityType(type);
			stamina = fcPlayerInfo.Instance.p_base_info.m_daily_stamina[(int)daily_ativity_type];
		}

		// Reaching the max exactly is allowed. Example: max 100, stamina 90, add 10 gives 100 and
		// passes; add 20 gives 110 and shows the error with the max comma-formatted.
		int count = stamina + add_value;

		// 맥스 체력이 넘은 경우
		if (fcDataManager.Instance._other_data._max_stamina_count < count)
		{
			fcGameText.SetText("GT_MaxStamina_Error");
			fcGameText.Replace("{Value}", fcGameText.Instance.GetNumberComma(fcDataManager.Instance._other_data._max_stamina_count));

			fcUIManager.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK);
			// Returns false without closing the popup; the caller decides whether to close it.
			return false;
		}

		return true;
	}
}
