// Close reasons passed to fcNetManager.NetClose as the error step; 0 is a planned close, any other value is handled as a network error.
public static class fcE_NET_CLOSE
{
	public const int CharacterSelect = 0;
	public const int GATEWAY_INFO_FAIL_CLOSE = 16;
	public const int UNKNOWN_MOVE_WORLD_CLOSE = 17;
}
