// Team ids as sent by the game server (team_id); the second team of a pair is the first plus one, 100 is an observer.
public enum fcE_TEAM
{
	Enemy = 1,
	TRAINING_TEAM1 = 2,
	GUILD_TEAM1 = 10,
}
