/// <summary>
/// Holds one guild level row with the point value read from the Point column after the base key
/// check.
/// </summary>
public class fcDataInfoGuildLevel : fcDataInfoBase
{
	public int				_point;



	public fcDataInfoGuildLevel()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		if ( !dataSheet.GetData( "Point", ref _point, false ) )
			return false;

		return true;
	}

	public override bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
	{
		return true;
	}
}
