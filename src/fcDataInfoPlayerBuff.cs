/// <summary>
/// A player buff row: Load reads the buff type name, converted through fcDataType.GetBuffType, then
/// an int value and a shop-buff flag, and registers nothing.
/// </summary>
public class fcDataInfoPlayerBuff : fcDataInfoBase
{
    public fcE_BUFF_TYPE _type;
    public int _value = 0;
    public bool _is_shop_buff = false;

    #region GameDevelopment
    /// <summary>
    /// 로드
    /// </summary>
    public override bool Load(fcDataSheet dataSheet)
    {
        if (!base.Load(dataSheet))
            return false;

        string str = string.Empty;
        if (!dataSheet.GetData<string>("BuffType", ref str)) // throw
            return false;
        _type = fcDataType.GetBuffType(str);

        if (!dataSheet.GetData<int>("Value", ref _value)) // throw
            return false;

        if (!dataSheet.GetData<bool>("IsShopBuff", ref _is_shop_buff)) // throw
            return false;

        return true;
    }

    /// <summary>
    /// Returns true without reading anything, so the base version is not run for this row.
    /// </summary>
    public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
    {
        return true;
    }
    #endregion
}
