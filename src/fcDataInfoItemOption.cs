/*
 * Holds one item option row from a data sheet: a stat type, a min/max roll range, artifact base
 * and per-level values, and an avatar flag. Load fills the fields in column order and fails on the
 * first missing column. When the option is an avatar option or fcDataManager.IsFloatToIntValue
 * accepts its stat type, Load stores the float bounds as integers multiplied by ten. GetValue
 * rolls a value from that range, the Get_Artifact methods derive percentages rounded to one
 * decimal, and the ToGameText methods put a formatted value into the localized option text.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class fcDataInfoItemOption : fcDataInfoBase
{
	public fcE_CHARACTER_STAT_TYPE	_option_type;
	/// <summary>
	/// Multiplied by ten for avatar options or float-to-int stat types, as set up in Load.
	/// </summary>
	public int						_min_value;
	public int						_max_value;

	/// <summary>
	/// Base artifact percentage; Get_ArtifactValue adds the level bonus to it.
	/// </summary>
	public float					_artifact_value;
	/// <summary>
	/// Per-level increment, used both for rolled values (multiplied by ten like the bounds) and for
	/// artifact reinforcement.
	/// </summary>
	public float					_value_level;
	public string					_resouce_icon;

	public bool			_is_avatar_option;

    public fcDataInfoItemOption() : base() { }

    // 기본 로딩함수, 로딩 성공여부값 리턴
    public override bool Load( fcDataSheet dataSheet )
    {
		if( !base.Load( dataSheet ) ) return false;

		string	option_type = string.Empty;
		if( !dataSheet.GetData<string>("OptionType", ref option_type, false ) )
			return false;
		this._option_type = fcDataType.GetCharacterStatType( option_type );

		// Read before the bounds because it decides whether they are multiplied by ten.
		if( !dataSheet.GetData<bool>("IsAvatarOption", ref this._is_avatar_option, false ) )
			return	false;

		float temp = 0f;
		if( !dataSheet.GetData<float>("MinValue", ref temp, false ) )
			return false;
		// Example: MinValue 1.5 on an avatar option is stored as 15, while a type that is not
		// multiplied stores 1.5 as 1 because the cast truncates.
		if( _is_avatar_option || fcDataManager.IsFloatToIntValue( this._option_type))
			this._min_value = (int)(temp * 10.0f);
		else
			this._min_value = (int)temp;

		if( !dataSheet.GetData<float>("MaxValue", ref temp, false ) )
			return false;
		if( _is_avatar_option || fcDataManager.IsFloatToIntValue( this._option_type))
			this._max_value = (int)(temp * 10.0f);
		else
			this._max_value = (int)temp;

		if( !dataSheet.GetData<float>("ArtifactValue", ref _artifact_value, false ) )
			return	false;

		if( !dataSheet.GetData<float>("ValueLevel", ref _value_level, false ) )
			return	false;

        return true;
    }

	/// <summary>
	/// Shifts both bounds by level times _value_level, multiplied by ten like the bounds and then
	/// truncated, before rolling. Example: bounds 10..20, _value_level 0.5 and level 3 on a
	/// multiplied type give an offset of 15 and a roll over 25..35. UnityEngine.Random.Range with
	/// int arguments excludes the upper bound, so 35 never comes up, and equal bounds return that
	/// bound. A level of 0 or below adds nothing.
	/// </summary>
	public int GetValue( int level = 0 )
	{
		int level_val = 0;
		if( level > 0 )
		{
			float val = this._value_level;
			if(_is_avatar_option || fcDataManager.IsFloatToIntValue( this._option_type)) val *= 10.0f;

			level_val = (int)(level * val);
		}

		return Random.Range(this._min_value + level_val,this._max_value + level_val);
	}

	/// <summary>
	/// Level is capped at 10 and the result is rounded to one decimal. Example: _value_level 0.35
	/// at level 12 uses 10 and gives 3.5; Get_ArtifactValue with _artifact_value 2 then returns
	/// 5.5.
	/// </summary>
	public float Get_ArtifactReinforceValue( int level ){	return Mathf.Round((level > 10 ? 10 : level) * _value_level * 10.0f) / 10.0f;	}
	public float Get_ArtifactValue( int level ){	return Mathf.Round((_artifact_value + Get_ArtifactReinforceValue(level)) * 10.0f) / 10.0f;	}

	/// <summary>
	/// Undoes the multiplication by ten that Load applies to avatar options, so a stored 15 reads
	/// as 1.5.
	/// </summary>
	public float Get_AvatarValue(){	return _min_value * 0.1f;	}

	/// <summary>
	/// Each ToGameText method looks up the text keyed by the stat type name and returns an empty
	/// string when that text is empty. It then replaces the {Value} placeholder and prefixes the
	/// lozenge emoticon unless use_lozenge is false. This overload formats a value the caller
	/// already has.
	/// </summary>
	public string ToGameText_Option( int hero_level, int value, bool use_lozenge = true )
	{
		StringBuilder desc = new StringBuilder(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_" + _option_type.ToString(), true));
		if( desc.Length <= 0 ) return string.Empty;

		desc.Replace("{Value}",fcDataInfoAbnormal.GetValueString( _option_type, hero_level, value, _is_avatar_option));

		if( use_lozenge ) return fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + desc;

		return desc.ToString();
	}

	
	/// <summary>
	/// Shows the range the option can roll at the given level, using the same level offset as
	/// GetValue. Equal bounds give one value; otherwise the text reads "min ~ max".
	/// </summary>
	public string ToGameText_Option( int hero_level, bool use_lozenge = true, int level = 0 )
	{
		StringBuilder desc = new StringBuilder(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_" + _option_type.ToString(), true));
		if( desc.Length <= 0 ) return string.Empty;

		int level_val = 0;
		if( level > 0 )
		{
			float val = _value_level;
			if(_is_avatar_option || fcDataManager.IsFloatToIntValue( this._option_type)) val *= 10.0f;

			level_val = (int)(level * val);
		}

		if( this._min_value == this._max_value )
			desc.Replace("{Value}",fcDataInfoAbnormal.GetValueString( _option_type, hero_level, this._min_value + level_val, _is_avatar_option));
		else
		{
			string min_val = fcDataInfoAbnormal.GetValueString( _option_type, hero_level, this._min_value + level_val, _is_avatar_option);
			string max_val = fcDataInfoAbnormal.GetValueString( _option_type, hero_level, this._max_value + level_val, _is_avatar_option);

			desc.Replace("{Value}",min_val + " ~ " + max_val);
		}

		if( use_lozenge ) return fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + desc;

		return desc.ToString();
	}

	/// <summary>
	/// Formats the float as a percentage with one decimal instead of going through GetValueString.
	/// </summary>
	public string ToGameText_PercentValue( float value, bool use_lozenge = true )
	{
		StringBuilder desc = new StringBuilder(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_" + _option_type.ToString(), true));
		if( desc.Length <= 0 ) return string.Empty;

		desc.Replace("{Value}",string.Format("{0}%",value.ToString("F1")));

		if( use_lozenge ) return fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + desc;

		return desc.ToString();
	}

	public string ToGameText_Artifact( int level, bool use_lozenge = true )
	{
		StringBuilder desc = new StringBuilder(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_" + _option_type.ToString(), true));
		if( desc.Length <= 0 ) return string.Empty;

		desc.Replace("{Value}",string.Format("{0}%",Get_ArtifactValue( level )));

		if( use_lozenge ) return fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + desc;

		return desc.ToString();
	}

	/// <summary>
	/// Always prefixes a plus sign and formats the value as non-avatar, whatever _is_avatar_option
	/// holds.
	/// </summary>
	public string ToGameText_Artifact_transcendence( int hero_level, int val, bool use_lozenge = true )
	{
		StringBuilder desc = new StringBuilder(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_" + _option_type.ToString(), true));
		if( desc.Length <= 0 ) return string.Empty;

		desc.Replace("{Value}","+" + fcDataInfoAbnormal.GetValueString( _option_type, hero_level, val, false));

		if( use_lozenge ) return fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge) + desc;

		return desc.ToString();
	}

	/// <summary>
	/// Compares this option's artifact value at level with the first option of the same stat type
	/// in the list, taken at comp_item_level. The result is an empty string when the list is null
	/// or empty, the stat type is None, no option matches, or the difference is within 0.001 either
	/// way. Otherwise it is a colour tag, an up or down triangle emoticon and the absolute
	/// difference to one decimal, closed by another colour tag. Example: 5.5 against 4.0 gives the
	/// up triangle followed by 1.5.
	/// </summary>
	public string GetCompairValue_Artifact( int level, int comp_item_level, List<fcDataInfoItemOption> lst_comp_item )
	{
		if( lst_comp_item == null || lst_comp_item.Count <= 0 ) return string.Empty;

		string val = string.Empty;

		if( _option_type == fcE_CHARACTER_STAT_TYPE.None ) return string.Empty;

		for( int i = 0; i < lst_comp_item.Count; i++ )
		{
			if( lst_comp_item[i]._option_type == _option_type )
			{
				float val2 = Get_ArtifactValue( level ) - lst_comp_item[i].Get_ArtifactValue( comp_item_level );
				if(val2 > 0.001f) val = " [00FF00]" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.UpTriangle);
				else if(val2 < -0.001f) val = " [FF0000]" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.DownTriangle);
				else return string.Empty;

				val2 = Mathf.Abs(val2);
				val += val2.ToString("F1");
				return val + "[FFFFFF]";
			}
		}

		return string.Empty;
	}
}
