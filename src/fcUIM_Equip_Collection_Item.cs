/*
 * Fills a row of six equipment slots from a list of item data and forwards a slot click to the
 * collection window for display. SetData picks which equip type goes into each slot from the tab
 * key. _SetItemInfo looks up the first matching item and shows or clears the slot's icons, and the
 * List array keeps the item behind each slot. Clicking a filled slot sends its item to SetItemData
 * and moves the single Marker object onto that slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Equip_Collection_Item : MonoBehaviour
{
    private GameObject _go_Mark;
    private List<fcDataInfoItem> _equip_list = new List<fcDataInfoItem>();
    /// <summary>
    /// Item shown in each slot, indexed like _go_slots; null means the slot is empty.
    /// </summary>
    fcDataInfoItem[] List = new fcDataInfoItem[6];
    private GameObject[] _go_slots = new GameObject[6];

    void Awake()
    {
        for (int i = 0; i < List.Length; ++i)
        {
            _Init(i);
        }
        _go_Mark = fcGameObject.FindChild(gameObject, "Marker");
        _go_Mark.SetActive(false);
    }
    private void _Init(int slot)
    {
        // Every slot starts empty with its tier icon hidden; _SetItemInfo fills or clears slots.
        List[slot] = null;
        // Binds the click on child "Slot0" to "Slot5" and keeps the returned object, whose name
        // Event_Click later matches.
        _go_slots[slot] = fcUIEventButton.EventClick(gameObject, "Slot" + slot);

        UISprite tier_icon = null;
        fcGameObject.FindComponent<UISprite>(_go_slots[slot], "TierIcon", ref tier_icon, false);
        if (tier_icon != null)
        {
            tier_icon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Finds the slot whose object name equals the clicked name and selects only the first match.
    /// </summary>
    void Event_Click(string strName)
    {
        for (int i = 0; i < _go_slots.Length; ++i)
        {
            GameObject slot_obj = _go_slots[i];
            if (slot_obj.name != strName)
                continue;

            _SelectItem(i, List[i]);
            break;
        }
    }

    public void SetData(List<fcDataInfoItem> datas, string type)
    {
        _equip_list = datas;
        // The attack layout fills slots 0 to 3 only, so slots 4 and 5 keep whatever they held
        // before; any other type string changes nothing.
        if (type == "Tab_Attack")
        {
            _SetItemInfo(0, fcE_ITEM_EQUIP_TYPE.Weapon);
            _SetItemInfo(1, fcE_ITEM_EQUIP_TYPE.SubWeapon);
            _SetItemInfo(2, fcE_ITEM_EQUIP_TYPE.Boots);
            _SetItemInfo(3, fcE_ITEM_EQUIP_TYPE.Gloves);
        }
        else if (type == "Tab_HP")
        {
            _SetItemInfo(0, fcE_ITEM_EQUIP_TYPE.Helmet);
            _SetItemInfo(1, fcE_ITEM_EQUIP_TYPE.Shoulder);
            _SetItemInfo(2, fcE_ITEM_EQUIP_TYPE.Chest);
            _SetItemInfo(3, fcE_ITEM_EQUIP_TYPE.Necklace);
            _SetItemInfo(4, fcE_ITEM_EQUIP_TYPE.Bracelet);
            _SetItemInfo(5, fcE_ITEM_EQUIP_TYPE.Ring);
        }
    }

    private void _SelectItem(int slot, fcDataInfoItem data)
    {
        UITexture icon_texture = null;

        fcGameObject.FindComponent<UITexture>(_go_slots[slot], "Icon_Item", ref icon_texture, false);

        // Empty slots have their icon hidden, so a click there, or on a slot with no item, does
        // nothing.
        if (icon_texture.gameObject.activeSelf == false)
        {
            return;
        }
        if (data == null)
        {
            return;
        }

        fcSingleton<fcUIManager>.Instance.p_s_equip_ui.p_equip_collection.SetItemData(data);
        ActiveMark(true);

        // The one marker object is moved onto the chosen slot by copying the slot's local
        // position.
        _go_Mark.transform.localPosition = _go_slots[slot].transform.localPosition;
    }

    public void ActiveMark(bool active)
    {
        _go_Mark.SetActive(active);
    }

    public void SetFristItem()
    {
        _SelectItem(0, List[0]);
    }
    private void _SetItemInfo(int slot, fcE_ITEM_EQUIP_TYPE type)
    {
        UITexture icon_texture = null;
        UISprite tier_icon = null;
        fcGameObject.FindComponent<UISprite>(_go_slots[slot], "TierIcon", ref tier_icon, false);
        fcGameObject.FindComponent<UITexture>(_go_slots[slot], "Icon_Item", ref icon_texture, false);

        // A slot missing either child is left exactly as it was, including its List entry.
        if ((icon_texture == null) || (tier_icon == null))
            return;

        fcDataInfoItem data = _GetItemData(type);

        if (data == null)
        {
            List[slot] = null;
            icon_texture.gameObject.SetActive(false);
            tier_icon.gameObject.SetActive(false);
            return;
        }

        List[slot] = data;

        icon_texture.gameObject.SetActive(true);
        fcSingleton<fcUIManager>.Instance.CreateTexture(icon_texture, data._resouce_icon);

        //꼭다리 툴팁 적용
        if (data._equip_level >= 60 && data.p_item_grade >= fcE_ITEM_GRADE.FiveStar && data._item_tier_rating >= 1 && data._item_tier_rating <= 5)
        {
            // This uses the same tier-icon rule as the detail panel in fcUIM_Equip_Collection:
            // level 60 or more, FiveStar or better, tier 1 to 5.
            tier_icon.gameObject.SetActive(true);
            tier_icon.spriteName = "TierIcon" + data._item_tier_rating.ToString();
        }
        else
        {
            tier_icon.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Returns the first item in list order with the given equip type; later items of that type are
    /// not shown, and an empty list gives null.
    /// </summary>
    private fcDataInfoItem _GetItemData(fcE_ITEM_EQUIP_TYPE type)
    {
        foreach (fcDataInfoItem item_data in _equip_list)
        {
            if (item_data.p_item_equip_type != type)
                continue;

            return item_data;
        }

        return null;
    }
}
