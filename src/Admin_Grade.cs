// Account authority sent by the server; above 2 is an admin, 2 and above may use debug tools.
public enum Admin_Grade
{
	PLAYER = 0,
	MASTER = 3,
}
