/// <summary>
/// Guild, nation and battle point of another player's hero in the battle, from PlayerHeroBattleInfo.
/// </summary>
public class fcSimplePartyUserInfo
{
	public int battle_point;
	public string guild_name = string.Empty;
	public GuildSymbol guild_symbol = new GuildSymbol();
	public string nation_code = string.Empty;
}
