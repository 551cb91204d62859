/*
 * Displays one alchemy recipe group: the result item in the target slot and each required material
 * with held and needed counts, tinted when the player holds too few. Awake registers press-up
 * events on the target and material slots, caches their widgets and blanks them. SetSlot stores a
 * new group, clears every slot and calls UpdateInfo, which SetMakeCount and UpdateView also call
 * to refresh. The item data for the target and for each material is kept in public fields, and a
 * release passes this slot to the click callback through Event_Up.
 */
using UnityEngine;

/// <summary>
/// 연금.
/// </summary>
public class fcUIM_AlchemySlot : MonoBehaviour
{
    public delegate void OnClickCallback(fcUIM_AlchemySlot slot);

    // v5.5.4 한정아이템 남은시간 표시
    public bool p_is_remain_time { get { return _is_remain_time; } }
    
    UITexture[]             _meterial_texture = new UITexture[Define.DEFINE_MATERIAL_COUNT];
    UILabel[]               _meterial_count   = new UILabel[Define.DEFINE_MATERIAL_COUNT];
    /// <summary>
    /// Filled in material-list order by UpdateInfo. The names array below uses a sized initializer,
    /// which C# only accepts when DEFINE_MATERIAL_COUNT is a constant equal to its five entries.
    /// </summary>
    public fcDataInfoItem[] _meterial_data    = new fcDataInfoItem[Define.DEFINE_MATERIAL_COUNT];

    //v4.4 zz TouchEvent
    string[] _meterial_names = new string[Define.DEFINE_MATERIAL_COUNT] { "Material_Slot_0", "Material_Slot_1", "Material_Slot_2", "Material_Slot_3", "Material_Slot_4" };
    string   _taget_name     = "Taget_Slot"; 

    UITexture _taget_texture  = null;
    UILabel   _taget_count    = null;
    UILabel   _remain_time    = null;
    /// <summary>
    /// Set by UpdateInfo. It is true only while the group is time-limited and the player has a
    /// positive remaining time for its key.
    /// </summary>
    bool      _is_remain_time = false;
    public fcDataInfoItem _taget_data      = null;

    GameObject _select             = null;

    fcDataInfoCombineGroup _combine_group_info = null;

    public fcDataInfoCombineGroup p_combine_group_info { get { return _combine_group_info; } }

    public OnClickCallback _on_click_callback = null;

    void Awake()
    {
        // 창 일때는 끊기는 현상이 발생한다
        fcUIEventButton.EventClick(gameObject, "Slot_BG", fcE_SOUND_TYPE.Button);     // 슬롯 체크를 전체 하기 위해 백그라운드 설정

        // 타고 아이템
        // v4.4 zz EventData 용으로 변경
        GameObject go_Taget_Slot = fcUIEventButton.EventPressUp(gameObject, _taget_name, fcE_SOUND_TYPE.Button);
        // Texture and Count are looked up under the target slot object returned by the event
        // registration, not under this slot's root.
        fcGameObject.FindComponent<UITexture>(go_Taget_Slot, "Texture", ref _taget_texture);
        fcGameObject.FindComponent<UILabel>(go_Taget_Slot, "Count", ref _taget_count);
        fcGameObject.FindComponent<UILabel>(gameObject, "Remain_Time", ref _remain_time);
        _select = fcGameObject.FindChild(gameObject, "Select");
        _taget_texture.mainTexture = null;
        _taget_count.text = string.Empty;

        // 재료 아이템들
        for (int i = 0; i < Define.DEFINE_MATERIAL_COUNT; i++)
        {
            GameObject go_Material_Slot = fcUIEventButton.EventPressUp(gameObject, _meterial_names[i], fcE_SOUND_TYPE.Button);
            fcGameObject.FindComponent<UITexture>(go_Material_Slot, "Texture", ref _meterial_texture[i]);
            fcGameObject.FindComponent<UILabel>(go_Material_Slot, "Count", ref _meterial_count[i]);
            _meterial_texture[i].mainTexture = null;
            _meterial_count[i].text = string.Empty;
            _meterial_data[i] = null;
        }
    }

    // Slot을 초기화 한다.
    public void SetSlot(fcDataInfoCombineGroup combine_data)
    {
        // Everything is blanked before UpdateInfo so no icon, count or data from the previous
        // group survives. UpdateInfo only creates a material icon into an empty texture, so this
        // clearing is what lets a new group show its own icons.
        _combine_group_info = combine_data;

        // 아이템 정리
        for (int i = 0; i < Define.DEFINE_MATERIAL_COUNT; i++)
        {
            _meterial_texture[i].mainTexture = null;
            _meterial_count[i].text = string.Empty;
            _meterial_data[i] = null;
        }

        // 타고 아이템
        _taget_data = null;
        _taget_texture.mainTexture = null;
        _taget_count.text = string.Empty;

        UpdateInfo();
    }

    // 뭔가 보여주기 위한 함수
    public void SetMakeCount(int count)
    {
        // The count argument is not used; the call only refreshes the slot.
        UpdateInfo();
    }

    //필요재료에 보여주는거 다시만듬 
    void UpdateInfo()
    {
        // Without a group nothing is drawn, so SetSlot must come first.
        if (_combine_group_info == null) return;

        //New
        if (fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_view_alchemy.p_new_alchemy_list.Contains(_combine_group_info._key))
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "New", true);
        else
            fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "New", false);

        // v5.5.4 남은시간 제한이 있고, 제약카운트가 0 이상일때 처리
        if (_combine_group_info.p_is_limit_time && 
            fcSingleton<fcPlayerInfo>.Instance.p_combination_remain_time.ContainsKey(_combine_group_info._key) &&
            fcSingleton<fcPlayerInfo>.Instance.p_combination_remain_time[_combine_group_info._key] > 0)
        {
            // The text is built in fcGameText's shared temporary buffer and read right after the
            // replace.
            string s_remain_time = fcSingleton<fcGameText>.Instance.GetOnePartTimeString(fcSingleton<fcPlayerInfo>.Instance.p_combination_remain_time[_combine_group_info._key]);
            fcGameText.SetText("GT_Alchemy_Remain_Time");
            fcGameText.Replace("{Time}", s_remain_time);
            _remain_time.text = fcGameText.p_temp_text;
            _is_remain_time = true;
        }
        else
            _is_remain_time = false;

        _remain_time.gameObject.SetActive(_is_remain_time);
        
        // 타고 아이템 출력
        fcDataInfoCombine taget_data = _combine_group_info.GetResultItem_Alchemy();

        // Without a result item the method stops before the material loop. The material slots stay
        // as they were, which is blank right after SetSlot.
        if (taget_data == null)
        {
            return;
        }

        fcSingleton<fcUIManager>.Instance.CreateTexture(_taget_texture, taget_data._value_item._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        // Counts of zero or less show no number.
        _taget_count.text = (taget_data._count <= 0) ? string.Empty : taget_data._count.ToString();

        _taget_data = taget_data._value_item;


        // 제작 (재료)
        int index = 0;
        // Materials fill slots in list order with no bound on index, so the group's material list
        // must hold at most DEFINE_MATERIAL_COUNT entries.
        foreach (fcDataInfoCombine combine_data in _combine_group_info.p_material_list)
        {
            _meterial_data[index] = combine_data._value_item;

            // 가지고 있는 갯수
            fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem(combine_data._value_key);

            // The warehouse is checked first and the inventory only if it has no match. The held
            // count comes from whichever store matched; the two stores are not summed.
            if (item == null)
            {
                item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_inven_item_manamger.FindItem(combine_data._value_key);
            }

            // v4.8 zz 강화석이나 옵션 변경석은 소비도 안됨 + 수량체크
            if (item == null)
            {
                // A reinforce or option-change material found in neither store gets a temporary
                // item. Its stack count is the player's matching contents point, so the check
                // below uses that point total.
                if (combine_data._value_item.p_is_reinforce)
                {
                    item = new fcItemInfo(combine_data._value_key);
                    item._stack_count = (uint)fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.Reinforce);
                }
                else if (combine_data._value_item.p_is_item_option_change)
                {
                    item = new fcItemInfo(combine_data._value_key);
                    item._stack_count = (uint)fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.OptionChange);
                }
            }

            long need_count = combine_data._count;

            // A missing item or a stack below the needed count grays the icon and reddens the
            // count.
            if (item == null || item._stack_count < need_count)
            {
                // 개수 부족
                _meterial_texture[index].color = Color.gray;
                _meterial_count[index].color = Color.red;
            }
            else
            {
                // 개수 충분
                _meterial_texture[index].color = Color.white;
                _meterial_count[index].color = Color.white;
            }

            fcDataInfoItem data_info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(combine_data._value_key, fcE_DATAINFO_TYPE.Item);
            if (data_info != null)
            {
                // Only an empty texture gets an icon, so refreshes reuse the one already shown.
                if (_meterial_texture[index].mainTexture == null)
                {
                    fcSingleton<fcUIManager>.Instance.CreateTexture(_meterial_texture[index], data_info._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                }

                if (item == null)
                {
                    // Counts read held over needed, and the [ff0000] color tag marks a shortfall.
                    // For example, needing 5 while holding 2 gives "[ff0000]2" above "/5", and
                    // holding 7 gives "7" above "/5". These texts are set only when the item data
                    // lookup succeeds.
                    _meterial_count[index].text = string.Format("[ff0000]{1}\n/{0}", need_count, 0);
                }
                else if (item._stack_count < need_count)
                {
                    _meterial_count[index].text = string.Format("[ff0000]{1}\n/{0}", need_count, item._stack_count);
                }
                else
                {
                    _meterial_count[index].text = string.Format("{1}\n/{0}", need_count, item._stack_count);
                }
            }

            index++;
        }
    }

    // Update 화면 갱신
    public void UpdateView()
    {
        UpdateInfo();
    }
       
    void Event_Press(string event_name)
    {
    }
      
    void Event_Up(string event_name)
    {
        // Any release reports this slot as a whole; event_name is not passed on.
        if (_on_click_callback != null)
        {
            _on_click_callback(this);
        }
    }

    public void SetSelect(bool select)
    {
        _select.SetActive(select);
    }
}
