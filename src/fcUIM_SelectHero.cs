/*
 * Hero selection scene. Awake registers six buttons and finds the hero list; a scene change clears
 * the selection and rebuilds the list, and that rebuild selects the hero currently in play. Slot
 * items write the public select_hero and leader_hero_info fields, and this class reads them to
 * check the select, delete, leader and sex-change actions. Each of those actions ends in a network
 * request, a message box or a purchase dialog. Dragging rotates the hero model shown by the main
 * scene object.
 */
using UnityEngine;

public class fcUIM_SelectHero : fcUIScene
{
    private const string _main_button           = "BTN_Close";
    private const string _select_button         = "BTN_CharacterSelect";
    private const string _delete_button         = "BTN_Delete";
    private const string _back_button           = "BTN_Back";
    private const string _leader_select_button  = "BTN_LeaderSelect";
    private const string _sex_change_button     = "BTN_SexChange";

    /// <summary>
    /// Written by slot items when they are selected. While it is null, every button action that
    /// needs a hero returns without doing anything.
    /// </summary>
    public  fcHeroSimpleInfo        select_hero;
    /// <summary>
    /// Written by the slot whose hero number matches the player's leader number. ResetScene does
    /// not clear it, so it keeps the last value a slot wrote.
    /// </summary>
    public  fcHeroSimpleInfo        leader_hero_info;

    private fcUIM_SelectHero_ScrollView  _sv_hero_list;
    public  fcUIM_SelectHero_ScrollView  p_sv_hero_list         { get { return _sv_hero_list; } }

    /// <summary>
    /// The object returned when this button is registered; SetVisibleChangeSexButton shows it only
    /// while the selected slot is the hero in use.
    /// </summary>
    private GameObject  go_sex_change_button;

    void Awake()
    {
        fcUIEventButton.EventClick(this.gameObject, _back_button, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _main_button, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _delete_button, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _select_button, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _leader_select_button, fcE_SOUND_TYPE.Button);
        go_sex_change_button = fcUIEventButton.EventClick(this.gameObject, _sex_change_button, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<fcUIM_SelectHero_ScrollView>(this.gameObject, "Scroll_View", ref _sv_hero_list);

        this.ResetUILabel();
    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "SelectTitle", "GT_Hero_Select_Title");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _select_button, "GT_Hero_Select_Button");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _delete_button, "GT_Hero_Select_Delete");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _leader_select_button, "GT_Select_Leader");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(this.gameObject, _sex_change_button, "GT_Sex_Change_Button");
    }

    public override void _ChangeScene(int iPartType)
    {
        this.ResetScene();
    }

    public override bool OnBack()
    {
        return false;
    }



    #region Public Funciton

    public void ResetScene()
    {
        // Cleared before the list rebuild, because Init selects the current hero again and would
        // otherwise mix with a stale choice.
        this.select_hero = null;

        p_sv_hero_list.Init();
    }

    #endregion

    #region Callback

    public override void _CloseScene()
    {
        // The hero model is cleared only when a main scene object exists.
        if (fcSingleton<fcUIManager>.Instance.p_main_scene_object != null)
        {
            fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.ClearHero();
        }
    }

    #endregion

    #region Event

    private void Event_Click(string name)
    {
        if (name == _back_button)
        {
            // OnBack returns false and does nothing else here, so the back button has no effect in
            // this scene.
            this.OnBack();
        }
        else if(name == _main_button)
        {
            fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
        }
        else if (name == _select_button)
        {           
            if (select_hero == null)
            {               
                return;  
            }

            // Picking the hero already in play just returns to the main scene; any other hero is
            // sent to the server as a change request.
            if (select_hero._no == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid)
            {
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
            }
            else
            {
                fcSingleton<fcNetManager>.Instance.m_PacketHandler_Hero.Packet_ChangeHeroReq(select_hero._key, select_hero._no);
            }
        }
        else if(name == _delete_button)
        {
            if (select_hero == null)
            {
                return;
            }

            // The delete checks run in this order: the leader cannot be deleted, then the hero in
            // use cannot be deleted, and only then does the confirmation box open.
            if (leader_hero_info != null && leader_hero_info._no == select_hero._no)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Leader_Delete_Error", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            if (select_hero._no == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Cant_Delete_Reader", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            // The input box calls ConfirmDeleteHero with the text of the pressed button.
            fcSingleton<fcUIManager>.Instance.p_Input_box.ShowMessageFromGameText("GT_Delete_Confirm", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, this.ConfirmDeleteHero);
        }
        else if(name == _leader_select_button)
        {
            if (select_hero == null)
            {
                return;
            }

            // A leader change is refused when the selected hero is already leader, or when its
            // level is below the current leader's. For example, a level 30 leader and a level 25
            // pick give GT_Leader_Error_2, while a level 30 pick is sent.
            if (leader_hero_info != null && leader_hero_info._no == select_hero._no)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Leader_Error_1", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            if (leader_hero_info != null && leader_hero_info._level > select_hero._level)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Leader_Error_2", fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }

            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Hero.Packet_SetLeaderHeroReq(select_hero._key, select_hero._no);
        }
        else if (name == _sex_change_button)
        {
            if (select_hero == null)
            {
                return;
            }

            // The message offers the opposite sex of the selected hero: a male hero gets the woman
            // text put into the template, and a female hero gets the man text.
            if (select_hero._sex == fcE_CHARACTER_SEX.Man)
            {
                fcGameText.Replace("GT_Change_Character_Sex", "{ChracterSex}", fcSingleton<fcGameText>.Instance.GetText("GT_Character_Sex_Woman"));
            }
            else if (select_hero._sex == fcE_CHARACTER_SEX.Woman)
            {
                fcGameText.Replace("GT_Change_Character_Sex", "{ChracterSex}", fcSingleton<fcGameText>.Instance.GetText("GT_Character_Sex_Man"));
            }

            // The cost is the configured sex change cost in carats; ChangeCharacterSex runs only
            // when the dialog is confirmed.
            fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcGameText.p_temp_text,
                                                                 fcSingleton<fcDataManager>.Instance._other_data._sex_change_cost,
                                                                 fcE_SHOP_BUY_TYPE.Carat,
                                                                 ChangeCharacterSex);
        }
    }

    private void ChangeCharacterSex()
    {
        // Reads select_hero at the time of confirmation, not at the time the dialog was opened.
        fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_PlayerInfoChangeSexReq(select_hero);
    }

    public void SetVisibleChangeSexButton(bool is_visible)
    {
        go_sex_change_button.SetActive(is_visible);
    }

    /// <summary>
    /// Deletion proceeds only when the pressed button's text equals the localized OK text; any
    /// other text, such as cancel, is ignored.
    /// </summary>
    private void ConfirmDeleteHero(string key)
    {
        if (select_hero == null)
        {
            return;
        }

        string text_ok = fcSingleton<fcGameText>.Instance.GetText("GT_OK");
        if (key == text_ok)
        {
            fcSingleton<fcNetManager>.Instance.m_PacketHandler_Hero.Packet_DeleteHeroReq(select_hero._no);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (fcSingleton<fcUIManager>.Instance.p_main_scene_object == null ||
            fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view == null)
        {
            return;
        }

        // The horizontal drag is halved and reversed: a 10 pixel drag to the right rotates the
        // model by -5.
        fcSingleton<fcUIManager>.Instance.p_main_scene_object.p_hero_view.Rotation(-delta.x * 0.5f);
    }


    #endregion
}
