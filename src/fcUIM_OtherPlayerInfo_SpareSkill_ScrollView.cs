/*
 * Lists another player's spare skill decks, with one item per deck type the player has reached and
 * filled. CreateItem walks the SpareSkillDeckType values in declared order. It skips a type when
 * its sub-mission level requirement exceeds the character's level, when its name maps to no deck
 * type, or when the deck is empty, and it gives each created item that deck.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_OtherPlayerInfo_SpareSkill_ScrollView : fcUIScrollView 
{
	private List<fcUIM_OtherPlayerInfo_SpareSkill_Item>	_list	= new List<fcUIM_OtherPlayerInfo_SpareSkill_Item>();
	
	/// <summary>
	/// Member names are matched as strings to deck and sub-mission types, so renaming a member
	/// changes what it maps to.
	/// </summary>
	private enum SpareSkillDeckType
	{
		Normal			= 0,
		BattleZone		= 1,
		EndlessDungeon	= 2,
		WorldBoss1		= 3,
		WorldBoss2		= 4,
		WorldBoss3		= 5,
		WorldBoss4		= 6,
		DeathMatch		= 7,
	}
		
	public void CreateItem(fcCharacter ct)
	{
		// Items are built only once. Later calls just reposition the existing ones, so a different
		// character passed in later is not shown.
		if(_list.Count > 0)
		{
			this.Reposition();
			return;
		}
		
		System.Array values = System.Enum.GetValues(typeof(SpareSkillDeckType));
		foreach (SpareSkillDeckType type in values) 
		{
			if(!_GetRestrictionLevel(type, ct.p_level))
				continue;
			
			fcE_DECK_TYPE eType = fcDataType.GetDeckType(type.ToString());
			if(eType == fcE_DECK_TYPE.None)
				continue;
			
			List<fcSkillSlotInfo>  list = ct.p_skill_controller.GetSkillDeckList(eType);
			if(list == null || list.Count <= 0)
				continue;
			
			fcUIM_OtherPlayerInfo_SpareSkill_Item item = this.AddItem<fcUIM_OtherPlayerInfo_SpareSkill_Item>("UIM_OtherPlayerInfo_SpareSkillItem");
			item.SetData(eType, list);
			_list.Add(item);
		}
        AfterDo(UIWidget.Pivot.Top);
	}
	
	private bool _GetRestrictionLevel(SpareSkillDeckType type, int level)
	{
		// All four WorldBoss entries share the WorldBoss restriction, and a type with no matching
		// sub-mission is never restricted. For example, a required level of 30 hides the deck at
		// level 29 and shows it at level 30.
		fcE_SUB_MISSION_TYPE sub_type = ( type.ToString().Contains("WorldBoss") ? fcE_SUB_MISSION_TYPE.WorldBoss : fcDataType.GetSubMissionType(type.ToString()) );
		if(sub_type == fcE_SUB_MISSION_TYPE.None)
			return true;

		if(fcSingleton<fcDataManager>.Instance._other_data.GetSubMissionRestrictionLevel(sub_type) > level)
		{
			return false;
		}	
		
		return true;
	}
	
	private fcE_SUB_MISSION_TYPE _GetSubMissionType(SpareSkillDeckType type)
	{
		// Searches sub-mission types by name from 0 up to Count and returns None when nothing
		// matches.
		for(int i=0; i<(int)fcE_SUB_MISSION_TYPE.Count; ++i)
		{
			fcE_SUB_MISSION_TYPE source = (fcE_SUB_MISSION_TYPE)i;
			if( source.ToString() == type.ToString())
				return source;
		}
		
		return fcE_SUB_MISSION_TYPE.None;
	}
}
