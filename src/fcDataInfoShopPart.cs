/// <summary>
/// Holds one row of the ShopPart sheet: Load reads the UI shop type and converts the part and shop
/// type strings, then reads sort, active and best flags. Load_Trans loads the name. Shop rows
/// search these rows by key to find their UI part.
/// </summary>
public class fcDataInfoShopPart : fcDataInfoBase	//시트이름 : ShopPart
{
	public fcE_UI_PART _part;
	public fcE_SHOP_TYPE _type;

	public int _sort;
	public bool _active;
	public bool _best;

	public string _shop_name = string.Empty;
	public string _ui_shop_type = string.Empty;

	public override bool Load(fcDataSheet dataSheet)
	{
		if (!base.Load(dataSheet)) { return false; }

		// The same string is reused for PartType and ShopType, and each value is converted before
		// the next read overwrites it.
		string _str = string.Empty;
		if (!dataSheet.GetData("UIShopType", ref _ui_shop_type)) { return false; }
		if (!dataSheet.GetData("PartType", ref _str)) { return false; }
		_part = fcUIScene.GetUIPartType(_str);
		if (!dataSheet.GetData("ShopType", ref _str)) { return false; }
		_type = fcDataType.GetShopType(_str);
		if (!dataSheet.GetData("Sort", ref _sort)) { return false; }
		if (!dataSheet.GetData("Active", ref _active)) { return false; }
		if (!dataSheet.GetData("Best", ref _best)) { return false; }
		return true;
	}

	public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
	{
		Load_Trans_String(dataSheet, "Name", ref _name_key, ref _name, load_text);
		return true;
	}
}
