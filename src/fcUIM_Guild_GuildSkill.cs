/*
 * Builds the guild skill tab from game data: each guild skill entry becomes a row, ordered by its
 * sort value, with the guild's current level, the cost of the next level and an icon. ChangePart
 * draws the rows at once from the cached skill info and then requests the skill list from the
 * server. While visiting another guild, its levels are shown. Level-up buttons appear only for the
 * master of the player's own guild. Each button is renamed to carry the skill's data key, and
 * Event_Click parses that key back out to send the level-up request.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guild skill tab: every guild skill of the data with the guild's level of it; the master raises a
/// level for guild points.
/// </summary>
public class fcUIM_Guild_GuildSkill : fcUIPart
{
	const string _btn_levelup = "Btn_LevelUp";
	const string _levelup_prefix = "LevelUp_";

	fcUIScrollView _scroll;

	void Awake()
	{
		fcGameObject.FindComponent(gameObject, "ScrollView", ref _scroll, true);
	}

	public override void ChangePart()
	{
		SetSkillList();
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GuildSkillListReq();
	}

	public override bool OnBack()
	{
		return false;
	}

	public void SetSkillList()
	{
		fcUIM_Guild guild_ui = fcSingleton<fcUIManager>.Instance.p_guild_ui;
		fcPlayerGuildInfo guild = fcSingleton<fcPlayerInfo>.Instance.p_guild_info;
		// Visiting reads the other guild's dictionary; otherwise the player's own guild's.
		Dictionary<fcE_GUILD_SKILL, fcPlayerGuildSkillInfo> skill_list = guild_ui.p_is_visite ? guild._other_guild_skill_list : guild._guild_skill_list;
		// Buttons are shown only when not visiting and the player's grade is MASTER.
		bool can_levelup = !guild_ui.p_is_visite && guild._grade == fcE_GUILD_MEMBER_GRADE.MASTER;

		List<fcDataInfoGuildSkill> data_list = new List<fcDataInfoGuildSkill>();
		foreach (fcDataInfoBase info in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.GuildSkill].Values)
		{
			data_list.Add((fcDataInfoGuildSkill)info);
		}
		data_list.Sort((x, y) => x._sort.CompareTo(y._sort));

		if (guild._guild_info != null && !guild_ui.p_is_visite)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Point_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(guild._guild_info.public_info.point), false);
		}

		_scroll.DeleteItemAll();
		foreach (fcDataInfoGuildSkill data in data_list)
		{
			fcPlayerGuildSkillInfo skill = null;
			// A skill missing from the dictionary shows level 0, and its cost is
			// GetLevelUpCost(0). The stored _point is used as the level.
			int level = skill_list.TryGetValue(data._type, out skill) ? skill._point : 0;

			GameObject row = _scroll.AddItem<Transform>("UIM_Guild_SkillItem").gameObject;
			fcSingleton<fcUIManager>.Instance.SetUILabel(row, "Name_Label", data._name, false);
			fcSingleton<fcUIManager>.Instance.SetUILabel(row, "Level_Label", level.ToString(), false);
			fcSingleton<fcUIManager>.Instance.SetUILabel(row, "Contents_Label", data._contents, false);
			fcSingleton<fcUIManager>.Instance.SetUILabel(row, "Cost_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(data.GetLevelUpCost(level)), false);
			UITexture icon = null;
			if (fcGameObject.FindComponent(row, "Icon", ref icon) != null)
			{
				fcSingleton<fcUIManager>.Instance.CreateTexture(icon, data._icon_name, fcE_CREATE_TEXTRUE_OPETION.Transparant_With_Alpha_Texture);
			}

			GameObject button = fcGameObject.FindChild(row, _btn_levelup);
			if (button != null)
			{
				button.SetActive(can_levelup);
				// Every row's button has the same prefab name, so the data key makes each event
				// name unique, e.g. key 3 gives "LevelUp_3".
				button.name = _levelup_prefix + data._key;
				fcUIEventButton.EventClick(row, gameObject, button.name, fcE_SOUND_TYPE.Button);
			}
		}
		_scroll.AfterDo();
	}

	void Event_Click(string strName)
	{
		if (strName.StartsWith(_levelup_prefix))
		{
			// Strips the prefix and parses the rest, so "LevelUp_3" sends key 3.
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GuildSkillLevelUpReq(int.Parse(strName.Substring(_levelup_prefix.Length)));
		}
	}
}
