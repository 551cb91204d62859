/// <summary>
/// Holds one row of the Shop sheet. Load reads every column and then derives values from the sell
/// and buy types. A Stamina sell value is replaced by the stamina maximum, and FreeBox rows take
/// their group key from the VIP free-gamble setting. GamePoint rows read their point type from
/// Param2, and gamble flags come from sell type and group key. DoSubAfterLoad then resolves the
/// part key against ShopPart rows and the group key against random groups, and lists active free
/// shops. GetLevelCheck filters rows by hero and player level.
/// </summary>
public class fcDataInfoShop : fcDataInfoBase	//시트이름 : Shop
{
	public fcE_SHOP_BUY_TYPE _shop_buy_type;
	public fcE_SHOP_SELL_TYPE _shop_sell_type;
	public fcE_STAMINA_TYPE _stamina_type;
	public fcE_ITEM_GAMEPOINT_TYPE _point_type;
	public fcDataRandomGroup _random_group;

	public int _random_group_key;
	public int _shop_sell_value;
	public int _shop_buy_value;
	public int _time;
	public float _xsolla_value;

	public int _shop_param1;
	public int _part_key;
	public fcE_UI_PART _part;
	public int _sort;
	public bool _shop_param3;
	public bool _is_once;
	public bool _recommend;
	public int _is_continue;
	public bool _is_event_shop;

	public int _hero_level_min;
	public int _hero_level_max;
	public int _player_level_min;
	public int _player_level_max;

	public fcE_CHARACTER_SEX _character_sex = fcE_CHARACTER_SEX.ALL;

	public bool _is_gamble;
	public bool _is_multi_gamble;
	public string _contents_key = string.Empty;
	public string _shop_param2 = string.Empty;
	public string _icon = string.Empty;
	public string _icon_r = string.Empty;
	public string _shop_name = string.Empty;
	public string _shop_contents = string.Empty;
	public string _android_product = string.Empty;
	public string _ios_product = string.Empty;

	public int _event_sale_value;
	public int _multiply_value;
	public int _mileage_point;
	public bool _active = true;

	public override bool Load(fcDataSheet dataSheet)
	{
		if (!base.Load(dataSheet)) { return false; }

		string sell_type_str = string.Empty;
		if (!dataSheet.GetData("Type", ref sell_type_str)) { return false; }
		_shop_sell_type = fcDataType.GetShopSellType(sell_type_str);
		if (!dataSheet.GetData("Value", ref _shop_sell_value)) { return false; }

		string buy_type_str = string.Empty;
		if (!dataSheet.GetData("BuyType", ref buy_type_str)) { return false; }
		_shop_buy_type = fcDataType.GetShopBuyType(buy_type_str);
		if (!dataSheet.GetData("BuyValue", ref _shop_buy_value)) { return false; }

		if (!dataSheet.GetData("XsollaValue", ref _xsolla_value)) { return false; }
		if (!dataSheet.GetData("Time", ref _time)) { return false; }

		string sex_str = string.Empty;
		if (!dataSheet.GetData("GenderType", ref sex_str)) { return false; }
		_character_sex = fcDataType.GetCharacterSexType(sex_str);

		if (!dataSheet.GetData("RandomGroupKey", ref _random_group_key)) { return false; }

		if (!dataSheet.GetData("Icon", ref _icon)) { return false; }
		if (!dataSheet.GetData("Icon_R", ref _icon_r)) { return false; }

		if (!dataSheet.GetData("Param1", ref _shop_param1)) { return false; }
		if (!dataSheet.GetData("Param2", ref _shop_param2)) { return false; }
		if (!dataSheet.GetData("Param3", ref _shop_param3)) { return false; }

		if (!dataSheet.GetData("IsOnce", ref _is_once)) { return false; }

		if (!dataSheet.GetData("Android", ref _android_product)) { return false; }
		if (!dataSheet.GetData("Ios", ref _ios_product)) { return false; }

		if (!dataSheet.GetData("PartKey", ref _part_key)) { return false; }

		if (!dataSheet.GetData("Sort", ref _sort)) { return false; }

		if (!dataSheet.GetData("Active", ref _active)) { return false; }
		if (!dataSheet.GetData("Recommend", ref _recommend)) { return false; }

		if (!dataSheet.GetData("HeroLevelMin", ref _hero_level_min)) { return false; }
		if (!dataSheet.GetData("HeroLevelMax", ref _hero_level_max)) { return false; }
		if (!dataSheet.GetData("PlayerLevelMin", ref _player_level_min)) { return false; }
		if (!dataSheet.GetData("PlayerLevelMax", ref _player_level_max)) { return false; }

		if (!dataSheet.GetData("IsContinue", ref _is_continue)) { return false; }
		if (!dataSheet.GetData("IsEventShop", ref _is_event_shop)) { return false; }
		if (!dataSheet.GetData("EventSale", ref _event_sale_value)) { return false; }

		if (!dataSheet.GetData("MultiplyValue", ref _multiply_value)) { return false; }

		if (!dataSheet.GetData("MileagePoint", ref _mileage_point)) { return false; }

		if (this._shop_sell_type == fcE_SHOP_SELL_TYPE.Stamina)
		{
			_stamina_type = fcDataType.GetStaminaType(this._shop_param2);
			// The sheet's Value column is overwritten by the maximum for the stamina type named in
			// Param2.
			_shop_sell_value = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaMaximum(_stamina_type);
		}
		else if (this._shop_sell_type == fcE_SHOP_SELL_TYPE.FreeBox)
		{
			// For FreeBox the sheet's RandomGroupKey is discarded, and the free-gamble key is read
			// from other data at this moment.
			_random_group_key = fcSingleton<fcDataManager>.Instance._other_data._shop_vip_free_gamble_key;
		}

		if (this._shop_buy_type == fcE_SHOP_BUY_TYPE.GamePoint)
		{
			_point_type = fcDataType.GetItemGamePointType(this._shop_param2);
		}

		// Only Item rows that have a group count as gamble, so FreeBox rows never do. A positive
		// Param1 additionally marks them as multi-gamble.
		if (this._shop_sell_type == fcE_SHOP_SELL_TYPE.Item && this._random_group_key > 0)
		{
			_is_gamble = true;

			if (this._shop_param1 > 0)
			{
				_is_multi_gamble = true;
			}
		}

		return true;
	}

	public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
	{
		Load_Trans_String(dataSheet, "Name", ref _name_key, ref _shop_name, load_text);
		Load_Trans_String(dataSheet, "Contents", ref _contents_key, ref _shop_contents, load_text);
		return true;
	}

	/// <summary>
	/// Depends on ShopPart rows already being in _data_list and on random groups already being
	/// registered in other data.
	/// </summary>
	public override bool DoSubAfterLoad()
	{
		if (_part_key != 0)
		{
			// Every ShopPart row is scanned, and if several share the key, the last match wins. If
			// none match, or the match's part is None, _part stays None and loading fails below.
			foreach (fcDataInfoBase info_data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.ShopPart].Values)
			{
				fcDataInfoShopPart shop_part = (fcDataInfoShopPart)info_data;
				if (shop_part._key != this._part_key)
					continue;
				this._part = shop_part._part;
			}

			if (this._part == fcE_UI_PART.None)
			{
				PrintError("Can not use [PartKey]");
				return false;
			}
		}

		if (_random_group_key > 0)
		{
			// A random group is allowed only for the listed sell types. Any other sell type with a
			// positive key fails the load.
			if (this._shop_sell_type != fcE_SHOP_SELL_TYPE.Item && this._shop_sell_type != fcE_SHOP_SELL_TYPE.FreeBox &&
				this._shop_sell_type != fcE_SHOP_SELL_TYPE.AngelStone && this._shop_sell_type != fcE_SHOP_SELL_TYPE.Gold &&
				this._shop_sell_type != fcE_SHOP_SELL_TYPE.Mileage && this._shop_sell_type != fcE_SHOP_SELL_TYPE.Package &&
				this._shop_sell_type != fcE_SHOP_SELL_TYPE.Artifact && this._shop_sell_type != fcE_SHOP_SELL_TYPE.CashPackage &&
				this._shop_sell_type != fcE_SHOP_SELL_TYPE.PackagePension && this._shop_sell_type != fcE_SHOP_SELL_TYPE.JumpingBox)
			{
				PrintError("Can not use [RandomGroupKey]");
				return false;
			}
			_random_group = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData(_random_group_key);
			if (_random_group == null)
			{
				PrintError("Can not find [RandomGroupKey] : " + _random_group_key.ToString());
				return false;
			}
		}

		// Only active free shops with a resolved UI part are listed, and the Contains check
		// prevents the same row from being added twice.
		if (this._shop_buy_type == fcE_SHOP_BUY_TYPE.Free && this._active == true && this._part != fcE_UI_PART.None)
		{
			if (!fcSingleton<fcDataManager>.Instance._other_data.p_free_shopdata.Contains(this))
			{
				fcSingleton<fcDataManager>.Instance._other_data.p_free_shopdata.Add(this);
			}
		}
		
		return true;
	}

	/// <summary>
	/// Every bound is gated on _hero_level_min &gt; 0, so a row with minimum 0 accepts any level.
	/// With hero bounds 10 to 20, hero level 25 fails. Player bounds are checked only when
	/// player_level &gt; 0 and the hero is at or above _max_hero_level. With player bounds 5 to 30
	/// and the hero at max, player level 3 fails, while below max it is ignored.
	/// </summary>
	public bool GetLevelCheck(int hero_level, int player_level)
	{
		if (_hero_level_min > 0 && _hero_level_min > hero_level) return false;
		if (_hero_level_min > 0 && _hero_level_max < hero_level) return false;

		if (player_level > 0 && hero_level >= fcSingleton<fcDataManager>.Instance._other_data._max_hero_level)
		{
			if (_hero_level_min > 0 && _player_level_min > player_level) return false;
			if (_hero_level_min > 0 && _player_level_max < player_level) return false;
		}

		return true;
	}
}
