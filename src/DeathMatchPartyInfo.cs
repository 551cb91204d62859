/*
 * Carries a death-match party number, its player count and three player slots, and writes the two
 * scalars before the slots.
 */
using System;

public class DeathMatchPartyInfo : fcSerializedObject
{
	public UInt64							party_no;
	public Int32							party_player_count;
	public DeathMatchPartyPlayerInfo[]		party_players = new DeathMatchPartyPlayerInfo[3];
	public DeathMatchPartyInfo()
	{
		// The slots are created here because Deserialize calls into each element and fills it in
		// place.
		for (int i = 0; i < 3; ++i)
		{
			this.party_players[i] = new DeathMatchPartyPlayerInfo();
		}
	}
	
	public void Serialize(fcByteStream stream)
	{
		base.Serialize(stream, this.party_no);
		base.Serialize(stream, this.party_player_count);
		
		// All three slots are written whatever party_player_count says, so a one-player party
		// still writes two more entries.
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
