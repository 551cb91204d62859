public class fcDataInfoCombine : fcDataInfoBase
{
	/// <summary>
	/// 그룹 키
	/// </summary>
	public int					_group_key;

	/// <summary>
	/// 값의 종류.
	/// </summary>
	public fcE_COMBINE_MATERIAL_TYPE _value_type;

	/// <summary>
	/// value_type 에 지정 된 종류의 처리 키.
	/// </summary>
	public int							_value_key;

	/// <summary>
	/// 필요한 개수
	/// </summary>
	public int					_count;

	/// <summary>
	/// _value_type가 Item 이면 여기 참조값이 존재한다. 처리 편의를 위해.
	/// </summary>
	public fcDataInfoItem		_value_item;


	public fcDataInfoCombine()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		if ( !dataSheet.GetData( "GroupKey", ref _group_key, false ) )
			return false;

		string temp_string = string.Empty;
		if ( !dataSheet.GetData( "ValueType", ref temp_string, false ) )
			return false;
		_value_type = fcDataType.GetCombineMaterialType( temp_string );

		if ( !dataSheet.GetData( "ValueKey", ref _value_key, false ) )
			return false;

		if ( !dataSheet.GetData( "Count", ref _count, false ) )
			return false;

		return true;
	}

	public override bool DoAfterLoad()
	{
		// Only Item materials are linked here, which needs the item table to be loaded first.
		if ( _value_type == fcE_COMBINE_MATERIAL_TYPE.Item )
		{
			_value_item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>( _value_key, fcE_DATAINFO_TYPE.Item );
			if ( null == _value_item )
			{
				PrintError( "Can not find Item by [ValueKey]. : " + _value_key.ToString() );
				return false;
			}

			// An item that cannot stack must use a count of 1, so counts above 1 are rejected.
			if ( false == _value_item.p_is_stackable && 1 < _count )
			{
				PrintError( "[Count] value must be 1. It is not stackable item : " + _value_key.ToString() );
				return false;
			}
		}

		return true;
	}
}
