using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Client-side view of one inventory item (equipment, artifact or avatar). The reinforce level,
/// reinforce value and exp fields mean different things depending on the item type.
/// </summary>
public class fcItemInfo
{
    /// 아이템의 고유 id
    private ulong _uid;          // 장비 고유번호

    #region region - value

    /// <summary>
    /// 착용한 영웅 고유 ID
    /// </summary>
    private ulong _hero_uid;

    /// <summary>
    /// 아이템모델키
    /// </summary>
    private int _key;

    /// <summary>
    /// 갯수 (장비는 1)
    /// </summary>
    private uint _stack_cnt;

    /// <summary> 인벤 포지션 (Slot번호) </summary>
    private byte _position;

    // 강화 단계
    private byte _reinforce_level;

    // 강화 수치
    private ushort _reinforce_value;

    // 유물 현재 경험치
    private uint _artifact_exp;

    // 정령 현재 경험치
    private uint _avatar_exp;

    // 생성 스킬 abnormal_key
    private uint _abnormal_key;

    // 생성 스킬 abnormal data
    private fcDataInfoAbnormal _data_abnormal;

    // 재옵션 1~3
    private byte _reoption_no;                   //  1개만 사용 나머지는 확장성
    // 재옵션 회차 (Max 255)
    private byte _reoption_count;                //  장비 강화 시 초기화

    // 사용 기간 (Min)
    private long _use_period;

    /// <summary>
    /// 보이는 New 표시 여부(Local에서 추가된 장비카드만 차후 인벤토리에서 빼는 방향으로 결정됨) 
    /// </summary>
    private bool _is_new_item;
    /// <summary>
    /// 아이템을 장착한 경우 옷 에피소드에 보상을 출력할 여부
    /// </summary>
    public bool _show_equip_effect;

    /// <summary>
    /// Bit flags from fcE_ITEM_STATE, such as Lock and Attribution, tested with masks.
    /// </summary>
    private byte _state;

    /// <summary> 어떤 리스트에 속해있는지 알기위함 </summary>
    private fcItemManager.eListType _list_type;

    /// <summary> 스크립트 파일에서 읽어온 데이터임 </summary>
    private fcDataInfoItem _data;

    /// <summary> 장비의 옵션 </summary>
    private fcItemOption[] _options;

    // 강화별 강화수치 (길드원 정보 조회를 위함)
    private ushort[] _lst_item_reinforce_value;

    /// <summary>
    /// Copies org_item under a new uid. Options and the per-level reinforce list are cloned as
    /// arrays, but the fcItemOption elements and the data references stay shared with the original.
    /// </summary>
    public fcItemInfo(fcItemInfo org_item, ulong uid)
    {
        _uid = uid;

        _key = org_item._key;
        _data = org_item._data;      // 아이템 스크립트 정보
        _stack_cnt = org_item._stack_cnt;
        _hero_uid = org_item._hero_uid;    // 착용한 영웅
        _position = org_item._position;
        _artifact_exp = org_item._artifact_exp;
        _avatar_exp = org_item._avatar_exp;
        _use_period = org_item._use_period;
        _state = org_item._state;
        _abnormal_key = org_item._abnormal_key;       // 생성 스킬
        _data_abnormal = org_item._data_abnormal;   // 생성 스킬 스크립트
        _reoption_no = org_item._reoption_no;         
        _reoption_count = org_item._reoption_count;

        if (org_item._options != null)
        {
            // A shallow array clone, so each fcItemOption object is the same instance as in
            // org_item.
            _options = (fcItemOption[])org_item._options.Clone();
        }

        _reinforce_level = org_item._reinforce_level;
        _reinforce_value = org_item._reinforce_value;

        if (org_item._lst_item_reinforce_value != null)
        {
            _lst_item_reinforce_value = (ushort[])org_item._lst_item_reinforce_value.Clone();
        }
    }

    /// <summary>
    /// 서버에서 내려준 아이템 정보를 통해 세팅한다.
    /// </summary>
    /// <param name="info"></param>
    public fcItemInfo(ItemProperty info)
    {
        SetItemProperty(info);
    }

    /// <summary>
    /// 인게임(Hero Equip)에서 쓰이는 특수한 경우이다. 
    /// 직접 값을 생성한 후 스크립트 정보로 초기화 한다.
    /// </summary>
    /// <param name="key"></param>
    public fcItemInfo(int key)
    {
        // Builds a property with only key and position filled in. All other fields take the
        // ItemProperty defaults, including uid 0, and uid 0 makes the IsCan* checks below return
        // false.
        ItemProperty info = new ItemProperty();
        info.key = (ushort)key;

        _data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
        // When the key has no item data, SetItemProperty is never called and every field except
        // _data keeps its default.
        if(_data != null)
        {
            info.position = (byte)_data.p_item_equip_type;
            if (_data.p_is_avatar == true)
            {
                // For avatars the avatar slot type replaces the equip slot type as the position.
                info.position = (byte)_data.p_item_avatar_type;
            }

            SetItemProperty(info);
        }
    }

    //region property----------------------------------------------------------
    /// <summary>
    /// 고유 ID를 리턴함.
    /// </summary>
    public ulong p_uid
    {
        get
        {
            return _uid;
        }
        set
        {
            _uid = value;
        }
    }

    /// <summary>
    /// 착용한 영웅의 고유 ID를 리턴함.
    /// </summary>
    public ulong p_hero_uid
    {
        get
        {
            return _hero_uid;
        }
    }

    /// <summary>
    /// 착용한 영웅의 고유 ID를 셋트함.
    /// </summary>
    /// <param name="hero_id"></param>
    public void SetHeroID( ulong hero_id )
    {
        _hero_uid = hero_id;
    }

    /// <summary>
    /// 스크립트 고유 키를 리턴함.
    /// </summary>
    public int p_key
    {
        get
        {
            return _key;
        }
    }

    /// <summary>
    /// 갯수를 리턴함
    /// </summary>
    public uint _stack_count
    {
        get
        {
            return _stack_cnt;
        }
        set
        {
            _stack_cnt = value;
        }
    }
    
    /// <summary>
    /// Slot 번호를 리턴함.
    /// </summary>
    public byte p_position
    {
        get
        {
            return _position;
        }
        set
        {
            _position = value;
        }
    }
    /// <summary>
    /// 위치를 옮김
    /// </summary>
    /// <param name="position"></param>
    public void SetItemPosition( byte position )
    {
        _position = position;
    }

    /// <summary>
    /// 장비 강화 레벨을 리턴함.
    /// </summary>
    public byte p_reinforce_level
    {
        get
        {
            return _reinforce_level;
        }
    }

    /// <summary> 아티팩트 아이템의 최대 강화 레벨 리턴함. 트랜센던스 추가강화치 더함 </summary>
    public int GetArtifact_MaxReinforceLevel()
    {
        return fcSingleton<fcDataManager>.Instance._other_data._max_artifact_reinforce
            + fcSingleton<fcDataManager>.Instance._other_data.GetArtifactTrans_AddReinforceCount(_reinforce_value);
    }
    /// <summary> 아티팩트 아이템의 최대 강화레벨인지 확인 </summary>
    public bool IsArtifactMaxReinforceLevel()
    {
        // p_data is dereferenced without a check, so this throws when _data is null.
        if(p_data.p_item_type != fcE_ITEM_TYPE.Artifact)
        {
            return false;
        }

        if (_reinforce_level >= GetArtifact_MaxReinforceLevel())
        {
            return true;
        }
        return false;
    }
    /// <summary> 전체 강화 수치 리턴 (장비 - 기본+리스트, 아티팩트 - 특성, 정령 - 능력) </summary>
    public ushort p_reinforce_value
    {
        get
        {
            if(IsArtifactItem())
            {
                return _reinforce_value;
            }
            else if(IsAvatarItem())
            {
                return p_avatar_reinforce_value;
            }

            // 강화장비 보너스수치 더하기
            float fBounusRate = fcSingleton<fcDataManager>.Instance._other_data.GetReinforceBounusStatRate(GetReinforceRate());
            // Equipment gets a bonus on top of _reinforce_value, rounded up from the base ability:
            // ability 30 at rate 0.15 adds ceil(4.5) = 5. The ushort cast wraps silently if the
            // sum passes 65535.
            if (fBounusRate > 0f)
            {
                return (ushort)(_reinforce_value + Mathf.CeilToInt(p_ability_value * fBounusRate));
            }
            return _reinforce_value;
        }
    }
    /// <summary> 강화 수치 리턴(보너스 미포함) </summary>
    public ushort p_reinforce_withoutbounus
    {
        get
        {
            if (IsAvatarItem())
            {
                return p_avatar_reinforce_value;
            }

            return _reinforce_value;
        }
    }
    /// <summary> 정령 아이템 버프수치 (ability_value * reinforce level) </summary>
    public ushort p_avatar_reinforce_value
    {
        get
        {
            // The product is cast to ushort and wraps above 65535.
            return (ushort)(p_ability_value * _reinforce_level);
        }
    }
    /// <summary> 강화 보너스 수치 리턴 </summary>
    public ushort p_reinforce_bounus
    {
        get
        {
            // 강화장비 보너스수치 더하기
            float fBounusRate = fcSingleton<fcDataManager>.Instance._other_data.GetReinforceBounusStatRate(GetReinforceRate());
            if (fBounusRate > 0f)
            {
                return (ushort)Mathf.CeilToInt(p_ability_value * fBounusRate);
            }
            return 0;
        }
    }

    /// <summary> 장비: [?], 유물: 현재 경험치값, 정령: 현재 경험치값 </summary>
    public uint p_artifact_exp
    {
        get
        {
            return _artifact_exp;
        }
    }
    /// <summary> 장비: [?], 유물: [?], 정령: 현재 경험치값 </summary>
    public uint p_avatar_exp
    {
        get
        {
            return _avatar_exp;
        }
    }
    public uint p_abnormal_key
    {
        get
        {
            return _abnormal_key;
        }
    }
    public fcDataInfoAbnormal p_data_abnormal
    {
        get
        {
            return _data_abnormal;
        }
    }
    public byte p_reoption_no
    {
        get
        {
            return _reoption_no;
        }
    }
    /// <summary>
    /// 재옵션 1번째 슬롯 잠금해제안된 상태인지
    /// </summary>
    public bool p_frist_time_reoption
    {
        get
        {
            // A _reoption_no of 0 means no reoption slot has been used yet.
            return _reoption_no == 0;
        }
    }
    public byte p_reoption_count
    {
        get
        {
            return _reoption_count;
        }
    }
    public long p_use_period
    {
        get
        {
            return _use_period;
        }
    }
    public bool p_is_new_item
    {
        get
        {
            return _is_new_item;
        }
        set
        {
            _is_new_item = value;
        }
    }

    /// <summary>
    /// 아이템 실증
    /// </summary>
    /// <param name="value"></param>
    public void SetState(byte value)
    {
        _state = value;
    }
    public byte p_state
    {
        get
        {
            return _state;
        }
    }

    /// <summary>
    /// 어떤 리스트에 속해있는지 리턴함
    /// </summary>
    public fcItemManager.eListType p_list_type
    {
        get
        {
            return _list_type;
        }
        set
        {
            _list_type = value;
        }
    }

    /// <summary> 기원의 세공석 인지 체크 </summary>
    public bool p_is_attribution
    {
        get
        {
            // True when either the item data or the runtime state flag marks it as attribution.
            return _data.p_is_attribution || (_state & (byte)fcE_ITEM_STATE.Attribution) != 0;
        }
    }
    /// <summary> 장비의 잠금상태 리턴함 </summary>
    public bool p_is_lock
    {
        get
        {
            return ((_state & (byte)fcE_ITEM_STATE.Lock) == (byte)fcE_ITEM_STATE.Lock);
        }
    }

    /// <summary>
    /// 아이템 이름 컬러를 포함하여 리턴함.
    /// </summary>
    public string p_item_name
    {
        get
        {
            // Avatar items always use this fixed color tag, and other items use their grade color.
            return ((IsAvatarItem() == false?fcItemManager.GetItemGradeColorString(p_data.p_item_grade, false) : "[00c09b]") + _data._name);
        }
    }

    /// <summary>
    /// 스크립트 데이터를 리턴함.
    /// </summary>
    public fcDataInfoItem p_data
    {
        get
        {
            return _data;
        }
    }

    /// <summary>
    /// 장비 옵션들을 리턴함.
    /// [중요] 서버에서 내려올 때 항상 랜덤순으로 옵션이 리스트 업 되는 상황이라 ~
    /// </summary>
    public fcItemOption[] p_options
    {
        get
        {
            return _options;
        }
    }
    /// <summary>
    /// 장비 옵션 갯수를 리턴함.
    /// </summary>
    public int p_option_count
    {
        get
        {
            // _options stays null when the server sent no options, so callers should use this
            // count rather than _options.Length.
            return _options == null ? 0 : _options.Length;

        }
    }
    
    /// <summary>
    /// 강화레벨별 강화 수치를 리턴
    /// </summary>
    public ushort[] p_lst_item_reinforce_value
    {
        get
        {
            return _lst_item_reinforce_value;
        }
    }

    /// <summary>
    /// 아이템 옵션 타입으로 해당하는 옵션 찾기
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public fcItemOption FindOptionData(fcE_CHARACTER_STAT_TYPE type)
    {
        for (int i = 0; i < p_option_count; ++i)
        {
            // Options whose data failed to resolve are skipped. The first option matching the type
            // wins.
            if (_options[i].p_data_itemoption != null)
            {
                if (_options[i].p_data_itemoption._option_type == type)
                {
                    return _options[i];
                }
            }
        }

        return null;
    }
    #endregion

    #region item function

    /// <summary> 장비 타입 리턴, Item - 장비, Artifact - 유물, Avatar - 정령 </summary>
    public bool IsEquipItem()
    {
        if(_data.p_item_type == fcE_ITEM_TYPE.Equip)
        {
            return true;
        }
        return false;
    }
    public bool IsArtifactItem()
    {
        return _data.p_is_artifact;
    }
    public bool IsAvatarItem()
    {
        return _data.p_is_avatar;
    }

    #region Content
    /// <summary> 아티팩트 아이템이 강화 재료로 가능한지 </summary>
    public bool IsCanArtifactMaterial_Reinforce()
    {
        // A uid of 0 marks an item that was not issued by the server, such as one built from a key
        // alone, and it is never usable as material.
        if (this.p_uid == 0)
        {
            return false;
        }

        if (this.p_is_lock)
        {
            return false;
        }

        if (IsArtifactItem())
        {
            return true;
        }
        return false;
    }

    /// <summary> 아티팩트 아이템이 진화 재료로 가능한지 </summary>
    public bool IsCanArtifactRankUp(bool check_lock = true)
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        if (this.p_is_lock && check_lock)
        {
            return false;
        }

        // Rank-up only applies below Epic grade and only at the base artifact maximum, without the
        // transcendence extra levels.
        if (IsArtifactItem() && _reinforce_level >= fcSingleton<fcDataManager>.Instance._other_data._max_artifact_reinforce
            && _data.p_item_grade < fcE_ITEM_GRADE.Epic)
        {
            return true;
        }
        return false;
    }

    /// <summary> 아티팩트 아이템이 트랜센던스가 가능한지 </summary>
    public bool IsCanArtifactTrans(bool check_lock = true)
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        // This check ignores check_lock. Here _reinforce_value counts the transcendence steps
        // already done and must stay below the maximum count.
        if (IsArtifactItem() && _data.p_item_grade >= fcE_ITEM_GRADE.Epic
            && _reinforce_value < fcSingleton<fcDataManager>.Instance._other_data.GetArtifactTrans_MaxCount())
        {
            return true;
        }

        return false;
    }

    /// <summary> 아티팩트 아이템이 분해가 가능한지 </summary>
    public bool IsCanArtifactDismantle( bool check_lock = true )
    {
        if(this.p_uid == 0)
        {
            return false;
        }

        if(this.p_is_lock && check_lock)
        {
            return false;
        }

        if (IsArtifactItem() == true)
        {
            // Epic or higher artifacts need the full base level. Ancient artifacts can be
            // dismantled at any level, but only while that content is switched on.
            if (_data.p_item_grade >= fcE_ITEM_GRADE.Epic && _reinforce_level >= fcSingleton<fcDataManager>.Instance._other_data._max_artifact_reinforce)
                return true;
            else if (fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.AncientArtifactDecompose) == true &&    // 신성의 유물 분해 가능
                        _data._special_item_type == fcE_SPECIAL_ITEM_TYPE.Ancient)
                return true;
        }

        return false;
    }

    /// <summary> 정령 아이템이 진화 시연결옵션 가능한지 </summary>
    public bool IsCanAvatarReinforceOption(bool check_lock = true)
    {
        // check_lock is never read here.
        if (this.p_uid == 0)
        {
            return false;
        }

        if (IsAvatarItem() && _data.p_item_grade >= fcE_ITEM_GRADE.FiveStar)
        {
            return true;
        }

        return false;
    }

    /// <summary> 정령 아이템이 진화 가능한지 </summary>
    public bool IsCanAvatarRankUp(bool check_lock = true)
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        if (this.p_is_lock && check_lock)
        {
            return false;
        }

        if (IsAvatarItem() && _data.p_item_grade < fcE_ITEM_GRADE.FiveStar)
        {
            return true;
        }

        return false;
    }

    /// <summary> 정령 아이템이 진화 옵션이전 가능한지 </summary>
    public bool IsCanAvatarTransferOption(bool check_lock = true)
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        if (IsAvatarItem())
        {
            return true;
        }

        return false;
    }
    #endregion

    #region ArtifactMaterialCheck

    /// <summary> 소재가 될수있는지 체크 - 강화 구조인 아티팩트 </summary>
    public bool IsCanArtifactMaterial_Trans(fcItemInfo taget)
    {
        if (taget == null)
        {
            return false;
        }

        if(this.p_uid == taget.p_uid)
        {
            return false;
        }

        if(this.p_is_lock)
        {
            return false;
        }

        // 같아야함
        if (taget.IsCanArtifactTrans(true) && _data._key == taget._data._key)
        {
            if (p_list_type == fcItemManager.eListType.invne ||
                p_list_type == fcItemManager.eListType.warehouse)
            {
                if(taget._reinforce_level >= _reinforce_level 
                    && taget._reinforce_value >= _reinforce_value)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary> 소재가 될수있는지 체크 - 진화 구조인 아티팩트 </summary>
    public bool IsCanArtifactMaterial_RankUp(fcItemInfo taget)
    {
        if (taget == null)
        {
            return false;
        }

        if (this.p_uid == taget.p_uid)
        {
            return false;
        }

        if (this.p_is_lock)
        {
            return false;
        }

        // 한단계 낮아야함
        if (taget.IsCanArtifactRankUp(true) && (int)_data.p_item_grade == ((int)taget._data.p_item_grade + 1 ))
        {
            if (p_list_type == fcItemManager.eListType.invne ||
                p_list_type == fcItemManager.eListType.warehouse)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary> 소재가 조합 가능한 유물인지 체크 </summary>
    public bool IsCanArtifactMaterial_Combination(fcItemInfo taget)
    {
        if (taget == null)
        {
            return false;
        }

        if (this.p_uid == 0 || this.p_uid == taget.p_uid)
        {
            return false;
        }

        // Both items must be rank-up eligible, so both are below Epic, at the base maximum level
        // and unlocked, and both must have the same grade.
        if (taget.IsCanArtifactRankUp() == true && IsCanArtifactRankUp() == true && _reinforce_level >= fcSingleton<fcDataManager>.Instance._other_data._max_artifact_reinforce 
                && _data.p_item_grade == taget._data.p_item_grade)
        {
            if (p_list_type == fcItemManager.eListType.invne ||
                p_list_type == fcItemManager.eListType.warehouse)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary> 소재가 될수있는지 </summary>
    public bool IsCanAvatarMaterial(fcItemInfo taget)
    {
        if(taget == null)
        {
            return false;
        }

        if(this.p_uid == 0)
        {
            return false;
        }

        // Like the artifact checks, an item matching the target's uid is never usable as material.
        if (this.p_uid == taget.p_uid)
        {
            return false;
        }

        if (p_list_type == fcItemManager.eListType.invne || p_list_type == fcItemManager.eListType.warehouse)
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary> 사용아이템인지 </summary>
    public bool IsUseItem()
    {
        if(_data.p_item_type == fcE_ITEM_TYPE.Use)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 조합 재료인지
    /// </summary>
    /// <returns></returns>
    public bool IsCombinationMaterial()
    {
        return _data.p_is_combine_material;
    }

    /// <summary>
    /// 그라비티 룬 재료인지
    /// </summary>
    /// <returns></returns>
    public bool IsAlchemyItem()
    {
        return _data.p_is_alchemy_item;
    }

    /// <summary>
    /// 판매템이 맞는지 체크하여 리턴.
    /// </summary>
    /// <returns></returns>
    public bool IsSellItem()
    {
        return _data.p_is_sell_item;
    }

    public bool IsPointItem()
    {
        return _data.p_is_point_item;
    }

    public bool IsEventItem()
    {
        return _data.p_is_event_item;
    }

    public bool IsCanCombinationItem(bool check_lock = true)
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        if (_data.p_item_type != fcE_ITEM_TYPE.Equip)
        {
            return false;
        }

        if (_data._item_combine_group_key == 0)
        {
            return false;
        }

        if (this.p_is_lock == true && check_lock)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 해당 장비가 판매가 가능한 장비인지 리턴함.
    /// </summary>
    /// <returns></returns>
    public bool IsCanSell()
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        // 착용중인 장비는 판매할수없음.
        if(p_list_type == fcItemManager.eListType.equip)
        {
            return false;
        }

        if (this._data.p_is_warehouse_item == true)        // 창고에 보관중이라면
        {
            return false;
        }

        // 잠겨진 상태면 판매할수 없음.
        if (p_is_lock == true)
        {
            return false;
        }

        // 대장간에서 재련중인 아이템이면 판매할수 없음.
        if (fcSingleton<fcUIManager>.Instance.p_smithing_ui != null)
        {
            if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.HasSmithingItemUID(p_uid) == true)
            {
                return false;
            }
        }

        // 상자아이템
        if(IsUseBox())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 상자 아이템인지
    /// </summary>
    /// <returns></returns>
    public bool IsUseBox()
    {
        return p_data.p_is_use_box;
    }

    /// <summary>
    /// 사용시 던전 입장?
    /// </summary>
    /// <returns></returns>
    public bool IsUseEnterMission()
    {
        return p_data.p_is_use_enter_mission;
    }
        
    /// <summary> 능력치 타입 리턴 </summary>
    public fcE_CHARACTER_STAT_TYPE p_ability_type
    {
        get
        {
            return _data._ability_type;
        }
    }
    /// <summary> 능력치 수치 리턴 </summary>
    public int p_ability_value
    {
        get
        {
            return _data._ability_value;
        }
    }
    /// <summary> 강화수치 포함한 능력치 수치 리턴 </summary>
    public int p_ability_reinforce
    {
        get
        {
            return _data._ability_value + p_reinforce_value;
        }
    }

    /// <summary>
    /// 해당 장비의 강화 비율을 가지고옴.
    /// </summary>
    public int GetReinforceRate()
    {
        return p_data.GetReinforceRate(GetBaseReinforceValue());
    }
    /// <summary> 해당 장비의 강화 비율을 가져옴(10강 이상의 비율) </summary>
    public int GetReinforceTierupRate()
    {
        return p_data.GetReinforceTotalRateTierup(GetReinforceTierupAddValue());
    }

    /// <summary> UI 표기 강화 비율 리턴 </summary>
    public int GetUIReinforceRate(bool is_add_reinforce = false)
    {
        int nReinforcerate = 0;
        if(!is_add_reinforce)
        {
            nReinforcerate = GetReinforceRate();
        }
        else
        {
            nReinforcerate = GetReinforceTierupRate();
        }

        // Rates below 100 are returned as they are. At 100 or more the rate is recomputed as the
        // sum of per-level values against the data maximum per level times the level count.
        if(nReinforcerate < 100)
        {
            return nReinforcerate;
        }

        // 풀강
        int nTierRating = _data._item_tier_rating;
        int nReinforce_maxcount_tierup = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(nTierRating);
        int nReinforce_maxcount = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0);

        // 1차 : 1강 ~ 9강 강화총수치 ((강화별 강화 수치 초기수치 + 강화수치)의 9강까지의 합)
        // 2차 : 10강 ~  강화총수치 ((강화별 강화 수치 초기수치 + 강화수치 + 강화수치2)의 10강까지의 합)

        int nUpPoint = is_add_reinforce ? nReinforce_maxcount : 0;
        int nUpEndPoint =  is_add_reinforce ? nReinforce_maxcount_tierup - 1: nReinforce_maxcount - 1;
        int nReinforceValue = is_add_reinforce? _data.p_max_reinforce_value_tierup : _data.p_max_reinforce_value;
        int nReinforceCount = !is_add_reinforce ? nReinforce_maxcount : nReinforce_maxcount_tierup - nReinforce_maxcount;

        // A zero standard value makes the float division give infinity or NaN, and the int
        // conversion of that is undefined.
        int nStandard_ReinforceValue = nReinforceValue * nReinforceCount;
        int nUp_ReinforceValue = 0;

        for (int i = nUpEndPoint; i >= nUpPoint; --i)
        {
            nUp_ReinforceValue += _lst_item_reinforce_value[i];
        }

        float fRate = ((float)nUp_ReinforceValue / (float)nStandard_ReinforceValue) * 100.0f;
        nReinforcerate = (int)System.Math.Truncate(fRate);
        return nReinforcerate;
    }

    public int GetBaseReinforceValue()
    {
        // 10강 이하는 강화수치 그대로리턴
        if (_reinforce_level <= fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0))
        {
            return _reinforce_value;
        }

        // 10강 이상 기본수치만 계산 : 강화별 강화수치 기본수치 합한만큼 빼기
        if(_lst_item_reinforce_value == null || _lst_item_reinforce_value.Length < _reinforce_level)
        {
            return _reinforce_value;
        }

        int nSumReinforceValue = 0;
        for(int i = 0; i < fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0); ++i)
        {
            nSumReinforceValue += _lst_item_reinforce_value[i];
        }   

        // 기본수치가 없으면 리턴
        if(nSumReinforceValue <= 0)
        {
            return _reinforce_value;
        }

        return nSumReinforceValue;
    }
    public int GetReinforceTierupAddValue()
    {
        int nReinforce_maxcount = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(0);                            //  기본 강화수치
        int nReinforce_maxcount_tierup = fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(p_data._item_tier_rating);            // 강화10단계 추가된수치

        int nSumReinforceValue = 0;

        // 10강 미만이거나 장비 추가강화 수치가 없으면 리턴
        if (nReinforce_maxcount == nReinforce_maxcount_tierup || _reinforce_level <= nReinforce_maxcount || _lst_item_reinforce_value.Length < _reinforce_level)
        {
            return nSumReinforceValue;
        }

        // Sums only the levels past the base maximum: with base 10 and level 13, entries 10, 11
        // and 12.
        for (int i = nReinforce_maxcount; i < _reinforce_level; ++i)
        {
            nSumReinforceValue += p_lst_item_reinforce_value[i];
        }

        return nSumReinforceValue;
    }

    #endregion

    #region function
    /// <summary>
    /// 아이템 정보 set.
    /// </summary>
    /// <param name="info"></param>
    public void SetItemProperty( ItemProperty info )
    {
        _uid = info.no;
        _key = info.key;
        _stack_cnt = info.stack_count;
        _hero_uid = info.hero_no;
        _position = info.position;

        // _data can come back null for an unknown key. The Equip check further down then throws.
        _data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(_key, fcE_DATAINFO_TYPE.Item);

        _reinforce_level = info.reinforce;
        _reinforce_value = info.reinforce_value;

        // Both exp fields take the same server value. Which one is meaningful depends on the item
        // type.
        _artifact_exp = info.exp;
        _avatar_exp = info.exp;

        SetSkillAbnormal(info.abnormal_key);
        _reoption_no = info.reoption_no;            // 0 일경우 재옵션 안됨
        _reoption_count = info.reoption_value;
        _use_period = info.use_period;
        _state = info.state;

        // _options is not cleared when option_count is 0, so reapplying a property keeps the
        // earlier options.
        if (info.option_count > 0)
        {
            _options = new fcItemOption[info.option_count];
            for (int i = 0; i < info.option_count; ++i)
            {
                _options[i] = new fcItemOption();
                // info.item_options must hold at least option_count entries.
                _options[i].Set(info.item_options[i], _data);
            }
        }
        // 강화별 강화수치
        if(_data.p_item_type == fcE_ITEM_TYPE.Equip)
        {
            if (info.item_reinforce != null)
            {
                _lst_item_reinforce_value = new ushort[info.item_reinforce.Length];

                for (int i = 0; i < info.item_reinforce.Length; ++i)
                {
                    _lst_item_reinforce_value[i] = info.item_reinforce[i].reinforce_value;
                }
            }
        }
    }

    /// <summary>
    /// 장비 장착가능 여부리턴.
    /// </summary>
    /// <returns></returns>
    public bool IsCanEquip()
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        if (_data == null)
        {
            return false;
        }

        // 장비가 아니면 리턴.
        if (_data.p_item_type != fcE_ITEM_TYPE.Equip)
        {
            return false;
        }

        // 장비캐릭터가 매치되지 않으면 
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type != this.p_data.p_character_type)
        {
            return false;
        }

        // 레벨제한
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < this.p_data._equip_level)
        {
            return false;
        }

        return true;
    }

    public bool IsCanReinforce()
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        if (_data == null)
        {
            return false;
        }

        // 장비가 아니면 리턴.
        if (_data.p_item_type != fcE_ITEM_TYPE.Equip)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 해당장비의 분해가 가능한지 리턴함.
    /// </summary>
    /// <returns></returns>
    public bool IsCanDismantle()
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        // 잠겨지면 안됨
        if (p_is_lock)
        {
            return false;
        }

        // 장비가 아니면 리턴.
        if (IsEquipItem() == false)
        {
            return false;
        }

        return true;
    }

    public bool IsCanReoption()
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        if (_data == null)
        {
            return false;
        }

        // 장비가 아니면 리턴.
        if (_data.p_item_type != fcE_ITEM_TYPE.Equip)
        {
            return false;
        }

        if(_data.GetOptionCount() <= 0)
        {
            return false;
        }

        return true;
    }

    public bool IsCanReAbnormal()
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        if (_data == null)
        {
            return false;
        }

        // 장비가 아니면 리턴.
        if (_data.p_item_type != fcE_ITEM_TYPE.Equip)
        {
            return false;
        }

        if (_data._abnormal_group_key == 0)
        {
            return false;
        }

        List<fcDataInfoAbnormal> result_list = new List<fcDataInfoAbnormal>();

        p_data._abnormal_group.GetAbnormalList(ref result_list, fcE_CHARACTER_TYPE.None);

        if (result_list.Count < 2)
            return false;

        return true;
    }

    public bool IsCanUseItem()
    {
        if (this.p_uid == 0)
        {
            return false;
        }

        // 사용아이템이 아니면 리턴.
        if (IsUseItem() == false)
        {
            return false;
        }

        // 레벨제한
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < this.p_data._equip_level)
        {
            return false;
        }

        return true;
    }

    public void SetReOptionValue(byte reoption_count)
    {
        _reoption_count = reoption_count;
    }

    public void SetReOption(byte reoption_no, ItemOption new_option)
    {
        _reoption_no = reoption_no;

        if (reoption_no > 0)
        {
            // reoption_no is 1-based, so slot n maps to _options[n - 1]. A value of 0 only records
            // that there is no reoption and touches no option.
            _options[_reoption_no - 1].Set(new_option, _data);
        }
    }

    public void SetSkillAbnormal(uint abnormal_key)
    {
        if (abnormal_key != 0)
        {
            _abnormal_key = abnormal_key;
            _data_abnormal = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoAbnormal>((int)_abnormal_key, fcE_DATAINFO_TYPE.Abnormal);
        }
        else
        {
            _abnormal_key = 0;
            _data_abnormal = null;
        }
    }
    public void SetReinforce(byte level, ushort total_value)
    {
        _reinforce_level = level;
        _reinforce_value = total_value;
    }

    public void SetReinforceInfo(int index, ushort value)
    {
        // index is a 1-based reinforce level.
        _lst_item_reinforce_value[index - 1] = value;
    }

    /// <summary>
    /// 중요 아이템(삭제) 경고 띄워야 하는지 확인 루틴.
    /// 현재 미션01(검으로 불러낸 전사)용 특수 처리이므로
    /// 가능하면 아이템 타입 등을 특정 값 이상체크
    /// </summary>
    /// <returns>중요아이템이면 true 일반아이템이면 false 리턴</returns>
    public bool IsImportantItem()
    {
        if (IsSellItem() == false)
        {
            // Only items that cannot be sold count, and then only when they are reinforced,
            // reoptioned, or an artifact of grade Magic or higher.
            if (_reinforce_level > 0 || 
                p_frist_time_reoption == false || 
                (IsArtifactItem() && _data.p_item_grade >= fcE_ITEM_GRADE.Rare))
            {
                // 특정 조건에 만족할 경우 '중요' 아이템으로 판단 합니다.
                return true;
            }
        }
        
        return false;
    }

    /// <summary> 1 to 1 덧셈(강화단계프리즘) </summary>
    public void SetSpecialUpgrade()
    {
        if (_data._is_special_item_upgrade == true)
        {
            ushort nUpValue = (ushort)fcSingleton<fcDataManager>.Instance._other_data.GetReinforceUpgradeBounus(_data, _reinforce_level, _reinforce_value);
            // 강화수치 변경
            if(nUpValue > 0)
            {
                // Each of the first _reinforce_level entries gains nUpValue, and the total is
                // rebuilt from the list. For example, entries 3, 4 at level 2 with +2 become 5, 6,
                // for a total of 11.
                _reinforce_value = 0;
                for (int i = 0; i < _reinforce_level; ++i)
                {
                    _lst_item_reinforce_value[i] += nUpValue;
                    _reinforce_value += _lst_item_reinforce_value[i];
                }
            }
                       
            // 재옵션 변경 (재옵션정보가 없음)
            _reoption_no = 0;
            _reoption_count = 0;

            // 아이템 키변경
            _data = _data._item_combine_group.GetResultItem(_data.p_character_type);
            _key = _data._key;
        }
    }

    /// <summary> 아티팩트 LevelUp </summary>
    public void SetArtifact_LevelUp(byte level, uint exp)
    {
        if(IsArtifactItem())
        {
            _reinforce_level = level;
            _artifact_exp = exp;
        }
    }
    /// <summary> 정령 LevelUp </summary>
    public void SetAvatar_LevelUp(byte level, uint exp)
    {
        if (IsAvatarItem())
        {
            _reinforce_level = level;
            _avatar_exp = exp;
        }
    }

    /// <summary> 아티팩트 GradeUp </summary>
    public void SetArtifact_GradeUp()
    {
        // Grade up swaps in the next item data and restarts level and exp at zero.
        // _reinforce_value, the transcendence count, is kept.
        if (IsArtifactItem())
        {
            _key = _data._change_item_key;
            _data = _data._change_item_data;

            _reinforce_level = 0;
            _artifact_exp = 0;
        }
    }
    /// <summary> 아티팩트 강화치 수정 </summary>
    public void SetArtifact_ReinforceValue(ushort value)
    {
        _reinforce_value = value;
    }

    #endregion
}
