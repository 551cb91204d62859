/// <summary>
/// Rebuilds the guild match buff list: it clears the old rows, adds one item per buff entry in data
/// manager order, and then calls AfterDo.
/// </summary>
public class fcUIM_GuildMatch_BuffList_Scrollview : fcUIScrollView
{
    public void Create()
    {
        DeleteItemAll();
		foreach (fcOtherData.fcGuildMatchBuff buff in fcSingleton<fcDataManager>.Instance._other_data.p_guildmatch_buff_info) {
        	fcUIM_GuildMatch_BuffList_Item menu = AddItem< fcUIM_GuildMatch_BuffList_Item >( "UIM_GuildMatch_Buff_Item" );
			menu.SetData(buff);
		}
        AfterDo();
    }
}
