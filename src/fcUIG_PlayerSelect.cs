using UnityEngine;

/// <summary>
/// Character choice after the player list (G_PlayerSelect): buttons "Btn_Player_0", "Btn_Player_1"...
/// show the account's characters in their "Label"; picking one makes it the active player and asks
/// for its data.
/// </summary>
public class fcUIG_PlayerSelect : fcUIGlobal
{
	const string _btn_player = "Btn_Player_";

	public void Show(bool show)
	{
		if (show)
		{
			var list = fcSingleton<fcPlayerInfo>.Instance.p_base_info_list;
			for (int i = 0; ; ++i)
			{
				GameObject button = fcGameObject.FindChild(gameObject, _btn_player + i);
				if (button == null)
				{
					break;
				}
				button.SetActive(i < list.Count);
				if (i < list.Count)
				{
					fcUIEventButton.EventClick(gameObject, _btn_player + i);
					fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_player + i, list[i].m_name, false);
				}
			}
		}
		gameObject.SetActive(show);
	}

	void Event_Click(string name)
	{
		int index = int.Parse(name.Substring(_btn_player.Length));
		fcSingleton<fcPlayerInfo>.Instance.Init(fcSingleton<fcPlayerInfo>.Instance.p_base_info_list[index]);
		Show(false);
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_GetPlayerBasicInfoReq();
	}
}
