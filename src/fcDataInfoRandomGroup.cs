/// <summary>
/// Holds one row of the RandomGroup sheet and registers it with the data manager's other-data store
/// at the end of Load. Each query method turns the row into concrete content according to _type.
/// Fixed types look up one item or skill by _value_key. Grade types take a grade from
/// GetItemRandomGrade(_drop_grade_rate_index) and then search within _drop_group_index.
/// GetRandomGroupData yields one resolved result, while GetItemInfoList, GetSkillInfoList and
/// GetRewardInfoList append candidates to lists the caller supplies. All lookups go through the
/// fcDataManager singleton, so its data must be loaded before any query runs.
/// </summary>
public class fcDataInfoRandomGroup : fcDataInfoBase	//시트이름 : RandomGroup
{
	public int _group_key;
	public int _main_group_rate;

	public int _group_index;
	public int _group_rate;

	public int _rate;

	public fcE_RANDOM_GROUP_TYPE _type;
	public int _value_key;
	public int _count;

	public int _drop_group_index;
	public int _drop_grade_rate_index;

	public int _apply_level;

	public override bool Load(fcDataSheet dataSheet)
	{
		// Any failed column read returns false before AddRandomGroupData is reached, so a partly
		// read row is never registered.
		if (!base.Load(dataSheet)) { return false; }

		if (!dataSheet.GetData("GroupKey", ref _group_key)) { return false; }

		float value = 0.0f;
		if (!dataSheet.GetData("MainGroupRate", ref value)) { return false; }
		// MainGroupRate is read as a float and stored in tenths, truncated toward zero: 2.5
		// becomes 25, and 2.57 (25.7) also becomes 25.
		_main_group_rate = (int)(value * 10.0f);

		if (!dataSheet.GetData("GroupIndex", ref _group_index)) { return false; }
		if (!dataSheet.GetData("GroupRate", ref _group_rate)) { return false; }

		if (!dataSheet.GetData("Rate", ref _rate)) { return false; }

		string random_group_type_str = string.Empty;
		if (!dataSheet.GetData("RandomGroupType", ref random_group_type_str)) { return false; }
		// The converted type picks the branch that every query method below takes.
		_type = fcDataType.GetRandomGroupType(random_group_type_str);
		if (!dataSheet.GetData("ValueKey", ref _value_key)) { return false; }
		if (!dataSheet.GetData("Count", ref _count)) { return false; }

		if (!dataSheet.GetData("DropGroupIndex", ref _drop_group_index)) { return false; }
		if (!dataSheet.GetData("DropGradeRateIndex", ref _drop_grade_rate_index)) { return false; }

		if (!dataSheet.GetData("ApplyLevel", ref _apply_level)) { return false; }

		// Registration is the last step, so the store only receives rows whose columns were all
		// read.
		fcSingleton<fcDataManager>.Instance._other_data.AddRandomGroupData(this);
		return true;
	}

	/// <summary>
	/// Appends to the caller's list without clearing it and reports whether this row produced
	/// anything. An Item row adds its single item, and grade rows pass their result straight
	/// through from the other-data group lookups.
	/// </summary>
	public bool GetItemInfoList(fcE_CHARACTER_TYPE character_type, ref System.Collections.Generic.List<fcDataInfoItem> return_item_list)
	{
		if (_type == fcE_RANDOM_GROUP_TYPE.Item)
		{
			fcDataInfoItem item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(_value_key, fcE_DATAINFO_TYPE.Item);
			// An item whose character type is None is accepted for any character, otherwise it
			// must match the requested type exactly.
			if (item_data != null && (item_data.p_character_type == fcE_CHARACTER_TYPE.None || item_data.p_character_type == character_type))
			{
				return_item_list.Add(item_data);
				return true;
			}
		}
		else if (_type == fcE_RANDOM_GROUP_TYPE.EquipItemGrade)
		{
			// The grade is obtained from the rate index on each call and passed together with
			// _drop_group_index. The combine-material and artifact branches below take no
			// character type at all.
			return fcSingleton<fcDataManager>.Instance._other_data.GetGroupEquipItemList(character_type, fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index), _drop_group_index, ref return_item_list);
		}
		else if (_type == fcE_RANDOM_GROUP_TYPE.AvatarGrade)
		{
			return fcSingleton<fcDataManager>.Instance._other_data.GetGroupAvatarItemList(character_type, fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index), _drop_group_index, ref return_item_list);
		}
		else if (_type == fcE_RANDOM_GROUP_TYPE.CombineMaterialGrade)
		{
			return fcSingleton<fcDataManager>.Instance._other_data.GetGroupCombineMaterialItemList(fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index), _drop_group_index, ref return_item_list);
		}
		else if (_type == fcE_RANDOM_GROUP_TYPE.ArtifactGrade)
		{
			return fcSingleton<fcDataManager>.Instance._other_data.GetGroupArtifactItemList(fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index), _drop_group_index, ref return_item_list);
		}

		// Reached when an Item row fails the lookup or character filter, and for types with no
		// branch above.
		return false;
	}

	public bool GetSkillInfoList(fcE_CHARACTER_TYPE character_type, ref System.Collections.Generic.List<fcDataInfoSkill> return_skill_list)
	{
		if (_type == fcE_RANDOM_GROUP_TYPE.AngelStone)
		{
			fcDataInfoSkill skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_value_key, fcE_DATAINFO_TYPE.Skill);
			// Unlike the item check, there is no None wildcard here: the skill's character type
			// must equal the requested one.
			if (skill_data != null && skill_data._character_type == character_type)
			{
				return_skill_list.Add(skill_data);
				return true;
			}
		}
		else if (_type == fcE_RANDOM_GROUP_TYPE.AngelStoneGroup)
		{
			// This looks up by _drop_group_index, as GetRewardInfoList does for the same group type.
			return fcSingleton<fcDataManager>.Instance._other_data.GetGroupSkillList(character_type, _drop_group_index, ref return_skill_list);
		}

		return false;
	}

	/// <summary>
	/// Returns the key of one equip item, or 0 when the character type is not below Count or
	/// nothing is found. GetRandomGroupData treats any key above 0 as success.
	/// </summary>
	public int GetRandomEquipItemGrade(fcRandomGroupParam param)
	{
		if (param.character_type < fcE_CHARACTER_TYPE.Count)
		{
			// With item mileage the grade is fixed at Legend and the rate table is skipped.
			// Otherwise the grade comes from the rate index with param.except_grade passed along.
			fcE_ITEM_GRADE grade = fcE_ITEM_GRADE.Legend;
			if (!param.is_item_mileage)
			{
				grade = fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index, param.except_grade);
			}

			// Stays 0 unless the caller asks for the level to be applied.
			int target_level = 0;
			if (param.apply_level)
			{
				target_level = param.character_level;
			}

			fcDataInfoItem equip_item_data = fcSingleton<fcDataManager>.Instance._other_data.GetOneEquipItem(param.character_type, target_level, grade, _drop_group_index);
			if (equip_item_data != null)
			{
				return equip_item_data._key;
			}
		}

		return 0;
	}

	/// <summary>
	/// Same shape as the equip version, but with no mileage override and no level argument.
	/// </summary>
	public int GetRandomAvatarItemGrade(fcRandomGroupParam param)
	{
		if (param.character_type < fcE_CHARACTER_TYPE.Count)
		{
			fcE_ITEM_GRADE grade = fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index, param.except_grade);

			fcDataInfoItem avatar_item_data = fcSingleton<fcDataManager>.Instance._other_data.GetOneAvatarItem(param.character_type, grade, _drop_group_index);
			if (avatar_item_data != null)
			{
				return avatar_item_data._key;
			}
		}

		return 0;
	}

	/// <summary>
	/// Needs no parameters: neither the character type nor an excluded grade takes part, only the
	/// rate index and drop group. Returns 0 when no item is found.
	/// </summary>
	public int GetRandomArtifactGrade()
	{
		fcDataInfoItem artifact_item_data = fcSingleton<fcDataManager>.Instance._other_data.GetOneArtifactItem(fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index), _drop_group_index);
		if (artifact_item_data != null)
		{
			return artifact_item_data._key;
		}

		return 0;
	}

	public int GetRandomCombineMaterialGrade()
	{
		fcDataInfoItem artifact_item_data = fcSingleton<fcDataManager>.Instance._other_data.GetOneCombineMaterialItem(fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index), _drop_group_index);
		if (artifact_item_data != null)
		{
			return artifact_item_data._key;
		}

		return 0;
	}

	/// <summary>
	/// Uses only the character type and _drop_group_index. The grade rate index plays no part for
	/// skills.
	/// </summary>
	public int GetRandomSkill(fcRandomGroupParam param)
	{
		if (param.character_type < fcE_CHARACTER_TYPE.Count)
		{
			fcDataInfoSkill skill_data = fcSingleton<fcDataManager>.Instance._other_data.GetOneSkill(param.character_type, _drop_group_index);
			if (skill_data != null)
			{
				return skill_data._key;
			}
		}

		return 0;
	}

	/// <summary>
	/// First copies the row's raw type, value and count into return_data. Then, by type, it either
	/// keeps them, replaces them with a concrete item or skill, or resets them and returns false.
	/// </summary>
	public bool GetRandomGroupData(fcRandomGroupParam param, ref fcRandomGroupData return_data)
	{
		return_data.type = _type;
		return_data.value = _value_key;
		return_data.count = _count;

		// The switch reads return_data.type, which was just set from _type.
		switch (return_data.type)
		{
			case fcE_RANDOM_GROUP_TYPE.Item:
				{
					bool result = true;
					// With no character type given, an Item row is accepted without any
					// validation.
					if (param.character_type != fcE_CHARACTER_TYPE.None)
					{
						fcDataInfoItem item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(_value_key, fcE_DATAINFO_TYPE.Item);
						// Rejected if the item is missing, if it belongs to another character, or
						// if level applies and the item's nonzero drop-group level differs from
						// ConvertDropGroupLevel(character_level). An item with drop-group level 0
						// passes at any level.
						if (item_data == null || (item_data.p_character_type != fcE_CHARACTER_TYPE.None && item_data.p_character_type != param.character_type) ||
							(param.apply_level && item_data._drop_group_level != 0 && item_data._drop_group_level != fcOtherData.ConvertDropGroupLevel(param.character_level)))
						{
							result = false;
						}
					}
					if (result == true)
					{
						return result;
					}
				}
				break;
			case fcE_RANDOM_GROUP_TYPE.EquipItemGrade:
				{
					int equip_item_key = this.GetRandomEquipItemGrade(param);
					if (equip_item_key > 0)
					{
						// Grade results are reported as a plain Item with count 1, so the sheet's
						// Count is not used for equip, avatar or artifact rows.
						return_data.type = fcE_RANDOM_GROUP_TYPE.Item;
						return_data.value = equip_item_key;
						return_data.count = 1;
						return true;
					}
				}
				break;
			case fcE_RANDOM_GROUP_TYPE.AvatarGrade:
				{
					int avatar_item_key = this.GetRandomAvatarItemGrade(param);
					if (avatar_item_key > 0)
					{
						return_data.type = fcE_RANDOM_GROUP_TYPE.Item;
						return_data.value = avatar_item_key;
						return_data.count = 1;
						return true;
					}
				}
				break;
			case fcE_RANDOM_GROUP_TYPE.ArtifactGrade:
				{
					int artifact_item_key = this.GetRandomArtifactGrade();
					if (artifact_item_key > 0)
					{
						return_data.type = fcE_RANDOM_GROUP_TYPE.Item;
						return_data.value = artifact_item_key;
						return_data.count = 1;
						return true;
					}
				}
				break;
			case fcE_RANDOM_GROUP_TYPE.CombineMaterialGrade:
				{
					int artifact_item_key = this.GetRandomCombineMaterialGrade();
					if (artifact_item_key > 0)
					{
						return_data.type = fcE_RANDOM_GROUP_TYPE.Item;
						return_data.value = artifact_item_key;
						// Count is not overwritten here, so a combine-material result keeps the
						// row's _count instead of 1.
						return true;
					}
				}
				break;
			case fcE_RANDOM_GROUP_TYPE.AngelStoneGroup:
				{
					int angelstone_item_key = this.GetRandomSkill(param);
					if (angelstone_item_key > 0)
					{
						// The group is reported as the single AngelStone skill that was drawn,
						// keeping the row's _count.
						return_data.type = fcE_RANDOM_GROUP_TYPE.AngelStone;
						return_data.value = angelstone_item_key;
						return true;
					}
				}
				break;
			default:
				{
					// Types without a case, AngelStone among them, return the raw row values
					// unchanged and unchecked.
					return true;
				}
		}

		// On failure the output is cleared, so the caller never sees this row's partly filled
		// values.
		return_data.Reset();

		return false;
	}

	/// <summary>
	/// Converts the row into reward entries appended to the caller's list. It tries Item, then
	/// AngelStone, then AngelStoneGroup, then the ConvertRewardType mapping, and last the grade
	/// lists.
	/// </summary>
	public bool GetRewardInfoList(fcE_CHARACTER_TYPE character_type, ref System.Collections.Generic.List<fcRewardData> return_reward_list)
	{
		fcRewardData reward_data = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);

		if (_type == fcE_RANDOM_GROUP_TYPE.Item)
		{
			fcDataInfoItem item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(_value_key, fcE_DATAINFO_TYPE.Item);
			if (item_data != null && (item_data.p_character_type == fcE_CHARACTER_TYPE.None || item_data.p_character_type == character_type))
			{
				reward_data.type = fcE_REWARD_TYPE.Item;
				reward_data.value = _value_key;
				reward_data.count = _count;
				return_reward_list.Add(reward_data);
				return true;
			}
			return false;
		}

		if (_type == fcE_RANDOM_GROUP_TYPE.AngelStone)
		{
			fcDataInfoSkill skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_value_key, fcE_DATAINFO_TYPE.Skill);
			if (skill_data != null && skill_data._character_type == character_type)
			{
				reward_data.type = fcE_REWARD_TYPE.AngelStone;
				reward_data.value = _value_key;
				reward_data.count = _count;
				return_reward_list.Add(reward_data);
				return true;
			}
			return false;
		}

		if (_type == fcE_RANDOM_GROUP_TYPE.AngelStoneGroup)
		{
			System.Collections.Generic.List<fcDataInfoSkill> skill_list = new System.Collections.Generic.List<fcDataInfoSkill>();
			if (fcSingleton<fcDataManager>.Instance._other_data.GetGroupSkillList(character_type, _drop_group_index, ref skill_list))
			{
				foreach (fcDataInfoSkill skill_data in skill_list)
				{
					// A fresh fcRewardData is made for each skill so every added entry carries its
					// own key.
					reward_data = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);
					reward_data.type = fcE_REWARD_TYPE.AngelStone;
					reward_data.value = skill_data._key;
					reward_data.count = _count;
					return_reward_list.Add(reward_data);
				}
				return true;
			}
			return false;
		}

		// Any type this maps to something other than None becomes a single reward of _value_key
		// and _count. Only types mapped to None reach the grade lookups below.
		reward_data.type = fcDataType.ConvertRewardType(_type);
		if (reward_data.type != fcE_REWARD_TYPE.None)
		{
			reward_data.value = _value_key;
			reward_data.count = _count;
			return_reward_list.Add(reward_data);
			return true;
		}

		// Types with no branch below leave this list empty and add nothing.
		System.Collections.Generic.List<fcDataInfoItem> item_list = new System.Collections.Generic.List<fcDataInfoItem>();

		if (_type == fcE_RANDOM_GROUP_TYPE.EquipItemGrade)
		{
			if (!fcSingleton<fcDataManager>.Instance._other_data.GetGroupEquipItemList(character_type, fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index), _drop_group_index, ref item_list))
			{
				return false;
			}
		}
		else if (_type == fcE_RANDOM_GROUP_TYPE.AvatarGrade)
		{
			if (!fcSingleton<fcDataManager>.Instance._other_data.GetGroupAvatarItemList(character_type, fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index), _drop_group_index, ref item_list))
			{
				return false;
			}
		}
		else if (_type == fcE_RANDOM_GROUP_TYPE.ArtifactGrade)
		{
			if (!fcSingleton<fcDataManager>.Instance._other_data.GetGroupArtifactItemList(fcSingleton<fcDataManager>.Instance._other_data.GetItemRandomGrade(_drop_grade_rate_index), _drop_group_index, ref item_list))
			{
				return false;
			}
		}

		foreach (fcDataInfoItem item_data in item_list)
		{
			reward_data = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);
			reward_data.type = fcE_REWARD_TYPE.Item;
			reward_data.value = item_data._key;
			reward_data.count = _count;
			return_reward_list.Add(reward_data);
		}

		// Checks the whole caller list, so entries that were already in it before the call also
		// make this true.
		return return_reward_list.Count > 0;
	}
}
