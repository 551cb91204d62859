using System.Collections.Generic;

// Tutorial sheet row: its condition keys (TutorialCondition sheet) and how they combine ("and", else or).
public class fcDataInfoTutorial : fcDataInfoBase
{
	public string		_order = string.Empty;
	public List<int>	_condition_list = new List<int>();

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		if ( !dataSheet.GetData( "Order", ref _order, false ) )
			return false;

		if ( !LoadGroupIndex( dataSheet, "ConditionList", ref _condition_list, false ) )
			return false;

		return true;
	}
}
