/// <summary>
/// Extends the base party player record with a hero key and level, written and read after the base
/// fields in matching order.
/// </summary>
public class RaidPartyPlayerInfo : PartyPlayerInfo
{
    public int hero_key;
    public int hero_level;

	public override void Serialize(fcByteStream stream)
	{
		base.Serialize(stream);
		Serialize(stream, hero_key);
		Serialize(stream, hero_level);
	}

	public override void Deserialize(fcByteStream stream)
	{
		base.Deserialize(stream);
		hero_key = Deserialize(stream, hero_key);
		hero_level = Deserialize(stream, hero_level);
	}
}
