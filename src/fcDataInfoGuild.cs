/// <summary>
/// Holds one guild row: the key checked by the base class and a texture name read from the Icon
/// column, with no text to localize.
/// </summary>
public class fcDataInfoGuild : fcDataInfoBase
{
	public string	_texture_name = string.Empty;


	public fcDataInfoGuild()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;
		if ( !dataSheet.GetData( "Icon", ref _texture_name, false ) )
			return false;

		return true;
	}

	public override bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
	{
		return true;
	}
}
