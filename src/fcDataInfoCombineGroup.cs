using System.Collections.Generic;

public class fcDataInfoCombineGroup : fcDataInfoBase
{

	/// <summary>
	/// 재료 그룹 키( 1:N ) - 단일값
	/// </summary>
	private int		_material_group_key;

	/// <summary>
	/// 결과 그룹 키( 1:N ) - 단일값
	/// </summary>
	private int		_result_group_key;

	/// <summary>
	/// 연금술 시 필요한 골드
	/// </summary>
	public int		_use_gold;

	/// <summary>
	/// 연금술 인가?
	/// </summary>
	public bool		_is_alchemy;

	/// <summary>
	/// 쿨타임 알람 설정 여부
	/// </summary>
	public bool		_is_alchemy_alarm;

	/// <summary>
	/// 정렬 순서( 낮은 숫자 먼저 )
	/// </summary>
	public int		_sort_order;

	/// <summary>
	/// 연금 타입
	/// </summary>
	public fcE_ALCHEMY_TYPE	_alchemy_type;

	/// <summary>
	/// 무료 연금 대기시간 초
	/// </summary>
	public int		_limit_time;


	/// <summary>
	/// 누적 완료 누적 인 경우 갯수 만큼 존재.
	/// </summary>
	private List<fcDataInfoCombine> _material_list = new List<fcDataInfoCombine>();

	/// <summary>
	/// 결과 리스트: 캐릭터 타입별 결과 목록.
	/// </summary>
	private List<fcDataInfoCombine>[] _result_list = new List<fcDataInfoCombine>[ 4 ];

	/// <summary>
	/// material list
	/// </summary>
	public List <fcDataInfoCombine> p_material_list { get { return _material_list; } }

	public bool p_is_limit_time { get { return ( true == _is_alchemy && 0 < _limit_time ); } }



	public fcDataInfoCombineGroup()
	{
		for ( int i = 0; i < 4; i++ )
			_result_list[i] = new List<fcDataInfoCombine>();
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		if ( !dataSheet.GetData( "MaterialGroupKey", ref _material_group_key, false ) )
			return false;

		if ( !dataSheet.GetData( "ResultGroupKey", ref _result_group_key, false ) )
			return false;

		if ( !dataSheet.GetData( "Gold", ref _use_gold, false ) )
			return false;

		if ( !dataSheet.GetData( "IsAlchemy", ref _is_alchemy, false ) )
			return false;

		if ( !dataSheet.GetData( "IsAlchemyAlarm", ref _is_alchemy_alarm, false ) )
			return false;

		// SortOrder, AlchemyType and LimitTime are read only for alchemy rows and stay 0 or
		// default otherwise.
		if ( _is_alchemy )
		{
			if ( !dataSheet.GetData( "SortOrder", ref _sort_order, false ) )
				return false;

			string temp_string = string.Empty;
			if ( !dataSheet.GetData( "AlchemyType", ref temp_string, false ) )
				return false;
			// Unknown or empty text is mapped to None instead of failing the row.
			if ( temp_string == fcE_ALCHEMY_TYPE.Grade.ToString() )
				_alchemy_type = fcE_ALCHEMY_TYPE.Grade;
			else if ( temp_string == fcE_ALCHEMY_TYPE.Mold.ToString() )
				_alchemy_type = fcE_ALCHEMY_TYPE.Mold;
			else if ( temp_string == fcE_ALCHEMY_TYPE.Skill.ToString() )
				_alchemy_type = fcE_ALCHEMY_TYPE.Skill;
			else if ( temp_string == fcE_ALCHEMY_TYPE.Event.ToString() )
				_alchemy_type = fcE_ALCHEMY_TYPE.Event;
			else
				_alchemy_type = fcE_ALCHEMY_TYPE.None;

			if ( !dataSheet.GetData( "LimitTime", ref _limit_time, false ) )
				return false;
		}

		return true;
	}

	public override bool DoAfterLoad()
	{
		// Every combine row is scanned for each group, so the cost grows with groups times combine
		// rows.
		foreach ( var data_value in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Combine] )
		{
			fcDataInfoCombine combine_data = (fcDataInfoCombine)data_value.Value;
			if ( combine_data._group_key == _material_group_key )
				_material_list.Add( combine_data );

			// Item 일 경우 Type 별로 정렬.
			if ( combine_data._group_key == _result_group_key
				&& ( null != combine_data._value_item ) )
			{
				_result_list[(int)combine_data._value_item.p_character_type].Add( combine_data );
			}
		}
		return true;
	}

	public fcDataInfoItem GetResultItem( fcE_CHARACTER_TYPE character_type )
	{
		// Random.Range with int bounds excludes the upper one; an empty bucket returns null.
		if ( 0 == _result_list[(int)character_type].Count )
			return null;
		int rnd = UnityEngine.Random.Range( 0, _result_list[(int)character_type].Count );
		return _result_list[(int)character_type][rnd]._value_item;
	}

	/// <summary>
	/// 연금술 로 생성 될 '미궁 물건'아이템 얻기
	/// </summary>
	/// <returns></returns>
	public fcDataInfoCombine GetResultItem_Alchemy()
	{
		if ( !_is_alchemy )
			return null;

		// The first entry of bucket 0 is returned, which throws if that bucket is empty.
		return _result_list[0][0];
	}

	/// <summary>
	/// 캐릭터 별 조합 결과 리스트 얻기
	/// </summary>
	/// <returns></returns>
	public List<fcDataInfoCombine> GetResultList( fcE_CHARACTER_TYPE character_type )
	{
		return _result_list[(int)character_type];
	}

	/// <summary>
	/// 조합식
	/// </summary>
	/// <param name="character_type"></param>
	/// <returns></returns>
	public fcDataInfoItem GetCombineEquipItem( fcE_CHARACTER_TYPE character_type )
	{
		// Bucket 0 is skipped, so only buckets 1 to 3 are searched.
		for ( int i = 1; i < 4; i++ )
		{
			List<fcDataInfoCombine> result_list = _result_list[i];
			if ( result_list.Count > 0 )
			{
				for ( int item_index = 0; item_index < result_list.Count; item_index++ )
				{
					var value_item = result_list[item_index]._value_item;
					if ( null != value_item )
					{
						if ( character_type == value_item.p_character_type )
							return value_item;
					}
				}
			}
		}
		return null;
	}
}
