/*
 * Picks random rewards in two weighted stages and gathers reward lists for display.
 * fcDataRandomGroup holds one fcDataRandomSubGroup per group index and builds them from
 * fcDataInfoRandomGroup rows through AddRandomGroupData. A draw first picks a subgroup by its
 * group rate, counting only subgroups that still have rows after exclusions. That subgroup then
 * picks one row by row rate, after dropping excluded rows and rows that do not fit the character
 * type or level. The chosen row turns itself into an fcRandomGroupData. The Get...List methods
 * walk every subgroup and merge matching item, skill, abnormal and option data into lists the
 * caller passes in.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class fcDataRandomGroup
{
    /// <summary>
    /// Per-mille chance used by IsGroupRate, overwritten by each row added through
    /// AddRandomGroupData, so the last row added sets it.
    /// </summary>
    private int _main_group_rate = 0;

    /// <summary>
    /// Subgroups in the order their group index was first seen; GetRandomSubGroupData walks them in
    /// this order to build its cumulative weights.
    /// </summary>
    private List<fcDataRandomSubGroup> _SubGroupList = new List<fcDataRandomSubGroup>();


	public fcDataRandomGroup(){	}


    /// <summary>
    /// Rolls the per-mille group chance, so the result is true with probability
    /// _main_group_rate/1000. For example, a rate of 250 returns true for rolls 0 to 249, which is
    /// 25 percent.
    /// </summary>
    public bool IsGroupRate()
    {
        // A rate of 1000 or more skips the roll and always passes.
        if (_main_group_rate >= 1000 ) {
            return true;
        }

        // The int overload of Random.Range excludes its upper bound, so the roll is 0 to 999. A
        // rate of 0 or below can then never pass.
        int rate = UnityEngine.Random.Range(0, 1000);
        if (rate >= _main_group_rate) {
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// Puts a row into the subgroup with the same group index and creates that subgroup if none
    /// exists, so rows sharing an index always end up together.
    /// </summary>
    public void AddRandomGroupData(fcDataInfoRandomGroup reward)
    {
        fcDataRandomSubGroup data = null;

        foreach (fcDataRandomSubGroup group in _SubGroupList) {
            if( group.p_iGroupIndex == reward._group_index ) {
                data = group;
                break;
            }
        }

        // A new subgroup is empty until the row below is added, and its p_iGroupIndex then comes
        // from that first row.
        if(data == null){
            data = new fcDataRandomSubGroup();
            _SubGroupList.Add(data);
        }

        data.AddRandomGroupData(reward);
        // Not kept per subgroup: the row added last decides the rate for the whole group.
        _main_group_rate = reward._main_group_rate;
    }

    /// <summary>
    /// Appends the raw rows of every subgroup, in subgroup order, to the caller's list without
    /// removing duplicates.
    /// </summary>
    public void GetDataInfoRandomGroupList(ref List<fcDataInfoRandomGroup> data_list) {
        foreach (fcDataRandomSubGroup group in _SubGroupList) {
            group.GetDataInfoRandomGroupList(ref data_list);
        }

        return;
    }
    
    /// <summary>
    /// Merges angel-stone skills from all subgroups into one list, where the same skill is summed
    /// into one entry.
    /// </summary>
    public void GetDataInfoRandomGroupAngelstone(ref List<fcDataInfoMission.RewardAngelStone> skill_list) {
        foreach (fcDataRandomSubGroup group in _SubGroupList) {
            group.GetDataInfoRandomGroupAngelstone(ref skill_list);
        }

        return;
    }

    /// <summary>
    /// Collects distinct equip items that all subgroups can drop.
    /// </summary>
    public void GetDataInfoRandomGroupEquipItem( ref List<fcDataInfoItem> item_list ) {
        foreach (fcDataRandomSubGroup group in _SubGroupList) {
            group.GetDataInfoRandomGroupEquipItem(ref item_list);
        }

        return;
    }

    /// <summary>
    /// Collects the non-equipment items for the reward preview from all subgroups, with counts
    /// merged per item.
    /// </summary>
    public void GetDataInfoRandomGroupShowRewardItem( ref List<fcDataInfoMission.RewardItem> item_list ) {
        foreach (fcDataRandomSubGroup group in _SubGroupList) {
            group.GetDataInfoRandomGroupShowRewardItem(ref item_list);
        }

        return;
    }

    /// <summary>
    /// Returns true as soon as any subgroup has an ArtifactGrade row; it builds no list.
    /// </summary>
    public bool GetArtifactList() {
        foreach (fcDataRandomSubGroup group in _SubGroupList) {
            if (group.GetHaveArtifactGrade()) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// With the default None character type, abnormals are not filtered by the character of their
    /// skill.
    /// </summary>
    public void GetAbnormalList( ref List<fcDataInfoAbnormal> abnormal_list, fcE_CHARACTER_TYPE character_type = fcE_CHARACTER_TYPE.None ) {
        foreach (fcDataRandomSubGroup group in _SubGroupList) {
            group.GetAbnormalList(ref abnormal_list, character_type);
        }

        return;
    }

    public void GetItemOptionList( ref List<fcDataInfoItemOption> item_option_list ) {
        foreach (fcDataRandomSubGroup group in _SubGroupList) {
            group.GetItemOptionList(ref item_option_list);
        }

        return;
    }

    /// <summary>
    /// Draws in two stages: a weighted pick of a subgroup, then a weighted pick of a row inside it,
    /// with except_list applied at both stages.
    /// </summary>
    public bool GetData( fcRandomGroupParam param, ref fcRandomGroupData return_data, List<int> except_list = null) {
        // Subgroups whose rows are all excluded cannot be chosen here, so the row draw below
        // always has a candidate before the character and level filters run.
        fcDataRandomSubGroup group = GetRandomSubGroupData(except_list);
        if (group == null) {
            return false;
        }

        // Can still return false when the character or level filters inside the subgroup remove
        // every row that is left.
        return group.GetData(param, ref return_data, except_list);
    }

    /// <summary>
    /// Weighted pick among subgroups by p_iGroupRate. Returns null when there are no subgroups, or
    /// when every subgroup has all of its rows excluded.
    /// </summary>
    public fcDataRandomSubGroup GetRandomSubGroupData(List<int> except_list = null) {
        if( _SubGroupList.Count <= 0 ) {
            return null;
        }

        // except_list count 제외해서 return해야 확률에 맞음.
        int total_rate = 0;
        // Holds only subgroups that still have rows after exclusion, so their rates alone make up
        // total_rate and an emptied subgroup cannot take a share of the roll.
        List<fcDataRandomSubGroup> temp_group_list = new List<fcDataRandomSubGroup>();
        foreach (fcDataRandomSubGroup group in _SubGroupList) {
            // The count drops by one for each excluded key that matches a row in the subgroup.
            int count = group.GetGroupCount(except_list);
            if (count > 0) {
                temp_group_list.Add(group);
                total_rate += group.p_iGroupRate;
            }
        }

        // Reached when every subgroup is emptied by except_list.
        if (temp_group_list.Count <= 0) {
            return null;
        }

        fcDataRandomSubGroup return_group = null;
        if( temp_group_list.Count > 1 ) {
            // Example with rates 30 and 70: total 100, roll 0 to 99. A roll of 45 fails against
            // 30, then passes against 100, so the second subgroup wins. If no cumulative sum ever
            // exceeds the roll, return_group stays null.
            int Percentage = UnityEngine.Random.Range(0, total_rate);
            int add = 0;
            foreach (fcDataRandomSubGroup group in temp_group_list) {
                add += group.p_iGroupRate;
                if (Percentage < add) {
                    return_group = group;
                    break;
                }
            }
        }
        else {
            // A single candidate is returned without a roll, whatever its rate.
            return_group = temp_group_list[0];
        }

        return return_group;
    }

    /// <summary>
    /// Runs the same draw and turns the result into an fcRewardData. It returns true only if the
    /// row resolves and its type converts to a reward type other than None.
    /// </summary>
    public bool GetData(fcRandomGroupParam param, ref fcRewardData reward_data, List<int> except_list = null) {
        // 보상 data return
        fcRandomGroupData return_data = new fcRandomGroupData();;
        if (GetData(param, ref return_data, except_list)) {
            // The type is written before it is checked, so a row type that cannot be converted
            // leaves reward_data.type as None while value and count keep their old values.
            reward_data.type = fcDataType.ConvertRewardType(return_data.type);
            if (reward_data.type != fcE_REWARD_TYPE.None) {
                reward_data.value = return_data.value;
                reward_data.count = return_data.count;
                return true;
            }
        }

        return false;
    }
}


//상점 목록
public struct fcShopProductData
{
    public fcE_REWARD_TYPE type;
    public int value;
    public int count;

    public fcE_RANDOMSHOP_BUY_TYPE buy_type;
    public int buy_value;
    /// <summary>
    /// buy_value defaults to 1, not 0, both here and in Reset.
    /// </summary>
    public fcShopProductData( fcE_REWARD_TYPE type_param = fcE_REWARD_TYPE.None, int value_param = 0, int count_param = 0, fcE_RANDOMSHOP_BUY_TYPE buy_type_param = fcE_RANDOMSHOP_BUY_TYPE.None, int buy_value_param = 1 )
    {
        type = type_param;
        value = value_param;
        count = count_param;

        buy_type = buy_type_param;
        buy_value = buy_value_param;
    }
    /// <summary>
    /// Restores the same values as a call to the constructor with all defaults.
    /// </summary>
    public void Reset(  )
    {
        type = fcE_REWARD_TYPE.None;
        value = 0;
        count = 0;

        buy_type = fcE_RANDOMSHOP_BUY_TYPE.None;
        buy_value = 1;
    }

    /// <summary>
    /// Copies type, value and count from a drawn reward and sets the purchase terms separately.
    /// </summary>
    public void SetRewardType( fcRewardData reward_data, fcE_RANDOMSHOP_BUY_TYPE buy_type_param = fcE_RANDOMSHOP_BUY_TYPE.None, int buy_value_param = 1)
    {
        type = reward_data.type;
        value = reward_data.value;
        count = reward_data.count;

        buy_type = buy_type_param;
        buy_value = buy_value_param;
    }
}


/// <summary>
/// 랜덤 그룹 _SubGroup 보상 처리
/// </summary>
public class fcDataRandomSubGroup
{
    /// <summary>
    /// Sum of _rate over every row ever added. GetData starts from it and subtracts the rates of
    /// rows it drops.
    /// </summary>
    private int _iRateSum;

    /// <summary>
    /// Rows of this subgroup; the parent puts only rows with one group index into it.
    /// </summary>
    private List<fcDataInfoRandomGroup> _random_group_list = new List<fcDataInfoRandomGroup>();

    /// <summary>
    /// Key, rate and index are read from the first row, and each returns 0 while the subgroup is
    /// empty.
    /// </summary>
    public int p_RewardKey
    {
        get { return (_random_group_list.Count > 0 ? _random_group_list[0]._group_key : 0); }
    }

    public int p_iGroupRate {
        get {
            return (_random_group_list.Count > 0 ? _random_group_list[0]._group_rate : 0);
        }
    }
    public int p_iGroupIndex {
        get {
            return (_random_group_list.Count > 0 ? _random_group_list[0]._group_index : 0);
        }
    }

	public fcDataRandomSubGroup(){	}
    
    /// <summary>
    /// Keeps _iRateSum in step with the list, so rows should be added only through this method.
    /// </summary>
    public void AddRandomGroupData(fcDataInfoRandomGroup reward)
    {
        _iRateSum += reward._rate;
        _random_group_list.Add(reward);
    }


    /// <summary>
    /// Appends every row as it is, including rows of types that the other collectors filter out.
    /// </summary>
    public void GetDataInfoRandomGroupList( ref List<fcDataInfoRandomGroup> data_list ) {
        foreach ( fcDataInfoRandomGroup data in _random_group_list ) {
            data_list.Add( data );
        }

        return;
    }

    // 엔젤스톤 모음 작용하는 스킬만 그룹화 해서 용량 줄임.
    public void GetDataInfoRandomGroupAngelstone( ref List<fcDataInfoMission.RewardAngelStone> skill_list ) {
        
        // A skill reached by several rows, or by several character types, becomes one entry whose
        // counts add up. For example, counts 2 and 3 give one entry with 5.
        foreach ( fcDataInfoRandomGroup data in _random_group_list ) {
            if (data._type == fcE_RANDOM_GROUP_TYPE.AngelStone) {
                fcDataInfoSkill temp_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(data._value_key, fcE_DATAINFO_TYPE.Skill);
                if (temp_skill != null) {
                    // Entries are matched by the skill reference returned by the data manager.
                    fcDataInfoMission.RewardAngelStone angel_stone = skill_list.Find(item => item._skill_data == temp_skill);
                    if (angel_stone == null)
                    {
                        skill_list.Add(new fcDataInfoMission.RewardAngelStone(temp_skill, data._count));
                    }
                    else {
                        angel_stone._skill_count += data._count;
                    }
                }
            }
            else if (data._type == fcE_RANDOM_GROUP_TYPE.AngelStoneGroup) {
                // Walks every character type from Knight up to, but not including, PlayerHero, and
                // asks for the drop skills of each type for the row's drop group.
                for (int type = (int)fcE_CHARACTER_TYPE.Knight; type < (int)fcE_CHARACTER_TYPE.PlayerHero; type++) {
                    List<fcDataInfoSkill> temp_skill_list = fcSingleton<fcDataManager>.Instance._other_data.GetDropSkillList((fcE_CHARACTER_TYPE)type, data._drop_group_index);
                    if( temp_skill_list == null || temp_skill_list.Count <= 0 ) {
                        continue;
                    }

                    foreach( fcDataInfoSkill temp_skill in temp_skill_list ) {
                        fcDataInfoMission.RewardAngelStone angel_stone = skill_list.Find(item => item._skill_data == temp_skill);
                        if (angel_stone == null)
                        {
                            skill_list.Add(new fcDataInfoMission.RewardAngelStone(temp_skill, data._count));
                        }
                        else
                        {
                            angel_stone._skill_count += data._count;
                        }
                    }
                }
            }
        }

        return;
    }

    // 장비 모음 작용하는 장비만 그룹화 해서 용량 줄임.
    public void GetDataInfoRandomGroupEquipItem( ref List<fcDataInfoItem> item_list) {

        foreach ( fcDataInfoRandomGroup data in _random_group_list ) {
            // A single-item row adds its item only if it is equipment and not yet in the list;
            // counts are not tracked here.
            if (data._type == fcE_RANDOM_GROUP_TYPE.Item) {
                fcDataInfoItem temp_item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(data._value_key, fcE_DATAINFO_TYPE.Item);
                if( temp_item != null && temp_item.p_is_equip_item ) {
                    if (item_list.Find(item => item == temp_item) == null) {
                        item_list.Add(temp_item);
                    }
                }
            } else if ( data._type == fcE_RANDOM_GROUP_TYPE.EquipItemGrade ) {
                // Grade rows try every character type and every grade from Common up to Count. A
                // grade is used only if the row's grade-rate table allows it.
                for (int character_type = (int)fcE_CHARACTER_TYPE.Knight; character_type < (int)fcE_CHARACTER_TYPE.PlayerHero; character_type++) {
                    for (int item_grade = (int)fcE_ITEM_GRADE.Common; item_grade < (int)fcE_ITEM_GRADE.Count; item_grade++) {
                        if (fcSingleton<fcDataManager>.Instance._other_data.IsItemRandomGrade(data._drop_grade_rate_index, (fcE_ITEM_GRADE)item_grade)) {
                            List<fcDataInfoItem> temp_item_list = new List<fcDataInfoItem>();
                            if (fcSingleton<fcDataManager>.Instance._other_data.GetGroupEquipItemList((fcE_CHARACTER_TYPE)character_type, (fcE_ITEM_GRADE)item_grade, data._drop_group_index, ref temp_item_list)) {
                                foreach( fcDataInfoItem temp_item in temp_item_list ) {
                                    if (temp_item.p_is_equip_item) {
                                        if (item_list.Find(item => item == temp_item) == null) {
                                            item_list.Add(temp_item);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return;
    }


    /// <summary>
    /// Same walk as the equip collector. Single-item rows are kept only if the item is an avatar,
    /// while items from grade rows are kept only if they pass p_is_equip_item.
    /// </summary>
    public void GetDataInfoRandomGroupAvatarItem(ref List<fcDataInfoItem> item_list) {

        foreach (fcDataInfoRandomGroup data in _random_group_list) {
            if (data._type == fcE_RANDOM_GROUP_TYPE.Item) {
                fcDataInfoItem temp_item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(data._value_key, fcE_DATAINFO_TYPE.Item);
                if (temp_item != null && temp_item.p_is_avatar) {
                    if (item_list.Find(item => item == temp_item) == null) {
                        item_list.Add(temp_item);
                    }
                }
            }
            else if (data._type == fcE_RANDOM_GROUP_TYPE.AvatarGrade) {
                for (int character_type = (int)fcE_CHARACTER_TYPE.Knight; character_type < (int)fcE_CHARACTER_TYPE.PlayerHero; character_type++) {
                    for (int item_grade = (int)fcE_ITEM_GRADE.Common; item_grade < (int)fcE_ITEM_GRADE.Count; item_grade++) {
                        if (fcSingleton<fcDataManager>.Instance._other_data.IsItemRandomGrade(data._drop_grade_rate_index, (fcE_ITEM_GRADE)item_grade)) {
                            List<fcDataInfoItem> temp_item_list = new List<fcDataInfoItem>();
                            if (fcSingleton<fcDataManager>.Instance._other_data.GetGroupAvatarItemList((fcE_CHARACTER_TYPE)character_type, (fcE_ITEM_GRADE)item_grade, data._drop_group_index, ref temp_item_list)) {
                                foreach (fcDataInfoItem temp_item in temp_item_list) {
                                    if (temp_item.p_is_equip_item) {
                                        if (item_list.Find(item => item == temp_item) == null) {
                                            item_list.Add(temp_item);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return;
    }

    /// <summary>
    /// Builds the preview of non-equipment rewards with counts. Single items, combine-material
    /// grades, artifact grades and avatar grades each feed the same merged list.
    /// </summary>
    public void GetDataInfoRandomGroupShowRewardItem(ref List<fcDataInfoMission.RewardItem> item_list) {

        foreach (fcDataInfoRandomGroup data in _random_group_list) {
            if (data._type == fcE_RANDOM_GROUP_TYPE.Item) {
                fcDataInfoItem temp_item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(data._value_key, fcE_DATAINFO_TYPE.Item);
                if (temp_item != null) {
                    // A single item is shown only if it is a combine material, a reinforce item,
                    // an option-change item or a point item.
                    if (temp_item.p_is_combine_material || temp_item.p_is_reinforce || temp_item.p_is_item_option_change || temp_item.p_is_point_item) {
                        fcDataInfoMission.RewardItem reward_item = item_list.Find(item => item._item_data == temp_item);
                        if (reward_item == null) {
                            item_list.Add(new fcDataInfoMission.RewardItem(temp_item, data._count));
                        }
                        else {
                            reward_item._item_count += data._count;
                        }
                    }
                }
            }
            else if (data._type == fcE_RANDOM_GROUP_TYPE.CombineMaterialGrade) {
                // Combine materials have no character type, so only the grade loop runs, limited
                // by the row's grade-rate table.
                for (int item_grade = (int)fcE_ITEM_GRADE.Common; item_grade < (int)fcE_ITEM_GRADE.Count; item_grade++) {
                    if (fcSingleton<fcDataManager>.Instance._other_data.IsItemRandomGrade(data._drop_grade_rate_index, (fcE_ITEM_GRADE)item_grade)) {
                        List<fcDataInfoItem> temp_item_list = new List<fcDataInfoItem>();
                        if (fcSingleton<fcDataManager>.Instance._other_data.GetGroupCombineMaterialItemList((fcE_ITEM_GRADE)item_grade, data._drop_group_index, ref temp_item_list)) {
                            foreach (fcDataInfoItem temp_item in temp_item_list) {
                                if (temp_item.p_is_combine_material) {
                                    fcDataInfoMission.RewardItem reward_item = item_list.Find(item => item._item_data == temp_item);
                                    if (reward_item == null) {
                                        item_list.Add(new fcDataInfoMission.RewardItem(temp_item, data._count));
                                    }
                                    else {
                                        reward_item._item_count += data._count;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (data._type == fcE_RANDOM_GROUP_TYPE.ArtifactGrade) {
                // Artifact rows scan every grade without asking IsItemRandomGrade, so every grade
                // present in the drop group is listed.
                for (int item_grade = (int)fcE_ITEM_GRADE.Common; item_grade < (int)fcE_ITEM_GRADE.Count; item_grade++) {
                    List<fcDataInfoItem> temp_item_list = new List<fcDataInfoItem>();
                    if (fcSingleton<fcDataManager>.Instance._other_data.GetGroupArtifactItemList((fcE_ITEM_GRADE)item_grade, data._drop_group_index, ref temp_item_list)) {
                        foreach (fcDataInfoItem temp_item in temp_item_list) {
                            if (temp_item.p_is_artifact) {
                                fcDataInfoMission.RewardItem reward_item = item_list.Find(item => item._item_data == temp_item);
                                if ( reward_item == null) {
                                    item_list.Add(new fcDataInfoMission.RewardItem(temp_item, data._count));
                                }
                                else {
                                    reward_item._item_count += data._count;
                                }
                            }
                        }
                    }
                }
            }
            else if (data._type == fcE_RANDOM_GROUP_TYPE.AvatarGrade) {
                // Avatar rows here walk every character type and grade, again without the
                // grade-rate check.
                for (int character_type = (int)fcE_CHARACTER_TYPE.Knight; character_type < (int)fcE_CHARACTER_TYPE.PlayerHero; character_type++) {
                    for (int item_grade = (int)fcE_ITEM_GRADE.Common; item_grade < (int)fcE_ITEM_GRADE.Count; item_grade++) {
                        List<fcDataInfoItem> temp_item_list = new List<fcDataInfoItem>();
                        if (fcSingleton<fcDataManager>.Instance._other_data.GetGroupAvatarItemList((fcE_CHARACTER_TYPE)character_type, (fcE_ITEM_GRADE)item_grade, data._drop_group_index, ref temp_item_list)) {
                            foreach (fcDataInfoItem temp_item in temp_item_list) {
                                if (temp_item.p_is_avatar) {
                                    fcDataInfoMission.RewardItem reward_item = item_list.Find(item => item._item_data == temp_item);
                                    if ( reward_item == null) {
                                        item_list.Add(new fcDataInfoMission.RewardItem(temp_item, data._count));
                                    }
                                    else {
                                        reward_item._item_count += data._count;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return;
    }

    // 아티팩트 있는지 여부 판단 로직
    public bool GetHaveArtifactGrade() {
        // Answers from the row type alone; no artifact item is looked up.
        foreach (fcDataInfoRandomGroup data in _random_group_list) {
            if (data._type == fcE_RANDOM_GROUP_TYPE.ArtifactGrade) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Weighted pick of one row after exclusions and character and level filters, then the row
    /// fills return_data. return_data is reset first, so on any false return it holds reset values.
    /// </summary>
    public bool GetData(fcRandomGroupParam param, ref fcRandomGroupData return_data, List<int> except_list)
    {
        return_data.Reset();

        if (_random_group_list.Count <= 0)
        {
            return false;
        }

        fcDataInfoRandomGroup reward = null;

        // Works on a copy so that exclusions and filters never remove rows from the stored list.
        List<fcDataInfoRandomGroup> temp_group_list = new List<fcDataInfoRandomGroup>(_random_group_list.ToArray());

        // except_list count 제외해서 return해야 확률에 맞음.
        int total_rate = _iRateSum;
        // Each excluded key removes the first row whose _value_key matches, together with its
        // rate. This keeps the roll range equal to the weight that is left.
        if (except_list != null) {
            foreach (int except_key in except_list) {
                fcDataInfoRandomGroup match_group = temp_group_list.Find(item => item._value_key == except_key);
                if (match_group != null) {
                    total_rate -= match_group._rate;
                    temp_group_list.Remove(match_group);
                }
            }
        }

        // 파라매터로 넘어온 캐릭터 타입
        if (param.character_type != fcE_CHARACTER_TYPE.None) {
            // Rows to drop for this character are gathered first and removed after the loop,
            // because removing during the foreach would break the enumeration.
            List<fcDataInfoRandomGroup> except_temp_list = new List<fcDataInfoRandomGroup>();

            foreach( fcDataInfoRandomGroup temp_group in temp_group_list) {
                // 아이템
                if( temp_group._type == fcE_RANDOM_GROUP_TYPE.Item ) {
                    fcDataInfoItem temp_item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(temp_group._value_key, fcE_DATAINFO_TYPE.Item);
                    // An item bound to no character type (None) is kept for everyone. A missing
                    // item is dropped.
                    if( temp_item == null || (temp_item.p_character_type != fcE_CHARACTER_TYPE.None && temp_item.p_character_type != param.character_type)) {
                        except_temp_list.Add(temp_group);
                    }
                }
                // 엔젤스톤
                else if( temp_group._type == fcE_RANDOM_GROUP_TYPE.AngelStone) {
                    fcDataInfoSkill temp_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(temp_group._value_key, fcE_DATAINFO_TYPE.Skill);
                    // Angel stones have no exemption for None: the skill's character type must
                    // match exactly.
                    if (temp_skill == null || temp_skill._character_type != param.character_type) {
                        except_temp_list.Add(temp_group);
                    }
                }

                // Level gating only runs inside this character branch and only when both levels
                // are positive. The Contains check stops a row that was already dropped from
                // having its rate subtracted twice.
                if(temp_group._apply_level > 0 && param.character_level > 0 &&
                    param.character_level < temp_group._apply_level && !except_temp_list.Contains(temp_group)) {
                    except_temp_list.Add(temp_group);
                }
            }

            // except 된 데이터 들은 빼준다. => 비율 제외
            foreach( fcDataInfoRandomGroup temp_group in except_temp_list) {
                // Subtracting the rate as well as removing the row keeps the roll in step with the
                // rows that are left.
                total_rate -= temp_group._rate;
                temp_group_list.Remove(temp_group);
            }

            // 삭제
            except_temp_list.Clear();
        }


        if (temp_group_list.Count <= 0)
        {
            return false;
        }

        if (temp_group_list.Count > 1)
        {
            // Example with rates 10, 20 and 70 where the 20 row is excluded: total 80, roll 0 to
            // 79. A roll of 15 fails against 10, then passes against 80, so the third row wins.
            int Percentage = UnityEngine.Random.Range(0, total_rate);
            int add = 0;
            foreach (fcDataInfoRandomGroup group in temp_group_list)
            {
                add += group._rate;
                if (Percentage < add)
                {
                    reward = group;
                    break;
                }
            }
        }
        else
        {
            reward = temp_group_list[0];
        }

        if (reward == null)
            return false;

        // The chosen row turns itself into the concrete reward using the same param.
        return reward.GetRandomGroupData(param, ref return_data);
    }

    // 최종 몇개 인지 검사.
    public int GetGroupCount(List<int> except_list) {
        // Returns how many rows are left once except_list is applied; the parent skips a subgroup
        // whose count is zero or less.
        int count = _random_group_list.Count;
        if( except_list != null ) {
            foreach( int except_key in except_list ) {
                if(_random_group_list.Find( item => item._value_key == except_key ) != null ) {
                    count--;
                }
            }
        }

        return count;
    }

    public void GetAbnormalList( ref List<fcDataInfoAbnormal> abnormal_list, fcE_CHARACTER_TYPE character_type ) {
        foreach (fcDataInfoRandomGroup sub_group in _random_group_list) {
            if (sub_group._type != fcE_RANDOM_GROUP_TYPE.Abnormal) {
                continue;
            }

            fcDataInfoAbnormal temp_abnormal = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoAbnormal>(sub_group._value_key, fcE_DATAINFO_TYPE.Abnormal);
            if (temp_abnormal == null) {
                continue;
            }

            // The skill is looked up only when _skill_key is non-zero, because the || stops first.
            // Abnormals without a skill pass any filter.
            if (character_type == fcE_CHARACTER_TYPE.None || temp_abnormal._skill_key == 0 ||
                temp_abnormal.p_skill_data._character_type == character_type) {
                abnormal_list.Add(temp_abnormal);
            }
        }
    }

    /// <summary>
    /// Lists the option data of every ItemOption row, skipping keys the data manager does not
    /// resolve, with no removal of duplicates.
    /// </summary>
    public void GetItemOptionList( ref List<fcDataInfoItemOption> item_option_list ) {
        foreach (fcDataInfoRandomGroup sub_group in _random_group_list) {
            if (sub_group._type != fcE_RANDOM_GROUP_TYPE.ItemOption) {
                continue;
            }

            fcDataInfoItemOption temp_option = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItemOption>(sub_group._value_key, fcE_DATAINFO_TYPE.ItemOption);
            if (temp_option == null) {
                continue;
            }

            item_option_list.Add(temp_option);
        }
    }
}
