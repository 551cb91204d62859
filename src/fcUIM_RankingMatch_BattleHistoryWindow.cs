/*
 * Shows the player's ranking-match history. Show only sends the request; each answer packet calls
 * SetData, which gathers the entries in _history_list across packets and hands the whole list to
 * the scroll view when the end packet arrives.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The ranking-match history: Show asks the server, the answers come in pages (start clears,
/// end shows the list).
/// </summary>
public class fcUIM_RankingMatch_BattleHistoryWindow : MonoBehaviour
{
	const string _BTN_CLOSE = "Close";

	List<RankingMatchHistoryInfo> _history_list = new List<RankingMatchHistoryInfo>();
	fcUIM_RankingMatch_History_ScrollView _scroll_view = null;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _BTN_CLOSE);
		// The search includes inactive children, so the scroll view is found even while it is
		// hidden.
		_scroll_view = GetComponentInChildren<fcUIM_RankingMatch_History_ScrollView>(true);
	}

	public void Show()
	{
		fcSingleton<fcNetManager>.Instance.m_packetHandler_RankingMatch.Packet_GetRankingMatchHistoryReq();
	}

	public void SetData(fcPacket_GetRankingMatchHistoryAck packet)
	{
		if (packet.start)
		{
			// A start packet drops the entries of the previous request; a packet with both start
			// and end set clears and shows in one call.
			_history_list.Clear();
		}
		// Only history_count entries are taken, not the whole array.
		for (int i = 0; i < packet.history_count; ++i)
		{
			_history_list.Add(packet.history[i]);
		}
		if (packet.end && _scroll_view != null)
		{
			_scroll_view.CreateItem(_history_list);
		}
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	void Event_Click(string name)
	{
		if (name == _BTN_CLOSE)
		{
			Close();
		}
	}
}
