/// <summary>
/// Describes one party member: account and player numbers, a gameplay number and four state flags,
/// streamed in declaration order.
/// </summary>
public class PartyPlayerInfo : fcSerializedObject
{
	public ulong				account_no;
	public ulong				player_no;
	public short				gameplay_no;
	public bool					is_master;
	public bool					ready;
	public bool					battle;
	public bool					connected;

	public PartyPlayerInfo()
	{ }

	/// <summary>
	/// Virtual so a subclass can override it and append its own fields after calling this one; such
	/// an override must extend Deserialize in the same way.
	/// </summary>
	public virtual void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.account_no);
		base.Serialize(stream, this.player_no);
		base.Serialize(stream, this.gameplay_no);
		// The four flags follow gameplay_no as separate bool values, in the same order Deserialize
		// reads them.
		base.Serialize(stream, this.is_master);
		base.Serialize(stream, this.ready);
		base.Serialize(stream, this.battle);
		base.Serialize(stream, this.connected);
    }

	public virtual void Deserialize(fcByteStream stream)
	{
		this.account_no		= base.Deserialize(stream, this.account_no);
		this.player_no		= base.Deserialize(stream, this.player_no);
		this.gameplay_no	= base.Deserialize(stream, this.gameplay_no);
		this.is_master		= base.Deserialize(stream, this.is_master);
		this.ready			= base.Deserialize(stream, this.ready);
		this.battle			= base.Deserialize(stream, this.battle);
		this.connected		= base.Deserialize(stream, this.connected);
    }
}
