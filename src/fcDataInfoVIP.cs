// VIP sheet row: level, needed point and one column per fcE_VIP_CONTENTS_TYPE (named after the value).
public class fcDataInfoVIP : fcDataInfoBase
{
	public int		_level;
	public int		_point;
	public int[]	_contents = new int[ (int)fcE_VIP_CONTENTS_TYPE.Count ];

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		if ( !dataSheet.GetData( "Level", ref _level, false ) )
			return false;

		if ( !dataSheet.GetData( "Point", ref _point, false ) )
			return false;

		for ( int i = 1; i < _contents.Length; ++i )
		{
			if ( i == (int)fcE_VIP_CONTENTS_TYPE.PacketCount )
				continue;

			if ( !dataSheet.GetData( ( (fcE_VIP_CONTENTS_TYPE)i ).ToString(), ref _contents[ i ], false ) )
				return false;
		}

		fcDataManager.Instance.AddVipData( this );
		return true;
	}
}
