/*
 * Rebuilds and reveals the post-battle item grid: Show(true) starts c_Show, which replaces the
 * Grid children with one fcUIB_ResultShowItem per entry in p_drop_item_list, lays them out and
 * shows them one every 0.3 seconds. p_is_end tells callers when the reveal has finished, and Clear
 * tears down items, effects and the running coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//--------------------------------------------------
//--------------------------------------------------
//전투 후 아이템 획득 연출
public class fcUIB_Result_ShowItem : MonoBehaviour
{
    /// <summary>
    /// Item count at which the scroll view pivots left instead of centering.
    /// </summary>
    public static int SHOW_ITEM_COUNT = 4;

    void Awake()
    {
        _items = fcGameObject.FindChild(base.gameObject, "Grid");

        ResetUILabel();

        Show(false);
    }

    public bool p_is_end
    {
        get { return _is_end; }
        set { _is_end = value; }
    }

    GameObject _items = null;
    List<fcUIB_ResultShowItem> _item_list = new List<fcUIB_ResultShowItem>();

    fcEffectObject _eo_change;
    fcEffectObject _eo_open;

    bool _is_end = true;


    public void Clear()
    {
        foreach (var item in _item_list)
        {
            Destroy(item.gameObject);
        }

        _item_list.Clear();

        if (_eo_change != null)
        {
            Destroy(_eo_change.gameObject);
            _eo_change = null;
        }

        if (_eo_open != null)
        {
            Destroy(_eo_open.gameObject);
            _eo_open = null;
        }

        // Stops a running c_Show, the only coroutine started by this component.
        base.StopAllCoroutines();
    }


    private void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(base.gameObject, "ResultLabel", "GT_GetItem", true);
    }

    public void Show(bool show)
    {
        base.gameObject.SetActive(show);

        // Reset on both show and hide; only c_Show sets it back to true, after the last item is
        // revealed.
        _is_end = false;

        if (show == true)
        {
            StartCoroutine(c_Show());
        }
    }

    IEnumerator c_Show()
    {
        // The scroll view lives on the Grid's parent and is added at run time if missing.
        var sv = _items.transform.parent.gameObject.GetComponent<UIScrollView>();
        if (sv == null)
        {
            sv = _items.transform.parent.gameObject.AddComponent<UIScrollView>();
        }

        // Destroy is deferred to the end of the frame, so old children are detached first to keep
        // them out of this frame's Reposition.
        for (int i = _items.transform.childCount - 1; i >= 0; --i)
        {
            Transform t = _items.transform.GetChild(i);
            t.parent = null;
            Destroy(t.gameObject);
        }
        _item_list.Clear();

        var reward_list = fcSingleton<fcPlayerInfo>.Instance.p_drop_item_list;

        foreach (var item in reward_list)
        {
            var o = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIB_ResultShowItem>(_items.transform, "ResultShowItem", true);
            o.SetData(item);

            _item_list.Add(o);
        }


        var grid = _items.GetComponent<UIGrid>();
        if (grid != null)
        {
            // ItemReposition numbers the items in list order, which is the order of the drop list.
            grid.onReposition = ItemReposition;
           grid.Reposition();
        }

        // Example: three items are centered, while four or more start from the left edge.
        if (_item_list.Count >= SHOW_ITEM_COUNT)
        {
            sv.contentPivot = UIWidget.Pivot.Left;
        }
        else
        {
            sv.contentPivot = UIWidget.Pivot.Center;
        }
        sv.ResetPosition();
        // Can be null when the parent has no fcUIScrollViewMove; it is passed to each item
        // unchanged.
        var move = sv.gameObject.GetComponent<fcUIScrollViewMove>();

        // With four items the reveal takes 0.3 + 4 × 0.3 = 1.5 seconds before p_is_end turns true.
        yield return new WaitForSeconds(0.3f);

        foreach (var item in _item_list)
        {
            item.Show(move , _item_list.Count);
            yield return new WaitForSeconds(0.3f);
        }


        _is_end = true;
    }

    private void ItemReposition()
    {
        var index = 0;

        foreach (var item in _item_list)
        {
            item.SetIndex(index++);
        }
    }

}
