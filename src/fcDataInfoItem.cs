/*
 * Describes one item row from a data sheet and answers questions about that item for gameplay and
 * UI code. Load reads the sheet columns in a fixed order and, as side effects, registers the item
 * in shared lists on the data manager's _other_data. DoAfterLoad runs next and turns the stored
 * integer keys into linked records, rejecting keys this item type may not use. DoSubAfterLoad runs
 * last because it reads links that other items resolved in DoAfterLoad. The remaining methods
 * derive points, reinforce ranges, sale prices and localized tooltip text from the loaded fields
 * and from tables on _other_data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class fcDataInfoItem : fcDataInfoBase
{
    protected fcE_ITEM_TYPE _item_type;
    protected fcE_ITEM_EQUIP_TYPE _item_equip_type;
    protected fcE_ITEM_AVATAR_TYPE _item_avatar_type;
    protected fcE_ITEM_CONSUMABLE_TYPE _item_consumable_type;
    protected fcE_ITEM_ARTIFACT_TYPE _item_artifact_type;
    protected fcE_ITEM_USE_TYPE _item_use_type;
    /// <summary>
    /// Holds the Count member until Load reads the ItemGrade column.
    /// </summary>
    protected fcE_ITEM_GRADE _item_grade = fcE_ITEM_GRADE.Count;
    /// <summary>
    /// GetUseBoxItemCount treats the Count member as an item that matches any character type, and
    /// p_is_warehouse_item requires Count.
    /// </summary>
    private fcE_CHARACTER_TYPE _character_type;
    /// <summary>
    /// Load sets this only for Use items whose use type is Box.
    /// </summary>
    private bool _is_attribution = false;
    public fcE_CHARACTER_STAT_TYPE _ability_type;
    public int _ability_value;
    public int _option_group_key = 0;       // RandomGroupData Optionに設定しているキー
    /// <summary>
    /// DoAfterLoad fills this from _option_group_key. Only Equip, Use, Artifact and Avatar items
    /// may have a positive key, and for Use boxes the group lists the rewards.
    /// </summary>
    public fcDataRandomGroup _option_group;
    /// <summary>
    /// DoAfterLoad accepts a positive key only on Equip or Artifact items and resolves it into
    /// _abnormal_group.
    /// </summary>
    public int _abnormal_group_key = 0;
    public fcDataRandomGroup _abnormal_group;
    public int _equip_level;                // アイテムの装備可能レベル
    /// <summary>
    /// When this is zero or negative, GetEquipPoint, GetArtifactPoint and GetAvatarPoint all return
    /// 0.
    /// </summary>
    private int _equip_point;               // Equip item ap value or artifact best score
    public int _drop_group_level;            // アイテムのドロップレベル
    public List<int> _group_index = new List<int>(); 
    public int _item_option_key = 0;
    /// <summary>
    /// DoAfterLoad requires the linked option's _min_value and _max_value to be equal.
    /// </summary>
    public fcDataInfoItemOption _item_option_data;
    /// <summary>
    /// Must name an existing item when positive, or DoAfterLoad fails.
    /// </summary>
    public int _change_item_key = 0;
    public fcDataInfoItem _change_item_data;
    /// <summary>
    /// For Artifact items Load moves this column's value into _combine_item_key and zeroes it here.
    /// For artifacts it therefore never reaches the combine group lookup.
    /// </summary>
    public int _item_combine_group_key = 0;
    public fcDataInfoCombineGroup _item_combine_group;  // 自分を合成して作る場合
    public int _item_tier_rating;            // equipt item tier rating data key
    /// <summary>
    /// DoAfterLoad resolves this as an item key, not a group key. Only artifacts receive it, from
    /// the ItemCombineGroupKey column.
    /// </summary>
    public int _combine_item_key = 0;       // combine되는 item
    public fcDataInfoItem _combine_item_data;
    /// <summary>
    /// Set by DoSubAfterLoad only for Legend Equip items whose combine group yields another Legend
    /// equip.
    /// </summary>
    public bool _is_special_item_upgrade;
    public int _buy_gold;
    public bool _is_buy_carat;
    /// <summary>
    /// For EnterMission use items this is a mission key, and DoSubAfterLoad checks the link in both
    /// directions.
    /// </summary>
    public int _param;
    public fcDataInfoMission _enter_data_mission;
    public fcE_SPECIAL_ITEM_TYPE _special_item_type;
    /// <summary>
    /// Load sets this for every consumable and for Use items of type RandomBox or EnterMission.
    /// </summary>
    private bool _is_stackable = false;
    public string _resouce_icon;
    protected string _model; // Male
    protected string _model_female;
    /// <summary>
    /// These three reinforce bounds are computed in DoAfterLoad only for Equip items and stay 0 for
    /// every other type.
    /// </summary>
    private int _min_reinforce_value;
    private int _max_reinforce_value;
    private int _max_reinforce_value_tierup;
    public int _collection;

    /// <summary>
    /// Stays Count unless Load registers this consumable as the contents point item for one of five
    /// point types.
    /// </summary>
    fcE_CONTENTS_POINT_TYPE _contents_point_type = fcE_CONTENTS_POINT_TYPE.Count;

    public fcE_ITEM_TYPE p_item_type { get { return _item_type; } }
    public fcE_ITEM_EQUIP_TYPE p_item_equip_type { get { return _item_equip_type; } }
    public fcE_ITEM_AVATAR_TYPE p_item_avatar_type { get { return _item_avatar_type; } }
    public fcE_ITEM_CONSUMABLE_TYPE p_item_consumable_type { get { return _item_consumable_type; } }
    public fcE_ITEM_ARTIFACT_TYPE p_item_artifact_type { get { return _item_artifact_type; } }
    public fcE_ITEM_USE_TYPE p_item_use_type { get { return _item_use_type; } }
    public fcE_ITEM_GRADE p_item_grade { get { return _item_grade; } }
    public fcE_CHARACTER_TYPE p_character_type { get { return _character_type; } }
    public bool p_is_equip_item { get { return (_item_type == fcE_ITEM_TYPE.Equip); } }
    public bool p_is_use_item { get { return (_item_type == fcE_ITEM_TYPE.Use); } }
    public bool p_is_use_box { get { return (_item_type == fcE_ITEM_TYPE.Use); } }
    public bool p_is_use_enter_mission { get { return (_item_type == fcE_ITEM_TYPE.Use && _item_use_type == fcE_ITEM_USE_TYPE.EnterMission); } }
    /// <summary>
    /// Covers the same three types that DoAfterLoad accepts for ItemOptionKey.
    /// </summary>
    public bool p_has_itemoption { get { return (_item_type == fcE_ITEM_TYPE.Equip || p_is_artifact || p_is_avatar); } }
    /// <summary>
    /// Combine materials and sell items differ only in special item type, and Load adds both to the
    /// drop item list.
    /// </summary>
    public bool p_is_combine_material { get { return (_item_type == fcE_ITEM_TYPE.Consumable && _item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.CombineMaterial && _special_item_type == fcE_SPECIAL_ITEM_TYPE.Normal); } }
    public bool p_is_sell_item { get { return (_item_type == fcE_ITEM_TYPE.Consumable && _item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.CombineMaterial && _special_item_type == fcE_SPECIAL_ITEM_TYPE.Sell); } }
    public bool p_is_point_item { get { return (_item_type == fcE_ITEM_TYPE.Consumable && _item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.Point); } }
    public bool p_is_event_item { get { return (_item_type == fcE_ITEM_TYPE.Consumable && _item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.Event); } }
    /// <summary>
    /// Every alchemy item is also a point item, so p_is_point_item is true for it as well.
    /// </summary>
    public bool p_is_alchemy_item { get { return (_item_type == fcE_ITEM_TYPE.Consumable && _item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.Point && _special_item_type == fcE_SPECIAL_ITEM_TYPE.Alchemy); } }
    public bool p_is_artifact { get { return (_item_type == fcE_ITEM_TYPE.Artifact); } }
    public bool p_is_avatar { get { return (_item_type == fcE_ITEM_TYPE.Avatar); } }
    public bool p_is_reinforce { get { return (_item_type == fcE_ITEM_TYPE.Consumable && _item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.Reinforce); } }
    public bool p_is_item_option_change { get { return (_item_type == fcE_ITEM_TYPE.Consumable && _item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.ItemOptionChange); } }
    /// <summary>
    /// Requires that the item is not tied to a character type (Count) and that it is one of four
    /// consumable or mission-ticket kinds.
    /// </summary>
    public bool p_is_warehouse_item { get { return (_character_type == fcE_CHARACTER_TYPE.Count && (p_is_combine_material || p_is_point_item || p_is_event_item || p_is_use_enter_mission)); } }
    public bool p_can_move_warehouse { get { return (p_is_artifact || p_is_avatar); } }
    public bool p_is_attribution { get { return _is_attribution; } }
    public bool p_is_stackable { get { return _is_stackable; } }
    public fcE_CONTENTS_POINT_TYPE p_contents_point_type { get { return _contents_point_type; } }
    /// <summary>
    /// Any sex other than Woman, including the default Man, gets the male model string.
    /// </summary>
    public string p_model(fcE_CHARACTER_SEX sex = fcE_CHARACTER_SEX.Man)
    {
        return (sex == fcE_CHARACTER_SEX.Woman ? _model_female : _model);
    }
    /// <summary>
    /// True when the model string for that sex is null or empty.
    /// </summary>
    public bool p_is_transparent_avatar_model(fcE_CHARACTER_SEX sex)
    {
       return string.IsNullOrEmpty(p_model(sex));
    }
    public int p_min_reinforce_value { get { return _min_reinforce_value; } }
    public int p_max_reinforce_value { get { return _max_reinforce_value; } }
    public int p_max_reinforce_value_tierup { get { return _max_reinforce_value_tierup; } }

    /// <summary>
    /// Scales the base point by reinforcement measured against the item's ability value, and the
    /// int cast drops the fraction. Example: _equip_point 200, _ability_value 50 and
    /// reinforce_total_value 25 give rate 0.5, up_value 100 and a result of 300.
    /// </summary>
    public int GetEquipPoint(int reinforce_total_value)
    {
        // Checking _ability_value here keeps the rate division below from dividing by zero.
        if (_equip_point <= 0 || _ability_value <= 0)
            return 0;

        // With no reinforcement the base point is returned unchanged.
        if (reinforce_total_value <= 0)
           return _equip_point;

        float rate = (float)reinforce_total_value / (float)_ability_value;        
        int up_value = (int)(_equip_point * rate);

        return _equip_point + up_value;
    }

    /// <summary>
    /// The first 10 reinforce levels each add ceil(10% of the base point), and every level above 10
    /// adds the flat transcend bonus from _other_data. Example: point 95 at level 13 gives base_val
    /// 10, temp 100 and 3 transcend levels, so the result is 195 + 3 * bonus.
    /// </summary>
    public int GetArtifactPoint(int reinforce_level)
    {
        if (_equip_point <= 0)
            return 0;

        int base_reinforce_level = 0;
        int reinforce_transcend_level = 0;

        // Splits the level into a normal part capped at 10 and a transcend remainder. Level 7
        // gives (7, 0) and level 12 gives (10, 2).
        if (reinforce_level <= 10)
        {
            base_reinforce_level = reinforce_level;
        }
        else
        {
            base_reinforce_level = 10;
            reinforce_transcend_level = reinforce_level - 10;
        }

        // Rounds up, so a point of 95 contributes 10 per normal level rather than 9.5.
        float base_val = Mathf.Ceil(_equip_point * 0.1f);

        float temp = base_val * base_reinforce_level;


        return _equip_point + (int)temp + (reinforce_transcend_level * fcSingleton<fcDataManager>.Instance._other_data._artifact_point_transcend);
    }

    /// <summary>
    /// Level 0 returns the base point, and each level adds one more multiple of it. Point 100 at
    /// level 4 gives 500.
    /// </summary>
    public int GetAvatarPoint(int reinforce_level)
    {
        if (_equip_point <= 0)
            return 0;

        return _equip_point * (reinforce_level + 1);
    }

    /// <summary>
    /// Each column is read in turn, and a missing or unreadable column stops the load with false.
    /// Registrations into _other_data lists happen only after every column is read.
    /// </summary>
    public override bool Load(fcDataSheet dataSheet)
    {
        // The base record's columns load first, and their failure rejects the item before any item
        // column is read.
        if (!base.Load(dataSheet))
            return false;

        // One string buffer is reused for every text column, and each GetData call overwrites it.
        string data_string = string.Empty;        
        if (!dataSheet.GetData("ItemType", ref data_string))
            return false;
        _item_type = fcDataType.GetItemType(data_string);
        if (!dataSheet.GetData("SpecialItemType", ref data_string))
            return false;
        _special_item_type = fcDataType.GetSpecialItemType(data_string);
        // SubType is read for every item but is interpreted by item type. For types outside this
        // chain every sub-type field keeps its default.
        if (!dataSheet.GetData("SubType", ref data_string))
            return false;
        if (_item_type == fcE_ITEM_TYPE.Equip)
        {
            _item_equip_type = fcDataType.GetItemEquipType(data_string);            
        }
        else if (_item_type == fcE_ITEM_TYPE.Consumable)
        {
            _item_consumable_type = fcDataType.GetItemConsumableType(data_string);
            // Every consumable stacks, whatever its sub-type.
            _is_stackable = true;
        }
        else if (_item_type == fcE_ITEM_TYPE.Use)
        {
            _item_use_type = fcDataType.GetItemUseType(data_string);
            // Among Use items only random boxes and mission entry items stack, and plain boxes do
            // not.
            if (_item_use_type == fcE_ITEM_USE_TYPE.RandomBox || _item_use_type == fcE_ITEM_USE_TYPE.EnterMission)
                _is_stackable = true;
        }
        else if (_item_type == fcE_ITEM_TYPE.Artifact)
        {
            _item_artifact_type = fcDataType.GetArtifactType(data_string);
        }
        else if (_item_type == fcE_ITEM_TYPE.Avatar)
        {
            _item_avatar_type = fcDataType.GetItemAvatarType(data_string);
        }
        if (!dataSheet.GetData("ItemGrade", ref data_string))
            return false;
        _item_grade = fcDataType.GetItemGrade(data_string);
        if (!dataSheet.GetData("EquipLevel", ref _equip_level))
            return false;
        if (!dataSheet.GetData("EquipPoint", ref _equip_point))
            return false;
        if (!dataSheet.GetData("DropGroupLevel", ref _drop_group_level))
            return false;
        if (!dataSheet.GetData("CharacterType", ref data_string))
            return false;
        _character_type = fcDataType.GetCharacterType(data_string);
        // Fills _group_index from the GroupIndex column, and a failure rejects the item.
        if (!LoadGroupIndex(dataSheet, "GroupIndex", ref _group_index))
            return false;
        if (!dataSheet.GetData("AbilityType", ref data_string))
            return false;
        _ability_type = fcDataType.GetCharacterStatType(data_string);
        if (!dataSheet.GetData("AbilityValue", ref _ability_value))
            return false;
        if (!dataSheet.GetData("OptionGroupKey", ref _option_group_key))
            return false;
        if (!dataSheet.GetData("ItemOptionKey", ref _item_option_key))
            return false;
        if (!dataSheet.GetData("AbnormalGroupKey", ref _abnormal_group_key))
            return false;
        if (!dataSheet.GetData("ChangeItemKey", ref _change_item_key))
            return false;
        if (!dataSheet.GetData("ItemCombineGroupKey", ref _item_combine_group_key))
            return false;
        if (!dataSheet.GetData("TierRating", ref _item_tier_rating))
            return false;
        // Artifacts store an item key in the combine group column. It is moved to
        // _combine_item_key here, after the column is read, so DoAfterLoad looks it up as an item
        // and never as a combine group.
        if (_item_combine_group_key > 0 && _item_type == fcE_ITEM_TYPE.Artifact)
        {
            _combine_item_key = _item_combine_group_key;
            _item_combine_group_key = 0;
        }        
        if (!dataSheet.GetData("BuyGold", ref _buy_gold))
            return false;
        if (!dataSheet.GetData("IsBuyCarat", ref _is_buy_carat, false))
            return false;
        if (!dataSheet.GetData("Param", ref _param))
            return false;
        if (!dataSheet.GetData("Model", ref _model))
            return false;
        if (!dataSheet.GetData("Model_Female", ref _model_female))
            return false;
        if (!dataSheet.GetData("Icon", ref _resouce_icon))
            return false;

        if (!dataSheet.GetData("CollectionSort", ref _collection))
            return false;

        // Five consumable sub-types each register this item as the data for their contents point
        // type. If registration fails the load fails, and _contents_point_type is set only after
        // success.
        if (_item_type == fcE_ITEM_TYPE.Consumable)
        {
            if (_item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.Reinforce)
            {
                if(!fcSingleton<fcDataManager>.Instance._other_data.SetContentsPointData(fcE_CONTENTS_POINT_TYPE.Reinforce, this))
                    return false;
                _contents_point_type = fcE_CONTENTS_POINT_TYPE.Reinforce;
            }
            else if(_item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.ItemOptionChange)
            {
                if (!fcSingleton<fcDataManager>.Instance._other_data.SetContentsPointData(fcE_CONTENTS_POINT_TYPE.OptionChange, this))
                    return false;
                _contents_point_type = fcE_CONTENTS_POINT_TYPE.OptionChange;
            }  
            else if (_item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.BuddyPoint)
            {
                if (!fcSingleton<fcDataManager>.Instance._other_data.SetContentsPointData(fcE_CONTENTS_POINT_TYPE.BuddyPoint, this))
                    return false;
                _contents_point_type = fcE_CONTENTS_POINT_TYPE.BuddyPoint;
            }
            else if (_item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.WorldBossPoint)
            {
                if (!fcSingleton<fcDataManager>.Instance._other_data.SetContentsPointData(fcE_CONTENTS_POINT_TYPE.WorldBossPoint, this))
                    return false;
                _contents_point_type = fcE_CONTENTS_POINT_TYPE.WorldBossPoint;
            }
            else if (_item_consumable_type == fcE_ITEM_CONSUMABLE_TYPE.DeathMatchPoint)
            {
                if (!fcSingleton<fcDataManager>.Instance._other_data.SetContentsPointData(fcE_CONTENTS_POINT_TYPE.DeathMatchPoint, this))
                    return false;
                _contents_point_type = fcE_CONTENTS_POINT_TYPE.DeathMatchPoint;
            }

            // Combine materials and sell items are added to the shared drop item list.
            if (p_is_combine_material || p_is_sell_item)
            {
                fcSingleton<fcDataManager>.Instance._other_data.AddDropItemList(this);
            }

            // Point items, alchemy items included, are added to the shared point item list.
            if (p_is_point_item)
            {
                fcSingleton<fcDataManager>.Instance._other_data.AddPointItemList(this);
            }
        }
        else if (_item_type == fcE_ITEM_TYPE.Equip || _item_type == fcE_ITEM_TYPE.Artifact || _item_type == fcE_ITEM_TYPE.Avatar)
        {
            fcSingleton<fcDataManager>.Instance._other_data.AddDropItemList(this);
        }
        else if (_item_type == fcE_ITEM_TYPE.Use && _item_use_type == fcE_ITEM_USE_TYPE.Box)
        {
            // 아이템 도감에 노출되지 않는건 다 귀속으로 만든다.
            _is_attribution = true;
        }

        // Applies to any item type whose grade is Legend, not only Equip.
        if(_item_grade == fcE_ITEM_GRADE.Legend)
            fcSingleton<fcDataManager>.Instance._other_data.AddLegendEquipItemList(this);

        return true;
    }

    /// <summary>
    /// Loads only the translated Name into _name_key and _name, and returns true whatever happens.
    /// </summary>
    public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
    {
        Load_Trans_String(dataSheet, "Name", ref _name_key, ref _name, load_text);
        return true;
    }

    /// <summary>
    /// 이미 데이터들이 로드 된 이후에 수행이 필요한것들을 수행          
    /// </summary>
    public override bool DoAfterLoad()
    {
        if (_option_group_key > 0)
        {
            // Use items are allowed an option group because box rewards come from it (see
            // GetUseBoxItemList).
            if (_item_type != fcE_ITEM_TYPE.Equip && _item_type != fcE_ITEM_TYPE.Use && _item_type != fcE_ITEM_TYPE.Artifact && _item_type != fcE_ITEM_TYPE.Avatar)
            {
                PrintError("This item type can not use [OptionGroupKey] : " + _option_group_key);
                return false;
            }
            // The option group and the abnormal group both come from the same random group table
            // on _other_data.
            _option_group = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData(_option_group_key);
            if (_option_group == null)
            {
                PrintError("OptionGroupKey can not be found. : " + _option_group_key);
                return false;
            }
        }
        if (_abnormal_group_key > 0)
        {
            // Only Equip and Artifact items may carry an abnormal group.
            if (_item_type != fcE_ITEM_TYPE.Equip && _item_type != fcE_ITEM_TYPE.Artifact)
            {
                PrintError("This item type can not use [AbnormalGroupKey] : " + _abnormal_group_key);
                return false;
            }
            _abnormal_group = fcSingleton<fcDataManager>.Instance._other_data.GetRandomGroupData(_abnormal_group_key);
            if (_abnormal_group == null)
            {
                PrintError("AbnormalGroupKey can not be found. : " + _abnormal_group_key);
                return false;
            }
        }
        if (_change_item_key > 0)
        {
            _change_item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(_change_item_key, fcE_DATAINFO_TYPE.Item);
            if (_change_item_data == null)
            {
                PrintError("ChangeItemKey can not be found. : " + _change_item_key);
                return false;
            }
        }
        // The combine group must exist and must not be flagged as an alchemy group.
        if (_item_combine_group_key > 0)
        {
            _item_combine_group = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCombineGroup>(_item_combine_group_key, fcE_DATAINFO_TYPE.CombineGroup);
            if (_item_combine_group == null)
            {
                PrintError("ItemCombineGroupKey can not be found. : " + _item_combine_group_key);
                return false;
            }

            if (_item_combine_group._is_alchemy)
            {
                PrintError("ItemCombineGroupKey is Alchemy GroupKey : " + _item_combine_group_key);
                return false;
            }            
        }
        // Only artifacts reach this lookup, because Load moved their key here.
        if (_combine_item_key > 0)
        {
            _combine_item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(_combine_item_key, fcE_DATAINFO_TYPE.Item);
            if (_combine_item_data == null)
            {
                PrintError("Item can not be found.[ItemCombineGroupKey] : " + _combine_item_key);
                return false;
            }
        }
        if (_item_option_key > 0)
        {
            _item_option_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItemOption>(_item_option_key, fcE_DATAINFO_TYPE.ItemOption);
            if (_item_option_data == null)
            {
                PrintError("[ItemOptionKey] can not be found in ItemOption. : " + _item_option_key);
                return false;
            }
            // 아이템 옵션의 최대 값과 최소값이 같아야 한다. (특정 부분에서 특수 처리를 위함) 여기 스킬과 다른점은 GetRandomParam 호출이 너무 자주 일어나서 미리 처리하는것임
            if( _item_option_data._min_value != _item_option_data._max_value)
            {
                PrintError("item option min and max value are different!. : " + _item_option_key);
                return false;
            }
            // The type check runs after the lookup, so a missing key is reported before a wrong
            // item type. Use items are rejected here even though they may carry an option group.
            if( _item_type != fcE_ITEM_TYPE.Equip && _item_type != fcE_ITEM_TYPE.Artifact && _item_type != fcE_ITEM_TYPE.Avatar)
            {
                PrintError("[ItemOptionKey] is only used by [Equip or Artifact item]. : " + _item_option_key);
                return false;
            }
        }
        // 장비 아이템 일 경우 최소 강화 수치, 최대 강화 수치 정보를 ability value로 계산해 둔다, 
        // 장비 아이템 강화에만 사용된다. 
        if (p_item_type == fcE_ITEM_TYPE.Equip)
        {
            // The tables give a percentage of the ability value for each equip type, rounded up.
            // Example: _ability_value 50 at 20% gives 10, and at 15% gives 7.5, which rounds up to
            // 8.
            _min_reinforce_value = Mathf.CeilToInt(_ability_value * fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMinValue(p_item_equip_type) * 0.01f);
            _max_reinforce_value = Mathf.CeilToInt(_ability_value * fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValue(p_item_equip_type) * 0.01f);

            // Uses the same formula with the tier-up percentage table.
            _max_reinforce_value_tierup = Mathf.CeilToInt(_ability_value * fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValueTierup(p_item_equip_type) * 0.01f);
        }          
        return true;

    }

    /// <summary>
    /// 이미 데이터들이 로드 된 이후에 수행이 필요한것들을 수행 (DoAfterLoad에서 로드 완료된 데이터만 사용가능)
    /// </summary>
    public override bool DoSubAfterLoad()
    {
        // The combine group picks the equip item that matches this item's character type. The flag
        // is set only when both this item and the result are Legend.
        if (_item_combine_group != null && p_item_type == fcE_ITEM_TYPE.Equip && p_item_grade == fcE_ITEM_GRADE.Legend)
        {
            fcDataInfoItem tempItem = _item_combine_group.GetCombineEquipItem(p_character_type);
            if(tempItem != null && tempItem.p_item_grade == fcE_ITEM_GRADE.Legend)
                _is_special_item_upgrade = true;
        }

        // The item's _param names the mission, and that mission's _param must name this item's
        // key. Example: item 5001 with _param 300 requires mission 300 to have _param 5001.
        if (p_is_use_enter_mission)
        {
            _enter_data_mission = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(_param, fcE_DATAINFO_TYPE.Mission);
            if (_enter_data_mission == null)
            {
                PrintError("Can not find mission key : " + _param);
                return false;
            }
            if (_key != _enter_data_mission._param)
            {
                PrintError("Enter mission item value is not match : " + _param);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Equip: Legend and Epic 3, Rare 1. Avatar: FiveStar 3, Legend and Epic 2, Rare and Common 1.
    /// Every other type or grade gives 0.
    /// </summary>
    public int GetOptionCount()
    {
        if (_item_type == fcE_ITEM_TYPE.Equip)
        {
            if (_item_grade == fcE_ITEM_GRADE.Legend)
                return 3;
            else if (_item_grade == fcE_ITEM_GRADE.Epic)
                return 3;
            else if (_item_grade == fcE_ITEM_GRADE.Rare)
                return 1;
        }
        else if (_item_type == fcE_ITEM_TYPE.Avatar)
        {
            if (_item_grade == fcE_ITEM_GRADE.FiveStar)
                return 3;
            else if (_item_grade == fcE_ITEM_GRADE.Legend)
                return 2;
            else if (_item_grade == fcE_ITEM_GRADE.Epic)
                return 2;
            else if (_item_grade == fcE_ITEM_GRADE.Rare)
                return 1;
            else if (_item_grade == fcE_ITEM_GRADE.Common)
                return 1;
        }
        return 0;
    }

    public int GetSocketCount()
    {
        return 0;
    }

    /// <summary>
    /// The text key is built from the enum member name through ToString, so renaming an enum member
    /// changes which text is looked up.
    /// </summary>
    public string GetString_ItemType()
    {
        return fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_TYPE_" + _item_type.ToString());
    }
    /// <summary>
    /// Avatar sub-types share the GT_ITEM_EQUIP_TYPE_ prefix with equip sub-types. Use items and
    /// other types return an empty string.
    /// </summary>
    public string GetString_EquipType()
    {
        if (_item_type == fcE_ITEM_TYPE.Equip)
        {
            return fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP_TYPE_" + _item_equip_type.ToString());
        }
        else if (_item_type == fcE_ITEM_TYPE.Consumable)
        {
            return fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_CONSUMABLE_" + _item_consumable_type.ToString());
        }
        else if (_item_type == fcE_ITEM_TYPE.Artifact)
        {
            return fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ARTIFACT_" + _item_artifact_type.ToString());
        }
        else if (_item_type == fcE_ITEM_TYPE.Avatar)
        {
            return fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_EQUIP_TYPE_" + _item_avatar_type.ToString());
        }
        return string.Empty;
    }
    public string GetString_ConsumableType()
    {
        return fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_CONSUMABLE_" + _item_consumable_type.ToString());
    }
    /// <summary>
    /// Equip and Avatar grades use named text keys. An artifact shows its grade's enum ordinal plus
    /// one in {value}, so ordinal 2 shows 3. Other types return an empty string.
    /// </summary>
    public string GetString_GradeType()
    {
        if (_item_type == fcE_ITEM_TYPE.Equip)
        {
            return fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_" + _item_grade.ToString());
        }
        else if (_item_type == fcE_ITEM_TYPE.Artifact)
        {
            return fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Artifact").Replace("{value}", ((int)_item_grade + 1).ToString());
        }
        else if (_item_type == fcE_ITEM_TYPE.Avatar)
        {
            return fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Avatar_" + _item_grade.ToString());
        }
        return string.Empty;
    }

    public string GetString_CharacterType()
    {
        return fcSingleton<fcGameText>.Instance.GetText("GT_CHARACTER_TYPE_" + _character_type.ToString());
    }

    // 아이템 판매가 
    public int GetItemSalesPrice(int count)
    {
        int price = 0;
        if (_item_type == fcE_ITEM_TYPE.Equip || _item_type == fcE_ITEM_TYPE.Artifact || _item_type == fcE_ITEM_TYPE.Avatar)
        {
            price = fcSingleton<fcDataManager>.Instance._other_data.GetEquipItemSalePrice(_drop_group_level, _item_grade);
        }
        else
        {
            price = Mathf.CeilToInt(_buy_gold * fcSingleton<fcDataManager>.Instance._other_data._sales_price_rate);
        }
        // 최소값 판매 반환 보장
        if (price <= 0)
            price = 1;

        return price * count;
    }

 

    /// <summary>
    /// Returns reinforce_value as a rounded-up percentage of the max value times the tier-0 max
    /// reinforce count. The int divided by a float is float division. Example: a divisor of 40 and
    /// a value of 11 give ceil(27.5) = 28.
    /// </summary>
    public int GetReinforceRate(int reinforce_value)
    {        
        float max_reinforce_value = fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValue(p_item_equip_type, _ability_value) * fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0);
        return Mathf.CeilToInt(((reinforce_value / max_reinforce_value)) * 100.0f);
    }

    /// <summary>
    /// The percentage is taken against the single tier-up max value. A tier-up max of 8 and a value
    /// of 6 give 75.
    /// </summary>
    public int GetReinforceRateTierup(int reinforce_value)
    {
        float max_reinforce_value = fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValueTierup(p_item_equip_type, _ability_value);
        return Mathf.CeilToInt(((reinforce_value / max_reinforce_value)) * 100.0f);
    }

    /// <summary>
    /// The divisor is the tier-up max value times the extra reinforce count the item's tier rating
    /// allows over tier 0. Example: max 5, counts 12 and 10, so a divisor of 10 and a value of 3
    /// give 30.
    /// </summary>
    public int GetReinforceTotalRateTierup(int reinforce_value)
    {
        float max_reinforce_value = fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValueTierup(p_item_equip_type, _ability_value) * (fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(_item_tier_rating) - fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0));
        return Mathf.CeilToInt(((reinforce_value / max_reinforce_value)) * 100.0f);
    }

    /// <summary>
    /// Returns a colored up or down marker plus the absolute difference to one decimal place. It
    /// does so only when compare_item exists and both items' resolved option data share an option
    /// type, and otherwise returns an empty string. Both items must have _item_option_data
    /// resolved.
    /// </summary>
    public string GetString__ArtifactCompareValue(int reinforce_level, fcDataInfoItem compare_item = null, int compare_reinforce_level = 0)
    {
        if (compare_item != null && compare_item._item_option_data._option_type == _item_option_data._option_type)
        {
            string tempString;

            float compair_temp = this._item_option_data.Get_ArtifactValue(reinforce_level) - compare_item._item_option_data.Get_ArtifactValue(compare_reinforce_level);
            // Differences within ±0.001 count as equal and return an empty string, so float noise
            // shows no marker.
            if (compair_temp > 0.001f)
            {
                tempString = " [00FF00]" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.UpTriangle);
            }
            else if (compair_temp < -0.001f)
            {
                tempString = " [FF0000]" + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.DownTriangle);
            }
            else
            {
                return string.Empty;
            }
            // The icon already shows the direction, so the number is printed without a sign. 10.0
            // against 12.5 gives the down marker and "2.5".
            compair_temp = Mathf.Abs(compair_temp);
            tempString += compair_temp.ToString("F1");
            return tempString;
        }
        return string.Empty;

    }

    /// <summary>
    /// Builds the artifact tooltip in up to four sections, each ending in a blank line: transcend
    /// bonus, unique options, linked abnormal effects and set bonus. The transcend section reads
    /// _item_option_data, which must be resolved for levels above 10.
    /// </summary>
    public string GetString_ArtifactSubDesc(fcCharacter hero, int reinforce_level, fcDataInfoItem compare_item = null, int compare_reinforce_level = 0)
    {
        StringBuilder s = new StringBuilder();

        if (reinforce_level > 10 && this._item_option_data._min_value == this._item_option_data._max_value)
        {
            s.AppendFormat("[ffffff]" + fcSingleton<fcGameText>.Instance.GetText("GT_Artifact_Trans_Reinforce") + "\n");

            // The transcend bonus is the fixed option value times the levels above 10. A min value
            // of 4 at level 13 gives 12.
            int g_reinforce_value = this._item_option_data._min_value * (reinforce_level - 10);
            // The restriction check uses the player's own hero from fcPlayerInfo, while the bonus
            // text uses the level of the hero parameter.
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._max_hero_level)
            {
                s.AppendFormat("[ff0000]{0}\n", this._item_option_data.ToGameText_Artifact_transcendence(hero.p_level, g_reinforce_value));
                s.AppendFormat("(" + fcSingleton<fcGameText>.Instance.GetText("GT_Artifact_Trans_Reinforce_Restriction").Replace("{Value}", fcSingleton<fcDataManager>.Instance._other_data._max_hero_level.ToString()) + ")\n\n");
            }
            else
            {
                s.AppendFormat("[ed841a]{0}\n\n", this._item_option_data.ToGameText_Artifact_transcendence(hero.p_level, g_reinforce_value));
            }

            
        }

        if (this._option_group != null)
        {
            List<fcDataInfoItemOption> option_list = new List<fcDataInfoItemOption>();
            this._option_group.GetItemOptionList(ref option_list);
            if (option_list.Count > 0)
            {
                s.AppendFormat("[ffffff]" + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Option_Unique") + "\n");
                // With a comparison item, each option line gets a comparison suffix computed
                // against the other item's option group list.
                if(compare_item != null && compare_item._option_group != null)
                {
                    List<fcDataInfoItemOption> compare_list = new List<fcDataInfoItemOption>();
                    compare_item._option_group.GetItemOptionList(ref compare_list);

                    for (int i = 0; i < option_list.Count; ++i)
                    {
                        s.AppendFormat("[7d7aff]{0}{1}\n", option_list[i].ToGameText_Artifact(reinforce_level, true), option_list[i].GetCompairValue_Artifact(reinforce_level, compare_reinforce_level, compare_list));
                    }

                }
                else
                {
                    for (int i = 0; i < option_list.Count; ++i)
                    {
                        s.AppendFormat("[7d7aff]{0}\n", option_list[i].ToGameText_Artifact(reinforce_level, true));
                    }
                }
                s.Append("\n");
            }
        }

        if (this._abnormal_group != null)
        {
            List<fcDataInfoAbnormal> abnormal_list = new List<fcDataInfoAbnormal>();
            // Abnormal effects are filtered by the hero's character type, and each one gets its
            // own heading line.
            this._abnormal_group.GetAbnormalList(ref abnormal_list, hero.p_character_type);

            foreach (fcDataInfoAbnormal ab_data in abnormal_list)
            {
                s.AppendFormat("[ffffff]{0}\n[ed841a]{1}\n",
                    fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Option_Linked"),
                    ab_data.ToGameText_ItemAbnormal(hero.p_level, false, 1, 1));
            }
            s.Append("\n");
        }

        // The set is looked up by this item's key, and a null result means the item belongs to no
        // set.
        fcDataInfoItemSetOption set_option = fcSingleton<fcDataManager>.Instance._other_data.GetSetOption(this._key);
        if (set_option != null)
        {
            // Counts the artifacts the hero has equipped that belong to this set, so the header
            // reads like "(2/4)".
            fcItemInfo[] equip_artifact_list = hero.p_equip_manager.GetItemArray(fcE_ITEM_TYPE.Artifact);
            int set_count = 0;
            foreach (fcItemInfo artifact in equip_artifact_list)
            {
                if (set_option._item_list.ContainsKey(artifact.p_key))
                    ++set_count;
            }

            s.AppendFormat("[ffffff]{0} ({1}/{2})\n", set_option._name, set_count, set_option._item_list.Count);
            foreach (fcDataInfoItem set_item in set_option._item_list.Values)
            {
                // 착용중인지 아닌지

                if (hero != null && hero.p_equip_manager.FindItem(set_item._key) != null)
                {
                    s.AppendFormat("[00ff00]{0}\n", set_item._name);
                }
                else
                {
                    s.AppendFormat("[888888]{0}\n", set_item._name);
                }
            }
            s.Append("\n");
            
            // Slot i holds the bonus for a set of i+2 pieces, that is 2 to 5 pieces, so
            // _option_list needs at least four entries. Only the slot equal to set_count exactly
            // is highlighted: three equipped pieces light the 3-piece header alone. Empty slots
            // are skipped.
            for (int i = 0; i < 4; ++i)
            {
                if (set_option._option_list[i].Count <= 0)
                    continue;
                if (set_count == i + 2)
                {
                    s.AppendFormat("[00ff00]{0}\n",  fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ARTIFACT_SET_OPTION_NO").Replace("{set}", (i + 2).ToString()));
                }
                else
                {
                    s.AppendFormat("[888888]{0}\n",  fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ARTIFACT_SET_OPTION_NO").Replace("{set}", (i + 2).ToString()));
                }
                foreach (fcDataInfoItemOption set_option_item in set_option._option_list[i])
                {
                    s.AppendFormat("{0}{1}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge), set_option_item.ToGameText_Artifact(0, false));
                }
                s.Append("\n");
            }
        }

        return s.ToString();
    }

    /// <summary>
    /// A Box counts its Item-type entries whose item matches charater_type or has no character type
    /// (Count), so gold and other entry types add nothing. A RandomBox always counts 1. Other Use
    /// types and non-Use items give 0.
    /// </summary>
    public int GetUseBoxItemCount(fcE_CHARACTER_TYPE charater_type)
    {
        if (_item_type != fcE_ITEM_TYPE.Use)
            return 0;

        if (_item_use_type == fcE_ITEM_USE_TYPE.Box)
        {
            int total_count = 0;
            if (_option_group != null)
            {
                List<fcDataInfoRandomGroup> random_list = new List<fcDataInfoRandomGroup>();
                _option_group.GetDataInfoRandomGroupList(ref random_list);

                foreach (fcDataInfoRandomGroup random_data in random_list)
                {
                    if (random_data._type != fcE_RANDOM_GROUP_TYPE.Item)
                        continue;

                    fcDataInfoItem item_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(random_data._value_key, fcE_DATAINFO_TYPE.Item);
                    // An entry whose key finds no item is skipped without error.
                    if (item_data != null && (item_data.p_character_type == charater_type || item_data.p_character_type == fcE_CHARACTER_TYPE.Count))
                    {                        
                        ++total_count;
                    }
                }
            }
            return total_count;
        }
        else if (_item_use_type == fcE_ITEM_USE_TYPE.RandomBox)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Appends every entry of the option group to reward_list and keeps what the list already held.
    /// Non-Use items and items without an option group add nothing.
    /// </summary>
    public void GetUseBoxItemList(fcE_CHARACTER_TYPE charater_type, ref List<fcDataInfoRandomGroup> reward_list)
    {
        if (_item_type != fcE_ITEM_TYPE.Use)
            return;

        if (_option_group != null)
        {
            List<fcDataInfoRandomGroup> random_list = new List<fcDataInfoRandomGroup>();
            _option_group.GetDataInfoRandomGroupList(ref random_list);            

            foreach (fcDataInfoRandomGroup random_data in random_list)
            {
                reward_list.Add(random_data);
            }
        }
    }

    /// <summary>
    /// Gives the per-step max value, ceil(ability * percent * 0.01), times the tier-0 max reinforce
    /// count. Example: ability 50 at 15% gives 8, and a count of 10 gives 80. An ability of zero or
    /// less gives 0.
    /// </summary>
    public int GetMaxReinforceValue()
    {
        if(_ability_value > 0)
        {
            int max_value = Mathf.CeilToInt(_ability_value * fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValue(_item_equip_type) * 0.01f);
            return max_value * fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0);
        }
        return 0;
    }

    /// <summary>
    /// Maps grades 1 to 5 onto C, B, A, S and SS. Any other grade, and any non-avatar item, gives
    /// an empty string.
    /// </summary>
    public string GetAvatarGradeString(int grade)
    {
        if (!p_is_avatar)
            return string.Empty;

        if (grade == 1)
            return "C";
        else if (grade == 2)
            return "B";
        else if (grade == 3)
            return "A";
        else if(grade == 4)
            return "S";
        else if(grade == 5)
            return "SS";
        else if(grade == 6)
            return string.Empty;

        return string.Empty;
    }

    /// <summary>
    /// Only Equip items with a positive ability value give a nonzero result. Below index 10, rate
    /// is a percentage of the per-step max: ability 50, max 20% and rate 50 give ceil(5) = 5. From
    /// index 10 the fixed tier-up value is used and rate is ignored.
    /// </summary>
    public int GetRandomReinforceValueAdmin(int index, int rate)
    {
        if (_item_type != fcE_ITEM_TYPE.Equip)
            return 0;

        int add_value = 0;
        if (_ability_value > 0)
        {
            //성장 티어 확장하면서 10강부터는 고정 수치로 변경
            if (index < 10)
                add_value = Mathf.CeilToInt(_ability_value * fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValue(_item_equip_type) * 0.01f * (rate * 0.01f));
            else
                add_value = fcSingleton<fcDataManager>.Instance._other_data.GetItemReinforceMaxValueTierup(_item_equip_type, _ability_value);
        }

        return add_value;
    }

    /// <summary>
    /// Builds the reward list for a use item first, then prepends a header chosen from the entry
    /// count. Inserting the header at position 0 afterwards lets the header depend on the count.
    /// Mission entry items skip the reward list and get only the mission header.
    /// </summary>
    public string GetUseItemInfo(fcE_CHARACTER_TYPE type, bool is_popup_item_info = false)
    {
        int total_count = 0;
        StringBuilder s = new StringBuilder();
        if (p_is_use_enter_mission == false)
        {
            List<fcDataInfoRandomGroup> reward_list = new List<fcDataInfoRandomGroup>();
            GetUseBoxItemList(type, ref reward_list);

            // Both flags passed to GetRandomGroupString are true only for a RandomBox.
            string itemString = fcSingleton<fcDataManager>.Instance.GetRandomGroupString(_item_use_type == fcE_ITEM_USE_TYPE.RandomBox ? true : false,
                ref reward_list, type, _item_use_type == fcE_ITEM_USE_TYPE.RandomBox ? true : false);

            s.Append(itemString);

            // Counts raw reward entries, unlike GetUseBoxItemCount, which counts only matching
            // item entries.
            total_count = reward_list.Count;
        }

        string text = string.Empty;
        if (p_is_use_enter_mission && _enter_data_mission != null)
        {
            text = fcSingleton<fcGameText>.Instance.GetText("GT_USE_BOX_DESC_ENTER_MISSION");
            text = text.Replace("{mission}", _enter_data_mission._name);
        }
        else if (total_count <= 1)
        {
            text = fcSingleton<fcGameText>.Instance.GetText("GT_USE_BOX_DESC_ONE");
        }
        else
        {
            if (p_item_use_type == fcE_ITEM_USE_TYPE.Box)
            {
                text = fcSingleton<fcGameText>.Instance.GetText("GT_USE_BOX_DESC");
            }
            else if (p_item_use_type == fcE_ITEM_USE_TYPE.RandomBox)
            {
                text = fcSingleton<fcGameText>.Instance.GetText("GT_USE_RANDOM_BOX_DESC");
            }
        }

        // The popup form adds a blank line and opens a color tag for the listed rewards.
        if (is_popup_item_info)
            text += "\n\n[7d7aff]";
        else
            text += "\n";

        s.Insert(0, text);

        return s.ToString();
    }

    /// <summary>
    /// Non-Use items return an empty string. For Use items it lists each reward line, collapses
    /// artifact and avatar grade entries into one line each with their drop chance, then prepends a
    /// header chosen from the number of lines written.
    /// </summary>
    public string GetItemDesc(fcE_CHARACTER_TYPE type)
    {
        StringBuilder sb = new StringBuilder();

        if (p_is_use_item)
        {
            int total_count = 0;
            if (p_is_use_enter_mission == false)
            {
                List<fcDataInfoRandomGroup> reward_list = new List<fcDataInfoRandomGroup>();
                GetUseBoxItemList(type, ref reward_list);


                bool isItemRateFound = false;
                int totalRates = 0;

                // The denominator sums the rates of every entry, gold and carat included. Rates
                // 10, 30 and 60 show the 30 entry as 30%.
                foreach (fcDataInfoRandomGroup tempItem in reward_list)
                {
                    totalRates += tempItem._rate;
                }

                // These lists make sure each artifact grade and special type pair, and each
                // non-ancient avatar grade, is printed only once.
                List<KeyValuePair<fcE_ITEM_GRADE, fcE_SPECIAL_ITEM_TYPE>> foundArtifactList = new List<KeyValuePair<fcE_ITEM_GRADE, fcE_SPECIAL_ITEM_TYPE>>();

                List<fcE_ITEM_GRADE> foundAvatarList = new List<fcE_ITEM_GRADE>();
                
                for (int index = 0; index < reward_list.Count; ++index)
                {
                    fcDataInfoRandomGroup random_item = reward_list[index];
                    if (random_item._type == fcE_RANDOM_GROUP_TYPE.Gold)
                    {
                        // total_count grows once per printed reward line. Item entries can print
                        // several lines, one per item that GetItemInfoList returns.
                        ++total_count;
                        sb.AppendFormat("{0} {1} x{2}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge),
                            fcSingleton<fcGameText>.Instance.GetText("GT_Gold"), random_item._count);
                    }
                    else if (random_item._type == fcE_RANDOM_GROUP_TYPE.Carat)
                    {
                        ++total_count;
                        sb.AppendFormat("{0} {1} x{2}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge),
                            fcSingleton<fcGameText>.Instance.GetText("GT_Carat"), random_item._count);
                    }
                    else if (random_item._type == fcE_RANDOM_GROUP_TYPE.Item)
                    {
                        List<fcDataInfoItem> item_list = new List<fcDataInfoItem>();
                        random_item.GetItemInfoList(type, ref item_list);
                        foreach (fcDataInfoItem item_data in item_list)
                        {
                            ++total_count;
                            // Nested boxes print only their name, consumables always print the
                            // count, and other items print a grade tag with the count shown only
                            // above 1.
                            if (item_data.p_is_use_box)
                            {
                                sb.AppendFormat("{0} {1}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge),
                                    item_data._name);
                            }
                            else if (item_data.p_item_type == fcE_ITEM_TYPE.Consumable)
                            {
                                sb.AppendFormat("{0} {1} x{2}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge),
                                    item_data._name, random_item._count);
                            }
                            else
                            {
                                if (random_item._count > 1)
                                    sb.AppendFormat("{0} [{1}] {2} x{3}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge), item_data.GetString_GradeType(), item_data._name, random_item._count);
                                else
                                    sb.AppendFormat("{0} [{1}] {2}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge), item_data.GetString_GradeType(), item_data._name);
                            }
                        }
                    }
                    else if (random_item._type == fcE_RANDOM_GROUP_TYPE.AngelStone || random_item._type == fcE_RANDOM_GROUP_TYPE.AngelStoneGroup)
                    {
                        List<fcDataInfoSkill> skill_list = new List<fcDataInfoSkill>();
                        random_item.GetSkillInfoList(type, ref skill_list);
                        foreach (fcDataInfoSkill skill_data in skill_list)
                        {
                            ++total_count;
                            sb.AppendFormat("{0} {1}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge), skill_data._name);
                        }
                    }
                    else if (random_item._type == fcE_RANDOM_GROUP_TYPE.EquipItemGrade)
                    {
                        List<fcDataInfoItem> item_list = new List<fcDataInfoItem>();
                        random_item.GetItemInfoList(type, ref item_list);
                        foreach (fcDataInfoItem item_data in item_list)
                        {
                            ++total_count;
                            if(random_item._count > 1)
                                sb.AppendFormat("{0} [{1}] {2} x{3}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge), item_data.GetString_GradeType(), item_data._name, random_item._count);
                            else
                                sb.AppendFormat("{0} [{1}] {2}\n", fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Lozenge), item_data.GetString_GradeType(), item_data._name);
                        }
                    }
                    else if (random_item._type == fcE_RANDOM_GROUP_TYPE.ArtifactGrade)
                    {
                        List<fcDataInfoItem> item_list = new List<fcDataInfoItem>();                        
                        // The grade and special type come from the first returned item, which
                        // stands for the whole grade entry.
                        bool bFound = random_item.GetItemInfoList(type, ref item_list);
                        if (bFound)
                        {
                            KeyValuePair<fcE_ITEM_GRADE, fcE_SPECIAL_ITEM_TYPE> new_item = new KeyValuePair<fcE_ITEM_GRADE, fcE_SPECIAL_ITEM_TYPE>(item_list[0].p_item_grade, item_list[0]._special_item_type);
                            if (foundArtifactList.Contains(new_item) == false)
                            {
                                if (item_list[0]._special_item_type == fcE_SPECIAL_ITEM_TYPE.Ancient)
                                {
                                    sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_TYPE_AncientArtifacts"));
                                }
                                else
                                {
                                    sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_TYPE_Artifacts"));
                                }
                                sb.Append(" ");
                                sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Artifact"));
                                // Replace runs over the whole builder, so any "{value}" already
                                // written earlier is replaced too, not only the text just
                                // appended.
                                sb.Replace("{value}", ((int)item_list[0].p_item_grade + 1).ToString());
                                // The chance is the entry's share of totalRates as a percentage,
                                // formatted by GetItemRateString.
                                sb.Append(" (" + fcSingleton<fcGameText>.Instance.GetItemRateString((float)random_item._rate / (float)totalRates * 100f) + ")\n");

                                foundArtifactList.Add(new_item);
                            }
                        }

                        // Set even when nothing was found, so the closing rate notice still
                        // appears.
                        isItemRateFound = true;
                    }
                    else if (random_item._type == fcE_RANDOM_GROUP_TYPE.AvatarGrade)
                    {
                        List<fcDataInfoItem> item_list = new List<fcDataInfoItem>();
                        bool bFound = random_item.GetItemInfoList(type, ref item_list);
                        if (bFound && item_list.Count > 0)
                        {
                            // Ancient avatars print their own name and are not added to the grade
                            // dedup list.
                            if (item_list[0]._special_item_type == fcE_SPECIAL_ITEM_TYPE.Ancient)
                            {
                                sb.Append(item_list[0]._name);
                            }
                            else
                            {
                                if (foundAvatarList.Contains(item_list[0].p_item_grade) == false)
                                {
                                    sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_BASEVIEW_AVATAR"));
                                    sb.Append(" ");
                                    sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_GRADE_Avatar_" + item_list[0].p_item_grade.ToString()));
                                    sb.Append(" (" + fcSingleton<fcGameText>.Instance.GetItemRateString((float)random_item._rate / (float)totalRates * 100f) + ")\n");
                                }
                                foundAvatarList.Add(item_list[0].p_item_grade);
                            }
                        }
                        isItemRateFound = true;
                    }
                }

                // The rate notice is appended once, after all entries, if any grade entry was
                // seen.
                if (isItemRateFound)
                {
                    sb.Append("\n" + fcSingleton<fcGameText>.Instance.GetItemRateContentsString());
                }
            }
            string text = string.Empty;
            if (p_is_use_enter_mission)
            {
                // The mission is looked up again from _param here. If it is not found the header
                // stays empty.
                fcDataInfoMission mission_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(_param, fcE_DATAINFO_TYPE.Mission);
                if(mission_data != null)
                {
                    text = fcSingleton<fcGameText>.Instance.GetText("GT_USE_BOX_DESC_ENTER_MISSION");
                    text = text.Replace("{mission}", mission_data._name);
                }
            }
            else if (total_count <= 1)
            {
                text = fcSingleton<fcGameText>.Instance.GetText("GT_USE_BOX_DESC_ONE");
            }
            else
            {
                if (p_item_use_type == fcE_ITEM_USE_TYPE.Box)
                {
                    text = fcSingleton<fcGameText>.Instance.GetText("GT_USE_BOX_DESC");
                }
                else if (p_item_use_type == fcE_ITEM_USE_TYPE.RandomBox)
                {
                    text = fcSingleton<fcGameText>.Instance.GetText("GT_USE_RANDOM_BOX_DESC");
                }
            }
            // The separator and color tag are always added, even when the header text is empty.
            text += "\n\n[7d7aff]";

            // The header goes in front only after the body is built, because it depends on
            // total_count.
            sb.Insert(0, text);
        }
        return sb.ToString();
    }
}
