// Client battle state sent to the game server as a byte.
public enum fcE_BATTLE_CLIENT_STATE
{
	LoadComplete = 1,
}
