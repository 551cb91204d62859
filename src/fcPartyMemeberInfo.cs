/*
 * Holds one party member's guild info, player info, character and flag; Clear sets the first three
 * to null and leaves flag as it is.
 */
using UnityEngine;

/// <summary>
/// Party memeber info.
/// </summary>
public class fcPartyMemeberInfo
{
    public GuildPublicInfo guild_info = null;
    public PartyPlayerInfo player_info = null;
    public fcCharacter character = null;
    public string flag = string.Empty;
	public void Clear()
	{
		this.guild_info = null;
		this.player_info = null;
		this.character = null;
	}
}
