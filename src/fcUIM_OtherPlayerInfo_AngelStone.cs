using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Skill-stone tab of another player's info window ("PlayerAngelstone"): the hero's skill stones, best first, and the spare-deck window.
/// </summary>
public class fcUIM_OtherPlayerInfo_AngelStone : MonoBehaviour
{
	const string _btn_spare_skill = "Btn_SpareSkill";

	fcUIScrollView _scr = null;
	fcUIM_OtherPlayerInfo_AngelStoneInfoWindow _info_window = null;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_spare_skill, fcE_SOUND_TYPE.Button);
		fcGameObject.FindComponent<fcUIScrollView>(gameObject, "ScrollView", ref _scr, true);
		fcGameObject.FindComponent<fcUIM_OtherPlayerInfo_AngelStoneInfoWindow>(gameObject, "AngelStoneInfoWindow", ref _info_window, true);
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_spare_skill)
		{
			_info_window.Show(fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_hero);
		}
	}

	public void SetSkills(ulong owner_player_no, ulong hero_no)
	{
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetHeroSkillListReq(owner_player_no, hero_no);
	}

	/// <summary>
	/// Skill list of GetHeroSkillListAck; it may come in several packets, and the list is shown once the last has arrived.
	/// While the tab is hidden the list is skipped: opening the tab asks for it again.
	/// </summary>
	public void SetData(List<SkillInfo> skills, bool start, bool end)
	{
		if (!end || !gameObject.activeInHierarchy)
		{
			return;
		}
		List<SkillInfo> list = new List<SkillInfo>(skills);
		list.Sort(new OtherPlayerInfo_Angelstone_Sort());

		_scr.DeleteItemAll();
		foreach (SkillInfo info in list)
		{
			_scr.AddItem<fcUIM_OtherPlayerInfo_AngelStone_Item>("UIM_OtherPlayerInfo_AngelStone_Item").SetData(info);
		}
		_scr.AfterDo(UIWidget.Pivot.Top);
	}
}
