// Kind of battle reward list; sent by the game server (reward_type).
public enum BATTLE_REWARD_TYPE
{
	NONE = 0,
	RECONNECT = 1,
	SKIP = 2,
}
