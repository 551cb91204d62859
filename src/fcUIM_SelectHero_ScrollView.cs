/*
 * Builds the hero slot list in a fixed order. It first clears all items, then adds the hero in
 * play, marks it as in use, selects it and requests its equipment, and then adds every other hero.
 * Empty slots fill up the player's owned slot count, and a paid expand slot is added only when no
 * empty slot was needed and the owned count is below the maximum. The remaining methods walk the
 * grid's children to select a hero by number, refresh the leader markers, or update the slot that
 * is in use.
 */
using UnityEngine;

public class fcUIM_SelectHero_ScrollView : fcUIScrollView
{
    public override void Init()
    {
        this.DeleteItemAll();

        // 프리팹 이름
        string prefabName = "HeroSlot";
        fcUIM_SelectHero_Slot_Item item = null;
        
        // 리더 캐릭터 입력
        fcHeroSimpleInfo reader_hero = fcSingleton<fcPlayerInfo>.Instance.GetHeroInfo(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid);
        if (reader_hero != null)
        {
            item = this.AddItem<fcUIM_SelectHero_Slot_Item>(prefabName);
            // The _reader flag must be set before SetData, because SetData uses it to show the
            // in-use marker.
            reader_hero._reader = true;
            item.SetData(reader_hero);

            // 리더 캐릭터가 선택되도록 수정
            fcSingleton<fcUIManager>.Instance.p_select_hero_ui.select_hero = reader_hero;
            
            item.Select();
            // The equipment list for the hero in play is requested as soon as the list is built.
            item.EquipItemListReq();
        }

        // 서버에서 캐릭터 리스트를 보내줄 때 리더가 포함되어 있어서 스킵
        foreach (fcHeroSimpleInfo info in fcSingleton<fcPlayerInfo>.Instance.p_hero_list)
        {
            if (info._no == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid)
            {
                continue;
            }

            item = this.AddItem<fcUIM_SelectHero_Slot_Item>(prefabName);
            item.SetData(info);
        }
        

        // 캐릭터 없는 슬롯 생성
        bool  isAdd = false;
        // Counts every hero, including the one in play. For example, 3 heroes and 5 owned slots
        // give 2 empty slots.
        int slot_size = fcSingleton<fcPlayerInfo>.Instance.p_hero_list.Count;
        if (slot_size < fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_slot_count)
        {
            for (int i = 0; i < fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_slot_count - slot_size; ++i)
            {
                fcUIM_SelectHero_Slot_Item plus_item  = this.AddItem<fcUIM_SelectHero_Slot_Item>(prefabName);
                plus_item.SetData(null);

                isAdd = true;
            }
        }

        // 현재 보유 슬롯 개수가 맥스 슬롯보다 작을 경우 현금 슬롯 생성
        if (fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_slot_count < fcSingleton<fcDataManager>.Instance._other_data._max_hero_slot && isAdd == false)
        {
            fcUIM_SelectHero_Slot_Item cashitem = this.AddItem<fcUIM_SelectHero_Slot_Item>(prefabName);
            cashitem.SetData(null, true);
        }

        // Short lists are centred: 2 heroes give 3, which is below 4, so Center is used, while 3
        // heroes give 4, so Top is used.
        if (fcSingleton<fcPlayerInfo>.Instance.p_hero_list.Count + 1 < 4)
        {
            AfterDo(UIWidget.Pivot.Center);
        }
        else
        {
            AfterDo(UIWidget.Pivot.Top);
        }
    }

    /// <summary>
    /// Stops at the first slot whose hero number matches, turning its toggle on and selecting it;
    /// when nothing matches, nothing changes.
    /// </summary>
    public void SelectHero(ulong no)
    {
        int i = 0;
        foreach (Transform child in _go_grid.transform)
        {
            fcUIM_SelectHero_Slot_Item heroSlot = child.gameObject.GetComponent<fcUIM_SelectHero_Slot_Item>();
            if (heroSlot != null && heroSlot.p_data != null && heroSlot.p_data._no == no)
            {
                UIToggle toggle = child.gameObject.GetComponent<UIToggle>();
                toggle.value = true;

                heroSlot.Select();

                break;
            }

            i++;            
        }
    }

    /// <summary>
    /// Despite the name, it only reruns the leader marker refresh on every slot that holds a hero.
    /// </summary>
    public void SelectLeaderHero()
    {
        foreach (Transform child in _go_grid.transform)
        {
            fcUIM_SelectHero_Slot_Item heroSlot = child.gameObject.GetComponent<fcUIM_SelectHero_Slot_Item>();
            if (heroSlot == null || heroSlot.p_data == null)
            {
                continue;
            }

            heroSlot.SetLeaderHero();
        }
    }

    /// <summary>
    /// p_using_hero is true only for slots whose in-use marker is showing, which SetData turns on
    /// for heroes flagged _reader; each such slot takes the new info and is selected again.
    /// </summary>
    public void SelectChangeHeroInfo(fcHeroSimpleInfo info)
    {
        foreach (Transform child in _go_grid.transform)
        {
            fcUIM_SelectHero_Slot_Item heroSlot = child.gameObject.GetComponent<fcUIM_SelectHero_Slot_Item>();
            if (heroSlot != null && heroSlot.p_data != null && heroSlot.p_using_hero)
            {
                heroSlot.ChangeHeroInfo(info);
            }
        }
    }
}
