// Constants shared with the servers.
public static class fcGlobal_Define
{
	public const int NET_SUCCESS = 0;
}
