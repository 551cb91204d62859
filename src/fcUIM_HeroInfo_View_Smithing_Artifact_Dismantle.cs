/*
 * A Unity panel where the player picks up to ten items to dismantle. It previews the reward
 * materials for them and sends the dismantle request in step with an animator. Selections arrive
 * through SelectItem, from slot clicks or outside callers, and are kept in one shared list that is
 * cleared whenever the panel is enabled or disabled. UpdateInfo rebuilds everything from that
 * list: the slots, the reward counts, the process button and the red markers in the inventory
 * view. The process button shows a confirm box, and OK sets the animator's do_process flag. Update
 * then watches animator states to play the effect, send the request and show the result.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcUIM_HeroInfo_View_Smithing_Artifact_Dismantle : MonoBehaviour
{
    /// <summary>
    /// Number of item slots and also the cap on the selection list checked in SelectItem.
    /// </summary>
    private static int TAGET_SLOT_COUNT = 10;
    /// <summary>
    /// Number of material icon and label pairs; UpdateInfo fills at most two of them, normal reward
    /// first and ancient reward second.
    /// </summary>
    private static int METERIAL_SLOT_COUNT = 5;

    /// <summary>
    /// Item waiting on the important-item confirmation box; ConfirmImportantItem reads it when the
    /// box is answered.
    /// </summary>
    private fcItemInfo _ask_item = null;

    private string _str_btn_close = "Btn_Close";
    private string _str_btn_process = "Btn_Process";
    private string _str_btn_tip = "Btn_Tip";

    /// <summary>
    /// Selected items in selection order; slot i shows item i, and p_item_taget_uid returns the
    /// uids in the same order.
    /// </summary>
    private List<fcItemInfo> _lst_items = new List<fcItemInfo>();

    private fcUIM_ItemSlot[] _item_slot = new fcUIM_ItemSlot[TAGET_SLOT_COUNT];

    private GameObject _btn_process;

    private UITexture[] _meterial_texture = new UITexture[METERIAL_SLOT_COUNT];
    private UILabel[] _meterial_count = new UILabel[METERIAL_SLOT_COUNT];

    private Animator _ani_item_taget;
    /// <summary>
    /// shortNameHash of the last animator state Update acted on, so each state's handling runs once
    /// per entry into it.
    /// </summary>
    private int _index_last_anim_state = 0;

    private fcEffectObject _smithing_effect = null;
    private GameObject _go_effect_position;


    private void Awake()
    {
        fcGameObject.FindComponent<Animator>(gameObject, "Item_Taget", ref _ani_item_taget);
        _go_effect_position = fcGameObject.FindChild(gameObject, "Effect_Position");

        // Each slot is instantiated from a prefab and moved onto a child named "Item_0" to
        // "Item_9". Clicking a filled slot passes its item to SelectItem, which removes it because
        // it is already selected.
        for ( int i = 0; i < TAGET_SLOT_COUNT; i++ )
        {
            GameObject go_item_slot = fcSingleton<fcResourceManager>.Instance.LoadPrefabAndInstantiate("UIM_ItemSlot");
            _item_slot[i] = go_item_slot.GetComponent<fcUIM_ItemSlot>();
            _item_slot[i].ReplaceTransform(fcGameObject.FindChild(gameObject, "Item_" + i).transform);
            _item_slot[i]._on_click_callback = (fcUIM_ItemSlot slot) =>
            {
                SelectItem(slot.p_item_info);
            };
        }

        for ( int i = 0; i < METERIAL_SLOT_COUNT; i++ )
        {
            fcGameObject.FindComponent<UITexture>(gameObject, "Icon_Meterial_" + i, ref _meterial_texture[i]);
            fcGameObject.FindComponent<UILabel>(gameObject, "Label_MeterialCount_" + i, ref _meterial_count[i]);

            // Cleared so no icon or count shows before the first UpdateInfo.
            _meterial_texture[i].mainTexture = null;
            _meterial_count[i].text = string.Empty;
        }

        fcUIEventButton.EventClick(gameObject, _str_btn_close, fcE_SOUND_TYPE.Button);
        _btn_process = fcUIEventButton.EventClick(gameObject, _str_btn_process, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_tip, fcE_SOUND_TYPE.Button);

        // The panel starts hidden until it is opened.
        gameObject.SetActive(false);
        ResetUILabel();
    }

    void OnEnable()
    {
        // Each opening starts with the process flag off and nothing selected.
        _ani_item_taget.SetBool("do_process", false);
        _lst_items.Clear();
    }
    void OnDisable()
    {
        _lst_items.Clear();
    }

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel (this.gameObject, "Label_Title", "GT_Artifact_Smithing_Dismantle");
		fcSingleton<fcUIManager>.Instance.SetUILabel (this.gameObject, "Label_About", "GT_ITEM_DISMANTLE_ABOUT_1");
		fcSingleton<fcUIManager>.Instance.SetUILabel (this.gameObject, "Label_Result", "GT_ITEM_DISMANTLE_FORECAST_RESULT");
		fcSingleton<fcUIManager>.Instance.SetUILabel (this.gameObject, "Label_Process", "GT_Artifact_Smithing_Dismantle");
    }

    /// <summary>
    /// Toggles an item. One already in the list is removed. Otherwise it is added only if
    /// IsCanDismantle passes and fewer than ten are chosen. Important items are not added here: a
    /// confirm box is shown, and the refresh waits for ConfirmImportantItem. Calls are ignored
    /// while the panel is hidden.
    /// </summary>
    public void SelectItem( fcItemInfo send_item )
    {
        if ( gameObject.activeSelf == false )
            return;

        if ( _lst_items.Contains(send_item) == true )
        {
            _lst_items.Remove(send_item);
        }
		else if( IsCanDismantle( send_item ) == true )
        {
            // With ten items already selected, the new item is dropped without a refresh.
            if ( _lst_items.Count >= TAGET_SLOT_COUNT )
                return;

            if ( send_item.IsImportantItem() == true )
            {
                _ask_item = send_item;
                string str = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_DISMANTLE_ASK_MESSAGE");

                // The {value} placeholder becomes the item name followed by an NGUI colour code
                // that turns the rest of the text white.
                str = str.Replace("{value}", send_item.p_item_name + "[FFFFFF]");
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(str, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, new Callback_1(ConfirmImportantItem));
                return;
            }

            send_item._show_equip_effect = true;
            _lst_items.Add(send_item);
        }

        UpdateInfo();
    }

    /// <summary>
    /// Message box callback. OK appends the pending item and any other answer drops it; the view is
    /// refreshed either way.
    /// </summary>
    public void ConfirmImportantItem(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
    {
        if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
            _lst_items.Add(_ask_item);
        else
            _ask_item = null;

        UpdateView();
    }

    private void UpdateInfo()
    {
        if ( gameObject.activeSelf == false )
            return;

        // Removes items the player no longer owns. The i-- undoes the shift from RemoveAt so the
        // item that moved into index i is not skipped.
        for ( int i = 0; i < _lst_items.Count; i++ )
        {
            if (fcSingleton<fcPlayerInfo>.Instance.FindItem(_lst_items[i].p_uid) == null)
            {
                _lst_items.RemoveAt(i);
                i--;
            }
        }

        // All material and item slots are emptied first and then refilled from the list, so slots
        // left over from a larger selection go blank.
        for ( int i = 0; i < METERIAL_SLOT_COUNT; i++ )
        {
            _meterial_texture[i].mainTexture = null;
            _meterial_count[i].text = string.Empty;
        }

        for ( int i = 0; i < TAGET_SLOT_COUNT; i++ )
        {
            _item_slot[i].SetItem( null, false );
        }

        if ( _lst_items.Count > 0 )
        {
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_process, true, true);

            int index_icon_slot = 0;
            int ancient_item_count = 0;
            int normal_item_count = 0;

            // Each selected item adds to one reward total. If the ancient-decompose content is on
            // and the item is an ancient artifact, it adds a count looked up by its grade. Every
            // other item adds the fixed _artifact_decompose_reward_count. For example, with a
            // fixed count of 3, two ordinary items show 6.
            for ( int i = 0; i < _lst_items.Count; i++ )
            {
                _item_slot[index_icon_slot].SetItem(_lst_items[i], false);
                index_icon_slot++;

                if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.AncientArtifactDecompose) &&
                   _lst_items[i].IsArtifactItem() &&
                   _lst_items[i].p_data._special_item_type == fcE_SPECIAL_ITEM_TYPE.Ancient)
                {
                    ancient_item_count += fcSingleton<fcDataManager>.Instance._other_data.GetAncientArtifactDecomposeRewardCount(_lst_items[i].p_data.p_item_grade);
                }
                else
                {
                    normal_item_count += fcSingleton<fcDataManager>.Instance._other_data._artifact_decompose_reward_count;
                }
            }

            // The material slot index restarts. The normal reward takes slot 0 when present, so
            // the ancient reward lands in slot 1, or in slot 0 when there is no normal reward.
            index_icon_slot = 0;

            if ( normal_item_count > 0 )
            {
                fcSingleton<fcUIManager>.Instance.CreateTexture(_meterial_texture[index_icon_slot],
                                                                fcSingleton<fcDataManager>.Instance._other_data._artifact_decompose_reward._resouce_icon,
                                                                fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                _meterial_count[index_icon_slot].text = normal_item_count.ToString();
                index_icon_slot++;
            }

            if(ancient_item_count > 0)
            {
                fcSingleton<fcUIManager>.Instance.CreateTexture(_meterial_texture[index_icon_slot],
                                                                fcSingleton<fcDataManager>.Instance._other_data._artifact_ancient_decompose_reward._resouce_icon,
                                                                fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                _meterial_count[index_icon_slot].text = ancient_item_count.ToString();
                index_icon_slot++;
            }
        }
        else
        {
            // With nothing selected the process button is shown disabled.
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_process, false, true);
        }

        // Inventory markers are refreshed after every rebuild so they match the pruned list.
        UpdateMaker();
    }

    /// <summary>
    /// Clears every marker in the inventory view, then marks each selected item in red.
    /// </summary>
    public void UpdateMaker()
    {
        if ( gameObject.activeSelf == false )
            return;

        fcSingleton<fcUIManager>.Instance.p_inven_view.ClearItemMaker();

        foreach ( fcItemInfo item in _lst_items )
        {
            fcSingleton<fcUIManager>.Instance.p_inven_view.SetItemMaker( item, Color.red );
        }
    }

    public void UpdateView()
    {
        UpdateInfo();
    }

    /// <summary>
    /// Handles the three buttons by comparing the event name with the names registered in Awake.
    /// </summary>
    private void Event_Click( string event_name )
    {
        if ( event_name == _str_btn_close )
        {
            fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView( fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None, null );
        }
        else if ( event_name == _str_btn_process )
        {
            // While MatchGameMode content is on, dismantling is refused with a notice and nothing
            // else happens.
            if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Not_Public_Contents_2",
                                                                                        fcE_MESSAGE_BOX_TYPE.OK);
            }
            else
            {
                // On OK the result view is opened and the animator flag is set. The request itself
                // is sent later, from Update, when the animator reaches Dismatle_Process.
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_ArtifactDismantle",
                                                                                        fcE_MESSAGE_BOX_TYPE.OK_CANCEL,
                                                                                        delegate( fcE_MESSAGE_BOX_CONFIRM_TYPE eType )
                                                                                        {
                                                                                            if ( eType != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK )
                                                                                                return;

                                                                                            fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Show_Dismantle();

                                                                                            _ani_item_taget.SetBool( "do_process", true );
                                                                                        }
                                                                                        );
            }
        }
        else if ( event_name == _str_btn_tip )
        {
            fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip( fcSingleton<fcGameText>.Instance.GetText("GT_Help_Tip_ArtifactDismantle"), string.Empty );
        }
    }

    /// <summary>
    /// Returns the selected uids in selection order, or null rather than an empty array when
    /// nothing is selected.
    /// </summary>
    public ulong[] p_item_taget_uid
    {
        get
        {
            if ( _lst_items.Count > 0 )
            {
                ulong[] ret = new ulong[_lst_items.Count];

                for ( int i = 0; i < _lst_items.Count; i++ )
                {
                    ret[i] = _lst_items[i].p_uid;
                }

                return ret;
            }

            return null;
        }
    }

    /// <summary>
    /// Returns false for null, for items found in neither the inventory nor the warehouse, and for
    /// items already selected.
    /// </summary>
    private bool IsCanDismantle( fcItemInfo item )
    {
        if ( item == null )
            return false;

        if ( fcSingleton<fcPlayerInfo>.Instance.p_inven_item_manamger.FindItem( item ) == null &&
            fcSingleton<fcPlayerInfo>.Instance.p_warehouse_item_manamger.FindItem( item ) == null )
        {
            return false;
        }

        if ( _lst_items.Contains( item ) )
            return false;
        else
            return true;
    }

    /// <summary>
    /// The uids must be read before the clear, because the getter reads the live list and returns
    /// null once it is empty. The UpdateInfo call then empties the slots and markers.
    /// </summary>
    private void Process_Dismantle()
    {
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Item.Packet_DismantleReq( p_item_taget_uid );
        _lst_items.Clear();
        UpdateInfo();
    }

    /// <summary>
    /// Acts only outside transitions and only when the layer-0 state hash differs from the last one
    /// handled, so each state's action fires once per entry.
    /// </summary>
    void Update()
    {        
        AnimatorStateInfo current_anim_state = _ani_item_taget.GetCurrentAnimatorStateInfo(0);
        
        if( _ani_item_taget.IsInTransition(0) == false && current_anim_state.shortNameHash != _index_last_anim_state)
        {
            // Idle needs no action, but its hash is still recorded so a later state counts as a
            // change.
            if(current_anim_state.IsName("Idle") == true)
            {
            }
            else if ( current_anim_state.IsName("Dismatle_End") == true )
            {
                // End of the sequence: the effect is removed, the flag is reset and the result
                // message box is shown.
                fcSingleton<fcEffectManager>.Instance.DestroyEffect(_smithing_effect);
                _ani_item_taget.SetBool("do_process", false);

                fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_result.Show_Dismantle_MessageBox();                
            }
            else if ( current_anim_state.IsName("Dismatle_Process") == true )
            {
                // The dismantle request is sent here, partway through the animation, not when the
                // button is pressed.
                Process_Dismantle();
            }
            else if ( current_anim_state.IsName("Dismantle_Ani") == true )
            {
                // Any earlier effect is destroyed before a new one is created, because the field
                // can hold only one.
                fcSingleton<fcEffectManager>.Instance.DestroyEffect(_smithing_effect);
                _smithing_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.Smithing_Dismantle_A, _go_effect_position, 70, 1);

                fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.ResultSmithing_Dismantle, true);
            }
            
            // Recorded for every handled state, including Idle and names not listed above.
            _index_last_anim_state = current_anim_state.shortNameHash;
        }
    }

    /// <summary>
    /// Lets outside callers start the same path as the process button, including the confirmation
    /// box.
    /// </summary>
    public void Process()
    {
        Event_Click(_str_btn_process);
    }
}
