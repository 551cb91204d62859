// Slots of the battle bonus experience array (fcPlayerInfo).
public enum fcE_BONUS_EXP_TYPE
{
	sector_exp = 0,
	event_exp,
	buff_exp,
	guild_skill_exp,
	player_skill_exp,
	count
}
