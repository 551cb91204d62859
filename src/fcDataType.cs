/*
 * Turns text names into enum values, one method per enum, and maps a few enums onto each other or
 * onto numbers. Most lookups cast each integer from 0 up to a fixed bound to the enum and compare
 * its ToString name with the input, returning on the first exact match; a few walk Enum.GetValues
 * instead. When nothing matches, each method returns its own fallback: None for most, Count for
 * some and Normal for two. The methods keep no state and can be called in any order.
 */
using System;

public static class fcDataType
{
	public static fcE_MISSION_TYPE GetMissionType(string strType)
	{
		// Only integers 0 to 13 are tried, so a member whose value lies outside that range is
		// never matched and falls through to None; a null strType never equals a name and also
		// yields None.
		for (int i = 0; i < 14; i++)
		{
			fcE_MISSION_TYPE type = (fcE_MISSION_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_MISSION_TYPE.None;
	}

	public static fcE_SUB_MISSION_TYPE GetSubMissionType(string strType)
	{
		// Tries integers 0 through 18; ToString on a cast integer gives the member name when one
		// exists, and the comparison is ordinal and case-sensitive, so differently cased text
		// returns None.
		for (int i = 0; i < 19; i++)
		{
			fcE_SUB_MISSION_TYPE type = (fcE_SUB_MISSION_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_SUB_MISSION_TYPE.None;
	}

	public static fcE_STAMINA_TYPE GetStaminaType(string strType)
	{
		// Walks every declared value rather than a fixed range, so any member, whatever its
		// numeric value, can match without a loop bound to keep in step.
		Array values = Enum.GetValues(typeof(fcE_STAMINA_TYPE));
		foreach (fcE_STAMINA_TYPE type in values)
		{
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_STAMINA_TYPE.None;
	}

	public static fcE_SKILL_TYPE GetSkillType(string strType)
	{
		// Example: if strType equals the name of value 3, the loop returns at i = 3; an unknown
		// name runs all ten checks and then returns None.
		for (int i = 0; i < 10; i++)
		{
			fcE_SKILL_TYPE type = (fcE_SKILL_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_SKILL_TYPE.None;
	}

	public static fcE_ITEM_SKILLSTONE_TYPE GetItemSkillStoneType(string strType)
	{
		// Unlike most lookups here, this one reads strType.Length first, so strType must be
		// non-null; an empty string skips the loop and returns None.
		if (strType.Length > 0)
		{
			for (int i = 0; i < 5; i++)
			{
				fcE_ITEM_SKILLSTONE_TYPE type = (fcE_ITEM_SKILLSTONE_TYPE)i;
				if (type.ToString() == strType)
				{
					return type;
				}
			}
		}
		return fcE_ITEM_SKILLSTONE_TYPE.None;
	}

	public static fcE_CHARACTER_TYPE GetCharacterType(string strType)
	{
		// Candidates are 0 through 12; anything else yields None.
		for (int i = 0; i < 13; i++)
		{
			fcE_CHARACTER_TYPE type = (fcE_CHARACTER_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_CHARACTER_TYPE.None;
	}

	public static fcE_MANA_PLUS_TYPE GetManaPlusType(string strType)
	{
		// Only values 0, 1 and 2 are candidates.
		for (int i = 0; i < 3; i++)
		{
			fcE_MANA_PLUS_TYPE type = (fcE_MANA_PLUS_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_MANA_PLUS_TYPE.None;
	}

	public static fcE_ABNORMAL_ICON_TYPE GetAbnormalIcon(string strType)
	{
		// Checks 0 through 6; unknown icon names yield None.
		for (int i = 0; i < 7; i++)
		{
			fcE_ABNORMAL_ICON_TYPE type = (fcE_ABNORMAL_ICON_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ABNORMAL_ICON_TYPE.None;
	}

	public static fcE_ABNORMAL_TYPE GetAbnormalType(string strType)
	{
		// The bound is inclusive here, so values 0 through 71, that is 72 candidates, are
		// compared.
		for (int i = 0; i <= 71; i++)
		{
			fcE_ABNORMAL_TYPE type = (fcE_ABNORMAL_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ABNORMAL_TYPE.None;
	}

	public static fcE_IMMUNITY_ABNORMAL_TYPE GetImmunityAbnormalType(string strType)
	{
		// Also an inclusive bound: only 0, 1 and 2 are compared before falling back to None.
		for (int i = 0; i <= 2; i++)
		{
			fcE_IMMUNITY_ABNORMAL_TYPE type = (fcE_IMMUNITY_ABNORMAL_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_IMMUNITY_ABNORMAL_TYPE.None;
	}

	public static fcE_ITEM_TYPE GetItemType(string strType)
	{
		for (int i = 0; i < 6; i++)
		{
			fcE_ITEM_TYPE type = (fcE_ITEM_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ITEM_TYPE.None;
	}

	public static fcE_VIP_CONTENTS_TYPE GetVIPContentsType(string strType)
	{
		// Checks 0 through 26, one ToString per step, before giving None.
		for (int i = 0; i < 27; i++)
		{
			fcE_VIP_CONTENTS_TYPE type = (fcE_VIP_CONTENTS_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_VIP_CONTENTS_TYPE.None;
	}

	public static fcE_SPECIAL_ITEM_TYPE GetSpecialItemType(string strType)
	{
		for (int i = 0; i < 5; i++)
		{
			fcE_SPECIAL_ITEM_TYPE type = (fcE_SPECIAL_ITEM_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// The fallback is Normal rather than None.
		return fcE_SPECIAL_ITEM_TYPE.Normal;
	}

	public static fcE_ITEM_EQUIP_TYPE GetItemEquipType(string strType)
	{
		// Same pattern for equip kinds, values 0 through 10.
		for (int i = 0; i < 11; i++)
		{
			fcE_ITEM_EQUIP_TYPE type = (fcE_ITEM_EQUIP_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ITEM_EQUIP_TYPE.None;
	}

	public static fcE_ITEM_AVATAR_TYPE GetItemAvatarType(string strType)
	{
		// Same range as the equip lookup, 0 through 10, on a separate enum.
		for (int i = 0; i < 11; i++)
		{
			fcE_ITEM_AVATAR_TYPE type = (fcE_ITEM_AVATAR_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ITEM_AVATAR_TYPE.None;
	}

	public static fcE_ITEM_ARTIFACT_TYPE GetArtifactType(string strType)
	{
		for (int i = 0; i < 6; i++)
		{
			fcE_ITEM_ARTIFACT_TYPE type = (fcE_ITEM_ARTIFACT_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ITEM_ARTIFACT_TYPE.None;
	}

	public static fcE_ITEM_CONSUMABLE_TYPE GetItemConsumableType(string strType)
	{
		for (int i = 0; i < 10; i++)
		{
			fcE_ITEM_CONSUMABLE_TYPE type = (fcE_ITEM_CONSUMABLE_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ITEM_CONSUMABLE_TYPE.None;
	}

	public static fcE_ITEM_GAMEPOINT_TYPE GetItemGamePointType(string strType)
	{
		for (int i = 0; i < 6; i++)
		{
			fcE_ITEM_GAMEPOINT_TYPE type = (fcE_ITEM_GAMEPOINT_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ITEM_GAMEPOINT_TYPE.None;
	}

	public static fcE_ITEM_USE_TYPE GetItemUseType(string strType)
	{
		// Only 0 through 3 are compared.
		for (int i = 0; i < 4; i++)
		{
			fcE_ITEM_USE_TYPE type = (fcE_ITEM_USE_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ITEM_USE_TYPE.None;
	}

	public static fcE_ITEM_GRADE GetItemGrade(string strType)
	{
		for (int i = 0; i < 6; i++)
		{
			fcE_ITEM_GRADE type = (fcE_ITEM_GRADE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// The fallback is Count, not None.
		return fcE_ITEM_GRADE.Count;
	}

	public static fcE_RANDOM_GROUP_TYPE GetRandomGroupType(string strType)
	{
		// Checks 0 through 14; the result can be fed to ConvertRewardType below.
		for (int i = 0; i < 15; i++)
		{
			fcE_RANDOM_GROUP_TYPE type = (fcE_RANDOM_GROUP_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_RANDOM_GROUP_TYPE.None;
	}

	public static fcE_COMBINE_MATERIAL_TYPE GetCombineMaterialType(string strType)
	{
		for (int i = 0; i < 2; i++)
		{
			fcE_COMBINE_MATERIAL_TYPE type = (fcE_COMBINE_MATERIAL_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_COMBINE_MATERIAL_TYPE.None;
	}

	public static fcE_RANDOMSHOP_BUY_TYPE GetRandomShopBuyType(string strType)
	{
		for (int i = 0; i < 5; i++)
		{
			fcE_RANDOMSHOP_BUY_TYPE type = (fcE_RANDOMSHOP_BUY_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_RANDOMSHOP_BUY_TYPE.None;
	}

	public static fcE_TARGET_TYPE GetTargetType(string strType)
	{
		for (int i = 0; i < 7; i++)
		{
			fcE_TARGET_TYPE type = (fcE_TARGET_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_TARGET_TYPE.None;
	}

	public static fcE_PLAYERSKILL_TITLE GetPlayerSkillTitle(string strType)
	{
		for (int i = 0; i < 4; i++)
		{
			fcE_PLAYERSKILL_TITLE type = (fcE_PLAYERSKILL_TITLE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// An unknown title yields Count.
		return fcE_PLAYERSKILL_TITLE.Count;
	}

	public static fcE_PLAYERSKILL_TYPE GetPlayerSkillType(string strType)
	{
		for (int i = 0; i < 28; i++)
		{
			fcE_PLAYERSKILL_TYPE type = (fcE_PLAYERSKILL_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// Checks 0 through 27 and falls back to Count.
		return fcE_PLAYERSKILL_TYPE.Count;
	}

	public static fcE_QUEST_TYPE GetQuestType(string strType)
	{
		// Up to 816 casts and ToString calls run per lookup, each building a string, so an unknown
		// name costs the full scan before Count is returned.
		for (int i = 0; i < 816; i++)
		{
			fcE_QUEST_TYPE type = (fcE_QUEST_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_QUEST_TYPE.Count;
	}

	public static fcE_SUB_QUEST_TYPE GetSubQuestType(string strType)
	{
		for (int i = 0; i < 10; i++)
		{
			fcE_SUB_QUEST_TYPE type = (fcE_SUB_QUEST_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_SUB_QUEST_TYPE.Count;
	}

	public static fcE_REWARD_TYPE GetRewardType(string strType)
	{
		for (int i = 0; i < 10; i++)
		{
			fcE_REWARD_TYPE type = (fcE_REWARD_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
			// An empty strType returns None after the first comparison instead of scanning all ten
			// values; the result equals the None the loop end would give anyway.
			if (strType == string.Empty)
			{
				return fcE_REWARD_TYPE.None;
			}
		}
		return fcE_REWARD_TYPE.None;
	}

	public static fcE_GUILD_ICON_TYPE GetGuildIconType(string strType)
	{
		for (int i = 0; i < 3; i++)
		{
			fcE_GUILD_ICON_TYPE type = (fcE_GUILD_ICON_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// An unknown icon name yields Count.
		return fcE_GUILD_ICON_TYPE.Count;
	}

	public static fcE_SHOP_BUY_TYPE GetShopBuyType(string strType)
	{
		for (int i = 0; i < 9; i++)
		{
			fcE_SHOP_BUY_TYPE type = (fcE_SHOP_BUY_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_SHOP_BUY_TYPE.None;
	}

	public static fcE_SHOP_TYPE GetShopType(string strType)
	{
		for (int i = 0; i < 10; i++)
		{
			fcE_SHOP_TYPE type = (fcE_SHOP_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_SHOP_TYPE.None;
	}

	public static fcE_SHOP_SELL_TYPE GetShopSellType(string strType)
	{
		// Checks 0 through 17 before None.
		for (int i = 0; i < 18; i++)
		{
			fcE_SHOP_SELL_TYPE type = (fcE_SHOP_SELL_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_SHOP_SELL_TYPE.None;
	}

	public static fcE_BUFF_TYPE GetBuffType(string strType)
	{
		for (int i = 0; i < 3; i++)
		{
			fcE_BUFF_TYPE type = (fcE_BUFF_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_BUFF_TYPE.None;
	}

	public static fcE_OTHER_CATEGORY_TYPE GetOtherCategoryType(string strType)
	{
		// Checks 0 through 78 before falling back to Count.
		for (int i = 0; i < 79; i++)
		{
			fcE_OTHER_CATEGORY_TYPE type = (fcE_OTHER_CATEGORY_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_OTHER_CATEGORY_TYPE.Count;
	}

	public static fcE_SECTOR_REWARD_TYPE GetSectorRewardType(string strType)
	{
		for (int i = 0; i < 16; i++)
		{
			fcE_SECTOR_REWARD_TYPE type = (fcE_SECTOR_REWARD_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_SECTOR_REWARD_TYPE.None;
	}

	public static fcE_UNIT_SIZE_TYPE GetUnitSizeType(string strType)
	{
		for (int i = 0; i < 9; i++)
		{
			fcE_UNIT_SIZE_TYPE type = (fcE_UNIT_SIZE_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// Count is the fallback here, and GetUnitSize turns Count into 0f.
		return fcE_UNIT_SIZE_TYPE.Count;
	}

	public static fcE_ABNORMAL_LIST_TYPE GetAbnormalListType(string strType)
	{
		for (int i = 0; i < 3; i++)
		{
			fcE_ABNORMAL_LIST_TYPE type = (fcE_ABNORMAL_LIST_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ABNORMAL_LIST_TYPE.Count;
	}

	public static float GetUnitSize(fcE_UNIT_SIZE_TYPE unit_size)
	{
		// Maps each size member to its scale factor, e.g. Size15 to 1.5f and Size10 to 1f; any
		// other value, including Count, gives 0f, so an unknown name passed through
		// GetUnitSizeType ends as 0f.
		switch (unit_size)
		{
		case fcE_UNIT_SIZE_TYPE.Size05:
			return 0.5f;
		case fcE_UNIT_SIZE_TYPE.Size07:
			return 0.7f;
		case fcE_UNIT_SIZE_TYPE.Size09:
			return 0.9f;
		case fcE_UNIT_SIZE_TYPE.Size10:
			return 1f;
		case fcE_UNIT_SIZE_TYPE.Size15:
			return 1.5f;
		case fcE_UNIT_SIZE_TYPE.Size20:
			return 2f;
		case fcE_UNIT_SIZE_TYPE.Size25:
			return 2.5f;
		case fcE_UNIT_SIZE_TYPE.Size30:
			return 3f;
		default:
			return 0f;
		}
	}

	public static fcE_REWARD_TYPE ConvertRewardType(fcE_RANDOM_GROUP_TYPE type)
	{
		// Converts a random-group kind to the reward member of the same name, except Carat, which
		// becomes CaratReward; every group without a case, such as None, gives None.
		switch (type)
		{
		case fcE_RANDOM_GROUP_TYPE.Item:
			return fcE_REWARD_TYPE.Item;
		case fcE_RANDOM_GROUP_TYPE.Gold:
			return fcE_REWARD_TYPE.Gold;
		case fcE_RANDOM_GROUP_TYPE.Carat:
			return fcE_REWARD_TYPE.CaratReward;
		case fcE_RANDOM_GROUP_TYPE.Stamina:
			return fcE_REWARD_TYPE.Stamina;
		case fcE_RANDOM_GROUP_TYPE.AngelStone:
			return fcE_REWARD_TYPE.AngelStone;
		case fcE_RANDOM_GROUP_TYPE.SkipCard:
			return fcE_REWARD_TYPE.SkipCard;
		case fcE_RANDOM_GROUP_TYPE.ShopProduct:
			return fcE_REWARD_TYPE.ShopProduct;
		default:
			return fcE_REWARD_TYPE.None;
		}
	}

	public static fcE_TUTORIAL_CONDITION_TYPE GetTutorialConditionType(string strType)
	{
		for (int i = 0; i < 11; i++)
		{
			fcE_TUTORIAL_CONDITION_TYPE type = (fcE_TUTORIAL_CONDITION_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// An unmatched condition name yields Count.
		return fcE_TUTORIAL_CONDITION_TYPE.Count;
	}

	public static fcE_CHARACTER_SEX GetCharacterSexType(string strType)
	{
		for (int i = 0; i < 4; i++)
		{
			fcE_CHARACTER_SEX type = (fcE_CHARACTER_SEX)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_CHARACTER_SEX.Count;
	}

	public static fcE_CHARACTER_STAT_TYPE GetCharacterStatType(string strType)
	{
		// Checks 0 through 36 and falls back to None.
		for (int i = 0; i < 37; i++)
		{
			fcE_CHARACTER_STAT_TYPE type = (fcE_CHARACTER_STAT_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_CHARACTER_STAT_TYPE.None;
	}

	public static fcE_POTION_DROP_TYPE GetPotionDropType(string strType)
	{
		for (int i = 0; i < 3; i++)
		{
			fcE_POTION_DROP_TYPE type = (fcE_POTION_DROP_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// The fallback is Normal, as in GetSpecialItemType.
		return fcE_POTION_DROP_TYPE.Normal;
	}

	public static fcE_GAME_CONTENTS_TYPE GetGameContentsType(string strType)
	{
		for (int i = 0; i < 13; i++)
		{
			fcE_GAME_CONTENTS_TYPE type = (fcE_GAME_CONTENTS_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// An unknown contents name yields Count.
		return fcE_GAME_CONTENTS_TYPE.Count;
	}

	public static fcE_CHARACTER_VIEW_TYPE GetCharacterViewType(string strType)
	{
		for (int i = 0; i < 4; i++)
		{
			fcE_CHARACTER_VIEW_TYPE type = (fcE_CHARACTER_VIEW_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// Only 0 through 3 are compared; otherwise Count.
		return fcE_CHARACTER_VIEW_TYPE.Count;
	}

	public static fcE_GUILD_SKILL GetGuildSkillType(string strType)
	{
		for (int i = 0; i < 8; i++)
		{
			fcE_GUILD_SKILL type = (fcE_GUILD_SKILL)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		// Checks 0 through 7 before None.
		return fcE_GUILD_SKILL.None;
	}

	public static fcE_DECK_TYPE GetDeckType(string strType)
	{
		// Walks all declared deck values, so no bound needs updating when members change.
		Array values = Enum.GetValues(typeof(fcE_DECK_TYPE));
		foreach (fcE_DECK_TYPE type in values)
		{
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_DECK_TYPE.None;
	}

	public static fcE_ATTENDANCE_STATE_TYPE GetAttendanceType(string strType)
	{
		// Same full walk over the declared values; an unknown name yields None.
		Array values = Enum.GetValues(typeof(fcE_ATTENDANCE_STATE_TYPE));
		foreach (fcE_ATTENDANCE_STATE_TYPE type in values)
		{
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_ATTENDANCE_STATE_TYPE.None;
	}

	public static fcE_TIME_TYPE GetTimeType(string strType)
	{
		// Only 0 through 3 are candidates; otherwise None.
		for (int i = 0; i < 4; i++)
		{
			fcE_TIME_TYPE type = (fcE_TIME_TYPE)i;
			if (type.ToString() == strType)
			{
				return type;
			}
		}
		return fcE_TIME_TYPE.None;
	}
}
