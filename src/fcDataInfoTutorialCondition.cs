// TutorialCondition sheet row: the condition type and its two values.
public class fcDataInfoTutorialCondition : fcDataInfoBase
{
	public fcE_TUTORIAL_CONDITION_TYPE	_condition_type = fcE_TUTORIAL_CONDITION_TYPE.None;
	public int							_int_data1;
	public int							_int_data2;

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		string type = string.Empty;
		if ( !dataSheet.GetData( "ConditionType", ref type, false ) )
			return false;

		// fcDataType.GetTutorialConditionType turns the sheet text into the enum, and a result of
		// Count is rejected as an unknown type, so the row fails to load.
		_condition_type = fcDataType.GetTutorialConditionType( type );
		if ( _condition_type == fcE_TUTORIAL_CONDITION_TYPE.Count )
		{
			PrintError( "ConditionType value is error" );
			return false;
		}

		// Both value columns must exist, but an empty cell still loads and reads as 0.
		if ( !dataSheet.GetData( "IntData1", ref _int_data1, false ) )
			return false;

		if ( !dataSheet.GetData( "IntData2", ref _int_data2, false ) )
			return false;

		return true;
	}
}
