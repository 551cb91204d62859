/// <summary>
/// 효과(타입 키(lv table) + 스텟 증가량). ItemOption Key, Value 같은 경우는 int 어느정도넘어가모 overflow 가 일으나므로
/// 별도의 구조체를 사용하여 처리.
/// </summary>
public struct fcItemOptionValue
{
	/// <summary>
	/// 타입 키. fcDataInfoLevelStat 타입 및 키(ItemTable.csv) ( +- stat ) 로 +- 될 값
	/// </summary>
	public int	_key;

	/// <summary>
	/// 스텟 증가량
	/// </summary>
	public int	_value;


	/// <summary>
	/// Both fields default to 0.
	/// </summary>
	public fcItemOptionValue( int key = 0, int value = 0 )
	{
		_key = key;
		_value = value;
	}
}
