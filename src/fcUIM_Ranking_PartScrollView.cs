/*
 * Scroll view that holds one category item per fcE_RankingPart, in the order of fcRankingPartSort.
 * CreateItem builds them once. _GetRankingPart works out each category's ranking types by counting
 * fcE_RANKING_TYPE values from the part's value up to a matching "<Part>Count" member. SelectPart
 * runs a coroutine that switches which category is expanded, keeps that category's object in _go
 * and re-pivots the view. SelectSubPart and SelectRanking pass a ranking type to every category.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 스크롤 뷰.
/// </summary>
public class fcUIM_Ranking_PartScrollView : fcUIScrollView
{
    /// <summary>
    /// Last non-None sub type given to SelectSubPart, used to skip repeats.
    /// </summary>
    private fcE_RANKING_TYPE _select_sub_part;
    private fcUIScrollViewMove _svm;
    //---------------------------------------------------------------
    //_/_/_/ Member _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    Dictionary<fcE_RankingPart, fcUIM_Ranking_PartItem> _parts = new Dictionary<fcE_RankingPart, fcUIM_Ranking_PartItem>();
    /// <summary>
    /// Count means no category is expanded.
    /// </summary>
    private fcE_RankingPart _select_part = fcE_RankingPart.Count;

    /// <summary>
    /// Object of the category last selected, used as the target of Move.
    /// </summary>
    private GameObject _go;

    //---------------------------------------------------------------
    //_/_/_/ Public _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    public void CreateItem()
    {
        if (_parts.Count > 0)
        {
            return;
        }

        // Order comes from fcRankingPartSort, and names are matched to fcE_RankingPart by string;
        // sort names without a match are skipped.
        var array = System.Enum.GetValues(typeof(fcRankingPartSort));
        foreach (fcRankingPartSort type in array)
        {
            fcE_RankingPart part = this._GetRankingPartSort(type.ToString());
            if (part == fcE_RankingPart.Count)
            {
                continue;
            }
            List<fcE_RANKING_TYPE> list = this._GetRankingPart(part);
            fcUIM_Ranking_PartItem item = this.AddItem<fcUIM_Ranking_PartItem>("UIM_Ranking_PartItem");
            item.SetData(part, list);
            // Removing an existing key first keeps Add from throwing on a duplicate part, and the
            // later item takes over that key.
            if(_parts.ContainsKey(part))
            {
                _parts.Remove(part);
            }
            _parts.Add(part, item);
        }

        AfterDo(UIWidget.Pivot.Top);
    }

    private List<fcE_RANKING_TYPE> _GetRankingPart(fcE_RankingPart out_part)
    {
        // Looks up the member named after the part plus "Count"; a None or Count result means the
        // part has no types, and null is returned.
        fcE_RANKING_TYPE eType = fcDataEnumType<fcE_RANKING_TYPE>.Convert(out_part.ToString() + "Count");
        if(eType == fcE_RANKING_TYPE.None || eType == fcE_RANKING_TYPE.Count)
        {
            return null;
        }
        // The count is the gap between the two enum values: for example, a part value of 10 and a
        // "Count" value of 14 give the types 10, 11, 12 and 13.
        int index = (int)eType - (int)out_part;
        List<fcE_RANKING_TYPE> list = new List<fcE_RANKING_TYPE>();
        for (int i = 0; i < index; i++)
        {
            fcE_RANKING_TYPE type = (fcE_RANKING_TYPE)((int)out_part + i);
            // Members whose names contain "Count" are skipped, as are "GuildMember" types while
            // the local player has no guild number above 0.
            if (type.ToString().Contains("Count"))
            {
                continue;
            }
            if(type.ToString().Contains("GuildMember") && fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0)
            {
                continue;
            }
            if(!list.Contains(type))
            {
                list.Add(type);
            }
        }
        return list;
    }

    public void SelectPart(fcE_RankingPart part, fcE_RANKING_TYPE type)
    {
        // The switch runs as a coroutine, so SetPivot and the one-frame wait happen without
        // blocking the caller.
        StartCoroutine(SelectPartUI(part, type));
    }

    private IEnumerator SelectPartUI(fcE_RankingPart part, fcE_RANKING_TYPE type)
    {
        // Selecting a new part expands it and collapses every other category, passing the type to
        // each so that the chosen one can pick its sub item.
        if (_select_part != part)
        {
            _select_part = part;
            foreach (fcE_RankingPart out_part in _parts.Keys)
            {
                _parts[out_part].SetSelect(out_part == part ? true : false, type);
                if (out_part == part)
                {
                    _go = _parts[out_part].gameObject;
                }
            }
        }
        else
        {
            if(_parts.ContainsKey(part))
            {
                // Reselecting the same part with None collapses it, and resetting _select_part to
                // Count lets the next click expand it again.
                if(type == fcE_RANKING_TYPE.None)
                {
                    _parts[part].SetSelect(type == fcE_RANKING_TYPE.None ? false : true, type);
                }
                _go = _parts[part].gameObject;
            }
            _select_part = fcE_RankingPart.Count;
        }
        // Re-pivots to the top after the expand or collapse, then yields one frame.
        SetPivot(UIWidget.Pivot.Top, -1);
        yield return null;
    }
    
    private void Move()
    {
        if (_svm == null)
        {
            // fcUIScrollViewMove is looked up once under "Part_ScrollView" and then cached.
            fcGameObject.FindComponent<fcUIScrollViewMove>(this.gameObject, "Part_ScrollView", ref _svm, false);
        }
        if (_go != null)
        {
            _svm.Move(_go.transform.position, false);
        }
    }

    /// <summary>
    /// A repeated non-None type returns early; None is always passed on, and each category forwards
    /// the type to all of its sub items.
    /// </summary>
    public void SelectSubPart(fcE_RANKING_TYPE part)
    {
        if (part != fcE_RANKING_TYPE.None)
        {
            if (_select_sub_part == part)
            {
                return;
            }
            _select_sub_part = part;
        }
        foreach (fcUIM_Ranking_PartItem item in _parts.Values)
        {
            item.SetSelect(part);
        }
    }

    /// <summary>
    /// The first category that holds the type selects that sub item, then expands itself through
    /// SelectPart, which comes back into SelectPart here with its part and the type.
    /// </summary>
    public void SelectRanking(fcE_RANKING_TYPE type)
    {
        foreach (fcUIM_Ranking_PartItem item in _parts.Values)
        {
            if (!item.SelectRanking(type))
            {
                continue;
            }
            item.SelectPart(type);
            break;
        }
    }

    /// <summary>
    /// Matches by enum name and returns Count when no fcE_RankingPart has that name, which
    /// CreateItem treats as skip.
    /// </summary>
    private fcE_RankingPart _GetRankingPartSort(string strType)
    {
        var array = System.Enum.GetValues(typeof(fcE_RankingPart));
        foreach (fcE_RankingPart type in array)
        {
            if (type.ToString() == strType)
            {
                return type;
            }
        }
        return fcE_RankingPart.Count;
    }
}
