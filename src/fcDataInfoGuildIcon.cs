/// <summary>
/// Holds one guild icon row: a texture name from the Icon column and an icon type converted from
/// the GuildIconType text. The type stays Count until Load sets it.
/// </summary>
public class fcDataInfoGuildIcon : fcDataInfoBase
{
	public string	_texture_name = string.Empty;

	public fcE_GUILD_ICON_TYPE	_icon_type = fcE_GUILD_ICON_TYPE.Count;


	public fcDataInfoGuildIcon()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		string temp_string = string.Empty;

		if ( !dataSheet.GetData( "Icon", ref _texture_name, false ) )
			return false;

		if ( !dataSheet.GetData( "GuildIconType", ref temp_string, false ) )
			return false;
		_icon_type = fcDataType.GetGuildIconType( temp_string );


		return true;
	}

	public override bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
	{
		return true;
	}
}
