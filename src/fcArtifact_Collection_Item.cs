/*
 * Keeps up to six item-data entries for one collection item, one per grade, and orders such items
 * by the key of their lowest filled grade. GetInfoItem and SetInfoItem map a grade to its field.
 * GetStartKey walks the grades through GetInfoItem, and SortByKey compares the resulting start
 * keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class fcArtifact_Collection_Item 
{
    public class SortByKey : IComparer<fcArtifact_Collection_Item>
    {
        public int Compare(fcArtifact_Collection_Item a, fcArtifact_Collection_Item b)
        {
            // Sorts ascending by start key. Comparing instead of subtracting keeps keys of
            // opposite sign from overflowing. Items with no entries all have start key 0 and
            // compare as equal.
            return a.GetStartKey() > b.GetStartKey() ? 1 : (a.GetStartKey() < b.GetStartKey() ? -1 : 0);
        }
    }

    fcDataInfoItem _common = null;  //eITEM_GRADE_Common = 0,     // 일반 -
    fcDataInfoItem _rare = null;    //eITEM_GRADE_Rare = 1,       // 레어 -
    fcDataInfoItem _epic = null;    //eITEM_GRADE_Hero = 2,       // 영웅 -
    fcDataInfoItem _legend = null;  //eITEM_GRADE_Legend = 3,     // 전설 -
    fcDataInfoItem _fiveStar = null;//eITEM_GRADE_FiveStar = 4,   // 5성 -

    fcDataInfoItem _sixStar = null; //eITEM_GRADE_SixStar = 5,    // 6성 -

    public fcArtifact_Collection_Item()
    {
        _common   = null;
        _rare     = null;
        _epic     = null;
        _legend   = null;
        _fiveStar = null;
        _sixStar  = null;
    }

    public fcDataInfoItem GetInfoItem(fcE_ITEM_GRADE grade)
    {
        if (grade == fcE_ITEM_GRADE.Common)
        {
            return _common;
        }
        else if (grade == fcE_ITEM_GRADE.Rare)
        {
            return _rare;
        }
        else if (grade == fcE_ITEM_GRADE.Epic)
        {
            return _epic;
        }
        else if (grade == fcE_ITEM_GRADE.Legend)
        {
            return _legend;
        }
        else if (grade == fcE_ITEM_GRADE.FiveStar)
        {
            return _fiveStar;
        }
        else if (grade == fcE_ITEM_GRADE.SixStar)
        {
            return _sixStar;
        }
        else {
            // Any grade other than the six handled here has no field and yields null.
            return null;
        }
    }

    // 솔팅을 위해서 Key 값 반환
    public int GetStartKey()
    {
        // Casts 0 through 5 to the grade enum, so only grades with those numeric values are
        // scanned, lowest first. For example, if 0 and 1 are empty and 2 holds an item with key
        // 3050, the result is 3050.
        for (int i = 0; i < 6; i++)
        {
            if (GetInfoItem((fcE_ITEM_GRADE)i) != null)
            {
                return GetInfoItem((fcE_ITEM_GRADE)i)._key;
            }
        }

        return 0;
    }

    /// <summary>
    /// Passing null clears that grade. An unhandled grade leaves every field unchanged.
    /// </summary>
    public void SetInfoItem(fcE_ITEM_GRADE grade, fcDataInfoItem info_item)
    {
        if (grade == fcE_ITEM_GRADE.Common)
        {
            _common = info_item;
        }
        else if (grade == fcE_ITEM_GRADE.Rare)
        {
            _rare = info_item;
        }
        else if (grade == fcE_ITEM_GRADE.Epic)
        {
            _epic = info_item;
        }
        else if (grade == fcE_ITEM_GRADE.Legend)
        {
            _legend = info_item;
        }
        else if (grade == fcE_ITEM_GRADE.FiveStar)
        {
            _fiveStar = info_item;
        }
        else if (grade == fcE_ITEM_GRADE.SixStar)
        {
            _sixStar = info_item;
        }
    }
};
