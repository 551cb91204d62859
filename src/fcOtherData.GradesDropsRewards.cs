using System.Collections.Generic;
using UnityEngine;

public partial class fcOtherData {
	/// <summary>
	/// 표에서 가져온 정보 중 필요한 정보를 추출하여 등급별 수치 정보를 저장하고 있는 컬렉션에 데이터를 추가해줍니다.
	/// </summary>
	/// <param name="data">fcDataInfoOtherDataList Class 타입에 저장된 데이터</param>
	/// <returns>fcDataInfoOtherDataList Class 타입에 저장된 데이터가 컬렉션에 저장되었으면 true, 아니면 false를 반환합니다.</returns>
	public bool AddGradeDataList(fcDataInfoOtherDataList data) {
		// Both values must be positive; the grade comes from param2 and is checked first, so a bad
		// grade is reported before a number parse error.
		int param1 = 0;
		int param3 = 0;
		
		// 아이템 등급
		fcE_ITEM_GRADE grade = fcDataType.GetItemGrade(data._param2);
		
		if(grade == fcE_ITEM_GRADE.Count) {
			data.PrintError("Param2 is not item grade", true);
			return false;
		}
		
		try {
			param1 = System.Convert.ToInt32(data._param1);
			param3 = System.Convert.ToInt32(data._param3);
		} catch {
			data.PrintError("Param1 or Param3 value is error", true);
			return false;
		}
		
		if(param1 <= 0 || param3 <= 0) {
			data.PrintError("Param2 or Param3 value is 0", true);
			return false;
		}
		
		List<int> dic = null;
		
		// param1 값이 없으면
		if(!_grade_data_list[(int)data._type].TryGetValue(param1, out dic)) {
			dic = new List<int>();
			
			for(int i = 0; i < (int)fcE_ITEM_GRADE.Count; i++) {
				dic.Add(0);
			}

			// A repeated param1 and grade pair overwrites the earlier slot, so the last row loaded
			// wins.
			dic[(int)grade] = param3;
			
			_grade_data_list[(int)data._type].Add(param1, dic);

		// param1 있으면
		} else {
			dic[(int)grade] = param3;
		}
		
		return true;
	}
	
	/// <summary>
	/// 해당 값이 _grade_data_list Dictionary 변수에 있는지 여부를 확인하고 index의 일치하는 등급의 수치를 반환합니다.
	/// </summary>
	/// <returns>해당 값이 _grade_data_list Dictionary 변수에 있으면 int, 아니면 0을 반환합니다.</returns>
	/// <param name='category_type'>카테고리 타입</param>
	/// <param name='param1'>검색 값</param>
	/// <param name='param2'>등급 값</param>
	int _GetGradeDataList(fcE_OTHER_CATEGORY_TYPE category_type, int param1, int param2) {
		List<int> data = null;
		
		// param1 값을 Dictionary에서 검색하여 없으면
		if(!_grade_data_list[(int)category_type].TryGetValue(param1, out data)) {
			// 정제와 옵션변경 리셋시에는 목적 검색값이 없을 경우 가장 근접한 등급의 결과를 반환한다 ex) 목표 검색값 20, 값은 10:3000, 30:9000 -> 결과는 30:9000 반환
			if(category_type == fcE_OTHER_CATEGORY_TYPE.ReinforceResetCaratCost || category_type == fcE_OTHER_CATEGORY_TYPE.OptionChangeResetCaratCost || category_type == fcE_OTHER_CATEGORY_TYPE.EquipItemSalesPrice) {
				int corret_value = 0; // 보정된 실제 검색 값
				int result = 0; // 결과값
				
				foreach(KeyValuePair<int, List<int>> iter in _grade_data_list[(int)category_type]) {
					if(corret_value < iter.Key) {
						corret_value = iter.Key;
						result = iter.Value[param2];
					}
				}
				
				return result;
			// 일반적인 경우
			} else {
				return 0;
			}
		} else {
			// param2 indexes the per-grade list, so it must be below fcE_ITEM_GRADE.Count.
			return data[param2];
		}
	}
	
	/// <summary>
	/// _item_grade_drop_probability Dictionary에서 검색값이 있는지 확인합니다.
	/// </summary>
	/// <returns>검색값이 있으면 true, 아니면 false를 반환합니다.</returns>
	/// <param name='index'>검색값</param>
	public bool IsItemGradeDropExist(int index) {
		return _item_grade_drop_probability.ContainsKey(index);
	}
	
	/// <summary>
	/// 표에서 가져온 정보 중 필요한 정보를 추출하여 아이템 드랍 확률 정보를 저장하고 있는 컬렉션에 데이터를 추가해줍니다.
	/// </summary>
	/// <param name="data">fcDataInfoOtherDataList Class 타입에 저장된 데이터</param>
	/// <returns>fcDataInfoOtherDataList Class 타입에 저장된 데이터가 컬렉션에 저장되었으면 true, 아니면 false를 반환합니다.</returns>
	public bool AddItemGradeDropProbability(fcDataInfoOtherDataList data) {
		int param3 = 0;
		
		// 아이템 등급
		fcE_ITEM_GRADE grade = fcDataType.GetItemGrade(data._param2);
		
		int param1 = 0;
		
		try {
			param1 = System.Convert.ToInt32(data._param1);
			param3 = System.Convert.ToInt32(data._param3);
		} catch {
			data.PrintError("Param value is error", true);
			return false;
		}
		
		// Unlike the grade value table, a probability of 0 is accepted here; such a grade is
		// skipped when rolling.
		if(param1 <= 0) {
			data.PrintError("Param1 value is 0", true);
			return false;
		}
		
		// An unknown grade is rejected without logging an error.
		if(grade == fcE_ITEM_GRADE.Count) {		
			return false;
		}
		
		List<int> dic = null;
		
		// param1 값이 없으면
		if(!_item_grade_drop_probability.TryGetValue(param1, out dic)) {
			dic = new List<int>();
			
			for(int i = 0; i < (int)fcE_ITEM_GRADE.Count; i++) {
				dic.Add(0);
			}

			dic[(int)grade] = param3;
			
			_item_grade_drop_probability.Add(param1, dic);

		// param1 있으면
		} else {
			dic[(int)grade] = param3;
		}
		
		return true;
	}
	
	/// <summary>
	/// 지정한 드랍 등급 값의 _item_grade_drop_probability Dictionary의 확률값 만큼 랜덤하게 아이템의 등급을 반환합니다.
	/// </summary>
	/// <returns>fcE_ITEM_GRADE 타입의 값을 반환합니다.</returns>
	/// <param name='index'>_item_grade_drop_probability Dictionary에 검색할 값</param>
	public fcE_ITEM_GRADE GetItemRandomGrade(int index, fcE_ITEM_GRADE except_grade = fcE_ITEM_GRADE.Count) {
		// Common is the result when the index is unknown or the roll passes every cumulative
		// weight, for example when the weights add up to less than 100.
		fcE_ITEM_GRADE result_grade = fcE_ITEM_GRADE.Common;
		
		List<int> grade_list = null;
		int[] overting_list = new int[(int)fcE_ITEM_GRADE.Count];
		
		// index 값이 있으면
		if(_item_grade_drop_probability.TryGetValue(index, out grade_list)) {
			// Weights are read as percentages. The roll is 0..99, and each grade with a positive
			// weight covers the next band of that range.
			int total_raking = 100;

			// Excluding a grade moves its whole weight onto the first other grade that has a
			// positive weight, so the total stays the same. With Common 60, Rare 30, Epic 10 and
			// Rare excluded, the bands become Common 90 and Epic 10.
			if(except_grade != fcE_ITEM_GRADE.Count) {
				for(int i = 0; i < (int)fcE_ITEM_GRADE.Count; ++i) {
					if(grade_list[i] > 0 && i != (int)except_grade) {
						overting_list[i] = grade_list[(int)except_grade];
						break;
					}
				}
				
				overting_list[(int)except_grade] = -grade_list[(int)except_grade];
			}
			
			int rake_value = Random.Range(0, total_raking);

			// 기존 아이템으로 아이템을 생성하기 때문에 lock_grade의 경우 Item Drop기회를 한번 주는 것이므로 별도의 lock_grade 조치(확률에 의한 제외등)는 없다
			int temp_total = 0;

			// Grades are walked in enum order. With weights 60/30/10, a roll of 75 lands in the
			// second band (60..89).
			for(int i = 0; i < (int)fcE_ITEM_GRADE.Count; ++i) {
				int get_value = grade_list[i];
				
				if(get_value <= 0) {
					continue;
				}
				
				// The excluded grade ends at 0 here and is skipped, so it can never be picked.
				get_value += overting_list[i];
				
				if(get_value <= 0) {
					continue;
				}

				temp_total += get_value;

				if(rake_value < temp_total) {
					result_grade = (fcE_ITEM_GRADE)i;
					break;
				}
			}
		}
		
		return result_grade;
	}
	
	/// <summary>
	/// 지정한 드랍 등급 값의 _item_grade_drop_probability Dictionary에 해당된 등급이 있는지 여부를 반환합니다.
	/// </summary>
	/// <returns>true 아이템의 드랍 등급 값이 있으면 true, 아니면 false를 반환합니다.</returns>
	/// <param name='index'>_item_grade_drop_probability Dictionary에 검색할 값</param>
	/// <param name='grade'>확인할 아이템 등급 값</param>
	public bool IsItemRandomGrade(int index, fcE_ITEM_GRADE grade) {
		List<int> grade_list = null;
		
		// index 값이 있으면
		if(_item_grade_drop_probability.TryGetValue(index, out grade_list)) {
			return grade_list[(int)grade] > 0;
		}
		
		return false;
	}
	
	/// <summary>
	/// 표에서 가져온 정보 중 필요한 정보를 추출하여 미션 정보를 저장하고 있는 컬렉션에 데이터를 추가해줍니다.
	/// </summary>
	/// <param name="data">fcDataInfoOtherDataList Class 타입에 저장된 데이터</param>
	/// <returns>fcDataInfoOtherDataList Class 타입에 저장된 데이터가 컬렉션에 저장되었으면 true, 아니면 false를 반환합니다.</returns>
	public bool AddMissionInfo(fcDataInfoOtherDataList data) {
		// 스테미나 타입
		fcE_STAMINA_TYPE type = fcDataType.GetStaminaType(data._param1);

		int max_value;
		int recovery_time;

		try {
			max_value = System.Convert.ToInt32(data._param2);
			recovery_time = System.Convert.ToInt32(data._param3);
		} catch {
			data.PrintError("Param value is error", true);
			return false;
		}

		// Type 값이 없으면
		if(!_mission_info_stamina_maximum.ContainsKey(type) && !_mission_info_stamina_recovery_time.ContainsKey(type)) {
			_mission_info_stamina_maximum.Add(type, max_value);
			_mission_info_stamina_recovery_time.Add(type, recovery_time);

		// Type 있으면
		} else {
			data.PrintError("Param Type value is error", true);
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// _mission_info_stamina_maximum에서 type의 일치하는 값을 받아옵니다.
	/// </summary>
	/// <returns>스테미나 최대값</returns>
	/// <param name="stamina_type">fcE_STAMINA_TYPE 타입의 값을 반환합니다.</param>
	public int GetMissionInfoStaminaMaximum(fcE_STAMINA_TYPE stamina_type) {
		int result = 0;
		
		// An unknown stamina type yields 0.
		_mission_info_stamina_maximum.TryGetValue(stamina_type, out result);
		
		return result;
	}
	
	/// <summary>
	/// _mission_info_stamina_recovery_time에서 type의 일치하는 값을 받아옵니다.
	/// </summary>
	/// <returns>스테미나 회복시간</returns>
	/// <param name="stamina_type">fcE_STAMINA_TYPE 타입의 값을 반환합니다.</param>
	public int GetMissionInfoStaminaRecoveryTime(fcE_STAMINA_TYPE stamina_type) {
		int result = 0;
		
		_mission_info_stamina_recovery_time.TryGetValue(stamina_type, out result);
		
		return result;
	}

	/// <summary>
	/// 아이템 분해 시 얻을 수 있는 재화량을 가져옵니다.
	/// </summary>
	public int GetDecomposeRewardReinforce(fcDataInfoItem item, int reinforce_level, bool is_get_min_value = true) {

		//장비아이템만 정제가 존재한다.
		if(item.p_item_type != fcE_ITEM_TYPE.Equip) {
			return 0;
		}
		
		// The base reward is looked up by the item's drop group level and its grade. 0 or less
		// means salvaging gives nothing.
		int decompose_reward = _GetGradeDataList(fcE_OTHER_CATEGORY_TYPE.DecomposeRewardReinforce, item._drop_group_level, (int)item.p_item_grade);
		
		if(decompose_reward <= 0) {
			return 0;
		}
		
		int reinforce_cost = 0;
		int contents_reinforce_cost = 0;

		// This call also uses reinforce_level, and any failure in it gives a reward of 0.
		if(GetReinforceCost(item, false, ref reinforce_cost, ref contents_reinforce_cost, reinforce_level) == false) {
			return 0;
		}
				
		// Reward = base + cost × level × bonus, truncated. For example, a base of 100, a cost of
		// 50, level 3 and a bonus of 0.2 give 100 + 30 = 130.
		int reward_reinforce_count = decompose_reward + (int)(reinforce_cost * reinforce_level * _decompose_reward_bonus);

		if(is_get_min_value) {
			return reward_reinforce_count;
		} else {
			// The random amount runs from the minimum up to minimum × _decompose_reward_reinforce
			// inclusive, hence max + 1 on the exclusive upper bound of Random.Range. For 130 × 1.5
			// that is 130..195.
			int max = (int)(reward_reinforce_count * _decompose_reward_reinforce);
			return Random.Range(reward_reinforce_count, max + 1);
		}
	}

	/// <summary>
	/// 아이템 분해 시 얻을 수 있는 재화량을 가져옵니다.
	/// </summary>
	public int GetDecomposeRewardOptionChange(fcDataInfoItem item, bool is_get_min_value = true) {
		
		//장비아이템만 옵션변경 리셋이 존재한다.
		if(item.p_item_type != fcE_ITEM_TYPE.Equip) {
			return 0;
		}
		
		int decompose_reward_option_change = _GetGradeDataList(fcE_OTHER_CATEGORY_TYPE.DecomposeRewardOptionChange, item._drop_group_level, (int)item.p_item_grade);
		
		if(decompose_reward_option_change <= 0) {
			return 0;
		}

		if(is_get_min_value) {
			return decompose_reward_option_change;
		} else {
			int min = decompose_reward_option_change;
			// This uses the same multiplier as the reinforce reward. For a minimum of 80 and 1.5,
			// the result is 80..120.
			int max = (int)(min * _decompose_reward_reinforce);
			return Random.Range(min, max + 1);
		}
	}

	/// <summary>
	/// 장비아이템의 정제 리셋시 소모 재화량을 가져옵니다. 재화의 종류는 기획에서 정한 종류를 따라간다.
	/// </summary>
	public int GetReinforceResetCaratCost(fcDataInfoItem item, int reset_count) {
		
		// 장비아이템만 정제리셋이 존재한다.
		// 리셋할 때 비용을 구하므로 현재 리셋한 횟수 + 1 값을 쿼리할 값으로 사용한다.
		int carat_cost = _GetGradeDataList(fcE_OTHER_CATEGORY_TYPE.ReinforceResetCaratCost, reset_count + 1, (int)item.p_item_grade);
		
		if(carat_cost <= 0) {
			return 0;
		}
		
		return carat_cost;
	}
	
	/// <summary>
	/// 장비아이템의 옵션변경 리셋시 소모 재화량을 가져옵니다. 재화의 종류는 기획에서 정한 종류를 따라간다.
	/// </summary>
	public int GetOptionChangeResetCaratCost(fcDataInfoItem item) {
		// 대결 모드가 켜져있는 상태면 강화 비용 0
		if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode)) {
			return 0;
		}

		// 장비아이템만 옵션변경 리셋이 존재한다.
		int carat_cost = _GetGradeDataList(fcE_OTHER_CATEGORY_TYPE.OptionChangeResetCaratCost, 1, (int)item.p_item_grade);

		if(carat_cost <= 0) {
			return 0;
		}

		return carat_cost;
	}

	/// <summary>
	/// The layout is group index → drop group level → one list per grade. An item belonging to
	/// several groups is added once to each group.
	/// </summary>
	void _AddDropItemList(ref Dictionary<int, Dictionary<int, List<fcDataInfoItem>[]>> drop_list, fcDataInfoItem item) {
		Dictionary<int, List<fcDataInfoItem>[]> _dic = null;
		
		foreach(int group_index in item._group_index) {
			// group_index 값이 없으면
			if(!drop_list.TryGetValue(group_index, out _dic)) {
				_dic = new Dictionary<int, List<fcDataInfoItem>[]>();
				drop_list.Add(group_index, _dic);
			}
			
			List<fcDataInfoItem>[] item_grade_list = null;

			// drop_group_level 값이 없으면
			if(!_dic.TryGetValue(item._drop_group_level, out item_grade_list)) {
				// All grade lists are created up front, so a lookup by grade never finds a null
				// list.
				item_grade_list = new List<fcDataInfoItem>[(int)fcE_ITEM_GRADE.Count];
				
				for(int i = 0; i < (int)fcE_ITEM_GRADE.Count; ++i) {
					item_grade_list[i] = new List<fcDataInfoItem>();
				}
				
				_dic.Add(item._drop_group_level, item_grade_list);
			}
			
			item_grade_list[(int)item.p_item_grade].Add(item);
		}
	}

	/// <summary>
	/// 표에서 가져온 정보 중 필요한 정보를 추출하여 특정 아이템 리스트를 저장하고 있는 컬렉션에 데이터를 추가해줍니다.
	/// </summary>
	/// <param name="item">fcDataInfoItem Class 타입에 저장된 데이터</param>
	public void AddDropItemList(fcDataInfoItem item) {
		// 어드민 아이템이
		if(item._special_item_type == fcE_SPECIAL_ITEM_TYPE.Admin) {
			return;
		}
		
		// 장비 아이템이면
		if(item.p_item_type == fcE_ITEM_TYPE.Equip) {
			_AddDropItemList(ref _drop_equip_item_list[(int)item.p_character_type], item);

		// 아바타 아이템이면
		} else if(item.p_is_avatar) {
			_AddDropItemList(ref _drop_avatar_item_list[(int)item.p_character_type], item);

			// 고대 아바타가 아니면
			if(item._special_item_type != fcE_SPECIAL_ITEM_TYPE.Ancient) {
				List<fcDataInfoItem> _list = null;
				
				if(!_avatar_combination_item_list[(int)item.p_character_type].TryGetValue(item.p_item_grade, out _list)) {
					_list = new List<fcDataInfoItem>();
					_avatar_combination_item_list[(int)item.p_character_type].Add(item.p_item_grade, _list);
				}
				
				_list.Add(item);
			}

		// 강화재료 or 판매 아이템이면
		} else if(item.p_is_combine_material || item.p_is_sell_item) {
			_AddDropItemList(ref _drop_combine_material_item_list, item);

		// 보물 아이템이면
		} else if(item.p_is_artifact) {
			_AddDropItemList(ref _drop_artifact_item_list, item);

			List<fcDataInfoItem> _list = null;
			
			// 모든 보물 아이템 리스트에 없으면
			if(!_all_artifact_item_list.TryGetValue(item.p_item_grade, out _list)) {
				_list = new List<fcDataInfoItem>();
				_all_artifact_item_list.Add(item.p_item_grade, _list);
			}
			
			_list.Add(item);

			// 고대 보물이 아니면
			if(item._special_item_type != fcE_SPECIAL_ITEM_TYPE.Ancient) {
				_list = null;
				
				// 보물 아이템 리스트에 없으면
				if(!_artifact_combination_item_list.TryGetValue(item.p_item_grade, out _list)) {
					_list = new List<fcDataInfoItem>();
					_artifact_combination_item_list.Add(item.p_item_grade, _list);
				}
			
				_list.Add(item);
			}
		}
	}

	/// <summary>
	/// 표에서 가져온 정보 중 필요한 정보를 추출하여 아이템을 저장하고 있는 컬렉션에 데이터를 추가해줍니다.
	/// </summary>
	/// <param name="item">fcDataInfoItem Class 타입에 저장된 데이터</param>
	public void AddPointItemList(fcDataInfoItem item) {
		// 어드민 아이템이면
		if(item._special_item_type == fcE_SPECIAL_ITEM_TYPE.Admin) {
			return;
		}
		
		// 포인트 아이템이면
		if(item.p_is_point_item) {
			// 보물아이템 분해 보상 정보라면
			if(item._key == _artifact_decompose_reward_key) {
				_artifact_decompose_reward = item;
			}

			// 고대 보물아이템 분해 보상 정보라면
			if(item._key == _artifact_ancient_decompose_reward_key) {
				_artifact_ancient_decompose_reward = item;
			}
		}
	}
	
	/// <summary>
	/// 표에서 가져온 정보 중 필요한 정보를 추출하여 영혼 석 타입 리스트를 저장하고 있는 컬렉션에 데이터를 추가해줍니다.
	/// </summary>
	/// <param name="skillstone">fcDataInfoSkill Class 타입에 저장된 데이터</param>
	public void AddSkillstoneTypeList(fcDataInfoSkill skillstone) {
		// Skill stones with order 0 or less, and those for Boss types and above, are left out. The
		// target list must already exist for the character and stone type.
		if(skillstone._order > 0 && skillstone._character_type < fcE_CHARACTER_TYPE.Boss) {
			_skillstone_type_item_list[(int)skillstone._character_type][(int)skillstone._item_skillstone_type].Add(skillstone);
		}
	}

	/// <summary>
	/// 요청한 타입과 일치하는 영혼 석 리스트를 받아옵니다.
	/// </summary>
	public List<fcDataInfoSkill> GetSkillstoneTypeList(fcE_CHARACTER_TYPE character_type, fcE_ITEM_SKILLSTONE_TYPE skillstone_type) {
		// There is no range check here; the types must be within the sizes the lists were built
		// with.
		return _skillstone_type_item_list[(int)character_type][(int)skillstone_type];
	}

	/// <summary>
	/// 표에서 가져온 정보 중 필요한 정보를 추출하여 스킬 리스트를 저장하고 있는 컬렉션에 데이터를 추가해줍니다.
	/// </summary>
	public void AddDropSkillList(fcDataInfoSkill skill) {
		// This uses the same filter as the skill stone list, so only hero skills with a positive
		// order can drop.
		if(skill._order <= 0 || skill._character_type >= fcE_CHARACTER_TYPE.Boss) {
			return;
		}
		
		Dictionary<int, List<fcDataInfoSkill>> _skill_list = _drop_skill_list[(int)skill._character_type];

		foreach(int group_index in skill._group_index) {
			List<fcDataInfoSkill> _list = null;

			// group_index 값이 없으면
			if(!_skill_list.TryGetValue(group_index, out _list)) {
				_list = new List<fcDataInfoSkill>();
				_skill_list.Add(group_index, _list);
			}
			
			_list.Add(skill);
		}
	}

	/// <summary>
	/// 요청한 캐릭터 타입과 그룹 인덱스에 일치하는 드랍 스킬 리스트를 받아옵니다.
	/// </summary>
	public List<fcDataInfoSkill> GetDropSkillList(fcE_CHARACTER_TYPE character_type, int group_index) {
		Dictionary<int, List<fcDataInfoSkill>> _skill_list = _drop_skill_list[(int)character_type];

		List<fcDataInfoSkill> _list = null;

		// group_index 값이 있으면
		if(_skill_list.TryGetValue(group_index, out _list)) {
			return _list;
		}
		
		// Callers get null, not an empty list, for an unknown group.
		return null;
	}
	
	/// <summary>
	/// Days must be unique within one table key. A duplicate is rejected, but an earlier day is
	/// kept.
	/// </summary>
	public bool AddAttendanceList(fcDataInfoAttendance data) {
		// Key 값이 없으면
		if(!_attendance_list.ContainsKey(data._table_key)) {
			Dictionary<int, fcRewardData> _temp = new Dictionary<int, fcRewardData>();
			_temp.Add(data._day, data._reward_data);
			_attendance_list.Add(data._table_key, _temp);

		// 있으면
		} else {
			if(_attendance_list[data._table_key].ContainsKey(data._day)) {
				data.PrintError("day value is error", true);
				return false;
			}
			
			_attendance_list[data._table_key].Add(data._day, data._reward_data);
		}
		
		return true;
	}
	
	/// <summary>
	/// The reward is reset first, so a failed lookup for an unknown table still leaves it in a
	/// reset state.
	/// </summary>
	public bool GetAttendanceValue(int table_no, int attendance_count, ref fcRewardData reward_data) {
		reward_data.Reset();
		
		Dictionary<int, fcRewardData> _temp = new Dictionary<int, fcRewardData>();
		
		// Attendance 리스트가 없으면
		if(!_attendance_list.TryGetValue(table_no, out _temp)) {
			return false;
		}
		
		if(!_temp.TryGetValue(attendance_count, out reward_data)) {
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// The count is the number of day rows loaded for the table, not the highest day number.
	/// </summary>
	public bool GetAttendanceDayCount(int table_no, ref int count) {
		Dictionary<int, fcRewardData> _temp = new Dictionary<int, fcRewardData>();
		
		// Attendance 리스트가 없으면
		if(!_attendance_list.TryGetValue(table_no, out _temp)) {
			return false;
		}
		
		count = _temp.Count;
		
		return true;
	}
		
	/// <summary>
	/// A start skill must exist, have a positive order and belong to the same hero type as param1.
	/// Several skills per hero are allowed, in load order.
	/// </summary>
	public bool AddCharacterStartSkill(fcDataInfoOtherDataList data) {
		fcE_CHARACTER_TYPE character_type = fcDataType.GetCharacterType(data._param1);
		int skill_key = 0;

		try {
			skill_key = System.Convert.ToInt32(data._param2);
		} catch {
			data.PrintError("Param value is error", true);
			return false;
		}

		// None and Boss or higher are not hero types.
		if(character_type == fcE_CHARACTER_TYPE.None || character_type >= fcE_CHARACTER_TYPE.Boss) {
			data.PrintError("Character Type value is None or not HeroType !!!", true);
			return false;
		}
		
		fcDataInfoSkill skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(skill_key, fcE_DATAINFO_TYPE.Skill);
		
		if(skill_data == null)	{
			data.PrintError("Can not find skill by [Param2]. : " + skill_key.ToString(), true);
			return false;		
		}
		
		if(skill_data._order <= 0) {
			data.PrintError("can not use skill[Param2]. key : " + skill_key.ToString(), true);
			return false;
		}
		
		if(skill_data._character_type != character_type) {
			data.PrintError("CharacterType of [Param1] and [Param2] are different.", true);
			return false;
		}
		
		if(!_character_start_skill.ContainsKey(character_type)) {
			List<fcDataInfoSkill> temp = new List<fcDataInfoSkill>();
			temp.Add(skill_data);
			_character_start_skill.Add(character_type, temp);
		} else {
			_character_start_skill[character_type].Add(skill_data);
		}
		
		return true;
	}
	
	/// <summary>
	/// This returns null for non-hero types or heroes without start skills.
	/// </summary>
	public List<fcDataInfoSkill> GetCharacterStartSkill(fcE_CHARACTER_TYPE character_type) {
		if(character_type == fcE_CHARACTER_TYPE.None || character_type >= fcE_CHARACTER_TYPE.Boss) {
			return null;
		}
			
		if(!_character_start_skill.ContainsKey(character_type)) {
			return null;
		}

		return _character_start_skill[character_type];
	}
		
	/// <summary>
	/// The first level loaded for a slot index is kept.
	/// </summary>
	public bool AddSkillstoneIndexRestrictionLevelInfo(fcDataInfoOtherDataList data) {
		int index_no = 0;
		int level = 0;
		
		try {
			index_no = System.Convert.ToInt32(data._param1);
			level = System.Convert.ToInt32(data._param2);
		} catch {
			data.PrintError("Param value is error", true);
			return false;
		}
		
		if(!_index_restriction_level_info.ContainsKey(index_no)) {
			_index_restriction_level_info.Add(index_no, level);
		} else {
			data.PrintError("Param value is error", true);
		}

		return true;
	}
	
	/// <summary>
	/// 주어진 인덱스의 스킬슬롯이 오픈 가능한 레벨인 지 확인 후 오픈 가능 레벨을 반환합니다.
	/// </summary>
	public int CheckSkillstoneIndexRestrictionLevel(int index_no, int hero_level) {
		int restriction_level = 0;
		
		if(_index_restriction_level_info.TryGetValue(index_no, out restriction_level)) {
			if(hero_level >= restriction_level) {
				return 0;
			} else {
				return restriction_level;
			}
		} else {
			return 0;
		}
	}
	
	/// <summary>
	/// All four params are required. One grade maps to one row across the three cost maps, which
	/// are added together so their keys stay in sync.
	/// </summary>
	public bool AddSkillstoneReinforceAndGradeUpgradeGoldCost(fcDataInfoOtherDataList data) {
		int grade = 0;
		int skillstone_count = 0;
		int gold = 0;
		int material_count = 0;

		try {
			grade = System.Convert.ToInt32(data._param1);
			skillstone_count = System.Convert.ToInt32(data._param2);
			gold = System.Convert.ToInt32(data._param3);
			material_count = System.Convert.ToInt32(data._param4);
		} catch {
			data.PrintError("AddSkillstoneReinforceAndGradeUpgradeGoldCost Param value is error", true);
			return false;
		}

		if(!_skill_grade_upgrade_gold_cost.ContainsKey(grade) && !_skill_grade_upgrade_skillstone_cost.ContainsKey(grade) && !_skill_grade_upgrade_material_cost.ContainsKey(grade)) {
			_skill_grade_upgrade_skillstone_cost.Add(grade, skillstone_count);
			_skill_grade_upgrade_gold_cost.Add(grade, gold);
			_skill_grade_upgrade_material_cost.Add(grade, material_count);
		} else {
			data.PrintError("AddSkillstoneReinforceAndGradeUpgradeGoldCost Param value is error", true);
			return false;
		}
		
		return true;
	}

	public int GetSkillGradeUpgradeSkillstoneCost(int skill_grade) {
		int skillstone_count = 0;

		// 데이터가 없으면
		if(!_skill_grade_upgrade_skillstone_cost.TryGetValue(skill_grade, out skillstone_count)) {
			// A missing grade reads as a cost of 0, while the gold and material getters report it
			// through their return value.
			return 0;
		}

		return skillstone_count;
	}
	
	public bool GetSkillGradeUpgradeGoldCost(int skill_grade, ref int gold) {
		// 데이터가 없으면
		if(!_skill_grade_upgrade_gold_cost.TryGetValue(skill_grade, out gold)) {
			return false;
		}

		return true;
	}

	public bool GetSkillGradeUpgradeMaterialCost(int skill_grade, ref int count) {
		// 데이터가 없으면
		if(!_skill_grade_upgrade_material_cost.TryGetValue(skill_grade, out count)) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// A map can list several bosses. Their step levels must strictly increase in table order
	/// because lookups walk the list in that order.
	/// </summary>
	public bool AddBossInfo(fcDataInfoOtherDataList data) {
		int mission_key = 0;
		int character_key = 0;
		int step_level = 0;
		
		try {
			mission_key = System.Convert.ToInt32(data._param1);
			character_key = System.Convert.ToInt32(data._param2);
			step_level = System.Convert.ToInt32(data._param3);
		} catch {
			data.PrintError("Param value is error", true);
			return false;
		}
		
		fcDataInfoMission _info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);
		fcDataInfoCharacter _boss =  fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(character_key, fcE_DATAINFO_TYPE.Character);
		// 맵 정보 체크
		if(_info == null || _boss == null) {
			data.PrintError("Param value is error", true);
			return false;
		}
		
		// 월드보스 맵인 경우 캐릭터도 월드보스의 캐릭터여야 함 월드보스는 Stage_level의 수치로 찾기
		if(_info._mission_type == fcE_MISSION_TYPE.WorldBoss) {	
			if(_boss._character_type != fcE_CHARACTER_TYPE.WorldBoss) {
				data.PrintError("Param value is error", true);
				return false;
			}
		} else {
			if(_boss._character_type != fcE_CHARACTER_TYPE.Boss) {
				data.PrintError("Param value is error", true);
				return false;
			}
		}
		
		fcBossInfo _temp = new fcBossInfo(mission_key, character_key, step_level);

		List<fcBossInfo> _boss_list;
		if(!_boss_info_list.TryGetValue(_temp.p_map_key, out _boss_list)) {
			_boss_list = new List<fcBossInfo>();		
		}
		
		foreach(fcBossInfo _info_l in _boss_list) {
			// step_level 값이 컬렉션에 저장된 값보다 작으면
			if(_temp.p_step_level <= _info_l.p_step_level) {
				data.PrintError("[Param3] is samller than prev value!", true);
				return false;
			}
		}
		
		_boss_list.Add(_temp);
		
		if(_boss_info_list.ContainsKey(_temp.p_map_key)) {
			_boss_info_list[_temp.p_map_key] = _boss_list;
		} else {
			_boss_info_list.Add(_temp.p_map_key, _boss_list);
		}
		
		// This keeps the highest step seen per stage level modulo 200.
		int k = _info._stage_level % 200;
		if(!_worldboss_last_step.ContainsKey(k)) {
			_worldboss_last_step.Add(k, _temp.p_step_level);	
		} else {
			if(_worldboss_last_step[k] < _temp.p_step_level) {
				_worldboss_last_step[k] = _temp.p_step_level;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// This returns the monster of the last entry whose start step is at or below step_level. Below
	/// the first entry, the first monster is used. With entries at steps 1, 10 and 20, step 15
	/// gives the step-10 monster and step 99 gives the step-20 monster. An unknown map returns 0.
	/// </summary>
	public int GetBossInfo(int map_key, int step_level) {
		// map_key 값이 없으면
		List<fcBossInfo> _boss_list;
		if(!_boss_info_list.TryGetValue(map_key, out _boss_list)) {
			return 0;
		}

		int prev_key = 0;
		
		// 맵 정보 중에서 step_level에 일치하는 정보를 검색한다
		foreach(fcBossInfo _info_l in _boss_list) {
			// step_level 값이 컬렉션에 저장된 값보다 작으면
			if(step_level < _info_l.p_step_level) {
				// 맵의 첫번째 정보이거나
				if(prev_key == 0) {
					prev_key = _info_l.p_moster_key;
				}
				
				return prev_key;
			}
			
			prev_key = _info_l.p_moster_key;
		}
		
		// 마지막 정보이면 리턴
		return prev_key;
	}
	
	/// <summary>
	/// Keys are kept in load order per mission type. A duplicate key is ignored and returns false.
	/// </summary>
	public bool AddMapkey(fcDataInfoMission data) {		
		List<int> _list;
		
		// 타입 값이 있으면
		if(_mapkey_list.TryGetValue(data._mission_type, out _list)) {
			// mapkey가 중복되어있으면
			if(_list.Contains(data._key)) {
				return false;
			}
		// 타입 값이 없으면
		} else {
			_list = new List<int>();
			_mapkey_list.Add(data._mission_type, _list);
		}
		
		_list.Add(data._key);
		
		return true;
	}
	
	/// <summary>
	/// This returns the first mission in load order that matches the sub type, and whose enter
	/// level range holds hero_level when hero_level is positive. Ranges are inclusive at both ends.
	/// </summary>
	public fcDataInfoMission GetMapKeyByHeroLevelOne(fcE_MISSION_TYPE mssion_type, int hero_level = 0, fcE_SUB_MISSION_TYPE sub_mission_type = fcE_SUB_MISSION_TYPE.None) {
		List<int> _list;
		
		// 맵 정보가 없으면
		if(!_mapkey_list.TryGetValue(mssion_type, out _list)) {
			return null;
		}

		for(int i = 0; i < _list.Count; ++i) {
			fcDataInfoMission _info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(_list[i], fcE_DATAINFO_TYPE.Mission);
			
			if(sub_mission_type != fcE_SUB_MISSION_TYPE.None) {
				if(_info._sub_mission_type != sub_mission_type) {
					continue;
				}
			}
			
			// 레벨 상관없는 정보이면
			if(hero_level <= 0) {
				return _info;
			}
			
			// 레벨 범위 정보이면
			if(_info._start_enter_level > hero_level) {
				continue;
			}
			
			if(_info._end_enter_level < hero_level) {
				continue;
			}
			
			return _info;
		}
		
		return null;
	}
	
	/// <summary>
	/// Matches are appended to the caller's list. The return value reflects the list's total count,
	/// including any entries it already held.
	/// </summary>
	public bool GetMapKeyByHeroLevelList(fcE_MISSION_TYPE mssion_type, ref List<fcDataInfoMission> map_list, int hero_level = 0, fcE_SUB_MISSION_TYPE sub_mission_type = fcE_SUB_MISSION_TYPE.None) {
		List<int> _list;
		
		// 맵 정보가 없으면
		if(!_mapkey_list.TryGetValue(mssion_type, out _list)) {
			return false;
		}

		for(int i = 0; i < _list.Count; ++i) {
			fcDataInfoMission _info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(_list[i], fcE_DATAINFO_TYPE.Mission);
			
			// 레벨 범위 정보이면
			if(hero_level > 0) {
				if(_info._start_enter_level > hero_level) {
					continue;
				}
				
				if(_info._end_enter_level < hero_level) {
					continue;
				}
			}
			
			if(sub_mission_type != fcE_SUB_MISSION_TYPE.None) {
				if(_info._sub_mission_type != sub_mission_type) {
					continue;
				}
			}
			
			map_list.Add(_info);
		}

		return map_list.Count > 0 ? true : false;
	}

	/// <summary>
	/// 캐릭터의 오리지널 스텟 최소, 최대치를 컬렉션에 데이터를 추가해줍니다.
	/// </summary>
	/// <param name="data">fcDataInfoOtherDataList Class 타입에 저장된 데이터</param>
	public bool AddStatMinMaxValue(fcDataInfoOtherDataList data) {
		fcE_CHARACTER_STAT_TYPE stat_type = fcDataType.GetCharacterStatType(data._param1);
		
		int min_value;
		int max_value;
		
		bool stat_bool = false;
		
		try {
			min_value = System.Convert.ToInt32(data._param2);
			max_value = System.Convert.ToInt32(data._param3);
		} catch {
			data.PrintError("Param value is error", true);
			return false;
		}
		
		// Only the exact, case-sensitive text "TRUE" sets the flag.
		if(data._param4 == "TRUE") {
			stat_bool = true;
		}
		
		if(stat_type == fcE_CHARACTER_STAT_TYPE.None) {
			data.PrintError("stat type[Param1] is error", true);
			return false;
		}
		
		// CriticalChance and NormalEvade need a positive cap, while Attack and Defense must have a
		// cap of 0.
		if(stat_type == fcE_CHARACTER_STAT_TYPE.CriticalChance && max_value <= 0) {
			data.PrintError("CriticalChance MaxValue[Param3] is 0", true);
			return false;
		}

		if(stat_type == fcE_CHARACTER_STAT_TYPE.NormalEvade && max_value <= 0) {
			data.PrintError("NormalEvade MaxValue[Param3] is 0", true);
			return false;
		}

		if(stat_type == fcE_CHARACTER_STAT_TYPE.Attack && max_value != 0) {
			data.PrintError("Attack MaxValue[Param3] is not 0", true);
			return false;
		}

		if(stat_type == fcE_CHARACTER_STAT_TYPE.Defense && max_value != 0) {
			data.PrintError("Defense MaxValue[Param3] is not 0", true);
			return false;
		}
		
		// A later row for the same stat overwrites all three values.
		_stat_min_value[(int)stat_type] = min_value;
		_stat_max_value[(int)stat_type] = max_value;
		_stat_bool_value[(int)stat_type] = stat_bool;
		
		return true;
	}
	
	/// <summary>
	/// 스텟의 Min값을 가져옵니다.
	/// </summary>
	/// <returns>최소값을 반환합니다.</returns>
	/// <param name='stat_type'>fcE_CHARACTER_STAT_TYPE 타입의 값을 반환합니다.</param>
	public int GetStatMinValue(fcE_CHARACTER_STAT_TYPE stat_type) {
		return _stat_min_value[(int)stat_type];
	}
	
	/// <summary>
	/// 스텟의 Max값을 가져옵니다.
	/// </summary>
	/// <returns>최대값을 반환합니다.</returns>
	/// <param name='stat_type'>fcE_CHARACTER_STAT_TYPE 타입의 값을 반환합니다.</param>
	public int GetStatMaxValue(fcE_CHARACTER_STAT_TYPE stat_type) {
		return _stat_max_value[(int)stat_type];
	}

	/// <summary>
	/// 스텟의 bool값을 가져옵니다.
	/// </summary>
	/// <returns>bool값을 반환합니다.</returns>
	/// <param name='stat_type'>fcE_CHARACTER_STAT_TYPE 타입의 값을 반환합니다.</param>
	public bool GetStatBool(fcE_CHARACTER_STAT_TYPE stat_type) {
		return _stat_bool_value[(int)stat_type];
	}

	/// <summary>
	/// 월드보스 랭킹 보상을 등록합니다.
	/// </summary>
	/// <returns>등록되었으면 true, 아니면 false를 반환합니다.</returns>
	public bool AddWorldBossRankingReward(fcDataInfoOtherDataList data) {
		int _rank, _point, _carat;

		try {
			_rank = System.Convert.ToInt32(data._param1);
			_point = System.Convert.ToInt32(data._param2);
			_carat = System.Convert.ToInt32(data._param3);
		} catch {
			data.PrintError("Param value is error", true);
			return false;
		}

		fcIntParams param = new fcIntParams();
		param._param1 = _rank;
		param._param2 = _point;
		param._param3 = _carat;

		// Rewards are stored in load order, and the getter reads them by that position.
		_worldboss_raking_reward.Add(param);

		return true;
	}

	/// <summary>
	/// 월드보스 랭킹 보상을 가져옵니다.
	/// </summary>
	/// <returns>index의 보상이 있으면 true, 아니면 false를 반환합니다.</returns>
	public bool GetWorldBossRankingReward(int index, ref int rank, ref int point, ref int carat) {
		if(index < 0 || index >= _worldboss_raking_reward.Count) {
			return false;
		}

		rank = _worldboss_raking_reward[index]._param1;
		point = _worldboss_raking_reward[index]._param2;
		carat = _worldboss_raking_reward[index]._param3;

		return true;
	}

	public int GetWorldbossRankingSize()
	{
		return _worldboss_raking_reward.Count;
	}
	
	/// <summary>
	/// 월드보스에 지정된 진행 단계("꼭대기" 몬스터 기준)까지 클리어해서 얻을 수 있는 모든 스텝 포인트 합계를 반환
	/// </summary>
	/// <returns>포인트 합계 반환합니다.</returns>
	public int GetWorldbossStepPoint(int map_key, int step_level) {
		int totalPoint = 0;
		
		// 진행 단계 0값은 제대로 입력값 없거나, 각종 예외 상황이므로 얻는 포인트도 0
		if(step_level <= 0) {
			return totalPoint;
		}

		// 각 단계의 몬스터 HP는 다음 몬스터 표에서 지정한 값에서 -1의 범위까지 끼치므로 선형 탐색 수행
		int previousLineStep = 0;
		fcCharacterStat temp = new fcCharacterStat();
		List<fcBossInfo> bossList;
		if(!_boss_info_list.TryGetValue(map_key, out bossList)) {
			return 0;
		}

		for(int i = 0; i <= bossList.Count; i++) {
			// Take entries at steps 1, 10 and 20 and step 12. This pass adds steps 10..12 with the
			// step-10 boss. It then recurses with step 9, which adds steps 1..9 with the step-1
			// boss, so no step is counted twice.
			if(i == bossList.Count || step_level < bossList[i].p_step_level) {
				int prevIndex = i - 1;
				// A step before the first entry earns nothing.
				if(prevIndex < 0) {
					return totalPoint;
				}
				else {
					fcDataInfoCharacter bossData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(bossList[prevIndex].p_moster_key, fcE_DATAINFO_TYPE.Character);
					if(bossData == null) {
						return totalPoint;
					}

					fcDataInfoMission mapData = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(bossList[prevIndex].p_map_key, fcE_DATAINFO_TYPE.Mission);
					if(mapData == null) {
						return totalPoint;
					}

					for(int j = bossList[prevIndex].p_step_level; j <= step_level; j++) {
						temp.SetStates(bossData, mapData._start_enter_level + j - 1);
						totalPoint += temp.GetStatValue(fcE_CHARACTER_STAT_TYPE.HP);
					}

					// This is the last step of the previous segment. It is 0 for the first
					// segment, which ends the recursion.
					previousLineStep = bossList[prevIndex].p_step_level - 1;
					break;
				}
			}
		}

		// 이전 선 + 1단계 까지 진행해서 점수 더 따야하면
		if(previousLineStep > 0) {
			return GetWorldbossStepPoint(map_key, previousLineStep) + totalPoint;
		}

		return totalPoint;
	}

	/// <summary>
	/// 월드보스 단계 클리어 별 리워드를 등록합니다.
	/// </summary>
	/// <param name="data">수치가 저장되어있는 변수</param>
	public bool AddWorldBossStepClearReward(fcDataInfoOtherDataList data) {
		int step;
		int mapkey;
		int gold;
		int carat;
		int randomgroup_key;

		fcWorldbossRewardInfo param;
		try {
			step = System.Convert.ToInt32(data._param1);
			mapkey = System.Convert.ToInt32(data._param2);
			gold = System.Convert.ToInt32(data._param3);
			carat = System.Convert.ToInt32(data._param4);
			randomgroup_key = System.Convert.ToInt32(data._param5);
			param = new fcWorldbossRewardInfo();
			param.p_gold = gold;
			param.p_carat = carat;
			param.p_group_key = randomgroup_key;
		} catch {
			data.PrintError("Param value is error", true);
			return false;
		
		}

		if(param.p_gold > 0) {
			if(param.p_carat > 0 || param.p_group_key > 0) {
				data.PrintError("Param value is error", true);	
			}
		}

		if(param.p_carat > 0) {
			if(param.p_gold > 0 || param.p_group_key > 0) {
				data.PrintError("Param value is error", true);	
			}
		}
		
		if(param.p_group_key > 0) {
			if(param.p_gold > 0 || param.p_carat > 0) {
				data.PrintError("Param value is error", true);	
			}
		}
		
		// One reward per map and step. On a duplicate step the first row is kept.
		if(!_worldboss_reward_info.ContainsKey(mapkey)) {
			Dictionary<int, fcWorldbossRewardInfo> _temp = new Dictionary<int,fcWorldbossRewardInfo>();
			_temp.Add(step, param);
			_worldboss_reward_info.Add(mapkey, _temp);
		} else {
			if(!_worldboss_reward_info[mapkey].ContainsKey(step)) {
				_worldboss_reward_info[mapkey].Add(step, param);
			}
			else {
				data.PrintError("Param1 value is error", true);
			}
		}

		return true;
	}

	/// <summary>
	/// 월드보스 단계 클리어 별 리워드를 가져옵니다.
	/// </summary>
	public bool GetWorldBossStepClearReward(fcE_CHARACTER_TYPE type, int mapkey, int step, ref fcRewardData data) {
		if(!_worldboss_reward_info.ContainsKey(mapkey)) {
			return false;
		}

		if(!_worldboss_reward_info[mapkey].ContainsKey(step)) {
			return false;
		}
		fcWorldbossRewardInfo temp = _worldboss_reward_info[mapkey][step];

		// Gold is checked first, then carat, then the random group. Only one reward type is ever
		// returned.
		if(temp.p_gold > 0) {
			data.type = fcE_REWARD_TYPE.Gold;
			data.count = temp.p_gold;
			return true;
		}

		if(temp.p_carat > 0) {
			data.type = fcE_REWARD_TYPE.CaratReward;
			data.count = temp.p_carat;
			return true;
		}

		if(temp.p_group_key > 0) {
			fcDataRandomGroup random_data = GetRandomGroupData(temp.p_group_key);
			if(random_data == null) {
				return false;
			}

			if(random_data != null) {
				// A random group reward is drawn for the given character type.
				fcRandomGroupParam parameter = new fcRandomGroupParam(type, 0, true, false);
				return random_data.GetData(parameter, ref data);
			}
		}

		return false;
	}
	
	/// <summary>
	/// 끝없는 던전 단계 클리어 별 리워드를 등록합니다.
	/// </summary>
	/// <param name="data">수치가 저장되어있는 변수</param>
	public bool AddEndlessDungeonStepClearReward(fcDataInfoOtherDataList data) {
		int stage;
		int step;
		int gold;
		int carat;
		int randomgroup_key;

		fcEndlessDungeonRewardInfo param;
		try {
			stage = System.Convert.ToInt32(data._param1);
			step = System.Convert.ToInt32(data._param2);
			gold = System.Convert.ToInt32(data._param3);
			carat = System.Convert.ToInt32(data._param4);
			randomgroup_key = System.Convert.ToInt32(data._param5);
			param = new fcEndlessDungeonRewardInfo();
			param.p_gold = gold;
			param.p_carat = carat;
			param.p_group_key = randomgroup_key;
			param.p_step = stage;
		} catch {
			data.PrintError("Param value is error", true);
			return false;
		
		}

		if(param.p_gold > 0) {
			if(param.p_carat > 0 || param.p_group_key > 0) {
				data.PrintError("Param value is error", true);	
			}
		}

		if(param.p_carat > 0) {
			if(param.p_gold > 0 || param.p_group_key > 0) {
				data.PrintError("Param value is error", true);	
			}
		}
		
		if(param.p_group_key > 0) {
			if(param.p_gold > 0 || param.p_carat > 0) {
				data.PrintError("Param value is error", true);	
			}
		}
		
		// Entries are keyed by step only. On a duplicate step, the first row is kept.
		if(!_endless_dungeon_reward_info.ContainsKey(step)) {
			_endless_dungeon_reward_info.Add(step, param);
		} else {
			data.PrintError("param2 value is error", true);
		}

		return true;
	}
}
