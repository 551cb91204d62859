/// <summary>
/// Each handler registers with fcNetManager on construction; lookup defaults to null.
/// </summary>
public class fcPacketHandler
{
	public fcPacketHandler()
	{
		fcNetManager.AddHandler( this );
	}

	public virtual fcGameMessage FindPaketMessage( fcPacketType eType )
	{
		return null;
	}
};
