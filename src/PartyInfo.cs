/*
 * Carries a party number, its player count and three PartyPlayerInfo slots; the scalars go first,
 * then each slot writes or reads itself in index order.
 */
using System;

public class PartyInfo : fcSerializedObject
{
	public UInt64					party_no;
	public Int32					party_player_count;
	public PartyPlayerInfo[]		party_players			= new PartyPlayerInfo[3];

	public PartyInfo()
	{
		// Filled here because Deserialize fills the existing slot objects and would fail on a null
		// one.
		for (int i = 0; i < 3; ++i)
		{
			this.party_players[i] = new PartyPlayerInfo();
		}
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.party_no);
		base.Serialize(stream, this.party_player_count);

		for (int i = 0; i < 3; ++i)
		{
			this.party_players[i].Serialize(stream);
		}
	}
	
	public void Deserialize(fcByteStream stream)
	{
		this.party_no				= base.Deserialize(stream, this.party_no);
		this.party_player_count		= base.Deserialize(stream, this.party_player_count);

		for (int i = 0; i < 3; ++i)
		{
			this.party_players[i].Deserialize(stream);
		}
	}
}
