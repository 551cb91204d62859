/*
 * Lists the clear rewards of p_data_mission for the player's current hero. The mission must be set
 * before Init; Init does nothing without one.
 */
using System.Collections.Generic;

/// <summary>
/// The clear rewards of a mission for the player's hero, one fcUIB_ClearRewardItem each.
/// </summary>
public class fcUIM_Reward_ScrollView : fcUIScrollView
{
	const string _ITEM_PREFAB = "UIB_ClearRewardItem";

	public fcE_SUB_MISSION_TYPE _type = fcE_SUB_MISSION_TYPE.None;
	public fcDataInfoMission p_data_mission { get; set; }

	public override void Init()
	{
		if (p_data_mission == null)
		{
			return;
		}
		fcCharacter hero = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
		List<fcRewardData> reward_list = new List<fcRewardData>();
		// The rewards depend on the hero's character type and level, and the method fills
		// reward_list through the ref parameter.
		p_data_mission.GetClearRewardItem(hero.p_data_character._character_type, hero.p_level, ref reward_list);
		foreach (fcRewardData reward in reward_list)
		{
			// One row per reward, in the order the mission data returned them.
			AddItem<fcUIB_ClearRewardItem>(_ITEM_PREFAB).SetData(reward);
		}
		AfterDo(UIWidget.Pivot.Left);
	}
}
