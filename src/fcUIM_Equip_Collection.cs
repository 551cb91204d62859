/*
 * Drives the equipment collection window, where two tabs each show a scroll view of item slots and
 * the selected item's details fill labels, icons and a scrolling text block. Awake caches child
 * widgets by name and registers the two tab buttons. Show opens the window and, when nothing is
 * selected yet, activates the attack tab and selects its first slot. Tab changes go through
 * _SetButton, which toggles the highlight children and the matching scroll view. Slot clicks end
 * in SetItemData, which builds a display item at the reinforce count GetMaxItemReinforceTierup
 * returns for the item's tier, then fills the panel from it.
 */
using System.Collections.Generic;
using UnityEngine;
public class fcUIM_Equip_Collection : MonoBehaviour
{
    /// <summary>
    /// These two names serve both as child object names given to EventClick and as tab keys passed
    /// on to the scroll views. fcUIM_Equip_Collection_Item.SetData compares against the same
    /// literal strings, so renaming one side alone leaves its slots unfilled.
    /// </summary>
    private const string _btn_attack = "Tab_Attack";
    private const string _btn_hp = "Tab_HP";
    /// <summary>
    /// Tween found on the "Window" child; Show plays it forward and Close plays it in reverse
    /// before hiding the object.
    /// </summary>
    protected fcUITween _ts;

    /// <summary>
    /// Stays null until SetItemData runs or the property sets it; Show uses null to decide whether
    /// to pick a default tab and slot.
    /// </summary>
    private fcDataInfoItem _select_item;
    public fcDataInfoItem p_select_item { get { return _select_item; } set { _select_item = value; } }

    private UILabel _label_name;
    private UILabel _label_reinforce;
    private UILabel _label_type;
    private UILabel _label_value_type;
    private UILabel _label_value;
    private UILabel _label_reinforce_value;
    private UILabel _label_reinforce_rate;
    private UILabel _label_equip_value;
    private UILabel _labal_info;
    private UILabel _label_level;
    private UITexture _icon_item;
    private UISprite _sprite_ability_type;
    private UISprite _tier_level;
    private UITable _table_equip_value;
    private UIScrollView _scroll_detailinfo;
    private BoxCollider _label_box_col;

    /// <summary>
    /// Highlight objects named "Select"; each one's parent is treated as a tab button whose name
    /// _SetButton compares with the tab name.
    /// </summary>
    private List<GameObject> _select = new List<GameObject>();
    private fcUIM_Equip_Collecttion_ScrollView _attack_scr;
    private fcUIM_Equip_Collecttion_ScrollView _hp_scr;

    private void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _btn_attack);
        fcUIEventButton.EventClick(gameObject, _btn_hp);

        fcGameObject.FindChilds(gameObject, "Select", ref _select);
        fcGameObject.FindComponent(gameObject, "Label_Name", ref _label_name);
        fcGameObject.FindComponent(gameObject, "Icon_Item", ref _icon_item);
        fcGameObject.FindComponent(gameObject, "Label_Reinforce", ref _label_reinforce);
        fcGameObject.FindComponent(gameObject, "Label_Type", ref _label_type);
        fcGameObject.FindComponent(gameObject, "Label_ValueType", ref _label_value_type);
        fcGameObject.FindComponent(gameObject, "Sprite_AbilityType", ref _sprite_ability_type);
        fcGameObject.FindComponent(gameObject, "Label_Value", ref _label_value);
        fcGameObject.FindComponent(gameObject, "Label_ReinfoceValue", ref _label_reinforce_value);
        fcGameObject.FindComponent(gameObject, "Label_ReinforceRate", ref _label_reinforce_rate);
        fcGameObject.FindComponent(gameObject, "Table_EquipValue", ref _table_equip_value);
        fcGameObject.FindComponent(gameObject, "Label_EquipValue", ref _label_equip_value);
        fcGameObject.FindComponent(gameObject, "Label_DetailInfo", ref _labal_info);
        fcGameObject.FindComponent(gameObject, "ScrollView_DetailInfo", ref _scroll_detailinfo);
        // Looks up the same child as _labal_info to get its BoxCollider, which SetItemData resizes
        // to the label's measured text.
        fcGameObject.FindComponent(gameObject, "Label_DetailInfo", ref _label_box_col);
        fcGameObject.FindComponent(gameObject, "TierIcon", ref _tier_level);
        // The tier icon starts hidden; SetItemData chooses between it and the level label for each
        // item.
        _tier_level.gameObject.SetActive(false);

        fcGameObject.FindComponent(gameObject, "Level", ref _label_level);
        fcGameObject.FindComponent(gameObject, "ScrollView_Attack", ref _attack_scr);
        fcGameObject.FindComponent(gameObject, "ScrollView_HP", ref _hp_scr);

        _ts = fcGameObject.FindComponent<fcUITween>(gameObject, "Window", ref _ts, true);
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title", "GT_Equip_Book", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_attack, "GT_Equip_Book_Attack_Tab", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_hp, "GT_Equip_Book_Hp_Tab", true);
    }

    /// <summary>
    /// Compares the given button name with the two tab names; any other name is ignored.
    /// </summary>
    void Event_Click(string strName)
    {
        if (strName == _btn_attack)
        {
            _SetButton(_btn_attack);
        }
        else if (strName == _btn_hp)
            _SetButton(_btn_hp);
    }
    /// <summary>
    /// Only highlights whose parent button is active are changed, so a highlight under an inactive
    /// tab keeps its previous state.
    /// </summary>
    private void _SetButton(string TabName)
    {
        foreach (GameObject select in _select)
        {
            GameObject clickbutton = select.transform.parent.gameObject;
            if (clickbutton.activeSelf == false)
                continue;

            select.SetActive(clickbutton.name == TabName ? true : false);
        }

        // Both scroll views are hidden first and then at most one is shown and rebuilt, so a name
        // matching neither tab leaves both hidden.
        _attack_scr.gameObject.SetActive(false);
        _hp_scr.gameObject.SetActive(false);
        if (TabName == _btn_attack)
        {
            _attack_scr.gameObject.SetActive(true);
            _attack_scr.CreateItem(TabName);
        }
        else if (TabName == _btn_hp)
        {
            _hp_scr.gameObject.SetActive(true);
            _hp_scr.CreateItem(TabName);
        }
    }

    /// <summary>
    /// Builds a temporary ItemProperty, wraps it in fcItemInfo and reads every displayed stat from
    /// that. For example, if the tier allows 3 steps and GetRandomReinforceValueAdmin returns 10,
    /// 20 and 5, those go into item_reinforce[0..2] and reinforce_value becomes 35.
    /// </summary>
    public void SetItemData(fcDataInfoItem data)
    {
        _select_item = data;
        // Runs before anything is filled in; the clicking slot in fcUIM_Equip_Collection_Item
        // calls ActiveMark(true) only after this method returns, so the SetMark calls on both
        // views happen first.
        _SetMarkIcon();

        ItemProperty item_property = new ItemProperty();
        item_property.key = (ushort)data._key;
        item_property.reinforce = (byte)fcSingleton<fcDataManager>.Instance._other_data.GetMaxItemReinforceTierup(_select_item._item_tier_rating);
        item_property.reinforce_value = 0;

        for (int i = 0; i < item_property.reinforce; ++i)
        {
            int reinforce_rate_tierup = 0;

            reinforce_rate_tierup = data.GetReinforceRateTierup(0);

            // Assumes item_reinforce holds an entry for every step up to the count returned for
            // the tier.
            int value = data.GetRandomReinforceValueAdmin(i, 100);
            item_property.item_reinforce[i].reinforce_value = (ushort)value;
            item_property.reinforce_value += (ushort)value;
        }

        fcItemInfo item_info = new fcItemInfo(item_property);

        _label_name.text = fcItemManager.GetItemGradeColorString(item_info.p_data.p_item_grade) + item_info.p_data._name;
        fcSingleton<fcUIManager>.Instance.CreateTexture(_icon_item, item_info.p_data._resouce_icon);
        _label_reinforce.text = string.Format(" +{0}", item_info.p_reinforce_level);
        _label_type.text = string.Format("{0}{1} {2}", fcItemManager.GetItemGradeColorString(item_info.p_data.p_item_grade), item_info.p_data.GetString_GradeType(), item_info.p_data.GetString_EquipType());
        _label_value_type.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_HERO_STATUS_" + item_info.p_data._ability_type);
        _sprite_ability_type.spriteName = item_info.p_data._ability_type.ToString();
        _label_value.text = item_info.p_ability_reinforce.ToString();
        // The breakdown is written only for reinforced items: base value plus reinforcement, with
        // the bonus as a third term only when positive, for example "(100+35+5)" against
        // "(100+35)".
        if (item_info.p_reinforce_level > 0)
        {
            if (item_info.p_reinforce_bounus > 0)
                _label_reinforce_value.text = string.Format("({0}+{1}+{2})", item_info.p_ability_value, item_info.p_reinforce_withoutbounus, item_info.p_reinforce_bounus);
            else
                _label_reinforce_value.text = string.Format("({0}+{1})", item_info.p_ability_value, item_info.p_reinforce_withoutbounus);
        }
        _label_reinforce_rate.text = string.Format("{0} {1}%", fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_REINFORCE_BATTINGAVERAGE"), item_info.GetUIReinforceRate(false));

        // Items of tier 3 or higher with a positive tier-up add value get a second rate, from
        // GetUIReinforceRate(true), appended after the first.
        if ((item_info.p_data._item_tier_rating >= 3) && (item_info.GetReinforceTierupAddValue() > 0))
            _label_reinforce_rate.text += " [8500ff](" + item_info.GetUIReinforceRate(true) + "%)";

        _table_equip_value.gameObject.SetActive(true);
        // Asks the table to lay out its children again now that it is active.
        _table_equip_value.repositionNow = true;

        // The lowercase "{value}" placeholder is replaced with the equip point computed from the
        // item's total reinforce value.
        _label_equip_value.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Equip_Point").Replace("{value}", item_info.p_data.GetEquipPoint(item_info.p_reinforce_value).ToString());

        //꼭다리 툴팁 적용
        if (item_info.p_data._equip_level >= 60 && item_info.p_data.p_item_grade >= fcE_ITEM_GRADE.FiveStar && item_info.p_data._item_tier_rating >= 1 && item_info.p_data._item_tier_rating <= 5)
        {
            // The tier icon replaces the level label only when level is at least 60, grade is
            // FiveStar or higher and tier is 1 to 5; tier 3 gives sprite "TierIcon3". Any other
            // item shows "Lv." plus its level in white.
            _label_level.gameObject.SetActive(false);
            _tier_level.gameObject.SetActive(true);

            _tier_level.spriteName = "TierIcon" + item_info.p_data._item_tier_rating.ToString();
        }
        else
        {
            _tier_level.gameObject.SetActive(false);
            _label_level.gameObject.SetActive(true);

            _label_level.text = "Lv." + item_info.p_data._equip_level;
            _label_level.color = Color.white;
        }
        // The detail text is built in fcGameText's shared buffer, so it is reset first and read
        // back through p_temp_text at the end. At most one of the unique option and abnormal
        // sections is added, and the unique option takes precedence.
        fcGameText.Reset();

        if (data._item_option_data != null)
        {
            fcGameText.Append("[FFFFFF]" + fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_Option_Unique") + "\n");
            // The unique option text is rendered for the player's current hero level.
            fcGameText.Append("[ed841a]" + data._item_option_data.ToGameText_Option(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level) + "\n\n");
        }
        else if (data._abnormal_group != null)
        {
            fcGameText.Append("[FFFFFF]" + fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Skill_Optioin_Label") + "\n");
            fcGameText.Append("[ed841a]");

            List<fcDataInfoAbnormal> temp_list = new List<fcDataInfoAbnormal>();
            // Abnormal entries are filtered by the player's hero character type and rendered at
            // the hero's level.
            data._abnormal_group.GetAbnormalList(ref temp_list, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_character_type);
            foreach (fcDataInfoAbnormal abnormal_key in temp_list)
                fcGameText.Append(abnormal_key.ToGameText_ItemAbnormal(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level) + "\n");

            fcGameText.Append("\n");
        }

        fcGameText.Append("[FFFFFF]" + fcSingleton<fcGameText>.Instance.GetText("GT_Shop_Optioin_Label") + "\n");
        // Placed after the option label is appended and before the option lines, so only text
        // already in the buffer is present when "{Value}" is replaced.
        fcGameText.Replace("{Value}", "3");
        fcGameText.Append("[7d7aff]");

        List<fcDataInfoItemOption> temp_item_option_list = new List<fcDataInfoItemOption>();
        // With no option group the list stays empty and only the label is shown.
        if (item_info.p_data._option_group != null)
            item_info.p_data._option_group.GetItemOptionList(ref temp_item_option_list);
        foreach (fcDataInfoItemOption option in temp_item_option_list)
        {
            // Unlike the unique option above, these lines are rendered at the data's maximum hero
            // level, not the player's level.
            fcGameText.Append(option.ToGameText_Option(fcSingleton<fcDataManager>.Instance._other_data._max_hero_level) + "\n");
        }

        _labal_info.text = fcGameText.p_temp_text;
        // The collider takes the label's measured size and is centred half a width right and half
        // a height down, matching a label laid out rightward and downward from its origin. For
        // example, 300 by 120 gives size (300,120,0) and centre (150,-60,0).
        _label_box_col.size = new Vector3(_labal_info.width, _labal_info.height, 0);
        _label_box_col.center = new Vector3(_labal_info.width / 2, -(_labal_info.height / 2), 0);
        // The scroll view is repositioned for the new text length.
        _scroll_detailinfo.ResetPosition();
        _scroll_detailinfo.UpdatePosition();
    }

    private void _SetMarkIcon()
    {
        _attack_scr.SetMark();
        _hp_scr.SetMark();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        ResetUILabel();

        if (_ts != null)
            _ts.Forward();

        // An earlier selection is kept across Show calls; only an opening with no selection picks
        // the attack tab and its first slot.
        if (_select_item == null)
        {
            _SetButton(_btn_attack);
            _attack_scr.SetFristItem();
        }
    }

    public void Close()
    {
        // Hiding is deferred to the reverse tween's callback, so the close animation plays while
        // the object is still active.
        _ts.Reverse(new Callback(delegate { gameObject.SetActive(false); }));
    }
}
