/// <summary>
/// Holds one row of the RandomShop sheet: Load reads the shop key, buy type and random-group key,
/// then registers the row with AddRandomShopData. DoAfterLoad later resolves the key into a random
/// group. For WorldBossPoint shops, it tags each angel-stone skill reachable from that group with
/// this buy type.
/// </summary>
public class fcDataInfoRandomShop : fcDataInfoBase	//시트이름 : RandomShop
{
	public int _shop_key;

	public fcE_RANDOMSHOP_BUY_TYPE _buy_type;

	public int _random_group_key;
	public fcDataRandomGroup _random_group;

	public override bool Load(fcDataSheet dataSheet)
	{
		if (!base.Load(dataSheet)) { return false; }

		if (!dataSheet.GetData("ShopKey", ref _shop_key)) { return false; }

		string buy_type_str = string.Empty;
		if (!dataSheet.GetData("BuyType", ref buy_type_str)) { return false; }
		_buy_type = fcDataType.GetRandomShopBuyType(buy_type_str);

		if (!dataSheet.GetData("RandomGroupKey", ref _random_group_key)) { return false; }

		fcSingleton<fcDataManager>.Instance._other_data.AddRandomShopData(this);
		return true;
	}

	public override bool DoAfterLoad()
	{
		// A key of 0 or less means no group, and the row passes without any lookup.
		if (_random_group_key > 0)
		{
			_random_group = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData(_random_group_key);
			if (_random_group == null)
			{
				PrintError("Can not find RandomGroupKey. : " + _random_group_key.ToString());
				return false;
			}
			if (_buy_type == fcE_RANDOMSHOP_BUY_TYPE.WorldBossPoint)
			{
				System.Collections.Generic.List<fcDataInfoMission.RewardAngelStone> skill_list = new System.Collections.Generic.List<fcDataInfoMission.RewardAngelStone>();
				_random_group.GetDataInfoRandomGroupAngelstone(ref skill_list);
				foreach (fcDataInfoMission.RewardAngelStone skill_data in skill_list)
				{
					// The Contains check records each buy type once per skill, even when several
					// shop rows share a group.
					if (!skill_data._skill_data._drop_random_shop_list.Contains(_buy_type))
					{
						skill_data._skill_data._drop_random_shop_list.Add(_buy_type);
					}
				}
			}
		}
		return true;
	}
}
