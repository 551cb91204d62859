/*
 * Builds the country list once and then reuses it. On the first CreateFlag call, rows come from
 * data table 29, sorted by key, and the row whose code matches is selected. Later calls only move
 * the selection to the matching row that already exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Guild_CountryScrollView : fcUIScrollView
{
    #region local variables

    List<fcUIM_Guild_CountryItem> _items = new List<fcUIM_Guild_CountryItem>();

    fcUIM_Guild_CountryItem _select_item;
    public fcUIM_Guild_CountryItem p_select_item
    {
        get { return _select_item; }
        set { _select_item = value; }
    }

    public void CreateFlag(string country_code)
    {
        // Once items exist, nothing is rebuilt. Nothing changes if no row was selected before, if
        // the code is already selected, or if no row has that code.
        if(_items.Count > 0)
        {
            if(_select_item != null && _select_item.p_country_code != country_code)
            {
                foreach (fcUIM_Guild_CountryItem item in _items)
                {
                    if (item.p_country_code != country_code)
                        continue;

                    _select_item.SetSelectUI(false);
                    item.SetFlag();
                    _select_item = item;
                    break;
                }
            }

            return;
        }

        // Reached only when _items is empty; existing scroll items are removed before rows are
        // added.
        DeleteItemAll();
        List<fcDataInfoFlag> list = new List<fcDataInfoFlag>();
        foreach (fcDataInfoBase alliance_item in fcSingleton<fcDataManager>.Instance._data_list[29].Values)
        {
            fcDataInfoFlag _info = alliance_item as fcDataInfoFlag;
            list.Add(_info);
        }

        // Rows are ordered by ascending _key.
        list.Sort((x, y) => 
        {
            if (x._key < y._key)
                return -1;
            else if (x._key > y._key)
                return 1;
            else
                return 0;
        });

        foreach (fcDataInfoFlag flag in list)
        {
            fcUIM_Guild_CountryItem item = AddItem<fcUIM_Guild_CountryItem>("UIM_Guild_ConutryItem");
            item.SetData(flag);

            // A matching row is selected through SetFlag, which also calls the search window's
            // FlagClose. If several rows share the code, the last one is left in _select_item.
            if(flag._code == country_code)
            {
                item.SetFlag();
                _select_item = item;
            }

            _items.Add(item);
        }
        // The pivot is set only after every row has been added.
        SetPivot(UIWidget.Pivot.Top);
    }

    #endregion
}
