/// <summary>
/// Reads one attendance row from a data sheet: the table number, the day, a reward made of a type,
/// value and count, and an attendance state type. It then registers the row with the data manager's
/// shared list. Any missing column or a failed registration makes Load return false, and Load_Trans
/// has no text to read.
/// </summary>
public class fcDataInfoAttendance : fcDataInfoBase
{
	/// <summary>table key.</summary>
	public int _table_key;

	/// <summary>Day</summary>
	public int _day;

	public fcE_ATTENDANCE_STATE_TYPE _type;

	public fcRewardData _reward_data = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);


	public fcDataInfoAttendance()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		string temp_string = string.Empty;
		if ( !dataSheet.GetData( "TableNumber", ref _table_key, false ) )
			return false;

		if ( !dataSheet.GetData( "Day", ref _day, false ) )
			return false;

		if ( !dataSheet.GetData( "RewardType", ref temp_string, false ) )
			return false;
		_reward_data.type = fcDataType.GetRewardType( temp_string );
		if ( !dataSheet.GetData( "RewardValue", ref _reward_data.value, false ) )
			return false;
		if ( !dataSheet.GetData( "RewardCount", ref _reward_data.count, false ) )
			return false;

		if ( !dataSheet.GetData<string>( "AttendanceType", ref temp_string, false ) )
			return false;
		_type = fcDataType.GetAttendanceType( temp_string );

		// Registration comes last, so only rows whose columns all parsed are added to the shared
		// list.
		if ( !fcSingleton<fcDataManager>.Instance._other_data.AddAttendanceList( this ) )
			return false;

		return true;
	}

	public override bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
	{
		return true;
	}
}
