/// <summary>
/// Holds one country-flag row with its code, country name and icon name, read from the sheet in
/// Load; GetCountryName swaps in localized text for two special codes.
/// </summary>
public class fcDataInfoFlag : fcDataInfoBase
{
	public string	_code = string.Empty;

	public string	_country_name = string.Empty;

	public string	_icon = string.Empty;




	public fcDataInfoFlag()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		if ( !dataSheet.GetData( "Code", ref _code, false ) )
			return false;
		if ( !dataSheet.GetData( "CountryName", ref _country_name, false ) )
			return false;
		if ( !dataSheet.GetData( "Icon", ref _icon, false ) )
			return false;

		return true;
	}

	public override bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
	{
		return true;
	}

	/// <summary>
	/// 국가명을 얻는다. 전체인 경우 다른 스트링 사용
	/// </summary>
	/// <returns>국가명 스트링</returns>
	public string GetCountryName()
	{
		// For ALL or UNITED, the name is looked up under GT_Country_ plus the code and written
		// back into _country_name, replacing the sheet value.
		if ( _code == "ALL" || _code == "UNITED" ) 
			_country_name = fcSingleton<fcGameText>.Instance.GetText( "GT_Country_" + _code );

		return _country_name;
	}
}
