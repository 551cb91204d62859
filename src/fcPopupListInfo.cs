/// <summary>
/// What the popup list (p_popup_list) offers for a name: a titled entry that runs _call, or for a
/// guild (GuildInfo with its number) the guild's info.
/// </summary>
public class fcPopupListInfo
{
	public string _title = string.Empty;
	public Callback _call = null;
	public fcE_PopupType _type = fcE_PopupType.PlayerInfo;
	public long _no = 0;

	public fcPopupListInfo()
	{
	}

	public fcPopupListInfo(fcE_PopupType type, long no)
	{
		_type = type;
		_no = no;
		_title = fcSingleton<fcGameText>.Instance.GetText("GT_Guild_Info", true);
	}
}
