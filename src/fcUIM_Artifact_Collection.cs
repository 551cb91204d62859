/*
 * Builds and drives an artifact collection window in which artifacts are grouped into rows and
 * split across five type tabs, each with its own scroll view and scroll bar. Each row is a chain
 * of items linked by _change_item_key. Awake wires the buttons, looks up the widgets and calls
 * SetData once. SetData walks the artifacts grade by grade, follows each chain to fill a row's
 * per-grade slots, and sorts the per-type lists. Switching tabs shows one view and fills it on
 * first use through fcUIM_Artifact_Collection_ScrollView.Init, which creates one
 * fcUIM_Artifact_Collection_Item row per entry. Clicking a slot clears the markers on every view's
 * current row, marks the clicked slot and fills the detail panel through SelectItem.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The five tab constants, scroll views, scroll bars and data lists run in parallel and must stay
/// in step with the five fcE_ITEM_ARTIFACT_TYPE cases handled in Event_Click, SetUI and SetData.
/// </summary>
public class fcUIM_Artifact_Collection : MonoBehaviour
{
    /// <summary>
    /// These constants serve both as the child names passed to fcUIEventButton.EventClick in Awake
    /// and as the case labels in Event_Click, so renaming a scene object means changing the
    /// matching constant.
    /// </summary>
    private const string _btn_info = "BTN_Info";
    private const string _tab_collections = "Tab_Collections";
    private const string _tab_relic = "Tab_Relic";
    private const string _tab_decor = "Tab_Decor";
    private const string _tab_statue = "Tab_Statue";
    private const string _tab_machine = "Tab_Machine";

    private fcUIM_Artifact_Collection_ScrollView _sv_collections;
    private fcUIM_Artifact_Collection_ScrollView _sv_relic;
    private fcUIM_Artifact_Collection_ScrollView _sv_decor;
    private fcUIM_Artifact_Collection_ScrollView _sv_statue;
    private fcUIM_Artifact_Collection_ScrollView _sv_machine;
    private UIScrollBar _sb_collections;
    private UIScrollBar _sb_relic;
    private UIScrollBar _sb_decor;
    private UIScrollBar _sb_statue;
    private UIScrollBar _sb_machine;

    private UILabel _label_artifact_name;
    private UISprite _sprite_artifact_type;
    private UISprite _sprite_artifact_grade;
    private UILabel _label_artifact_point;
    private UILabel _label_artifact_option;
    private UISprite _sprite_button_arrow;

    private UILabel _label_value_type;
    private UILabel _label_value;
    private UISprite _sprite_ability_type;

    private fcUIR_RenderView _render_view;

    private UIPlayTween _play_tween;

    private fcUIScrollView _scroll_view;

    /// <summary>
    /// Marker objects named Select under the Tab child; SetUI turns on only the one whose parent is
    /// named Tab_ plus the enum name of the active type.
    /// </summary>
    private List<GameObject> _tab_select = new List<GameObject>();

    /// <summary>
    /// Per-type row lists, filled and sorted once by SetData; a scroll view reads its list only
    /// when its tab is first shown.
    /// </summary>
    private List<fcArtifact_Collection_Item> _data_collections = new List<fcArtifact_Collection_Item>();
    private List<fcArtifact_Collection_Item> _data_relic = new List<fcArtifact_Collection_Item>();
    private List<fcArtifact_Collection_Item> _data_decor = new List<fcArtifact_Collection_Item>();
    private List<fcArtifact_Collection_Item> _data_statue = new List<fcArtifact_Collection_Item>();
    private List<fcArtifact_Collection_Item> _data_machine = new List<fcArtifact_Collection_Item>();
    /// <summary>
    /// Type of the tab currently shown; Event_Click compares against it to skip re-running SetUI
    /// for the tab that is already open.
    /// </summary>
    private fcE_ITEM_ARTIFACT_TYPE _now_subTab;
    private fcUITween _ts;

    /// <summary>
    /// Work list used only during SetData: it starts with every artifact of every grade and shrinks
    /// as SetDataDetail visits chain members.
    /// </summary>
    private List<fcDataInfoItem> all_info = new List<fcDataInfoItem>();

    /// <summary>
    /// Builder reused across SelectItem calls for the option text.
    /// </summary>
    private System.Text.StringBuilder _sb_string = new System.Text.StringBuilder();

    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);
        fcGameObject.FindComponent<fcUITween>(gameObject, "Artifact_Collection_Window", ref _ts);
        fcUIEventButton.EventClick(gameObject, _tab_collections, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _tab_relic, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _tab_decor, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _tab_statue, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _tab_machine, fcE_SOUND_TYPE.Button);

        // Select markers are collected under the Tab child, and the tab variable is then reused
        // for the ArtifactInfo root, under which every detail-panel widget is looked up.
        GameObject tab = fcGameObject.FindChild(gameObject, "Tab");
        fcGameObject.FindChilds(tab, "Select", ref _tab_select);
        fcGameObject.FindComponent<fcUIM_Artifact_Collection_ScrollView>(gameObject, "ScrollView_Collection", ref _sv_collections, false);
        fcGameObject.FindComponent<fcUIM_Artifact_Collection_ScrollView>(gameObject, "ScrollView_Relic", ref _sv_relic, false);
        fcGameObject.FindComponent<fcUIM_Artifact_Collection_ScrollView>(gameObject, "ScrollView_Decor", ref _sv_decor, false);
        fcGameObject.FindComponent<fcUIM_Artifact_Collection_ScrollView>(gameObject, "ScrollView_Statue", ref _sv_statue, false);
        fcGameObject.FindComponent<fcUIM_Artifact_Collection_ScrollView>(gameObject, "ScrollView_Machine", ref _sv_machine, false);
        fcGameObject.FindComponent<UIScrollBar>(gameObject, "ScrollBar_Collection", ref _sb_collections, false);
        fcGameObject.FindComponent<UIScrollBar>(gameObject, "ScrollBar_Relic", ref _sb_relic, false);
        fcGameObject.FindComponent<UIScrollBar>(gameObject, "ScrollBar_Decor", ref _sb_decor, false);
        fcGameObject.FindComponent<UIScrollBar>(gameObject, "ScrollBar_Statue", ref _sb_statue, false);
        fcGameObject.FindComponent<UIScrollBar>(gameObject, "ScrollBar_Machine", ref _sb_machine, false);

        tab = fcGameObject.FindChild(gameObject, "ArtifactInfo");
        fcGameObject.FindComponent<UILabel>(tab, "ArtifactName", ref _label_artifact_name, false);
        fcGameObject.FindComponent<UISprite>(tab, "ArtifactType", ref _sprite_artifact_type, false);
        fcGameObject.FindComponent<UISprite>(tab, "ArtifactGrade", ref _sprite_artifact_grade, false);
        fcGameObject.FindComponent<UILabel>(tab, "ArtifactScore", ref _label_artifact_point, false);
        fcGameObject.FindComponent<UILabel>(tab, "Label", ref _label_artifact_option, false);
        fcGameObject.FindComponent<UISprite>(tab, "Icon", ref _sprite_button_arrow, false);


        fcGameObject.FindComponent<UILabel>(tab, "TypeLabel", ref _label_value_type, false);
        fcGameObject.FindComponent<UILabel>(tab, "ArtifactValue", ref _label_value, false);
        fcGameObject.FindComponent<UISprite>(tab, "TypeIcon", ref _sprite_ability_type, false);
        fcGameObject.FindComponent<fcUIR_RenderView>(tab, "ArtifactRenderView", ref _render_view, false);

        fcGameObject.FindComponent<UIPlayTween>(tab, _btn_info, ref _play_tween, false);
        fcGameObject.FindComponent<fcUIScrollView>(tab, "ScrollView_ArtifactInfo", ref _scroll_view);

        // SetData is private and is called only here, so the row lists are built once per
        // component and are not rebuilt when Show runs.
        SetData();

        ResetUILabel();
    }

    void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_Artifact_Collection");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, "GT_Detail_Show");
    }

    public void Show(bool _is_show)
    {
        if (_is_show)
        {
            // The open tween plays only when the window was hidden, so Show(true) on an open
            // window just resets the tab and the selection.
            if(false == gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                _ts.Forward();
            }

            // Always lands on the Collections tab, and SetUI runs only if Collections is not
            // already the current tab.
            Event_Click(_tab_collections);

            // Selects the first grade, counting up from 0, for which the current Collections row
            // has an item; SetSelect returns false for empty grades. For a row holding items only
            // at grades 2 and 3, grades 0 and 1 fail and grade 2 is selected.
            if(0 != _data_collections.Count)
            { 
                for(int i=0;i< 6;++i)
                {
                    if(_sv_collections.p_cur_item.SetSelect((fcE_ITEM_GRADE)i))
                    {
                        break;
                    }
                }
            }
        }
        else
        {
            // Closing waits for the reverse tween to finish, then calls ResetTween(false) to hide
            // the window.
            _ts.Reverse(() =>{
                ResetTween(false);
            } );
        }
    }

    /// <summary>
    /// Returns the info panel to its collapsed state by hiding the info button's tween target,
    /// rewinding its tweeners and setting the arrow back to UPArrow; active decides whether the
    /// window itself stays shown.
    /// </summary>
    public void ResetTween(bool active)
    {
        _play_tween.tweenTarget.SetActive(false);

        UITweener[] tweens = _play_tween.tweenTarget.GetComponents<UITweener>();
        foreach (UITweener tw in tweens)
            tw.ResetToBeginning();
        _sprite_button_arrow.spriteName = "UPArrow";

        gameObject.SetActive(active);
    }

    void Event_Click(string strName)
    {
        switch (strName)
        {
            case _btn_info:
                // The arrow sprite name is the only record of whether the info panel is expanded,
                // and ResetTween sets it back to UPArrow.
                _sprite_button_arrow.spriteName = (_sprite_button_arrow.spriteName == "UPArrow") ? "DownArrow" : "UPArrow";
                // The detail scroll view is re-anchored to its top only while it is visible in the
                // hierarchy.
                if(_scroll_view.gameObject.activeInHierarchy)
                    _scroll_view.SetPivot(UIWidget.Pivot.Top);
                break;
            case _tab_collections:
                // Each tab case ignores a click on the tab that is already shown.
                if(_now_subTab != fcE_ITEM_ARTIFACT_TYPE.Collections)
                    SetUI(fcE_ITEM_ARTIFACT_TYPE.Collections);
                break;
            case _tab_relic:
                if (_now_subTab != fcE_ITEM_ARTIFACT_TYPE.Relic)
                    SetUI(fcE_ITEM_ARTIFACT_TYPE.Relic);
                break;
            case _tab_decor:
                if (_now_subTab != fcE_ITEM_ARTIFACT_TYPE.Decor)
                    SetUI(fcE_ITEM_ARTIFACT_TYPE.Decor);
                break;
            case _tab_statue:
                if (_now_subTab != fcE_ITEM_ARTIFACT_TYPE.Statue)
                    SetUI(fcE_ITEM_ARTIFACT_TYPE.Statue);
                break;
            case _tab_machine:
                if (_now_subTab != fcE_ITEM_ARTIFACT_TYPE.Machine)
                    SetUI(fcE_ITEM_ARTIFACT_TYPE.Machine);
                break;
        }
    }
    /// <summary>
    /// Shows only the chosen type's scroll view and scroll bar, then fills that view. Init builds
    /// rows only when the view has no children, so revisiting a tab keeps its existing rows.
    /// </summary>
    void SetUI(fcE_ITEM_ARTIFACT_TYPE tabName)
    {
        _sv_collections.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Collections);
        _sv_relic.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Relic);
        _sv_decor.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Decor);
        _sv_statue.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Statue);
        _sv_machine.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Machine);
        _sb_collections.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Collections);
        _sb_relic.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Relic);
        _sb_decor.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Decor);
        _sb_statue.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Statue);
        _sb_machine.gameObject.SetActive(tabName == fcE_ITEM_ARTIFACT_TYPE.Machine);

        if (tabName == fcE_ITEM_ARTIFACT_TYPE.Collections)
            _sv_collections.Init(_data_collections);
        else if (tabName == fcE_ITEM_ARTIFACT_TYPE.Relic)
            _sv_relic.Init(_data_relic);
        else if (tabName == fcE_ITEM_ARTIFACT_TYPE.Decor)
            _sv_decor.Init(_data_decor);
        else if (tabName == fcE_ITEM_ARTIFACT_TYPE.Statue)
            _sv_statue.Init(_data_statue);
        else if (tabName == fcE_ITEM_ARTIFACT_TYPE.Machine)
            _sv_machine.Init(_data_machine);

        _now_subTab = tabName;

        // Tab objects must be named Tab_ plus the enum name, for example Tab_Relic for
        // fcE_ITEM_ARTIFACT_TYPE.Relic, or no marker lights up.
        foreach (GameObject go in _tab_select)
            go.SetActive(go.transform.parent.name == "Tab_" + tabName.ToString() ? true : false);
    }

    /// <summary>
    /// Turns the grade-keyed artifact table into rows. Each row is a chain of items joined by
    /// _change_item_key, started from a lower-grade item whose key is still present in all_info.
    /// </summary>
    void SetData()
    {
        Dictionary<fcE_ITEM_GRADE, List<fcDataInfoItem>> artifact_item_list = fcSingleton<fcDataManager>.Instance._other_data.p_all_artifact_item_list;
        foreach(var art_item in artifact_item_list)
        {
            all_info.AddRange(art_item.Value);
        }

        // Indexing the dictionary throws KeyNotFoundException if any grade from 0 to 5 is absent,
        // so the table must hold an entry for each of the six grades.
        for (int i = 0; i < 6; ++i)
        {
            List<fcDataInfoItem> item_data_list = artifact_item_list[(fcE_ITEM_GRADE)i];
            foreach (fcDataInfoItem info_item in item_data_list)
            {
                // Find matches by _key, so chain members that SetDataDetail has already removed
                // from all_info start no row of their own. Example: if A at grade 0 links to B at
                // grade 1 and B is removed while A's chain is followed, B's own turn at grade 1
                // finds no match.
                if (null != all_info.Find((fcDataInfoItem item) => { return item._key == info_item._key; }))
                {
                    fcArtifact_Collection_Item save_item = new fcArtifact_Collection_Item();
                    SetDataDetail(info_item, ref save_item);

                    // Rows for which GetStartKey returns 0 are dropped and added to no tab.
                    if (0 == save_item.GetStartKey())
                        continue;

                    // The row's tab comes from the type of the item the chain started from, not
                    // from the types of later members.
                    if (info_item.p_item_artifact_type == fcE_ITEM_ARTIFACT_TYPE.Collections)
                    {
                        _data_collections.Add(save_item);
                    }
                    else if (info_item.p_item_artifact_type == fcE_ITEM_ARTIFACT_TYPE.Relic)
                    {
                        _data_relic.Add(save_item);
                    }
                    else if (info_item.p_item_artifact_type == fcE_ITEM_ARTIFACT_TYPE.Decor)
                    {
                        _data_decor.Add(save_item);
                    }
                    else if (info_item.p_item_artifact_type == fcE_ITEM_ARTIFACT_TYPE.Statue)
                    {
                        _data_statue.Add(save_item);
                    }
                    else if (info_item.p_item_artifact_type == fcE_ITEM_ARTIFACT_TYPE.Machine)
                    {
                        _data_machine.Add(save_item);
                    }
                }
            }
        }


        // Sorting runs once, after every row exists, so each tab lists its rows in SortByKey order
        // rather than in grade-walk order.
        var sort_by_key = new fcArtifact_Collection_Item.SortByKey();
        _data_collections.Sort(sort_by_key);
        _data_relic.Sort(sort_by_key);
        _data_decor.Sort(sort_by_key);
        _data_statue.Sort(sort_by_key);
        _data_machine.Sort(sort_by_key);
    }

    /// <summary>
    /// Recursively walks the _change_item_key chain from info, storing each item in save_data under
    /// its own grade and removing it from all_info. Admin items are walked and removed but not
    /// stored, and the walk ends on a null lookup or a key of 0.
    /// </summary>
    void SetDataDetail(fcDataInfoItem info, ref fcArtifact_Collection_Item save_data)
    {
        if (null == info)
            return;

        if (info._special_item_type != fcE_SPECIAL_ITEM_TYPE.Admin)
        {
            save_data.SetInfoItem(info.p_item_grade, info);
        }

        if (0 != info._change_item_key)
        {
            fcDataInfoItem info_item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(info._change_item_key, fcE_DATAINFO_TYPE.Item);
            SetDataDetail(info_item, ref save_data);
        }

        // Removal runs after the recursive call, so the deepest item in the chain leaves all_info
        // first.
        all_info.Remove(info);
    }

    /// <summary>
    /// Fills the detail panel for one item from a new fcItemInfo built from its key; values that
    /// depend on reinforcement use that object's p_reinforce_level.
    /// </summary>
    public void SelectItem(fcDataInfoItem info_item)
    {
        fcItemInfo item_info = new fcItemInfo(info_item._key);

        _label_artifact_name.text = item_info.p_item_name;
        _sprite_artifact_type.spriteName = "ArtifactType_" + info_item.p_item_artifact_type.ToString();
        // Grade sprites are numbered from 1, so an item whose grade enum value is 0 uses Grade1
        // and value 5 uses Grade6.
        _sprite_artifact_grade.spriteName = "Grade" + ((int)info_item.p_item_grade + 1).ToString();
        _sprite_artifact_grade.MakePixelPerfect();

        string_Expension.Reset(_sb_string);

        // The description is built for the player's current hero, with 0 as the second argument.
        _sb_string.Append(item_info.p_data.GetString_ArtifactSubDesc(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, 0));
        _label_artifact_option.text = _sb_string.ToString();
        // The text looked up under GT_ITEM_INFO_ plus the item key is appended after a blank line
        // inside an NGUI colour tag, with [ddc68c] opening it and [-] closing it.
        _label_artifact_option.text += "\n\n[ddc68c]" + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_INFO_" + item_info.p_key.ToString()) + "[-]";

        // The {value} placeholder in the localized template receives the artifact point at the
        // item's reinforce level.
        _label_artifact_point.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Artifact_Point").Replace("{value}", item_info.p_data.GetArtifactPoint(item_info.p_reinforce_level).ToString());

        _render_view.SetRenderObject(item_info.p_data);
        _render_view.ResetRotation();

        if (_scroll_view.gameObject.activeInHierarchy)
            _scroll_view.SetPivot(UIWidget.Pivot.Top);


        // When an item has no option data, these labels are cleared and the icon is hidden.
        if (null != item_info.p_data._item_option_data)
        {
            _label_value_type.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_OPTION_TYPE_"+ item_info.p_data._item_option_data._option_type.ToString());
            // The type label keeps the localized wording with {Value} removed because the number
            // goes into _label_value; a value of 12 shows as 12%.
            _label_value_type.text = _label_value_type.text.Replace("{Value}", string.Empty);
            _label_value.text = string.Format("{0}%", item_info.p_data._item_option_data.Get_ArtifactValue(item_info.p_reinforce_level));
            _sprite_ability_type.spriteName = item_info.p_data._item_option_data._option_type.ToString();
            _sprite_ability_type.gameObject.SetActive(true);
        }
        else
        {
            _label_value_type.text = string.Empty;
            _label_value.text = string.Empty;
            _sprite_ability_type.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears markers only on each view's current row. SetSelect makes the row it marks green the
    /// current one, so that row holds the last green marker.
    /// </summary>
    public void SelectItemAllDisable()
    {
        if(null != _sv_collections.p_cur_item)
        {
            _sv_collections.p_cur_item.SetSelectALL(false);
        }
        if (null != _sv_relic.p_cur_item)
        {
            _sv_relic.p_cur_item.SetSelectALL(false);
        }
        if (null != _sv_decor.p_cur_item)
        {
            _sv_decor.p_cur_item.SetSelectALL(false);
        }
        if (null != _sv_statue.p_cur_item)
        {
            _sv_statue.p_cur_item.SetSelectALL(false);
        }
        if (null != _sv_machine.p_cur_item)
        {
            _sv_machine.p_cur_item.SetSelectALL(false);
        }
    }
}

/// <summary>
/// One collection row of six item slots, one per grade, whose child objects are named after the
/// fcE_ITEM_GRADE values.
/// </summary>
public class fcUIM_Artifact_Collection_Item : MonoBehaviour
{
    private fcUIM_Artifact_Collection_ScrollView scroll_view;
    private fcArtifact_Collection_Item artifact_list;
    List<fcUIM_ItemSlot> _item_slot_list = new List<fcUIM_ItemSlot>();

    void Awake()
    {
        // Creates one slot per grade in grade order, so an index in _item_slot_list equals the
        // grade's enum value; FindChild must find a child for each of the six grade names.
        for (int i = 0; i < 6; ++i)
        {
            GameObject grade = fcGameObject.FindChild(gameObject, ((fcE_ITEM_GRADE)i).ToString());
            _item_slot_list.Add(fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_ItemSlot>(grade.transform, "UIM_ItemSlot"));
        }
    }

    /// <summary>
    /// Binds the row to its data and its owning scroll view; a grade with no item gets an empty
    /// slot.
    /// </summary>
    public void SetData(fcArtifact_Collection_Item list, fcUIM_Artifact_Collection_ScrollView sv)
    {
        artifact_list = list;
        scroll_view = sv;

        for(int i=0;i< 6;++i)
        {
            if(null != list.GetInfoItem((fcE_ITEM_GRADE)i))
                {
                _item_slot_list[i].SetItem(new fcItemInfo(list.GetInfoItem((fcE_ITEM_GRADE)i)._key));
                // The callback selects by the clicked item's grade, which matches the slot index
                // because each item is stored under its own grade.
                _item_slot_list[i]._on_click_callback = (fcUIM_ItemSlot slot) =>{
                    SetSelect(slot.p_item_info.p_data.p_item_grade);
                } ;
            }else
            {
                _item_slot_list[i].SetItem(null);
            }
        }
    }

    /// <summary>
    /// Returns false without touching the UI if the row has no item at this grade. Otherwise it
    /// clears markers across all five views, marks this slot green, refreshes the detail panel and
    /// makes this row the view's current one.
    /// </summary>
    public bool SetSelect(fcE_ITEM_GRADE grade)
    {
        fcDataInfoItem info_item = artifact_list.GetInfoItem(grade);
        if (null == info_item)
            return false;

        // Reaches the collection window through fcUIManager's p_artifact_ui.p_collection rather
        // than through a stored reference.
        fcSingleton<fcUIManager>.Instance.p_artifact_ui.p_collection.SelectItemAllDisable();

        _item_slot_list[(int)grade].SetMarker(true, Color.green);
        fcSingleton<fcUIManager>.Instance.p_artifact_ui.p_collection.SelectItem(info_item);
        scroll_view.p_cur_item = this;
        return true;
    }

    /// <summary>
    /// Sets every slot's marker to is_select in white; SelectItemAllDisable passes false to clear
    /// the row.
    /// </summary>
    public void SetSelectALL(bool is_select)
    {
        foreach (fcUIM_ItemSlot slot in _item_slot_list)
        {
            slot.SetMarker(is_select, Color.white);
        }
    }
}

/// <summary>
/// Scroll view that builds its collection rows once and keeps the last selected row in p_cur_item.
/// </summary>
public class fcUIM_Artifact_Collection_ScrollView : fcUIScrollView
{
    fcUIM_Artifact_Collection_Item _cur_item;
    public fcUIM_Artifact_Collection_Item p_cur_item { get { return _cur_item; } set { _cur_item = value; } }

    public void Init(List<fcArtifact_Collection_Item> item_data_list)
    {
        // Rows are created only while the view is empty, so a later call with a different list
        // leaves the old rows in place. The first row becomes current, so Show has a row to select
        // from.
        if(0 == GetChildCount())
        {
            for (int i = 0; i < item_data_list.Count; ++i)
            {
                var artifact_option = AddItem<fcUIM_Artifact_Collection_Item>("Artifact_Collection_Item");
                artifact_option.SetData(item_data_list[i], this);

                if(i == 0)
                    _cur_item = artifact_option;
            }
        }

        // Scroll position returns to the top on every call, including revisits of a tab.
        SetPivot(UIWidget.Pivot.Top);
    }
}
