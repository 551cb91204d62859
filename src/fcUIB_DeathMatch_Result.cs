/*
 * Fills the end-of-battle panel in one of three forms. Each Show overload first calls _Open, which
 * fills the shared hero grid from the battle manager's characters with kill counts from the
 * kill-notify manager, and then sets its own labels. Awake registers the OK button so that its
 * click reaches Event_Click. Only the ranking-match form keeps its packet, read back through
 * p_rankingmatch_data.
 */
using UnityEngine;

/// <summary>
/// The end screen of a player-versus-player battle: death match rating and team HP, ranking
/// match rank change, or the guild war result; one row per hero with its kills. OK leaves the
/// battle.
/// </summary>
public class fcUIB_DeathMatch_Result : MonoBehaviour
{
	const string _BTN_OK = "OK";

	fcPacket_RankingMatchResultAck _rankingmatch_data = null;

	public fcPacket_RankingMatchResultAck p_rankingmatch_data { get { return _rankingmatch_data; } }

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _BTN_OK);
	}

	public void Show(fcDeathmacthResultInfo info)
	{
		_Open();
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rating", info._new_rating.ToString(), false);
		// A gain or zero gets an explicit "+" (15 shows "+15", 0 shows "+0"); a loss keeps its own
		// sign, so -8 shows "-8".
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "AddRating", (info._add_rating >= 0 ? "+" : string.Empty) + info._add_rating.ToString(), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "RedHP", info._red_hp.ToString() + "%", false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "BlueHP", info._blue_hp.ToString() + "%", false);
	}

	public void Show(fcPacket_RankingMatchResultAck data)
	{
		_rankingmatch_data = data;
		_Open();
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Result", data.win ? "GT_Victory" : "GT_Defeat");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rank", data.after_player_rank.ToString(), false);
	}

	// The guild war result of a continent.
	public void Show(int continent_key)
	{
		_Open();
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Continent", continent_key.ToString(), false);
	}

	void _Open()
	{
		gameObject.SetActive(true);
		GameObject grid = fcGameObject.FindChild(gameObject, "Grid");
		if (grid == null)
		{
			return;
		}
		foreach (fcCharacter character in fcSingleton<fcBattleManager>.Instance.p_character_list.Values)
		{
			// Character types ordered after PlayerHero are skipped, so only heroes get a row.
			if (character.p_data_character._character_type > fcE_CHARACTER_TYPE.PlayerHero)
			{
				continue;
			}
			fcUIB_DeathMatch_Result_Item item = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_DeathMatch_Result_Item>(grid.transform, "UIB_DeathMatch_Result_Item", true);
			item.SetData(character, fcSingleton<fcKillNotifyManager>.Instance.GetKillCount(character));
		}
	}

	void Event_Click(string name)
	{
		if (name == _BTN_OK)
		{
			// The panel is hidden before the finish request is sent, so OK acts once.
			gameObject.SetActive(false);
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq(true);
		}
	}
}
