/*
 * Block-list part that shows a count of blocked names against the maximum and rebuilds the block
 * scroll view each time it opens.
 */
using UnityEngine;


public class fcUIM_Friend_Block : fcUIPart
{
    private fcUIM_Friend_BlockScrollView _block_scrollview;
    public fcUIM_Friend_BlockScrollView p_block_scrollview { get{return _block_scrollview;} set{_block_scrollview = value;} }
    private GameObject _go_desc_label;
    public GameObject p_go_desc_label { get { return _go_desc_label; } set { _go_desc_label = value; } }

    /// <summary>
    /// The scroll view and the description label must be found here, since AddItemList toggles this
    /// label through the UI manager.
    /// </summary>
    public void Awake()
    {
        fcGameObject.FindComponent<fcUIM_Friend_BlockScrollView>(gameObject, "FriendBlock_ScrollView", ref _block_scrollview);
        _go_desc_label = fcGameObject.FindChild(gameObject, "Desc_Label");

        ResetUILabel();
    }
    public void ResetUILabel()
    {
        // The empty-list text is set here; whether it is visible depends on the scroll view.
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Desc_Label", "GT_User_Block_None");
        UpdateUILabel();
    }

    public void UpdateUILabel()
    {
        // Produces text like "label: 3 / 50" from the block list count and _max_block_user_name.
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "BlockCount_Label", fcSingleton<fcGameText>.Instance.GetText("GT_User_Block") + ": "
            + fcSingleton<fcUserConfig>.Instance.p_block_name_list.Count + " / " + fcSingleton<fcDataManager>.Instance._other_data._max_block_user_name);
    }

    public override void ChangePart()
    {
        UpdateUILabel();
        // The count is updated before the list is rebuilt.
        _block_scrollview.AddItemList();
    }

    public override void ClosePart()
    {
    }

    public override bool OnBack()
    {
        // Returns false, so this part does not handle the back key.
        return false;
    }
}
