using UnityEngine;

/// <summary>
/// The death-match loading picture: the names and levels of both teams' players, from the
/// match-making party list (the first party is one team, the rest the other).
/// </summary>
public class fcUIB_DeathMatch_Loading : MonoBehaviour
{
	public void SetTeamInfo()
	{
		System.Collections.Generic.List<DeathMatchPlayer> players = fcSingleton<fcPartyManager>.Instance.p_death_match_loading_info;
		if (players == null || players.Count == 0)
		{
			return;
		}

		ulong first_party = players[0].party_no;
		int[] index = new int[2];
		foreach (DeathMatchPlayer player in players)
		{
			int team = player.party_no == first_party ? 0 : 1;
			++index[team];
			GameObject slot = fcGameObject.FindChild(gameObject, (team == 0 ? "Blue" : "Red") + index[team].ToString());
			if (slot == null)
			{
				continue;
			}
			fcSingleton<fcUIManager>.Instance.SetUILabel(slot, "Name", fcNetManager.ConvertString(player.name), false);
			fcSingleton<fcUIManager>.Instance.SetUILabel(slot, "Level", player.level.ToString(), false);
		}
	}
}
