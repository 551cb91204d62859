/*
 * Acts as one collapsible category button in the ranking category list. SetData records its
 * fcE_RankingPart, sets the title from "GT_Ranking_Tab_" + the part name, and creates one sub item
 * per ranking type under "Tween", stacked downward, with the list collapsed. A background click
 * goes to the category scroll view, which calls SetSelect(bool, type) back on each category to
 * expand or collapse it, turn the arrow and choose a sub item. Sub item indexes start at 1 and
 * count only items whose type is not None.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 버튼 아이템.
/// </summary>
public class fcUIM_Ranking_PartItem : MonoBehaviour
{
    //---------------------------------------------------------------
    //_/_/_/ Member _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    private const string _btn_bg = "Background";
    

    private UIPlayTween _tw;
    private GameObject _go_select;
    private GameObject _go_tween;
    private GameObject _go_arow;
    /// <summary>
    /// Sub items in creation order; their order sets both their vertical positions and the 1-based
    /// indexes.
    /// </summary>
    private List<fcUIM_Ranking_SubPartItem> _list = new List<fcUIM_Ranking_SubPartItem>();

    /// <summary>
    /// Count means no part has been assigned yet; SetData replaces it.
    /// </summary>
    private fcE_RankingPart _part = fcE_RankingPart.Count;

    //---------------------------------------------------------------
    //_/_/_/ Native Function _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    /// <summary>
    /// 생성.
    /// </summary>
    void Awake()
    {
        fcUIEventButton.EventClick(this.gameObject, _btn_bg, fcE_SOUND_TYPE.Button);
        fcGameObject.FindComponent<UIPlayTween>(this.gameObject, _btn_bg, ref _tw, false);
        _go_tween = fcGameObject.FindChild(this.gameObject, "Tween");
        _go_arow = fcGameObject.FindChild(this.gameObject, "Arow");
        _go_select = fcGameObject.FindChild(this.gameObject, "Select");
        // The selection highlight starts hidden and is switched only by SetSelect.
        _go_select.SetActive(false);
    }

    //---------------------------------------------------------------
    //_/_/_/ Event Handlers _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    /// <summary>
    /// 클릭.
    /// </summary>
    /// <param name="strName"></param>
    void Event_Click(string strName)
    {
        if(strName == _btn_bg)
        {
            // A click passes None, so the scroll view decides whether this is an expand or a
            // collapse.
            SelectPart(fcE_RANKING_TYPE.None);
        }
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Part_Label", "GT_Ranking_Tab_" + _part.ToString(), true);
    }

    //---------------------------------------------------------------
    //_/_/_/ Public _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    public void SelectPart(fcE_RANKING_TYPE type = fcE_RANKING_TYPE.None)
    {
        // Goes through the manager's ranking screen, so the ranking UI must exist when this runs.
        fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_part_scr.SelectPart(_part, type);
    }
    public void SetData(fcE_RankingPart part, List<fcE_RANKING_TYPE> list)
    {
        _part = part;
        ResetUILabel();

        foreach (fcE_RANKING_TYPE type in list)
        {
            fcUIM_Ranking_SubPartItem itemg = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Ranking_SubPartItem>(_go_tween.transform, "UIM_Ranking_SubPartItem", true);
            itemg.SetData(type);
            _list.Add(itemg);
        }
        int count = 0;
        foreach (fcUIM_Ranking_SubPartItem item in _list)
        {
            // Each item sits 85 units below the previous one: y is 0, -85, -170, and so on.
            float height = -85 * count;
            item.transform.localPosition = new Vector3(0, height, 0);
            count++;
        }
        // Starts collapsed; with Tween inactive, SetSelect(false) neither plays the tween nor
        // selects anything.
        _go_tween.SetActive(false);
        SetSelect(false);
    }

    public void SetSelect(bool active, fcE_RANKING_TYPE type = fcE_RANKING_TYPE.None)
    {
        _go_select.SetActive(active);
        // Gives 0 when the type is None or not found among the sub items.
        int iIndex = GetPartIndex(type);
        // Collapses by playing the tween in reverse, but only when no sub item matched and the
        // list is currently visible.
        if (iIndex <= 0 && !active && _go_tween.activeSelf)
        {
            _tw.Play(false);
        }
        if(active  && !_go_tween.activeSelf)
        {
            _tw.Play(true);
        }
        // The arrow is turned 180 degrees while expanded and reset to zero when collapsed.
        _go_arow.transform.localRotation = Quaternion.Euler(active ? new Vector3(0, 0, 180f) : Vector3.zero);
        // Expanding with a type selects that type's index; with None, the first real sub item is
        // chosen. An unmatched type gives index 0, and SelectIndex(0) selects nothing.
        if(active && type != fcE_RANKING_TYPE.None)
        {
            SelectIndex(iIndex);
        }
        else if(active)
        {
            SelectIndex(1);
        }
    }

    public void SetSelect(fcE_RANKING_TYPE type)
    {
        foreach (fcUIM_Ranking_SubPartItem item in _list)
        {
            item.SetSelect(type);
        }
    }

    /// <summary>
    /// Selects the first sub item whose type equals the given type and reports true; None never
    /// matches.
    /// </summary>
    public bool SelectRanking(fcE_RANKING_TYPE type)
    {
        foreach (fcUIM_Ranking_SubPartItem item in _list)
        {
            if (item.p_type == fcE_RANKING_TYPE.None)
            {
                continue;
            }
            if (item.p_type != type)
            {
                continue;
            }
            item.SelectPart();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Example: for items [A, None, B] and no=2, A counts as 1, None is skipped and B counts as 2,
    /// so B is selected.
    /// </summary>
    public void SelectIndex(int no)
    {
        int iIndex = 0;
        foreach (fcUIM_Ranking_SubPartItem item in _list)
        {
            if (item.p_type == fcE_RANKING_TYPE.None)
            {
                continue;
            }
            iIndex++;
            if (iIndex != no)
            {
                continue;
            }
            item.SelectPart();
        }
    }

    /// <summary>
    /// Uses the same counting as SelectIndex, so the index returned here is the one SelectIndex
    /// accepts.
    /// </summary>
    private int GetPartIndex(fcE_RANKING_TYPE type)
    {
        int iIndex = 0;
        foreach (fcUIM_Ranking_SubPartItem item in _list)
        {
            if (item.p_type == fcE_RANKING_TYPE.None)
            {
                continue;
            }
            iIndex++;
            if (item.p_type != type)
            {
                continue;
            }
            return iIndex;
        }
        return 0;
    }
}
