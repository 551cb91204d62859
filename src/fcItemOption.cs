/*
 * Holds one item option as a key and a raw integer value. The option's data record is looked up
 * only when the item data says the item has options. Set copies from either source type. The text
 * helpers format the value, as a tenth for avatar options, and compare it with the same stat on
 * another item.
 */
using UnityEngine;


//=======================================================
// item_option data
//=======================================================
public class fcItemOption
{
    private int _key;
    private int _value;
    private fcDataInfoItemOption _data_itemoption = null;

    public fcItemOption()
    {

    }

    public int p_key
    {
        get { return _key; }
    }

    public int p_value
    {
        get { return _value; }
    }


	public float p_avatar_value
	{
		// Scales the raw value by 0.1, so 125 becomes 12.5.
		get { return _value * 0.1f; }
	}

    public fcDataInfoItemOption p_data_itemoption
    {
        get { return _data_itemoption; }
    }

    /// <summary>
    /// A key of zero or below leaves the option unchanged. The data record is looked up only when
    /// the item has options; otherwise it stays as it was.
    /// </summary>
    public void Set(ItemOption info, fcDataInfoItem data_item)
    {
        if (info.item_option_no > 0)
        {
            _key = info.item_option_no;
            _value = info.item_option_value;

            if (data_item.p_has_itemoption == true)
            {
                _data_itemoption = fcDataManager.Instance.GetDataInfo<fcDataInfoItemOption>(_key, fcE_DATAINFO_TYPE.ItemOption);
            }
        }
    }

    public void Set(fcItemOptionValue info, fcDataInfoItem data_item)
    {
        if (info._key > 0)
        {
            _key = info._key;
            _value = info._value;

            if (data_item.p_has_itemoption == true)
            {
                _data_itemoption = fcDataManager.Instance.GetDataInfo<fcDataInfoItemOption>(_key, fcE_DATAINFO_TYPE.ItemOption);
            }
        }
    }

    public string ToGameText_ItemOption(int hero_level, bool use_lozenge = true)
    {
        if(_data_itemoption != null)
        {
            return _data_itemoption.ToGameText_Option(hero_level, _value, use_lozenge);
        }
		return string.Empty;
    }


    /// <summary>
    /// Builds a colour-tagged difference against the option with the same stat type on comp_item: a
    /// green up triangle when this value is higher, a red down triangle when lower, then the
    /// absolute difference. For example, 150 against 120 gives 30, shown as 3.0 for avatar or
    /// float-style stats and as 30 otherwise. Equal values, no match or a None stat give an empty
    /// string. Without option data, only the closing white tag is returned.
    /// </summary>
    public string GetCompairValue(fcItemInfo comp_item)
    {
        if (comp_item == null)
            return string.Empty;

        string str = string.Empty;
        if (_data_itemoption != null)
        {
            if (_data_itemoption._option_type == fcE_CHARACTER_STAT_TYPE.None)
                return string.Empty;

            var comp_itemoption = comp_item.FindOptionData(_data_itemoption._option_type);
            if (comp_itemoption == null)
                return string.Empty;

            var comp_value = _value - comp_itemoption._value;
            if(comp_value == 0)
                return string.Empty;

            if (comp_value > 0)
            {
                str = string.Format(" [00FF00]{0}", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.UpTriangle));
            }
            else
            {
                str = string.Format(" [FF0000]{0}", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.DownTriangle));
            }

            comp_value = Mathf.Abs(comp_value);
            if (_data_itemoption._is_avatar_option || fcDataManager.IsFloatToIntValue(_data_itemoption._option_type))
            {
                float avatar_value = comp_value * 0.1f;
                str += avatar_value.ToString("F1");
            }
            else
            {
                str += comp_value.ToString("F0");
            }
        }

        return str + "[FFFFFF]";
    }

    public string ToGameText_AvatarOption(bool use_lozenge = true)
    {
        if (_data_itemoption != null)
        {
            return _data_itemoption.ToGameText_PercentValue(p_avatar_value, use_lozenge);
        }

        return string.Empty;
    }

}
