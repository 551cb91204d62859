/*
 * Drives one shop slot in the UI, filled either from a fixed shop table entry through
 * SetData(fcDataInfoShop) or from a random-shop entry through SetData(RandomShopInfoDetail, int);
 * which one was set decides how clicks, prices and timers behave. Awake binds the three buttons by
 * child name and caches the layout table and time label. Event_Click dispatches on the clicked
 * button's name, and a purchase click runs a chain of checks before opening a purchase dialog
 * whose confirm callback sends a network request. _SetBuyInfo computes the shown price and caches
 * the random-shop buy type and value that Event_Click later reads, so it must run after the random
 * data and shop key are stored. SetTimer and the Update*UI methods are public so outside code can
 * refresh the slot.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One instance per shop slot; either _data or _randome_data is the source of truth, and most
/// branches test _randome_data first to pick the random-shop path.
/// </summary>
public class fcUIM_Shop_Item : MonoBehaviour 
{
	/// <summary>
	/// Child object names of the buttons; Event_Click compares the clicked name against these, and
	/// SetData and _SetLockUI show or hide the same objects by name.
	/// </summary>
	private readonly string		_btn_info		= "Btn_Info";
	private readonly string		_btn_purchase	= "Btn_Purchase";
	private readonly string		_btn_open		= "Btn_OpenPurchase";


	/// <summary>
	/// Null until the fixed-shop SetData runs; every fixed-shop branch dereferences it.
	/// </summary>
	private fcDataInfoShop			_data		= null;
	public fcDataInfoShop			p_data		{ get { return _data; } }
	/// <summary>
	/// Discount percentage for random-shop entries; 0 means no sale, and any positive value both
	/// reduces the price and shows the "Sale" badge.
	/// </summary>
	private int						_event		= 0;

	/// <summary>
	/// Random-shop state: the entry comes from SetData, while the reward type, buy type, point type
	/// and discounted value are derived in _SetBuyInfo.
	/// </summary>
	private RandomShopInfoDetail	_randome_data;
	private fcE_REWARD_TYPE			_randome_reward_type;
	private fcE_SHOP_BUY_TYPE		_random_buy_type;
	private fcE_ITEM_GAMEPOINT_TYPE	_random_buy_point_type;
	private int						_random_buy_value;
	/// <summary>
	/// Copied from the shop UI's current random key in SetData; _SetBuyInfo compares it with the
	/// normal and world boss keys to choose how the buy type is mapped.
	/// </summary>
	private int						_random_shop_key;

	/// <summary>
	/// Repositioned at the end of both SetData overloads so the table lays out again after children
	/// are shown or hidden.
	/// </summary>
	private UITable					_tb;
	private UILabel					_time_label;

	private void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_info, 			fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_purchase, 		fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _btn_open, 			fcE_SOUND_TYPE.Button);

		// FindComponent fills the field through ref; _time_label is used directly later, so these
		// lookups must have run before SetTimer or _SetBuyInfo.
		fcGameObject.FindComponent<UITable>(gameObject, "BuyInfo", ref _tb);
		fcGameObject.FindComponent<UILabel>(gameObject, "Time_Label", ref _time_label);
	}


	private void Event_Click(string strName) 
	{
		// Info button: random entries open a popup matching their reward type (other reward types
		// do nothing); fixed entries pass the whole shop record.
		if (strName == _btn_info) 
		{
			if (_randome_data != null) 
			{
				if (_randome_reward_type == fcE_REWARD_TYPE.Item) 
				{
					fcDataInfoItem itemData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(_randome_data.value, fcE_DATAINFO_TYPE.Item);
					fcSingleton<fcUIManager>.Instance.p_shop_popup.SetItemPopup(itemData, _random_buy_type, _random_buy_value);
				}
				else if (_randome_reward_type == fcE_REWARD_TYPE.AngelStone) 
				{
					fcDataInfoSkill skillData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_randome_data.value, fcE_DATAINFO_TYPE.Skill);
					fcSingleton<fcUIManager>.Instance.p_shop_popup.SetItemPopup(skillData, _randome_data.count, _random_buy_type, _random_buy_value);
				}
				else if (_randome_reward_type == fcE_REWARD_TYPE.SkipCard) 
				{
					fcSingleton<fcUIManager>.Instance.p_shop_popup.SetItemPopup(_randome_data.count, _random_buy_type, _random_buy_value);
				}
			}
			else 
			{
				fcSingleton<fcUIManager>.Instance.p_shop_popup.SetItemPopup(_data);
			}
		}
		else if (strName == _btn_purchase) 
		{
			// The "Notify" marker is cleared on every purchase click, even when a later check
			// rejects the purchase.
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify", false);


			if (_randome_data != null) 
			{
				// Same discount formula as _SetBuyInfo, with truncation from the int cast: _event
				// 15 on buy_value 155 gives 155 - (int)23.25 = 155 - 23 = 132.
				int buyValue = _event > 0 ? _randome_data.buy_value - (int)((((float)_event) / 100f) * _randome_data.buy_value) : _randome_data.buy_value;

				// GamePoint purchases pass the point type so the dialog shows the right currency;
				// every other buy type passes the buy type itself.
				if (_random_buy_type == fcE_SHOP_BUY_TYPE.GamePoint) 
				{
					fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Purchase"), buyValue, _random_buy_point_type, () => { fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_RandomShopPurchaseReq(_randome_data, buyValue); return; }, null);
				}
				else 
				{
					fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Purchase"), buyValue, _random_buy_type, () => { fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_RandomShopPurchaseReq(_randome_data, buyValue); return; }, null);
				}
			}
			else 
			{
				// _is_continue holds the key of another shop entry that must already be in the
				// player's continue list; if it is missing, the player is told that entry's name,
				// and if the entry is not in the table the click silently does nothing.
				if (_data._is_continue > 0 && _data._is_continue != _data._key)
				{
					if (fcSingleton<fcPlayerInfo>.Instance.p_shop_continue_item_key_list.Contains(_data._is_continue) == false)
					{
						fcDataInfoShop dataInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(_data._is_continue, fcE_DATAINFO_TYPE.Shop);
						if (dataInfo == null)
						{
							return;
						}
						fcGameText.SetText("GT_Failded_Purchase_Item_Continue");
						fcGameText.Replace("{Name}", dataInfo._shop_name);
						fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, null);
						return;
					}
				}

				// Both branches use the same level check; JumpingBox entries get the plain
				// message, others get the message with the required hero level appended.
				if (_data._shop_sell_type == fcE_SHOP_SELL_TYPE.JumpingBox && _data.GetLevelCheck(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level) == false) 
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Failded_Purchase_Item_Level", fcE_MESSAGE_BOX_TYPE.OK, null);
				}
				else if (_data.GetLevelCheck(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level) == false)
				{
					// Builds text such as "<failed message>(<hero level>:Lv.30)" when
					// _hero_level_min is 30.
					string message = fcSingleton<fcGameText>.Instance.GetText("GT_Failded_Purchase_Item_Level");
					message += "(";
					message += fcSingleton<fcGameText>.Instance.GetText("GT_HeroLevel");
					message += ":Lv.";
					message += _data._hero_level_min.ToString();
					message += ")";

					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK, null);
				}
				else
				{
					// A buff purchase is refused when any active buff has the same key or the same
					// buff type as the one being bought, so two buffs of one type never stack.
					if (_data._shop_sell_type == fcE_SHOP_SELL_TYPE.Buff) 
					{
						fcDataInfoPlayerBuff purchasBuffData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>(_data._shop_param1, fcE_DATAINFO_TYPE.PlayerBuff);

						bool find = false;

						foreach (var player_buff in fcSingleton<fcPlayerInfo>.Instance.p_buff_list) 
						{
							fcDataInfoPlayerBuff alreadyBuffData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>((int)player_buff.Value.buff_key, fcE_DATAINFO_TYPE.PlayerBuff);

							if ((int)player_buff.Value.buff_key == purchasBuffData._key || alreadyBuffData._type == purchasBuffData._type) 
							{
								find = true;
								break;
							}
						}

						if(find == true) 
						{
							fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Is_Buff", fcE_MESSAGE_BOX_TYPE.OK, null);
							return;
						}
					}

					// Free boxes bypass all later checks and the purchase dialog: a running box
					// timer shows an error, otherwise the entry is recorded on the shop UI before
					// the open request is sent.
					if (_data._shop_sell_type == fcE_SHOP_SELL_TYPE.FreeBox) 
					{
						if (fcSingleton<fcPlayerInfo>.Instance.p_shop_random_box_time > 0) 
						{
							fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Not_Time", fcE_MESSAGE_BOX_TYPE.OK, null);
						}
						else 
						{
							fcSingleton<fcUIManager>.Instance.p_shop_ui.p_reward_shop_data = _data;
							fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_DailyRandomBoxOpenReq();
						}
						return;
					}

					if(_data._shop_sell_type == fcE_SHOP_SELL_TYPE.SkipCardExpand) 
					{
						// Rejects when the new cap would exceed the global maximum: a current max
						// of 10 plus a sell value of 5 gives 15, refused if the maximum is 12.
						int max_value = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_mission_max_skip_count + _data._shop_sell_value;
						if(max_value > fcSingleton<fcDataManager>.Instance._other_data._max_mission_skip_count) 
						{
							fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_SkipCardExpand_Error", fcE_MESSAGE_BOX_TYPE.OK, null);
							return;
						}
					}

					// A positive remaining time in the package purchase list means the entry
					// cannot be bought again yet.
					if (fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.ContainsKey(_data._key) && fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list[_data._key] > 0) 
					{
						fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Not_Time", fcE_MESSAGE_BOX_TYPE.OK, null);
					}
					else if(_data._character_sex != fcE_CHARACTER_SEX.ALL && _data._character_sex != fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_sex) 
					{
						if(_data._character_sex == fcE_CHARACTER_SEX.Man) 
						{
							fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Purchase_Man", fcE_MESSAGE_BOX_TYPE.OK, null);
						}
						else 
						{
							fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Purchase_Woman", fcE_MESSAGE_BOX_TYPE.OK, null);
						}
					}
					else if (_data._shop_buy_type == fcE_SHOP_BUY_TYPE.Purchase && fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.ContainsKey(_data._key) == false) 
					{
						fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Purchase"), fcSingleton<fcPurchaseManager>.Instance.GetPrice(_data), _data._shop_buy_type, () => 
						{
							if(_data._shop_sell_type == fcE_SHOP_SELL_TYPE.CaratPension && fcSingleton<fcPlayerInfo>.Instance.p_carat_pension > 0) 
							{
								fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_CaratPension_Error", fcE_MESSAGE_BOX_TYPE.OK, null);
								return;
							}

							if(_data._shop_sell_type == fcE_SHOP_SELL_TYPE.PackagePension && fcSingleton<fcPlayerInfo>.Instance.p_package_pension_remain_day > 0) 
							{
								fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_CaratPension_Error", fcE_MESSAGE_BOX_TYPE.OK, null);
								return;
							}

							fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_PurchaseCashItemReq(_data._key);
						}, null);
					}
					else if (fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.ContainsKey(_data._key) && fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list[_data._key] > 0) 
					{
						fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Purchase"), fcSingleton<fcGameText>.Instance.GetText("GT_Free"), _data._shop_buy_type, _Purchase, null);
					}
					else 
					{
						string buyMessage = fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Purchase");

						// GamePoint shows the point type, Free buys at once without a dialog, and
						// every other buy type shows its own currency sprite.
						if(_data._shop_buy_type == fcE_SHOP_BUY_TYPE.GamePoint) 
						{
							fcSingleton<fcUIManager>.Instance.p_purchase.SetData(buyMessage, _data._shop_buy_value, _data._point_type, _Purchase, null);
						}
						else if(_data._shop_buy_type == fcE_SHOP_BUY_TYPE.Free) 
						{
							_Purchase();
						}
						else 
						{
							fcSingleton<fcUIManager>.Instance.p_purchase.SetData(buyMessage, _data._shop_buy_value, _data._shop_buy_type, _Purchase, null);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows a failure box either from a game text key (default) or from ready-made text when
	/// fromGametext is false.
	/// </summary>
	private void _FailPurchase(string message, fcE_MESSAGE_BOX_TYPE type, Callback_1 call = null, bool fromGametext = true) 
	{
		if(fromGametext == true) 
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText(message, type, call);
		}
		else 
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, type, call);
		}
	}



	/// <summary>
	/// Message box callback: only an OK confirmation moves to the shop screen and switches it to
	/// the Gold part.
	/// </summary>
	private void _GoGoldMessage(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) 
	{
		if(confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) {
			return;
		}

		fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
		fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Gold));
	}

	/// <summary>
	/// Like _GoGoldMessage for the Carat part, but first refuses with a message when billing is not
	/// available.
	/// </summary>
	private void _GoCaratMessage(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) 
	{
		if(confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) {
			return;
		}

		if(fcSingleton<fcPurchaseManager>.Instance.IsBilling() == false) 
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_Purchase_Error_Not_Support");
			return;
		}

		fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Shop, 0);
		fcSingleton<fcUIManager>.Instance.p_shop_ui.ChangeScene(fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat));
	}

	/// <summary>
	/// Final step for fixed-shop purchases: Item and Artifact entries need one free inventory slot
	/// (the second argument differs between the two kinds), then the entry is recorded on the shop
	/// UI before the purchase request is sent.
	/// </summary>
	private void _Purchase() 
	{
		if (_data._shop_sell_type == fcE_SHOP_SELL_TYPE.Item) 
		{
			if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.CheckInvneSlotSize(1, false) == false)  
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE"), fcE_MESSAGE_BOX_TYPE.OK, null);
				return;
			}
		}
		else if (_data._shop_sell_type == fcE_SHOP_SELL_TYPE.Artifact) 
		{
			if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.CheckInvneSlotSize(1, true) == false)  
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INVEN_SLOT_FULL_MESSAGE"), fcE_MESSAGE_BOX_TYPE.OK, null);
				return;
			}
		}

		fcSingleton<fcUIManager>.Instance.p_shop_ui.p_reward_shop_data = _data;
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_PurchaseShopItemReq(_data, 0);
	}





	/// <summary>
	/// Random-shop setup; it does not call Awake, so Unity's own Awake must already have cached _tb
	/// and _time_label.
	/// </summary>
	public void SetData(RandomShopInfoDetail data, int event_value = 0) 
	{
		_randome_data = data;
		_event = event_value;

		// Must be stored before _SetBuyInfo, which picks the buy-type mapping from this key.
		_random_shop_key = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key;

		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "PointUI", false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "FirstBuyEvent", false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_info, true);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "MultiplyUI", false);
		// Sold-out state is the inverse of is_sell.
		SetSoldOutUI((data.is_sell == true) ? false : true);

		// _SetBuyInfo runs here before the labels below so its cached reward and buy types are
		// ready for the info and purchase clicks.
		_SetLockUI(false);
		_SetBuyInfo();

		// 이름
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", _SetRewardIcon(new fcRewardData((fcE_REWARD_TYPE)data.type, data.value, data.count)));

		// 이벤트
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Event_Label", _event + "%");
		// Shown only for a positive discount; the label text is set either way.
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Sale", ((_event > 0) ? true : false));

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents", string.Empty);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Item_Level_Label", string.Empty);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify", false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "StateUI", false);

		// Only non-consumable items show an equip level; consumables keep the emptied label.
		if(data.type == (int)fcE_REWARD_TYPE.Item) 
		{
			fcDataInfoItem i_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(data.value, fcE_DATAINFO_TYPE.Item);
			if(i_data.p_item_type != fcE_ITEM_TYPE.Consumable) 
			{
				fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Item_Level_Label", "Lv. " + i_data._equip_level);
			}
		}

		_tb.Reposition();
	}

	/// <summary>
	/// Marks this slot sold out only when it holds a random entry whose index matches the sold one.
	/// </summary>
	public void SellRandomeItem(int index) 
	{
		if(_randome_data != null) 
		{
			if(_randome_data.index == index) 
			{
				SetSoldOutUI(true);
			}
		}
	}

	/// <summary>
	/// Fixed-shop setup: resets every optional overlay, then fills name, contents, icon, price,
	/// timer, multiplier and notify state in that order.
	/// </summary>
	public void SetData(fcDataInfoShop data) 
	{
		_data = data;

		// Calling Awake here sets _tb and _time_label before _SetBuyInfo and SetTimer use them.
		Awake();

		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_info, false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Sale", false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify", false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "StateUI", false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "FirstBuyEvent", false);
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "MultiplyUI", false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Item_Level_Label", string.Empty);
		SetSoldOutUI(false);
		_SetLockUI(false);

		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "PointUI", false);

		// The point badge shows only for a positive mileage value, with the mileage icon chosen
		// over the VIP icon.
		if(data._mileage_point > 0) 
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "PointUI", true);
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Point_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(data._mileage_point));
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "VIPIcon", false);
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "MieageIcon", true);
		}

		// The name template may contain {Value} (sell value with commas) and, for buff entries,
		// {Buff} (the buff's value).
		fcGameText.Reset();
		fcGameText.Append(_data._shop_name);
		fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(_data._shop_sell_value));

		// Buff여부
		if(_data._shop_sell_type == fcE_SHOP_SELL_TYPE.Buff) 
		{
			fcDataInfoPlayerBuff buffData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>(_data._shop_param1, fcE_DATAINFO_TYPE.PlayerBuff);
			if(buffData != null) {
				fcGameText.Replace("{Buff}", buffData._value.ToString());
			}
		}

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", fcGameText.p_temp_text);

		string icon = string.Empty;

		// Pension and Carat entries build their contents text in their own methods; every other
		// type uses _shop_contents with type-specific replacements.
		switch(_data._shop_sell_type) 
		{
		case fcE_SHOP_SELL_TYPE.PackagePension : 
			{
				UpdatePackagePensionUI();
			}
			break;

		case fcE_SHOP_SELL_TYPE.CaratPension :
			{
				UpdateCaratPensionUI();
			}
			break;

		case fcE_SHOP_SELL_TYPE.Carat :
			{
				UpdateCaratUI();
			}
			break;

		default : 
			{
				fcGameText.Reset();
				fcGameText.Append(_data._shop_contents);

				// ITEM
				switch(_data._shop_sell_type)
				{
				case fcE_SHOP_SELL_TYPE.Item : 
				case fcE_SHOP_SELL_TYPE.Artifact :
					{
						// Items without a random group show the item's icon; items from a random
						// group instead show the info button, leaving the icon string empty.
						if(_data._random_group_key <= 0) 
						{
							fcDataInfoItem itemData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(_data._shop_param1, fcE_DATAINFO_TYPE.Item);
							icon = itemData._resouce_icon;
						}
						else 
						{
							fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_info, true);
						}
					}
					break;

				case fcE_SHOP_SELL_TYPE.Package : 
				case fcE_SHOP_SELL_TYPE.JumpingBox : 
				case fcE_SHOP_SELL_TYPE.AngelStone : 
				case fcE_SHOP_SELL_TYPE.Mileage : 
				case fcE_SHOP_SELL_TYPE.CashPackage: 
					{
						fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_info, true);
					}
					break;

				// Buff contents replace {Value} with the buff's value.
				case fcE_SHOP_SELL_TYPE.Buff : 
					{
						fcDataInfoPlayerBuff buffData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>(_data._shop_param1, fcE_DATAINFO_TYPE.PlayerBuff);
						fcGameText.Replace("{Value}", buffData._value.ToString());
					}
					break;
				}

				fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", fcGameText.p_temp_text);
			}
			break;
		}

		// When icon stays empty, _SetIcon relies on the entry's own icon fields.
		_SetIcon(icon);
		_SetBuyInfo();

		// SetTimer runs after _SetBuyInfo because it may hide the buy info and show a countdown or
		// sold-out state instead.
		SetTimer();

		// A positive multiplier shows a label such as "X2 <value text>".
		if(_data._multiply_value > 0) 
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "MultiplyUI", true);
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Multiply_Label", "X" + _data._multiply_value + " " + fcSingleton<fcGameText>.Instance.GetText("GT_Value"));
		}

		// "Notify" is shown when this entry's key is in the remaining-package list for its part
		// and the entry is not once-only.
		if(fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list.ContainsKey(_data._part)) 
		{
			foreach(int key in fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list[_data._part]) 
			{
				if(_data._key == key) 
				{
					if(_data._is_once == false) 
					{
						fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify", true);
						break;
					}
				}
			}
		}

		_tb.Reposition();
	}

	/// <summary>
	/// Does nothing unless the entry is a package pension; it always shows the info button.
	/// </summary>
	public void UpdatePackagePensionUI() 
	{
		if(_data._shop_sell_type != fcE_SHOP_SELL_TYPE.PackagePension) {
			return;
		}

		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_info, true);

		// 이미 구매했으면 
		if(fcSingleton<fcPlayerInfo>.Instance.p_package_pension_remain_day > 0) 
		{
			fcGameText.Reset();
			fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_CaratPension_Contents"));

			fcGameText.Replace("{Value}", fcSingleton<fcPlayerInfo>.Instance.p_package_pension_remain_day.ToString());
		}
		// 아직 구매 안했으면
		else 
		{
			fcGameText.Reset();
			fcGameText.Append(_data._shop_contents);

			// Before purchase, {CaratPension} becomes the first Carat-type random group entry's
			// count times 30, e.g. a count of 100 is shown as 3,000.
			fcDataRandomGroup data = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData(_data._random_group_key);

			List<fcDataInfoRandomGroup> list = new List<fcDataInfoRandomGroup>();
			data.GetDataInfoRandomGroupList(ref list);

			foreach(fcDataInfoRandomGroup find in list) 
			{
				if(find._type == fcE_RANDOM_GROUP_TYPE.Carat) 
				{
					fcGameText.Replace("{CaratPension}", fcSingleton<fcGameText>.Instance.GetNumberComma(find._count * 30));
					break;
				}
			}
		}

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", fcGameText.p_temp_text);
	}

	/// <summary>
	/// Does nothing unless the entry is a carat pension.
	/// </summary>
	public void UpdateCaratPensionUI() 
	{
		if(_data._shop_sell_type != fcE_SHOP_SELL_TYPE.CaratPension) {
			return;
		}

		fcGameText.Reset();
		fcGameText.Append(_data._shop_contents);

		string value = string.Empty;

		// 아이템을 구매하지 않은 경우 다이나믹으로 표시해주어야 한다.
		if(fcSingleton<fcPlayerInfo>.Instance.p_carat_pension <= 0) 
		{
			// 하루에 지급되는 수량 변경
			value = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcDataManager>.Instance._other_data._daily_carat_pension_count);
			fcGameText.Replace("{CaratPension}", value);

			// 구매 비용 변경
			value = fcSingleton<fcGameText>.Instance.GetNumberComma(_data._shop_sell_value);
			fcGameText.Replace("{Value}", value);
		}
		// 이미 구매한 경우 
		else 
		{
			fcGameText.Reset();
			fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Shop_CaratPension_Contents"));

			fcGameText.Replace("{Value}", fcSingleton<fcPlayerInfo>.Instance.p_carat_pension.ToString());
		}

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", fcGameText.p_temp_text);
	}

	/// <summary>
	/// Does nothing unless the entry is a Carat entry.
	/// </summary>
	public void UpdateCaratUI() 
	{
		if(_data._shop_sell_type != fcE_SHOP_SELL_TYPE.Carat) {
			return;
		}

		// 첫 구매의 경우
		if(fcSingleton<fcPlayerInfo>.Instance.p_carat_purchase_list.Contains(_data._key) == false) 
		{
			string value = fcSingleton<fcGameText>.Instance.GetNumberComma(_data._shop_sell_value);

			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "FirstBuyEvent", true);
			fcGameText.SetText("GT_Shop_First_Buy");
			fcGameText.Replace("{Value}", value);
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "FirstBuyValue_Label", fcGameText.p_temp_text);

			string carat = fcSingleton<fcGameText>.Instance.GetNumberComma(_data._shop_sell_value);
			fcGameText.SetText("GT_Shop_Carat_Contents");
			fcGameText.Replace("{Value}", carat);
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", fcGameText.p_temp_text);
		}
		// 이후의 경우 
		else 
		{
			fcGameText.Reset();
			fcGameText.Append(_data._shop_contents);
			fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(_data._shop_param1));

			// A zero _shop_param1 clears the text so the contents label is left empty.
			if(_data._shop_param1 == 0) 
			{
				fcGameText.Reset();
			}

			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", fcGameText.p_temp_text);

			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "FirstBuyEvent", false);
		}
	}

	/// <summary>
	/// Icon priority: _icon with alpha, then _icon_r opaque, then the passed icon opaque; the
	/// reward object is hidden so only the main texture shows.
	/// </summary>
	private void _SetIcon(string icon) 
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Reward", false);

		UITexture texture = null;
		fcGameObject.FindComponent<UITexture>(gameObject, "MainTex", ref texture);

		if(_data._icon != string.Empty) 
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(texture, _data._icon, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
		} 
		else if(_data._icon_r != string.Empty) 
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(texture, _data._icon_r, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		}
		else 
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(texture, icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		}

		// Resizes the texture to its image's native pixel size.
		texture.MakePixelPerfect();
	}

	/// <summary>
	/// Passing false only hides the lock overlay; passing true also hides the sale badge, sets the
	/// message and shows the open-purchase button only when data is given, with that entry's
	/// currency sprite and price.
	/// </summary>
	private void _SetLockUI(bool open , string message = "", fcDataInfoShop data = null) 
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Lock", open);

		if(open == false) {
			return;
		}

		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Sale", false);

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Message_Label", message);

		GameObject btnOpen = fcGameObject.FindChild(gameObject, _btn_open);
		btnOpen.SetActive(false);

		if(data != null) 
		{
			btnOpen.SetActive(true);

			UISprite buySprite = null;
			fcGameObject.FindComponent<UISprite>(btnOpen, "Open_BuyTex", ref buySprite);
			buySprite.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRewardType(data._shop_buy_type, data._point_type);

			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_open, fcSingleton<fcGameText>.Instance.GetNumberComma(data._shop_buy_value));
		}
	}


	/// <summary>
	/// Random entries have no timers; fixed entries show a free-box countdown or the free label, or
	/// a repurchase countdown or sold-out state.
	/// </summary>
	public void SetTimer() 
	{
		if(_randome_data != null) 
		{
			return;
		}

		if(_data._shop_sell_type == fcE_SHOP_SELL_TYPE.FreeBox) 
		{
			if(fcSingleton<fcPlayerInfo>.Instance.p_shop_random_box_time > 0) 
			{
				string value = fcSingleton<fcGameText>.Instance.GetOnePartTimeString(fcSingleton<fcPlayerInfo>.Instance.p_shop_random_box_time);

				fcGameText.SetText("GT_Remain_Time");
				fcGameText.Replace("{Time}", value);
				_time_label.text = fcGameText.p_temp_text;

				fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify", false);
			}
			else 
			{
				_time_label.text = fcSingleton<fcGameText>.Instance.GetText("GT_Free");
			}
		}
		else 
		{
			// Entries with a continue key are sold out once their own key is in the continue list.
			if(_data._is_continue > 0) 
			{
				SetSoldOutUI(fcSingleton<fcPlayerInfo>.Instance.p_shop_continue_item_key_list.Contains(_data._key));
			}

			if(fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.ContainsKey(_data._key)) 
			{
				int time = fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list[_data._key];

				if(time > 0) 
				{
					// With time still remaining, a once-only entry in the Carat part is shown sold
					// out rather than counting down.
					if(_data._part == fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Carat) && _data._is_once) 
					{
						SetSoldOutUI(true);
						return;
					}

					// Remaining times above the fixed limit 315360000 are also shown as sold out
					// instead of as a countdown.
					if(time > 315360000) 
					{
						SetSoldOutUI(true);
						return;
					}

					// Otherwise the buy info is replaced by the remaining-time text.
					fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "BuyInfo", false);
					_time_label.gameObject.SetActive(true);

					string value = fcSingleton<fcGameText>.Instance.GetOnePartTimeString(time);

					fcGameText.SetText("GT_Remain_Time");
					fcGameText.Replace("{Time}", value);
					_time_label.text = fcGameText.p_temp_text;
				}
				else 
				{
					_SetBuyInfo();
				}
			}
			else 
			{
				_SetBuyInfo();
			}
		}
	}

	/// <summary>
	/// Fills the "Reward" child for the given reward and returns the text used as the slot's name
	/// label.
	/// </summary>
	private string _SetRewardIcon(fcRewardData data) 
	{
		return fcSingleton<fcUIManager>.Instance.SetRewardItemUI(data, fcGameObject.FindChild(gameObject, "Reward"), true);
	}

	/// <summary>
	/// Resets the slot to show the price, then may replace it with a free label; for random entries
	/// it also caches the buy type and discounted value used by Event_Click.
	/// </summary>
	private void _SetBuyInfo() 
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "BuyInfo", true);
		_time_label.gameObject.SetActive(false);

		string buyValue = string.Empty;

		fcE_SHOP_BUY_TYPE 		buyType = fcE_SHOP_BUY_TYPE.None;
		// Defaults used when a random shop key matches neither known shop, leaving the buy type
		// None.
		fcE_ITEM_GAMEPOINT_TYPE	itemGameType = fcE_ITEM_GAMEPOINT_TYPE.Count;

		// 랜던샵 데이터일 경우 
		if(_randome_data != null) 
		{
			// 요구 타입 
			_randome_reward_type = (fcE_REWARD_TYPE)_randome_data.type;
			fcE_RANDOMSHOP_BUY_TYPE type = (fcE_RANDOMSHOP_BUY_TYPE)_randome_data.buy_type;

			_random_buy_type = fcE_SHOP_BUY_TYPE.None;
			_random_buy_point_type = fcE_ITEM_GAMEPOINT_TYPE.None;

			// The normal random shop converts its buy type by enum name into the shop buy type;
			// the world boss shop always pays in game points, converting the same name into a
			// point type.
			if(_random_shop_key == fcSingleton<fcDataManager>.Instance._other_data._normal_random_shop_key) 
			{
				// 상점 쪽에 있는 판매 타입으로 강제 캐스팅한다.
				_random_buy_type = fcDataType.GetShopBuyType(type.ToString());
			}
			else if(_random_shop_key == fcSingleton<fcDataManager>.Instance._other_data._world_boss_random_shop_key) 
			{
				_random_buy_type = fcE_SHOP_BUY_TYPE.GamePoint;
				_random_buy_point_type = fcDataType.GetItemGamePointType(type.ToString());
			}

			// E.g. _event 20 on buy_value 150 gives 150 - (int)(0.2 * 150) = 120, which is both
			// cached and shown.
			_random_buy_value = _event > 0 ? _randome_data.buy_value - (int)((((float)_event) / 100f) * _randome_data.buy_value) : _randome_data.buy_value;

			buyType = _random_buy_type;
			itemGameType = _random_buy_point_type;

			buyValue = fcSingleton<fcGameText>.Instance.GetNumberComma(_random_buy_value);
		}
		else 
		{
			buyType  = _data._shop_buy_type;
			itemGameType = _data._point_type;
			// Real-money entries show the billing price string; others show the buy value with
			// commas.
			buyValue = _data._shop_buy_type == fcE_SHOP_BUY_TYPE.Purchase ? fcSingleton<fcPurchaseManager>.Instance.GetPrice(_data) : fcSingleton<fcGameText>.Instance.GetNumberComma(_data._shop_buy_value);

			if(_data._event_sale_value > 0) 
			{
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Sale", true);
				fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Event_Label", _data._event_sale_value + "%");

				// Recovers the pre-sale price: buy value 80 at 20% sale gives 8000 / 80 = 100,
				// shown struck through before the current price.
				int orgMoney = (_data._shop_buy_value * 100) / (100 - _data._event_sale_value);

				buyValue = "[s]" + fcSingleton<fcGameText>.Instance.GetNumberComma(orgMoney) + "[/s] " + buyValue;
			}
		}

		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "MileageIcon", false);
		// Mileage prices use a dedicated icon instead of the currency sprite.
		if(buyType == fcE_SHOP_BUY_TYPE.Mileage) 
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "BuyTex", false);
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "MileageIcon", true);
		}
		else 
		{
			fcSingleton<fcUIManager>.Instance.SetSprite(gameObject, "BuyTex", fcSingleton<fcUIManager>.Instance.GetSpriteNameRewardType(buyType, itemGameType));
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Buy_Label", buyValue);

		// 무료
		if(buyType == fcE_SHOP_BUY_TYPE.Free) 
		{
			_time_label.gameObject.SetActive(true);
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "BuyInfo", false);
			_time_label.text = fcSingleton<fcGameText>.Instance.GetText("GT_Free");

			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify", true);

			if(fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.ContainsKey(_data._key)) 
			{
				int time = fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list[_data._key];			
				if(time > 0) 
				{
					fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Notify", false);
				}

				fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, _btn_info, false);
			}
		}

		if(_data != null) {
			// A positive remaining free-purchase count replaces the price with text such as "<free
			// text> x3".
			if(buyType == fcE_SHOP_BUY_TYPE.FreePurchase || fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list.ContainsKey(_data._key)) 
			{
				int remain_count = fcSingleton<fcPlayerInfo>.Instance.p_shop_free_purcharse_list[_data._key];

				if(remain_count > 0) 
				{
					_time_label.gameObject.SetActive(true);
					fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "BuyInfo", false);

					_time_label.text = fcSingleton<fcGameText>.Instance.GetText("GT_Free") + " x" + remain_count;
				}
			}
		}
	}

	/// <summary>
	/// Shows or hides the sold-out overlay and sets the purchase button's enabled look to the
	/// opposite state.
	/// </summary>
	public void SetSoldOutUI(bool b) 
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "SoldOut", b);
		fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(fcGameObject.FindChild(gameObject, _btn_purchase), ((b == true) ? false : true), true);
	}
}
