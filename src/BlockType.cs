// Account block kinds returned by the auth web API (short).
public static class BlockType
{
	public const short BLOCK = 1;
	public const short CHAT_BLOCK = 2;
}
