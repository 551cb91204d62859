using UnityEngine;

/// <summary>
/// Tapjoy user info (player id, levels, data version). No Tapjoy SDK is shipped, so the values only
/// go to the log.
/// </summary>
public class fcTapjoy : fcSingleton<fcTapjoy>
{
	public static fcTapjoy p_instance
	{
		get { return Instance; }
	}

	public void SetUserID(string user_id)
	{
		Debug.Log("Tapjoy user " + user_id);
	}

	public void SetUserLevel(int hero_level, int player_level, int max_hero_level)
	{
		Debug.Log("Tapjoy level " + hero_level + " " + player_level + " " + max_hero_level);
	}

	public void SetDataVersion(string data_version)
	{
		Debug.Log("Tapjoy data version " + data_version);
	}
}
