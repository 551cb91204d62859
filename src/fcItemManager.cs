/*
 * Keeps one list of item records for one location type (equipped, inventory or warehouse) and
 * stamps that type on each item added. AddItem keeps at most one item per uid by removing any
 * earlier one first. Removal either drops an item outright or, for stackable items, lowers the
 * stack and drops the item only when the stack runs out. Static helpers provide the comparer used
 * to sort item lists, plus the colour tags and colours for grades and skill types.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

//============================================
// @brief : 아이템 매니져
//============================================
public class fcItemManager
{
    public enum eListType
    {
        none = 0,
        equip,      // 장비 중
        invne, // 인벤토리
        warehouse, // 창고
    }
    
    protected eListType             _list_type = eListType.none;
	protected List<fcItemInfo>		_item_list = new List<fcItemInfo>();


    /// <summary>
    /// The list type is fixed here and stamped on each item that AddItem receives.
    /// </summary>
    public fcItemManager(eListType list_type)
    {
        _list_type = list_type;
    }

    public eListType p_list_type
    {
        get { return _list_type; }
    }

    public List<fcItemInfo> p_item_list
    {
        get { return _item_list; }
    }

    public void ClearItemList()
    {
        _item_list.Clear();
    }

    public int p_item_count
    {
        get { return _item_list.Count; }
    }

	/// <summary>
	/// Clears every new-item mark, then asks the base view, if one exists, to re-check its
	/// notifications.
	/// </summary>
	public void ResetNewItemValue()
	{
		foreach (var item in _item_list)
		{
			item.p_is_new_item = false;
		}
        if(fcSingleton<fcUIManager>.Instance.p_base_view != null)
        {
            fcSingleton<fcUIManager>.Instance.p_base_view.Check_Notify();
        }
	}

    /// <summary>
    /// True as soon as any item is still marked new.
    /// </summary>
    public bool checkNewItemValue()
    {
        foreach (var item in _item_list)
        {
            if (item.p_is_new_item == true)
                return true;
        }

        return false;
    }

    public bool checkCanCombinationItem()
    {
        foreach (var item in _item_list)
        {
            if (item.IsCanCombinationItem(true) == true)
                return true;
        }

        return false;
    }

    /// <summary>
    /// None returns the whole list, and any other filter returns the items whose data type matches;
    /// either way the result is a new array.
    /// </summary>
    public fcItemInfo[] GetItemArray(fcE_ITEM_TYPE filter = fcE_ITEM_TYPE.None)
    {
        if(filter == fcE_ITEM_TYPE.None)
        {
            return _item_list.ToArray();
        }
        else
        {
            List<fcItemInfo> list_cache = new List<fcItemInfo>();
            foreach(var info in _item_list)
            {
                if(info.p_data.p_item_type == filter)
                {
                    list_cache.Add(info);
                }
            }
            return list_cache.ToArray();
        }
    }

    /// <summary>
    /// Null is ignored. Removing by uid first makes this a replace, so adding a changed copy of an
    /// item replaces the old entry instead of duplicating it.
    /// </summary>
    public void AddItem(fcItemInfo item)
    {
        if (item != null)
        {
            RemoveItem(item.p_uid);

            item.p_list_type = _list_type;
            _item_list.Add(item);
        }
    }

    public fcItemInfo RemoveItem(ulong uid)
    {
        fcItemInfo find_item = FindItem(uid);
        if (find_item != null)
            _item_list.Remove(find_item);
        return find_item;
    }

    /// <summary>
    /// Returns the item only if it actually left the list. For example, taking 2 from a stack of 5
    /// leaves 3 and returns null, even though the stack shrank.
    /// </summary>
    public fcItemInfo RemoveItem(ulong uid, uint move_cnt)
    {
        var find_item = FindItem(uid);

        if (RemoveItem(find_item, move_cnt))
        {
            return find_item;
        }

        return null;
    }

    /// <summary>
    /// Stackable items lose move_cnt from their stack and leave the list only when the count
    /// reaches zero or below. Other items are removed whatever move_cnt is. The result is true only
    /// when the item was removed.
    /// </summary>
    public bool RemoveItem(fcItemInfo item, uint move_cnt = 1)
    {
        if (item != null)
        {
            if (item.p_data.p_is_stackable == true)
            {
				item._stack_count -= move_cnt;
                if (item._stack_count <= 0)
                {
                    return _item_list.Remove(item);
                }
            }
            else
            {
                return _item_list.Remove(item);
            }

        }
        return false;
    }

    /// <summary>
    /// Each FindItem overload returns the first match, or null when nothing matches; this one
    /// matches by reference.
    /// </summary>
    public fcItemInfo FindItem(fcItemInfo find_item)
    {
        return _item_list.Find(delegate (fcItemInfo item)
        {
            return item == find_item;
        });
    }

    public fcItemInfo FindItem(ulong uid)
    {
        return _item_list.Find(delegate (fcItemInfo item)
        {
            return item.p_uid == uid;
        });
    }

    public fcItemInfo FindItem(int key)
    {
        return _item_list.Find(delegate (fcItemInfo item)
        {
            return item.p_key == key;
        });
    }

    public fcItemInfo FindItem(byte pos, fcE_ITEM_TYPE item_type)
    {
        return _item_list.Find(delegate (fcItemInfo item)
        {
            return (item.p_position == pos && item.p_data.p_item_type == item_type);
        });
    }

    public fcItemInfo FindItem(fcE_ITEM_CONSUMABLE_TYPE consumable_type)
    {
        return _item_list.Find(delegate (fcItemInfo item)
        {
            return item.p_data.p_item_consumable_type == consumable_type;
        });
    }


    /// <summary>
    /// Sort comparer where earlier means shown first. The criteria, in order, are: new items, use
    /// boxes, non-artifacts, type rank, equipped items, unsellable items, higher equip level, a
    /// combined score, higher key and higher uid. It never returns 0.
    /// </summary>
    public static int CompareEquipItem(fcItemInfo a, fcItemInfo b)
    {
        // new item
        if (a.p_is_new_item == true && b.p_is_new_item == false)
            return -1;

        if (a.p_is_new_item == false && b.p_is_new_item == true)
            return 1;

        // use_box
        if (a.IsUseBox() == true && b.IsUseBox() == false)
            return -1;

        if (a.IsUseBox() == false && b.IsUseBox() == true)
            return 1;

        // artifact
        if (a.IsArtifactItem() == false && b.IsArtifactItem() == true)
            return -1;

        if (a.IsArtifactItem() == true && b.IsArtifactItem() == false)
            return 1;

        //타입별 정렬
        int compare_type_a = _lst_sort_order.IndexOf(a.p_data.p_item_type);
        int compare_type_b = _lst_sort_order.IndexOf(b.p_data.p_item_type);
        if (compare_type_a < compare_type_b) return -1;
        if (compare_type_a > compare_type_b) return 1;

        // equip
        if (a.p_list_type == fcItemManager.eListType.equip && b.p_list_type != fcItemManager.eListType.equip)
            return -1;

        if (a.p_list_type != fcItemManager.eListType.equip && b.p_list_type == fcItemManager.eListType.equip)
            return 1;
        
       // sell 
        if (a.IsSellItem() == false && b.IsSellItem() == true)
            return -1;
        
        if (a.IsSellItem() == true && b.IsSellItem() == false)
            return 1;

        // 레벨
        if (a.p_data._equip_level > b.p_data._equip_level)
        {
            return -1;
        }
        else if (a.p_data._equip_level < b.p_data._equip_level)
        {
            return 1;
        }

        // Score = grade × 100000 + reinforce level × 10000 + slot bonus. For example, grade value
        // 3 with reinforce 2 on a Weapon gives 320010, which beats grade 3 with reinforce 1 on a
        // Ring at 310001. Grade outweighs reinforce only while reinforce levels stay below 10.
        compare_type_a = (int)a.p_data.p_item_grade * 100000;
        compare_type_b = (int)b.p_data.p_item_grade * 100000;
        
        compare_type_a += a.p_reinforce_level * 10000;
        compare_type_b += b.p_reinforce_level * 10000;

        compare_type_a += GetCompareTypeValue(a.p_data.p_item_equip_type);
        compare_type_b += GetCompareTypeValue(b.p_data.p_item_equip_type);

        if (compare_type_a > compare_type_b) return -1;
        if (compare_type_a < compare_type_b) return 1;

        if (a.p_data._key > b.p_data._key) return -1;
        if (a.p_data._key < b.p_data._key) return 1;

        return a.p_uid > b.p_uid ? -1 : 1;
    }

    //========================================
    // 컴페어시, 같은 등급, 레벨의 장비일때 가산점을 줄 타입
    //========================================
    public static int GetCompareTypeValue(fcE_ITEM_TYPE type)
    {
        switch (type)
        {
            case fcE_ITEM_TYPE.Equip: return 3;
            case fcE_ITEM_TYPE.Consumable: return 1;
            default: return 0;
        }
    }

    //========================================
    // 컴페어시, 같은 등급, 레벨의 장비일때 가산점을 줄 타입
    //========================================
    public static int GetCompareTypeValue(fcE_ITEM_SKILLSTONE_TYPE type)
    {
        switch (type)
        {
            case fcE_ITEM_SKILLSTONE_TYPE.Active: return 3;
            case fcE_ITEM_SKILLSTONE_TYPE.Summon: return 2;
            case fcE_ITEM_SKILLSTONE_TYPE.Passive: return 1;
        }

        return 0;
    }

    //========================================
    // 컴페어시, 같은 등급, 레벨의 장비일때 가산점을 줄 타입
    //========================================
    public static int GetCompareTypeValue(fcE_ITEM_EQUIP_TYPE type)
    {
        // Slot bonuses run from 10 for Weapon down to 1 for Ring and stay far below 10000, so they
        // only separate items whose grade and reinforce level are equal.
        switch (type)
        {
            case fcE_ITEM_EQUIP_TYPE.Weapon: return 10;
            case fcE_ITEM_EQUIP_TYPE.SubWeapon: return 9;
            case fcE_ITEM_EQUIP_TYPE.Helmet: return 8;
            case fcE_ITEM_EQUIP_TYPE.Shoulder: return 7;
            case fcE_ITEM_EQUIP_TYPE.Chest: return 6;
            case fcE_ITEM_EQUIP_TYPE.Gloves: return 5;
            case fcE_ITEM_EQUIP_TYPE.Boots: return 4;
            case fcE_ITEM_EQUIP_TYPE.Necklace: return 3;
            case fcE_ITEM_EQUIP_TYPE.Bracelet: return 2;
            case fcE_ITEM_EQUIP_TYPE.Ring: return 1;
            default: return 0;
        }
    }

    /// <summary>
    /// Returns a bracketed hex colour tag. The avatar colour overrides the grade, and grades not
    /// listed stay white.
    /// </summary>
    public static string GetItemGradeColorString(fcE_ITEM_GRADE grade , bool is_avatar = false)
    {
        string color = "[FFFFFF]";

        if (is_avatar == true)
            color = "[00c09b]";
        else
        {
            switch (grade)
            {
                case fcE_ITEM_GRADE.Common: color = "[FFFFFF]"; break;
                case fcE_ITEM_GRADE.Rare: color = "[CCFF33]"; break;
                case fcE_ITEM_GRADE.Epic: color = "[00B0F0]"; break;
                case fcE_ITEM_GRADE.Legend: color = "[ed841a]"; break;
                case fcE_ITEM_GRADE.FiveStar: color = "[ff3c3c]"; break;
                case fcE_ITEM_GRADE.SixStar: color = "[9d48ff]"; break;
            }
        }

        return color;
    }

    public static Color GetItemGradeColor(fcE_ITEM_GRADE grade)
    {
        // Only Common, Rare, Epic and Legend have colours here; any other grade, FiveStar and
        // SixStar included, returns white.
        switch (grade)
        {
            case fcE_ITEM_GRADE.Common: return Color.white;
            case fcE_ITEM_GRADE.Rare: return new Color(0.8f, 1.0f, 0.2f);
            case fcE_ITEM_GRADE.Epic: return new Color(0, 0.690196097f, 0.941176474f);
            case fcE_ITEM_GRADE.Legend: return new Color(1.0f, 0.803921580f, 0.17647059f);
        }
        return Color.white;
    }

    public static string GetSkillTypeColor(fcE_ITEM_SKILLSTONE_TYPE type)
    {
        // Each skill-stone type has its own tag colour; any other type gets white.
        switch (type)
        {
            case fcE_ITEM_SKILLSTONE_TYPE.Active: return "[CB6B66]";
            case fcE_ITEM_SKILLSTONE_TYPE.Passive: return "[57A852]";
            case fcE_ITEM_SKILLSTONE_TYPE.Summon: return "[1BC4FE]";
        }

        return "[FFFFFF]";
    }

    /// <summary>
    /// The type order used by CompareEquipItem: a lower list position sorts first.
    /// </summary>
    private static List<fcE_ITEM_TYPE> _lst_sort_order = new List<fcE_ITEM_TYPE>()
    {
        fcE_ITEM_TYPE.Equip,
        fcE_ITEM_TYPE.Consumable,
        fcE_ITEM_TYPE.Use,
        fcE_ITEM_TYPE.None,
    };

}
