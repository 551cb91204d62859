/*
 * Carries a raid party number, its player count and three RaidPartyPlayerInfo slots, scalars first
 * and then each slot in index order.
 */
using System;

public class RaidPartyInfo : fcSerializedObject
{
	public UInt64					party_no;
	public Int32					party_player_count;
	public RaidPartyPlayerInfo[]	party_players			= new RaidPartyPlayerInfo[3];

	public RaidPartyInfo()
	{
		for (int i = 0; i < 3; ++i)
		{
			this.party_players[i] = new RaidPartyPlayerInfo();
		}
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.party_no);
		base.Serialize(stream, this.party_player_count);
		
		// Exactly three slots are streamed regardless of party_player_count, so an empty party
		// still sends three entries.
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
