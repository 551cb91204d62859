/// <summary>
/// Drives a smithing screen with three tabs (equipment, artifact, avatar) and one active work view
/// at a time, tracked by _cur_smithing_view. Awake builds the shared subviews and popups, wires
/// every button and caches child objects by name. _ChangeScene runs each time the scene opens: it
/// registers views with the UI manager, selects the Equip tab and opens the requested view.
/// ChangeSmithingView checks hero-level gates, hides every view created so far, creates the
/// requested one on first use, configures the inventory filter and both popups, and records the
/// view before handing it an item. Inventory clicks, refreshes and uid lookups all dispatch on the
/// recorded view.
/// </summary>
public class fcUIM_HeroInfo_Scene_Smithing : fcUIScene
{
    /// <summary>
    /// Top-level tabs handled by SwitchTab; each tab has its own button group, background texture,
    /// NPC material and set of speech lines.
    /// </summary>
    public enum eSmithingTab
    {
        Equip,
        Artifact,
        Avatar
    }

    /// <summary>
    /// Work views opened through ChangeSmithingView; None shows the menu instead of a view.
    /// RankUp_Artifact, Combination_Artifact and Trans_Artifact all use one shared view object,
    /// which SetMode tells apart. _ChangeScene casts an int straight to this enum, so member order
    /// matters: 0 is None, 1 is Dismantle, 2 is Reinforce, and so on.
    /// </summary>
    public enum eSmithingView
    {
        None,
        Dismantle,
        Reinforce,
        Reoption,
        Combination,
        ReAbnormal,
        Alchemy,
        Reinforce_Artifact,
        RankUp_Artifact,
        Combination_Artifact,
        Trans_Artifact,
        Dismantle_Artifact,
        RankUp_Avatar,
        ReinforceOption_Avatar,
        TransferOption_Avatar,
    }

    // Common
    private fcUIM_HeroInfo_View_Base _base_view = null;
    /// <summary>
    /// Inventory list shared by every work view except Alchemy, which hides it. ChangeSmithingView
    /// resets its item-type mask and view type on each switch, and it reports slot clicks to
    /// ClickCallback and refreshes to UpdateViewCallback.
    /// </summary>
    private fcUIM_HeroInfo_View_Inven _inven_view = null;
    /// <summary>
    /// Item detail popup opened by inventory clicks. Its mode follows the current view, it is
    /// closed on every view change, and UpdateViewCallback reopens it from its stored uid.
    /// </summary>
    public fcUIM_Popup_ItemInfo _popup_inven = null;
    /// <summary>
    /// Second item popup built in Awake. It gets the same mode as _popup_inven on every view change
    /// and is closed together with it.
    /// </summary>
    public fcUIM_Popup_ItemInfo _popup_result = null;
    /// <summary>
    /// Lock overlays for the gated menu buttons. OnEnable shows each one while the hero level is
    /// below the matching threshold and hides it once the level reaches the threshold.
    /// </summary>
    public UnityEngine.GameObject _go_restriction_level_making = null;
    public UnityEngine.GameObject _go_restriction_level_change_option = null;
    public UnityEngine.GameObject _go_restriction_level_alchemy = null;
    /// <summary>
    /// Alchemy badge. Awake hides it, and OnEnable refreshes it only once alchemy is unlocked.
    /// Below the alchemy level it keeps whatever state it last had.
    /// </summary>
    UnityEngine.GameObject _go_alchemy_notify = null;

    /// <summary>
    /// The active work view; UpdateItemView, SetSmithingItem, HasSmithingItemUID, ClickCallback,
    /// UpdateViewCallback and OnBack all branch on it. ChangeSmithingView assigns it only after
    /// creating and showing the matching view, and no view field is ever reset to null. Any
    /// non-None value other than the three shared artifact modes therefore always has its own view
    /// object in place.
    /// </summary>
    private fcUIM_HeroInfo_Scene_Smithing.eSmithingView _cur_smithing_view = fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None;

    // Smithing
    private fcUIM_HeroInfo_View_Smithing_Dismantle _smithing_view_dismantle = null;
    /// <summary>
    /// Each work view is created on first use and then kept for the scene's lifetime. A view change
    /// only deactivates their GameObjects, so each view's own state survives until it is opened
    /// again.
    /// </summary>
    private fcUIM_HeroInfo_View_Smithing_Reinforce _smithing_view_reinforce = null;
    private fcUIM_HeroInfo_View_Smithing_ReOption _smithing_view_reoption = null;
    private fcUIM_HeroInfo_View_Smithing_Combination _smithing_view_combination = null;
    private fcUIM_HeroInfo_View_Smithing_ReAbnormal _smithing_view_reabnormal = null;
    private fcUIM_HeroInfo_View_Smithing_Alchemy _smithing_view_alchemy = null;
    // Artifact
    private fcUIM_HeroInfo_View_Smithing_Artifact_Reinforce _smithing_view_artifact_reinforce = null;
    /// <summary>
    /// This single object serves RankUp_Artifact, Combination_Artifact and Trans_Artifact.
    /// </summary>
    private fcUIM_HeroInfo_View_Smithing_Artifact_RankUp _smithing_view_artifact_rankup = null;
    private fcUIM_HeroInfo_View_Smithing_Artifact_Dismantle _smithing_view_artifact_dismantle = null;
    // Avatar
    private fcUIM_HeroInfo_View_Smithing_Avatar_ReinforceOption _smithing_view_avatar_reinforce_option = null;
    private fcUIM_HeroInfo_View_Smithing_Avatar_RankUp _smithing_view_avatar_rankUp = null;
    private fcUIM_HeroInfo_View_Smithing_Avatar_TransferOption _smithing_view_avatar_transfer_option = null;
    /// <summary>
    /// Created only through p_auto_Avatar_RankUp. ChangeSmithingView neither creates nor hides it.
    /// </summary>
    private fcUIM_Auto_Avatar_RankUp _auto_Avatar_RankUp = null;

    /// <summary>
    /// Lazily instantiates the dismantle view under this scene and resets its scale to one. It
    /// shares the field with ChangeSmithingView, so whichever path runs first creates the view and
    /// the other reuses it. Reading this property does not change _cur_smithing_view.
    /// </summary>
    public fcUIM_HeroInfo_View_Smithing_Dismantle p_smithing_view_dismantle
    {
        get
        {
            if (_smithing_view_dismantle == null)
            {
                _smithing_view_dismantle = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Dismantle").GetComponent<fcUIM_HeroInfo_View_Smithing_Dismantle>();
                _smithing_view_dismantle.transform.localScale = UnityEngine.Vector3.one;
            }

            return _smithing_view_dismantle;
        }
    }

    /// <summary>
    /// Same lazy creation as p_smithing_view_dismantle, applied to the reinforce view and its
    /// shared field.
    /// </summary>
    public fcUIM_HeroInfo_View_Smithing_Reinforce p_smithing_view_reinforce
    {
        get
        {
            if (_smithing_view_reinforce == null)
            {
                _smithing_view_reinforce = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Reinforce").GetComponent<fcUIM_HeroInfo_View_Smithing_Reinforce>();
                _smithing_view_reinforce.transform.localScale = UnityEngine.Vector3.one;
            }

            return _smithing_view_reinforce;
        }
    }

    /// <summary>
    /// Unlike the neighbouring accessors, this one does not create the view. It returns null until
    /// ChangeSmithingView has opened Alchemy at least once.
    /// </summary>
    public fcUIM_HeroInfo_View_Smithing_Alchemy p_smithing_view_alchemy
    {
        get
        {
            return _smithing_view_alchemy;
        }
    }

    /// <summary>
    /// Lazy creation for the artifact reinforce view. It shares the field with the
    /// Reinforce_Artifact branch of ChangeSmithingView.
    /// </summary>
    public fcUIM_HeroInfo_View_Smithing_Artifact_Reinforce p_smithing_view_artifact_reinforce
    {
        get
        {
            if (_smithing_view_artifact_reinforce == null)
            {
                _smithing_view_artifact_reinforce = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Artifact_Reinforce").GetComponent<fcUIM_HeroInfo_View_Smithing_Artifact_Reinforce>();
                _smithing_view_artifact_reinforce.transform.localScale = UnityEngine.Vector3.one;
            }
            return _smithing_view_artifact_reinforce;
        }
    }
    
    /// <summary>
    /// Creates the auto rank-up helper from the UIM_AutoAvatarRankUp prefab on first access and
    /// returns the same instance afterwards.
    /// </summary>
    public fcUIM_Auto_Avatar_RankUp p_auto_Avatar_RankUp
    {
        get
        {
            if (_auto_Avatar_RankUp == null)
            {
                _auto_Avatar_RankUp = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_AutoAvatarRankUp").GetComponent<fcUIM_Auto_Avatar_RankUp>();
                _auto_Avatar_RankUp.transform.localScale = UnityEngine.Vector3.one;
            }
            return _auto_Avatar_RankUp;
        }
    }

    /// <summary>
    /// Result panel created in Awake. OnBack swallows the back key while the panel is active, and
    /// ChangeSmithingView and OnClick_Exit hide it.
    /// </summary>
    private fcUIM_HeroInfo_View_ResultSmithing _smithing_result = null;

    /// <summary>
    /// Returns the panel without creating it; it is set from Awake onward.
    /// </summary>
    public fcUIM_HeroInfo_View_ResultSmithing p_smithing_result
    {
        get
        {
            return _smithing_result;
        }
    }

    /// <summary>
    /// The Select child of each tab button. SwitchTab turns it on for the two tabs that are not
    /// current and off for the current one. These lines comment only tab 01 (Equip); tabs 02 and 03
    /// are the Artifact and Avatar tabs that SwitchTab pairs with them.
    /// </summary>
    UnityEngine.GameObject _select_tab_01 = null;       // Equip
    UnityEngine.GameObject _select_tab_02 = null;
    UnityEngine.GameObject _select_tab_03 = null;

    /// <summary>
    /// Button groups for each tab. After SwitchTab exactly one of the three is active.
    /// </summary>
    UnityEngine.GameObject _go_tab_equip = null;
    UnityEngine.GameObject _go_tab_artifact = null;
    UnityEngine.GameObject _go_tab_avatar = null;
    /// <summary>
    /// Menu panel. It is visible while the view is None, hidden whenever a work view opens, and
    /// forced visible and opaque by _ChangeScene.
    /// </summary>
    UnityEngine.GameObject _smithing_view_menu = null;

    /// <summary>
    /// Quick-switch groups, one per tab. ChangeSmithingView activates only the group matching the
    /// opened view's family and hides all three for None.
    /// </summary>
    UnityEngine.GameObject _smithing_select_smithing = null;
    UnityEngine.GameObject _smithing_select_artifact = null;
    UnityEngine.GameObject _smithing_select_avatar = null;

    /// <summary>
    /// UIPlayTween components on the quick-switch groups. ResetTween hides and rewinds their tween
    /// targets.
    /// </summary>
    UIPlayTween _play_tween_select_smithing = null;
    UIPlayTween _play_tween_select_artifact = null;
    UIPlayTween _play_tween_select_avatar = null;

    /// <summary>
    /// Curve assigned to the NPC slide-in position tween each time SwitchTab runs.
    /// </summary>
    public UnityEngine.AnimationCurve _npc_animation = null;
    UITexture _npc_texture = null;
    /// <summary>
    /// Rest position of the NPC texture, captured in Awake. SwitchTab offsets the NPC from it and
    /// tweens it back to it.
    /// </summary>
    UnityEngine.Vector3 _npc_pos = UnityEngine.Vector3.zero;
    UILabel _label_npc_talk = null;

    UITexture _bg_texture_smithing = null;
    UITexture _bg_texture_artifact = null;
    UITexture _bg_texture_avatar = null;

    /// <summary>
    /// Per-tab NPC materials that SwitchTab assigns. Awake loads all three from the same resource
    /// name.
    /// </summary>
    UnityEngine.Material _material_smith = null;
    UnityEngine.Material _material_artifact = null;
    UnityEngine.Material _material_avatar = null;

    /// <summary>
    /// Names of child button objects. Awake registers clicks by these names and Event_Click
    /// compares the received name with the same strings, so renaming a button in the scene requires
    /// updating its string here.
    /// </summary>
    string _str_btn_reinforce = "Btn_Reinforce";
    string _str_btn_dismantle = "Btn_Dismantle";
    string _str_btn_reoption = "Btn_ReOption";
    string _str_btn_reabnormal = "Btn_ReAbnormal";
    string _str_btn_combination = "Btn_Combination";
    string _str_btn_alchemy = "Btn_Alchemy";

    string _str_btn_reinforce_artifact = "Btn_Reinforce_Artifact";
    string _str_btn_combination_artifact = "Btn_Combination_Artifact";
    string _str_btn_rankup_artifact = "Btn_Rankup_Artifact";
    string _str_btn_trans_artifact = "Btn_Trans_Artifact";
    string _str_btn_dismantle_artifact = "Btn_Dismantle_Artifact";

    string _str_btn_reinforce_option_avatar = "Btn_Reinforce_Option_Avatar";
    string _str_btn_rankup_avatar = "Btn_RankUp_Avatar";
    string _str_btn_transfer_option_avatar = "Btn_Transfer_Option_Avatar";

    /// <summary>
    /// Each Select_ button opens the same view as its plain counterpart in Event_Click and shares
    /// its text key in ResetUILabel.
    /// </summary>
    string _str_btn_select_reinforce = "Btn_Select_Reinforce";
    string _str_btn_select_dismantle = "Btn_Select_Dismantle";
    string _str_btn_select_reoption = "Btn_Select_ReOption";
    string _str_btn_select_reabnormal = "Btn_Select_ReAbnormal";
    string _str_btn_select_combination = "Btn_Select_Combination";
    string _str_btn_select_alchemy = "Btn_Select_Alchemy";

    string _str_btn_select_reinforce_artifact = "Btn_Select_Reinforce_Artifact";
    string _str_btn_select_combination_artifact = "Btn_Select_Combination_Artifact";
    string _str_btn_select_rankup_artifact = "Btn_Select_Rankup_Artifact";
    string _str_btn_select_trans_artifact = "Btn_Select_Trans_Artifact";
    string _str_btn_select_dismantle_artifact = "Btn_Select_Dismantle_Artifact";

    string _str_btn_select_reinforce_option_avatar = "Btn_Select_Reinforce_Option_Avatar";
    string _str_btn_select_rankup_avatar = "Btn_Select_Rankup_Avatar";
    string _str_btn_select_transfer_option_avatar = "Btn_Select_Transfer_Option_Avatar";

    /// <summary>
    /// Tab button names. _SetEvent also uses tabs 01 and 02 to place event marks.
    /// </summary>
    string _str_btn_tab_01 = "Btn_Tab_01";
    string _str_btn_tab_02 = "Btn_Tab_02";
    string _str_btn_tab_03 = "Btn_Tab_03";

    /// <summary>
    /// One-time setup. Later methods use the references cached here without null checks, and the
    /// transcendence content flag is read only here, so a change to it takes effect only in a newly
    /// created scene.
    /// </summary>
    void Awake()
    {
        // Base view anchored at the Center_View child. _ChangeScene registers it with the UI
        // manager and OnBack calls its exit.
        _base_view = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Base").GetComponent<fcUIM_HeroInfo_View_Base>();
        _base_view.SetCenterPos(fcGameObject.FindChild(gameObject, "Center_View"));
        _smithing_view_menu = fcGameObject.FindChild(gameObject, "UIM_HeroInfo_View_Menu");

        _inven_view = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Inven").GetComponent<fcUIM_HeroInfo_View_Inven>();
        // Starting item-type mask. ChangeSmithingView replaces it with a single-type mask whenever
        // a view that uses the inventory opens.
        _inven_view.SetItemType(65535);
        // Inventory refreshes are routed to UpdateViewCallback and slot clicks to ClickCallback.
        _inven_view.SetClickCallback(new fcUIM_HeroInfo_View_Inven.UpdateCallback(UpdateViewCallback), new fcUIM_ItemSlot.OnClickCallback(ClickCallback));

        _popup_inven = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_Popup_ItemInfo").GetComponent<fcUIM_Popup_ItemInfo>();
        // Both popups start hidden; ChangeSmithingView closes them on every switch as well.
        _popup_inven.gameObject.SetActive(false);

        _popup_result = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_Popup_ItemInfo_Result", "UIM_Popup_ItemInfo").GetComponent<fcUIM_Popup_ItemInfo>();
        _popup_result.gameObject.SetActive(false);

        // The result panel is created eagerly, unlike the work views, which is why
        // p_smithing_result can return the field directly.
        _smithing_result = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_SmithingResult").GetComponent<fcUIM_HeroInfo_View_ResultSmithing>();

        // EventClick returns the button object, and its Select child is cached as that tab's state
        // marker. top_go is reused, so after the third call it refers to tab three, which the
        // check below hides when avatar content is off.
        UnityEngine.GameObject top_go = fcUIEventButton.EventClick(gameObject, _str_btn_tab_01, fcE_SOUND_TYPE.Button);
        _select_tab_01 = fcGameObject.FindChild(top_go, "Select");

        top_go = fcUIEventButton.EventClick(gameObject, _str_btn_tab_02, fcE_SOUND_TYPE.Button);
        _select_tab_02 = fcGameObject.FindChild(top_go, "Select");

        top_go = fcUIEventButton.EventClick(gameObject, _str_btn_tab_03, fcE_SOUND_TYPE.Button);
        _select_tab_03 = fcGameObject.FindChild(top_go, "Select");

        // When avatar content is off, only the third tab button is hidden here; the avatar buttons
        // themselves are still registered below.
        if (false == fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.Avatar))
        {
            top_go.SetActive(false);
        }

        // Backgrounds for the three tabs; SwitchTab leaves exactly one of them visible.
        fcGameObject.FindComponent<UITexture>(gameObject, "BG_SmithingImg", ref _bg_texture_smithing, false);
        fcGameObject.FindComponent<UITexture>(gameObject, "BG_ArtifactImg", ref _bg_texture_artifact, false);
        fcGameObject.FindComponent<UITexture>(gameObject, "BG_CostumeImg", ref _bg_texture_avatar, false);

        fcGameObject.FindComponent<UITexture>(gameObject, "UIT_NPC", ref _npc_texture, false);
        // Read once, before any tween moves the NPC. A later read could pick up a position partway
        // through the slide-in.
        _npc_pos = _npc_texture.gameObject.transform.localPosition;

        fcGameObject.FindComponent<UILabel>(gameObject, "Label_TalkNPC", ref _label_npc_talk, false);
        // Left empty until SwitchTab picks a random line.
        _label_npc_talk.text = string.Empty;
        
        // Registers clicks for every work button except the transcendence pair, which depends on
        // the content flag checked below.
        fcUIEventButton.EventClick(gameObject, _str_btn_reinforce, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_dismantle, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_reoption, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_reabnormal, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_combination, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_alchemy, fcE_SOUND_TYPE.Button);

        fcUIEventButton.EventClick(gameObject, _str_btn_reinforce_artifact, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_combination_artifact, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_rankup_artifact, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_dismantle_artifact, fcE_SOUND_TYPE.Button);
        
        fcUIEventButton.EventClick(gameObject, _str_btn_reinforce_option_avatar, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_rankup_avatar, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_transfer_option_avatar, fcE_SOUND_TYPE.Button);

        // With transcendence on, both its buttons are registered like the others.
        if (true == fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ArtifactTranscendence))
        {
            fcUIEventButton.EventClick(gameObject, _str_btn_trans_artifact, fcE_SOUND_TYPE.Button);
            fcUIEventButton.EventClick(gameObject, _str_btn_select_trans_artifact, fcE_SOUND_TYPE.Button);
        }
        else
        {
            // With transcendence off, both its buttons are hidden instead of registered, and the
            // Background_Artifact sprite height is set to 300.
            fcGameObject.FindChild(gameObject, _str_btn_trans_artifact).SetActive(false);
            fcGameObject.FindChild(gameObject, _str_btn_select_trans_artifact).SetActive(false);

            UISprite sprite = null;
            fcGameObject.FindComponent<UISprite>(gameObject, "Background_Artifact", ref sprite, false);
            sprite.height = 300;
        }
        
        // Quick-select variants are registered for all work buttons; the transcendence pair was
        // handled above.
        fcUIEventButton.EventClick(gameObject, _str_btn_select_reinforce, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_dismantle, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_reoption, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_reabnormal, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_combination, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_alchemy, fcE_SOUND_TYPE.Button);

        fcUIEventButton.EventClick(gameObject, _str_btn_select_reinforce_artifact, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_combination_artifact, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_rankup_artifact, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_dismantle_artifact, fcE_SOUND_TYPE.Button);
        
        fcUIEventButton.EventClick(gameObject, _str_btn_select_reinforce_option_avatar, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_rankup_avatar, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _str_btn_select_transfer_option_avatar, fcE_SOUND_TYPE.Button);

        // Each quick-switch group has a UIPlayTween whose tweenTarget ResetTween hides and
        // rewinds.
        fcGameObject.FindComponent<UIPlayTween>(gameObject, "Btn_Select_Smithing", ref _play_tween_select_smithing, false);
        fcGameObject.FindComponent<UIPlayTween>(gameObject, "Btn_Select_Artifact", ref _play_tween_select_artifact, false);
        fcGameObject.FindComponent<UIPlayTween>(gameObject, "Btn_Select_Avatar", ref _play_tween_select_avatar, false);

        _smithing_select_smithing = fcGameObject.FindChild(gameObject, "Btn_Select_Smithing");
        _smithing_select_artifact = fcGameObject.FindChild(gameObject, "Btn_Select_Artifact");
        _smithing_select_avatar = fcGameObject.FindChild(gameObject, "Btn_Select_Avatar");

        // Lock overlays toggled by OnEnable from the hero level.
        _go_restriction_level_change_option = fcGameObject.FindChild(gameObject, "RestrictionLevelChangeOption");
        _go_restriction_level_making = fcGameObject.FindChild(gameObject, "RestrictionLevelMaking");
        _go_restriction_level_alchemy = fcGameObject.FindChild(gameObject, "RestrictionLevelAlchemy");
        _go_alchemy_notify = fcGameObject.FindChild(gameObject, "AlchemyNotify");

        // The badge starts hidden. OnEnable shows it only when alchemy is unlocked and
        // GetAlchemyItem returns true.
        _go_alchemy_notify.SetActive(false);

        _go_tab_equip = fcGameObject.FindChild(gameObject, "Tab_Equip");
        _go_tab_artifact = fcGameObject.FindChild(gameObject, "Tab_Artifact");
        _go_tab_avatar = fcGameObject.FindChild(gameObject, "Tab_Avatar");

        _material_smith = fcSingleton<fcResourceManager>.Instance.Load("UI_NPC_Smith_Material.mat") as UnityEngine.Material;
        _material_artifact = fcSingleton<fcResourceManager>.Instance.Load("UI_NPC_Smith_Material.mat") as UnityEngine.Material;
        _material_avatar = fcSingleton<fcResourceManager>.Instance.Load("UI_NPC_Smith_Material.mat") as UnityEngine.Material;

        // Text is applied after all buttons are registered and any transcendence buttons have been
        // hidden.
        ResetUILabel();
    }

    /// <summary>
    /// Runs on every activation. It rewinds the quick-switch tweens and toggles each lock overlay
    /// by comparing the hero level with its threshold. Reaching the threshold exactly unlocks:
    /// threshold 30 with level 30 hides the overlay. ChangeSmithingView uses the same comparisons,
    /// so an overlay is shown exactly when its gate would refuse.
    /// </summary>
    void OnEnable()
    {
        ResetTween();

        // Covers the reoption and re-abnormal buttons, which share this threshold in
        // ChangeSmithingView.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level >= fcSingleton<fcDataManager>.Instance._other_data._restriction_level_change_option)
        {
            _go_restriction_level_change_option.SetActive(false);
        }
        else
        {
            _go_restriction_level_change_option.SetActive(true);
        }

        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level >= fcSingleton<fcDataManager>.Instance._other_data._restriction_level_making)
        {
            _go_restriction_level_making.SetActive(false);
        }
        else
        {
            _go_restriction_level_making.SetActive(true);
        }

        // Alchemy has its own threshold, and the badge is updated only on this unlocked branch.
        if (fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level >= fcSingleton<fcDataManager>.Instance._other_data._restriction_level_alchemy)
        {
            _go_restriction_level_alchemy.SetActive(false);

            _go_alchemy_notify.SetActive(fcSingleton<fcPlayerInfo>.Instance.GetAlchemyItem());
        }
        else
        {
            _go_restriction_level_alchemy.SetActive(true);
        }
    }

    /// <summary>
    /// Handles the back key in priority order and returns true when it consumed the key. A visible
    /// result panel consumes it with no other effect. Otherwise an open auto window in the
    /// reinforce view is closed, then an open work view returns to the menu, and finally the base
    /// view exits if this screen is the current UI type. Returns false when none of these apply.
    /// </summary>
    public override bool OnBack()
    {
        // While the result panel is up, back does nothing, so the panel has to be dismissed by its
        // own controls.
        if (_smithing_result != null && _smithing_result.gameObject.activeSelf)
        {
            return true;
        }

        // The reinforce view is null until it has been opened once, hence the null check before
        // reading its auto window.
        if (null != _smithing_view_reinforce && true == _smithing_view_reinforce.p_rereinforce_auto_window.p_active)
        {
            _smithing_view_reinforce.p_rereinforce_auto_window.Close();
            return true;
        }
        
        // Going back from any work view leads to the menu, not to the previous view.
        if (_cur_smithing_view != fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.None);

            return true;
        }

        // Exits only when the UI manager reports this smithing screen as the current UI type.
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_HeroInfo_Smithing)
        {
            _base_view.OnClick_Exit();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Hides all three quick-switch tween targets and rewinds every UITweener on them, so the next
    /// play starts from the beginning rather than from where the last one stopped. Runs on enable
    /// and after every click.
    /// </summary>
    private void ResetTween()
    {
        _play_tween_select_smithing.tweenTarget.SetActive(false);
        _play_tween_select_artifact.tweenTarget.SetActive(false);
        _play_tween_select_avatar.tweenTarget.SetActive(false);

        // GetComponents returns every tweener on the target, so position, alpha or scale tweens
        // are all reset together.
        UITweener[] tween = _play_tween_select_smithing.tweenTarget.GetComponents<UITweener>();

        foreach (UITweener t in tween)
        {
            t.ResetToBeginning();
        }

        tween = _play_tween_select_artifact.tweenTarget.GetComponents<UITweener>();

        foreach (UITweener t in tween)
        {
            t.ResetToBeginning();
        }

        tween = _play_tween_select_avatar.tweenTarget.GetComponents<UITweener>();

        foreach (UITweener t in tween)
        {
            t.ResetToBeginning();
        }
    }

    /// <summary>
    /// Applies localized text keys to the tab, work and quick-select buttons. Each plain button and
    /// its Select_ twin share one key. Public, so the labels can be reapplied while the scene is
    /// alive; Awake calls it once at the end of setup.
    /// </summary>
    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_tab_01, "GT_SMITHING_TAB_01");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_tab_02, "GT_SMITHING_TAB_02");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_tab_03, "GT_SMITHING_TAB_03");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_reinforce, "GT_ITEM_REINFORCE_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_dismantle, "GT_ITEM_DISMANTLE_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_reoption, "GT_ITEM_REOPTION_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_reabnormal, "GT_ITEM_REABNORMAL_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_combination, "GT_ITEM_COMBINATION_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_alchemy, "GT_ITEM_ALCHEMY_TITLE");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_reinforce_artifact, "GT_ITEM_REINFORCE_ARTIFACT_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_combination_artifact, "GT_ITEM_COMBINATION_ARTIFACT_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_rankup_artifact, "GT_ITEM_RANKUP_ARTIFACT_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_trans_artifact, "GT_ITEM_TRANS_ARTIFACT_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_dismantle_artifact, "GT_Artifact_Smithing_Dismantle");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_reinforce_option_avatar, "GT_Avatar_Option_Reinforce");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_rankup_avatar, "GT_Avatar_Combination_Rankup");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_transfer_option_avatar, "GT_Avatar_Option_Transfer");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_reinforce, "GT_ITEM_REINFORCE_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_dismantle, "GT_ITEM_DISMANTLE_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_reoption, "GT_ITEM_REOPTION_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_reabnormal, "GT_ITEM_REABNORMAL_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_combination, "GT_ITEM_COMBINATION_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_alchemy, "GT_ITEM_ALCHEMY_TITLE");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_reinforce_artifact, "GT_ITEM_REINFORCE_ARTIFACT_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_combination_artifact, "GT_ITEM_COMBINATION_ARTIFACT_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_rankup_artifact, "GT_ITEM_RANKUP_ARTIFACT_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_trans_artifact, "GT_ITEM_TRANS_ARTIFACT_TITLE");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_dismantle_artifact, "GT_Artifact_Smithing_Dismantle");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_reinforce_option_avatar, "GT_Avatar_Option_Reinforce");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_rankup_avatar, "GT_Avatar_Combination_Rankup");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_btn_select_transfer_option_avatar, "GT_Avatar_Option_Transfer");
    }

    /// <summary>
    /// Refreshes the inventory slots and calls UpdateMaker on the active view. Alchemy refreshes
    /// only its own slots, since the inventory is hidden there. None and any value without a branch
    /// hide the inventory instead. The three artifact modes that share one view all refresh that
    /// shared view.
    /// </summary>
    private void UpdateItemView()
    {
        if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle)
        {
            // The inventory is refreshed before the view, so the view's UpdateMaker runs against
            // current slots.
            _inven_view.UpdateItemSlots();
            _smithing_view_dismantle.UpdateMaker();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_reinforce.UpdateMaker();
        }        
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reoption)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_reoption.UpdateMaker();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_combination.UpdateMaker();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Alchemy)
        {
            // Alchemy does not touch _inven_view.
            _smithing_view_alchemy.UpdateItemSlots();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReAbnormal)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_reabnormal.UpdateMaker();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce_Artifact)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_artifact_reinforce.UpdateMaker();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_artifact_rankup.UpdateMaker();
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle_Artifact)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_artifact_dismantle.UpdateMaker();
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReinforceOption_Avatar)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_avatar_reinforce_option.UpdateMaker();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Avatar)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_avatar_rankUp.UpdateMaker();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.TransferOption_Avatar)
        {
            _inven_view.UpdateItemSlots();
            _smithing_view_avatar_transfer_option.UpdateMaker();
        } 
        else
        {
            // Reached for None, which is how returning to the menu hides the inventory.
            _inven_view.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Maps a clicked button name to an action. The three tab names switch tabs, and each work
    /// button and its Select_ twin open the same view. Names that match nothing fall through with
    /// no action.
    /// </summary>
    private void Event_Click(string event_name)
    {
        if (event_name == _str_btn_tab_01)
        {
            SwitchTab(fcUIM_HeroInfo_Scene_Smithing.eSmithingTab.Equip);
        }
        else if(event_name == _str_btn_tab_02)
        {
            SwitchTab(fcUIM_HeroInfo_Scene_Smithing.eSmithingTab.Artifact);
        }
        else if(event_name == _str_btn_tab_03)
        {
            SwitchTab(fcUIM_HeroInfo_Scene_Smithing.eSmithingTab.Avatar);
        }
        else if(event_name == _str_btn_reinforce || event_name == _str_btn_select_reinforce)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce);
        }
        else if(event_name == _str_btn_dismantle || event_name == _str_btn_select_dismantle)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle);
        }
        else if(event_name == _str_btn_reoption || event_name == _str_btn_select_reoption)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reoption);
        }
        else if(event_name == _str_btn_reabnormal || event_name == _str_btn_select_reabnormal)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReAbnormal);
        }
        else if(event_name == _str_btn_combination || event_name == _str_btn_select_combination)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination);
        }
        else if(event_name == _str_btn_alchemy || event_name == _str_btn_select_alchemy)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Alchemy);
        }
        else if(event_name == _str_btn_reinforce_artifact || event_name == _str_btn_select_reinforce_artifact)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce_Artifact);
        }
        else if(event_name == _str_btn_combination_artifact || event_name == _str_btn_select_combination_artifact)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact);
        }
        else if(event_name == _str_btn_rankup_artifact || event_name == _str_btn_select_rankup_artifact)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact);
        }
        else if(event_name == _str_btn_trans_artifact || event_name == _str_btn_select_trans_artifact)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact);
        }
        else if(event_name == _str_btn_dismantle_artifact || event_name == _str_btn_select_dismantle_artifact)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle_Artifact);
        }
        else if(event_name == _str_btn_reinforce_option_avatar || event_name == _str_btn_select_reinforce_option_avatar)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReinforceOption_Avatar);
        }
        else if(event_name == _str_btn_rankup_avatar || event_name == _str_btn_select_rankup_avatar)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Avatar);
        }
        else if(event_name == _str_btn_transfer_option_avatar || event_name == _str_btn_select_transfer_option_avatar)
        {
            ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.TransferOption_Avatar);
        }

        // Runs after every click, matched or not, so any open quick-switch group is hidden and
        // rewound.
        ResetTween();
    }

    /// <summary>
    /// Shows the chosen tab's buttons and background, swaps the NPC material, picks a random speech
    /// line and replays the NPC entrance. The Select child is active on the two tabs that are not
    /// chosen. It does not change _cur_smithing_view, so an open work view stays open.
    /// </summary>
    public void SwitchTab(eSmithingTab tab)
    {
        // Tab Switch
        if (tab == eSmithingTab.Equip)
        {
            _select_tab_01.SetActive(false);
            _select_tab_02.SetActive(true);
            _select_tab_03.SetActive(true);

            _go_tab_equip.SetActive(true);
            _go_tab_artifact.SetActive(false);
            _go_tab_avatar.SetActive(false);

            _bg_texture_smithing.gameObject.SetActive(true);
            _bg_texture_artifact.gameObject.SetActive(false);
            _bg_texture_avatar.gameObject.SetActive(false);

            _npc_texture.material = _material_smith;

            // Random.Range with int bounds excludes the upper bound, so the suffix runs from 01 to
            // 10 through the D2 format. A roll of 7 gives GT_SMITH_SPEECHBUBBLE_07.
            _label_npc_talk.text = fcSingleton<fcGameText>.Instance.GetText("GT_SMITH_SPEECHBUBBLE_" + UnityEngine.Random.Range(1, 11).ToString("D2"));
        }
        else if(tab == eSmithingTab.Artifact)
        {
            _select_tab_01.SetActive(true);
            _select_tab_02.SetActive(false);
            _select_tab_03.SetActive(true);

            _go_tab_equip.SetActive(false);
            _go_tab_artifact.SetActive(true);
            _go_tab_avatar.SetActive(false);

            _bg_texture_smithing.gameObject.SetActive(false);
            _bg_texture_artifact.gameObject.SetActive(true);
            _bg_texture_avatar.gameObject.SetActive(false);

            _npc_texture.material = _material_artifact;

            // Same 1 to 10 range with an ARTIFACT prefix; a roll of 10 gives
            // GT_ARTIFACT_SPEECHBUBBLE_10.
            _label_npc_talk.text = fcSingleton<fcGameText>.Instance.GetText("GT_ARTIFACT_SPEECHBUBBLE_" + UnityEngine.Random.Range(1, 11).ToString("D2"));
        }
        else if(tab == eSmithingTab.Avatar)
        {
            _select_tab_01.SetActive(true);
            _select_tab_02.SetActive(true);
            _select_tab_03.SetActive(false);

            _go_tab_equip.SetActive(false);
            _go_tab_artifact.SetActive(false);
            _go_tab_avatar.SetActive(true);

            _bg_texture_smithing.gameObject.SetActive(false);
            _bg_texture_artifact.gameObject.SetActive(false);
            _bg_texture_avatar.gameObject.SetActive(true);

            _npc_texture.material = _material_avatar;

            // The key is built with no underscore before the number, so a roll of 3 gives
            // GT_Avartar_SPEECHBUBBLE03.
            _label_npc_talk.text = fcSingleton<fcGameText>.Instance.GetText("GT_Avartar_SPEECHBUBBLE" + UnityEngine.Random.Range(1, 11).ToString("D2"));
        }

        // Runs for every tab value, including one with no branch above. The NPC is placed one
        // texture width to the right of its rest position and made transparent. With width 400 it
        // starts 400 units right of _npc_pos.
        _npc_texture.gameObject.transform.localPosition = _npc_pos + UnityEngine.Vector3.right * _npc_texture.width;
        _npc_texture.alpha = 0f;

        // Both tweens run for 0.5 seconds, sliding the NPC back to _npc_pos with the configured
        // curve while alpha rises from 0 to 1.
        TweenPosition.Begin(_npc_texture.gameObject, 0.5f, _npc_pos).animationCurve = _npc_animation;
        TweenAlpha.Begin(_npc_texture.gameObject, 0.5f, 1f);
    }

    /// <summary>
    /// Opens a work view, or the menu for None, and optionally passes an item to it. Level-gated
    /// views return early with a message before anything changes, so the current view, popups and
    /// _cur_smithing_view stay as they were. Otherwise every visible view is hidden, the target is
    /// created if needed and shown, and the inventory and popups are reconfigured. The view is then
    /// recorded before item selection and refresh, which both dispatch on it.
    /// </summary>
    public void ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView show_view, fcItemInfo item = null)
    {
        // Reoption and ReAbnormal share the change-option threshold. Below it, the
        // GT_Reoption_Restriction text is shown with {Value} replaced by the threshold, so a
        // threshold of 40 inserts 40.
        if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reoption
            || show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReAbnormal)
        {
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._restriction_level_change_option)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Reoption_Restriction").Replace("{Value}", fcSingleton<fcDataManager>.Instance._other_data._restriction_level_change_option.ToString()), fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }
        }

        // Combination uses the making threshold and its own message key, with the same {Value}
        // substitution.
        if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination)
        {
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._restriction_level_making)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Making_Restriction").Replace("{Value}", fcSingleton<fcDataManager>.Instance._other_data._restriction_level_making.ToString()), fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }
        }

        // Alchemy uses its own threshold and message. These three gates are the only level checks;
        // artifact and avatar views open at any level.
        if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Alchemy)
        {
            if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < fcSingleton<fcDataManager>.Instance._other_data._restriction_level_alchemy)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Alchemy_Restriction").Replace("{Value}", fcSingleton<fcDataManager>.Instance._other_data._restriction_level_alchemy.ToString()), fcE_MESSAGE_BOX_TYPE.OK);
                return;
            }
        }

        // Closes both popups and hides the menu, the result panel and every view created so far.
        // The Unity object checks skip views that were never instantiated. The branch below shows
        // only what the new view needs, so exactly one view is left visible.
        _popup_inven.ClosePopup();
        _popup_result.ClosePopup();

        _smithing_view_menu.SetActive(false);
        if (_smithing_result)
        {
            _smithing_result.gameObject.SetActive(false);
        }
        if (_smithing_view_dismantle)
        {
            _smithing_view_dismantle.gameObject.SetActive(false);
        }
        if (_smithing_view_reinforce)
        {
            _smithing_view_reinforce.gameObject.SetActive(false);
        }
        if (_smithing_view_reoption)
        {
            _smithing_view_reoption.gameObject.SetActive(false);
        }
        if (_smithing_view_combination)
        {
            _smithing_view_combination.gameObject.SetActive(false);
        }
        if (_smithing_view_reabnormal)
        {
            _smithing_view_reabnormal.gameObject.SetActive(false);
        }
        if (_smithing_view_alchemy)
        {
            _smithing_view_alchemy.gameObject.SetActive(false);
        }
        if(_smithing_view_artifact_reinforce)
        {
            _smithing_view_artifact_reinforce.gameObject.SetActive(false);
        }
        if(_smithing_view_artifact_rankup)
        {
            _smithing_view_artifact_rankup.gameObject.SetActive(false);
        }
        if (_smithing_view_artifact_dismantle)
        {
            _smithing_view_artifact_dismantle.gameObject.SetActive(false);
        }
        if(_smithing_view_avatar_reinforce_option)
        {
            _smithing_view_avatar_reinforce_option.gameObject.SetActive(false);
        }
        if(_smithing_view_avatar_rankUp)
        {
            _smithing_view_avatar_rankUp.gameObject.SetActive(false);
        }
        if(_smithing_view_avatar_transfer_option)
        {
            _smithing_view_avatar_transfer_option.gameObject.SetActive(false);
        }

        // Each branch creates its view if needed, sets the inventory to one item type as a
        // single-bit mask (1 shifted left by the enum value, so a value of 2 gives 4), and puts
        // the inventory and both popups in the matching mode. It then shows the view and that
        // tab's quick-switch group.
        if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce)
        {
            // The same creation as the p_smithing_view_reinforce accessor, sharing the field so
            // only one instance ever exists.
            if (null == _smithing_view_reinforce)
            {
                _smithing_view_reinforce = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Reinforce").GetComponent<fcUIM_HeroInfo_View_Smithing_Reinforce>();
                _smithing_view_reinforce.transform.localScale = UnityEngine.Vector3.one;
            }

            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Equip);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Reinforce);

            // Both popups receive the player hero and the same mode; only their roles differ.
            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Reinforce);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Reinforce);

            _smithing_view_reinforce.gameObject.SetActive(true);

            // Equipment views activate the smithing quick-switch group and hide the other two.
            _smithing_select_smithing.SetActive(true);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(false);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle)
        {
            if (null == _smithing_view_dismantle)
            {
                _smithing_view_dismantle = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Dismantle").GetComponent<fcUIM_HeroInfo_View_Smithing_Dismantle>();
                _smithing_view_dismantle.transform.localScale = UnityEngine.Vector3.one;
            }

            _inven_view.gameObject.SetActive(true);
            // Equipment dismantle filters on the Consumable item type, as does Combination below.
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Consumable);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Dismantle);

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Dismantle);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Dismantle);

            _smithing_view_dismantle.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(true);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(false);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reoption)
        {
            if (null == _smithing_view_reoption)
            {
                _smithing_view_reoption = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_ReOption").GetComponent<fcUIM_HeroInfo_View_Smithing_ReOption>();
                _smithing_view_reoption.transform.localScale = UnityEngine.Vector3.one;
            }

            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Equip);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_ReOption);

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_ReOption);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_ReOption);

            _smithing_view_reoption.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(true);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(false);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReAbnormal)
        {
            if (null == _smithing_view_reabnormal)
            {
                _smithing_view_reabnormal = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_ReAbnormal").GetComponent<fcUIM_HeroInfo_View_Smithing_ReAbnormal>();
                _smithing_view_reabnormal.transform.localScale = UnityEngine.Vector3.one;
            }

            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Equip);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_ReAbnormal);

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_ReAbnormal);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_ReAbnormal);

            _smithing_view_reabnormal.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(true);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(false);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination)
        {
            if (null == _smithing_view_combination)
            {
                _smithing_view_combination = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Combination").GetComponent<fcUIM_HeroInfo_View_Smithing_Combination>();
                _smithing_view_combination.transform.localScale = UnityEngine.Vector3.one;
            }

            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Consumable);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Combination);

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Combination);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Combination);

            _smithing_view_combination.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(true);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(false);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Alchemy)
        {
            if (null == _smithing_view_alchemy)
            {
                _smithing_view_alchemy = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Alchemy").GetComponent<fcUIM_HeroInfo_View_Smithing_Alchemy>();
                _smithing_view_alchemy.transform.localScale = UnityEngine.Vector3.one;
            }

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Alchemy);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Alchemy);

            // Alchemy hides the inventory and leaves its mask and view type as they were;
            // UpdateItemView refreshes the alchemy view's own slots instead.
            _inven_view.gameObject.SetActive(false);
            _smithing_view_alchemy.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(true);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(false);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce_Artifact)
        {
            if (null == _smithing_view_artifact_reinforce)
            {
                _smithing_view_artifact_reinforce = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Artifact_Reinforce").GetComponent<fcUIM_HeroInfo_View_Smithing_Artifact_Reinforce>();
                _smithing_view_artifact_reinforce.transform.localScale = UnityEngine.Vector3.one;
            }

            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Artifact);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_Reinforce);

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_Reinforce);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_Reinforce);

            // Artifact views switch the quick-switch group to the artifact one.
            _smithing_view_artifact_reinforce.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(false);
            _smithing_select_artifact.SetActive(true);
            _smithing_select_avatar.SetActive(false);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact
            || show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact
            || show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
        {
            if (null == _smithing_view_artifact_rankup)
            {
                _smithing_view_artifact_rankup = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Artifact_RankUp").GetComponent<fcUIM_HeroInfo_View_Smithing_Artifact_RankUp>();
                _smithing_view_artifact_rankup.transform.localScale = UnityEngine.Vector3.one;
            }

            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Artifact);

            // Combination uses the rank-up inventory view type but its own popup mode, while
            // rank-up and trans each have their own pair. SetMode then tells the shared view which
            // of the three modes it is serving.
            if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact)
            {
                _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_RankUp);

                _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_Combination);
                _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_Combination);
            }
            else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact)
            {
                _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_RankUp);

                _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_RankUp);
                _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_RankUp);
            }
            else if (show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
            {
                _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_Trans);

                _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_Trans);
                _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_Trans);
            }

            // Called on every entry, so switching among the three modes reconfigures the already
            // visible shared view.
            _smithing_view_artifact_rankup.SetMode(show_view);

            _smithing_view_artifact_rankup.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(false);
            _smithing_select_artifact.SetActive(true);
            _smithing_select_avatar.SetActive(false);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle_Artifact)
        {
            if (null == _smithing_view_artifact_dismantle)
            {
                _smithing_view_artifact_dismantle = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Artifact_Dismantle").GetComponent<fcUIM_HeroInfo_View_Smithing_Artifact_Dismantle>();
                _smithing_view_artifact_dismantle.transform.localScale = UnityEngine.Vector3.one;
            }

            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Artifact);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Artifact_Dismantle);

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_Dismantle);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Artifact_Dismantle);

            _smithing_view_artifact_dismantle.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(false);
            _smithing_select_artifact.SetActive(true);
            _smithing_select_avatar.SetActive(false);
        }
        else if (show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Avatar)
        {
            // Avatar views filter the inventory on the Avatar type and switch the quick-switch
            // group to the avatar one.
            if (null == _smithing_view_avatar_rankUp)
            {
                _smithing_view_avatar_rankUp = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Avatar_RankUp").GetComponent<fcUIM_HeroInfo_View_Smithing_Avatar_RankUp>();
                _smithing_view_avatar_rankUp.transform.localScale = UnityEngine.Vector3.one;
            }


            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Avatar);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Avatar_RankUp);

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Avatar_RankUp);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Avatar_RankUp);

            _smithing_view_avatar_rankUp.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(false);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(true);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReinforceOption_Avatar)
        {
            if(null == _smithing_view_avatar_reinforce_option)
            {
                _smithing_view_avatar_reinforce_option = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Avatar_ReinforceOption").GetComponent<fcUIM_HeroInfo_View_Smithing_Avatar_ReinforceOption>();
                _smithing_view_avatar_reinforce_option.transform.localScale = UnityEngine.Vector3.one;
            }

            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Avatar);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Avatar_ReinforceOption);

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Avatar_Reinforce_Option);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Avatar_Reinforce_Option);

            _smithing_view_avatar_reinforce_option.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(false);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(true);
        }
        else if(show_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.TransferOption_Avatar)
        {
            if(null == _smithing_view_avatar_transfer_option)
            {
                _smithing_view_avatar_transfer_option = fcSingleton<fcUIManager>.Instance.ReplaceFiletoOBJ(gameObject, "UIM_HeroInfo_View_Smithing_Avatar_TransferOption").GetComponent<fcUIM_HeroInfo_View_Smithing_Avatar_TransferOption>();
                _smithing_view_avatar_transfer_option.transform.localScale = UnityEngine.Vector3.one;
            }


            _inven_view.gameObject.SetActive(true);
            _inven_view.SetItemType(1 << (int)fcE_ITEM_TYPE.Avatar);
            _inven_view.SetViewType(fcUIM_HeroInfo_View_Inven.eViewType.Smithing_Avatar_TransferOption);

            _popup_inven.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Avatar_Transfer_Option);
            _popup_result.SetPopupMode(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero, fcUIM_Popup_ItemInfo.eItemPopupMode.Smithing_Avatar_Transfer_Option);

            _smithing_view_avatar_transfer_option.gameObject.SetActive(true);

            _smithing_select_smithing.SetActive(false);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(true);
        }
        else
        {
            // For None, or any value without a branch, only the menu is visible and all
            // quick-switch groups are hidden.
            _smithing_view_menu.SetActive(true);

            _smithing_select_smithing.SetActive(false);
            _smithing_select_artifact.SetActive(false);
            _smithing_select_avatar.SetActive(false);
        }

        // Assigned only after the view exists, so the two calls below reach the newly opened view.
        _cur_smithing_view = show_view;

        // Runs even when item is null and passes that null on to the view's SelectItem.
        SetSmithingItem(item);
        UpdateItemView();
    }

    /// <summary>
    /// Forwards an item to the active view's SelectItem; the three artifact modes share one view.
    /// It does nothing for None or Alchemy. ChangeSmithingView calls it after each switch, and
    /// being public it can also set an item while a view is already open.
    /// </summary>
    public void SetSmithingItem(fcItemInfo item)
    {
        if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce)
        {
            _smithing_view_reinforce.SelectItem(item);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle)
        {
            _smithing_view_dismantle.SelectItem(item);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reoption)
        {
            _smithing_view_reoption.SelectItem(item);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReAbnormal)
        {
            _smithing_view_reabnormal.SelectItem(item);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination)
        {
            _smithing_view_combination.SelectItem(item);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce_Artifact)
        {
            _smithing_view_artifact_reinforce.SelectItem(item);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
        {
            _smithing_view_artifact_rankup.SelectItem(item);
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle_Artifact)
        {
            _smithing_view_artifact_dismantle.SelectItem(item);
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReinforceOption_Avatar)
        {
            _smithing_view_avatar_reinforce_option.SelectItem(item);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Avatar)
        {
            _smithing_view_avatar_rankUp.SelectItem(item);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.TransferOption_Avatar)
        {
            _smithing_view_avatar_transfer_option.SelectItem(item);
        }
    }

    /// <summary>
    /// Reports whether uid is currently placed in the active view. Single-target views compare
    /// their target uid. The artifact rank-up family and avatar reinforce option also compare their
    /// material uid. The dismantle views scan a target collection, which may be null. Returns false
    /// for None, Alchemy and any uid that does not match.
    /// </summary>
    public bool HasSmithingItemUID(ulong uid)
    {
        if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce)
        {
            if (uid == _smithing_view_reinforce.p_item_taget_uid)
                return true;
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle)
        {
            // Here the target property is a collection: with uids {5, 9}, asking for 9 returns
            // true and asking for 7 falls through to false.
            if (_smithing_view_dismantle.p_item_taget_uid != null)
            {
                foreach (ulong item_uid in _smithing_view_dismantle.p_item_taget_uid)
                {
                    if (item_uid == uid)
                        return true;
                }
            }
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reoption)
        {
            if (uid == _smithing_view_reoption.p_item_taget_uid)
                return true;
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination)
        {
            if (uid == _smithing_view_combination.p_item_taget_uid)
                return true;
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReAbnormal)
        {
            if (uid == _smithing_view_reabnormal.p_item_taget_uid)
                return true;
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce_Artifact)
        {
            if (uid == _smithing_view_artifact_reinforce.p_item_taget_uid)
                return true;
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
        {
            // Matches either slot, so an item already used as the target or as the material both
            // count as present.
            if (uid == _smithing_view_artifact_rankup.p_item_taget_uid || uid == _smithing_view_artifact_rankup.p_item_material_uid)
                return true;
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle_Artifact)
        {
            if (_smithing_view_artifact_dismantle.p_item_taget_uid != null)
            {
                foreach (ulong item_uid in _smithing_view_artifact_dismantle.p_item_taget_uid)
                {
                    if (item_uid == uid)
                        return true;
                }
            }
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReinforceOption_Avatar)
        {
            if (uid == _smithing_view_avatar_reinforce_option.p_item_taget_uid || uid == _smithing_view_avatar_reinforce_option.p_item_material_uid)
                return true;
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Avatar)
        {
            if (uid == _smithing_view_avatar_rankUp.p_item_taget_uid)
                return true;
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.TransferOption_Avatar)
        {
            if (uid == _smithing_view_avatar_transfer_option.p_item_taget_uid)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Entry point each time the scene opens. It registers this scene's inventory and base views
    /// with the UI manager and clears the equip view. It then resets to the Equip tab with a fully
    /// opaque menu, refreshes item slots and opens the view given by iPartType. If that view is
    /// level-gated and still locked, the message appears and the menu shown here stays visible.
    /// </summary>
    public override void _ChangeScene(int iPartType)
    {
        fcSingleton<fcUIManager>.Instance.p_equip_view = null;
        fcSingleton<fcUIManager>.Instance.p_inven_view = _inven_view;

        fcSingleton<fcUIManager>.Instance.p_base_view = _base_view;

        SwitchTab(eSmithingTab.Equip);

        // Forced visible and opaque here; ChangeSmithingView hides it again unless the requested
        // view is None or is refused by a gate.
        _smithing_view_menu.gameObject.SetActive(true);
        _smithing_view_menu.GetComponent<UIPanel>().alpha = 1.0f;

        fcSingleton<fcUIManager>.Instance.UpdateItemSlot();
        _base_view.UpdateSelect(2);

        _base_view.SceneChange();
        // The int is cast directly, so 0 opens the menu and 2 opens Reinforce, following enum
        // order.
        ChangeSmithingView((eSmithingView)iPartType);

        fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.Enter_Smithing, true, 1.0f);

        // Event marks are recomputed on every opening, so discounts that started or ended since
        // the last opening are reflected.
        _SetEvent();
    }

    /// <summary>
    /// Clears the references that _ChangeScene registered with the UI manager. Work views and
    /// _cur_smithing_view are left as they are.
    /// </summary>
    public override void _CloseScene()
    {
        fcSingleton<fcUIManager>.Instance.p_equip_view = null;
        fcSingleton<fcUIManager>.Instance.p_inven_view = null;
        fcSingleton<fcUIManager>.Instance.p_base_view = null;
    }

    /// <summary>
    /// Fades the NPC out over 0.2 seconds and hides the result panel. It does not reset
    /// _cur_smithing_view or hide the work views.
    /// </summary>
    public void OnClick_Exit()
    {
        TweenAlpha.Begin(_npc_texture.gameObject, 0.2f, 0f);

        if (_smithing_result)
        {
            _smithing_result.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Handles an inventory slot click, and empty slots are ignored. Dismantle views treat every
    /// click as a selection. Artifact reinforce, the artifact rank-up family and the avatar views,
    /// once they have a target (uid not 0), show the popup for the target itself and send any other
    /// item in as material. With no target, or in any other view, the click opens the item popup.
    /// </summary>
    private void ClickCallback(fcUIM_ItemSlot slot)
    {
        if (slot.p_item_info == null)
            return;

        // Dismantle views pass each clicked item straight to SelectItem.
        if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle)
        {
            _smithing_view_dismantle.SelectItem(slot.p_item_info);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle_Artifact)
        {
            _smithing_view_artifact_dismantle.SelectItem(slot.p_item_info);
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce_Artifact && _smithing_view_artifact_reinforce.p_item_taget_uid != 0)
        {
            // With target uid 12, clicking uid 12 opens its detail popup and clicking uid 30
            // passes it to SelectItem_Meterial.
            if(slot.p_item_info.p_uid == _smithing_view_artifact_reinforce.p_item_taget_uid)
            {
                _popup_inven.ShowPopup(slot.p_item_info);
            }
            else
            {
                _smithing_view_artifact_reinforce.SelectItem_Meterial(slot.p_item_info);
            }
        }
        else if((_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact) && _smithing_view_artifact_rankup.p_item_taget_uid != 0)
        {
            // The three shared artifact modes use one material path through SelectMaterial.
            if(slot.p_item_info.p_uid == _smithing_view_artifact_rankup.p_item_taget_uid)
            {
                _popup_inven.ShowPopup(slot.p_item_info);
            }
            else
            {
                _smithing_view_artifact_rankup.SelectMaterial(slot.p_item_info);
            }
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReinforceOption_Avatar
            && _smithing_view_avatar_reinforce_option.p_item_taget_uid != 0)
        {
            if(slot.p_item_info.p_uid == _smithing_view_avatar_reinforce_option.p_item_taget_uid)
            {
                _popup_inven.ShowPopup(slot.p_item_info);
            }
            else
            {
                _smithing_view_avatar_reinforce_option.SelectMaterial(slot.p_item_info);
            }
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Avatar
                && _smithing_view_avatar_rankUp.p_item_taget_uid != 0)
        {
            if(slot.p_item_info.p_uid == _smithing_view_avatar_rankUp.p_item_taget_uid)
            {
                _popup_inven.ShowPopup(slot.p_item_info);
            }
            else
            {
                _smithing_view_avatar_rankUp.SelectMaterial(slot.p_item_info);
            }
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.TransferOption_Avatar
                && _smithing_view_avatar_transfer_option.p_item_taget_uid != 0)
        {
            if(slot.p_item_info.p_uid == _smithing_view_avatar_transfer_option.p_item_taget_uid)
            {
                _popup_inven.ShowPopup(slot.p_item_info);
            }
            else
            {
                _smithing_view_avatar_transfer_option.SelectMaterial(slot.p_item_info);
            }
        }
        else
        {
            // Also reached while an artifact or avatar view has no target yet (uid 0).
            _popup_inven.ShowPopup(slot.p_item_info);
        }
    }

    /// <summary>
    /// Inventory update callback wired in Awake. It reopens the item popup from a fresh lookup of
    /// its stored uid, so the popup reflects the item's current state. It then calls UpdateView on
    /// the active view; None and Alchemy skip that refresh.
    /// </summary>
    private void UpdateViewCallback()
    {
        // The uid is looked up again rather than reusing the popup's old item, so any change to
        // that item shows in the reopened popup.
        _popup_inven.ShowPopup(fcSingleton<fcPlayerInfo>.Instance.FindItem(_popup_inven.p_item_uid));

        if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce)
        {
            _smithing_view_reinforce.UpdateView();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle)
        {
            _smithing_view_dismantle.UpdateView();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reoption)
        {
            _smithing_view_reoption.UpdateView();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReAbnormal)
        {
            _smithing_view_reabnormal.UpdateView();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination)
        {
            _smithing_view_combination.UpdateView();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce_Artifact)
        {
            _smithing_view_artifact_reinforce.UpdateView();
        }
        else if(_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Combination_Artifact
                || _cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Trans_Artifact)
        {
            _smithing_view_artifact_rankup.UpdateView();
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Dismantle_Artifact)
        {
            _smithing_view_artifact_dismantle.UpdateView();
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.ReinforceOption_Avatar)
        {
            _smithing_view_avatar_reinforce_option.UpdateView();
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.RankUp_Avatar)
        {
            _smithing_view_avatar_rankUp.UpdateView();
        }
        else if (_cur_smithing_view == fcUIM_HeroInfo_Scene_Smithing.eSmithingView.TransferOption_Avatar)
        {
            _smithing_view_avatar_transfer_option.UpdateView();
        }
    }
    
    /// <summary>
    /// Forwards an option choice to the reoption view. The view field is set only after Reoption
    /// has been opened at least once.
    /// </summary>
    public void SelectReOption(fcItemInfo item, fcItemOption option)
    {
        _smithing_view_reoption.SelectOption(item, option);
    }

    /// <summary>
    /// Forwards several avatar options to the reinforce-option view, which is likewise set only
    /// after ReinforceOption_Avatar has been opened.
    /// </summary>
    public void SelectAvatarOption(fcItemInfo item, fcItemOption[] options)
    {
        _smithing_view_avatar_reinforce_option.SelectOption(item, options);
    }

    /// <summary>
    /// Clears every event mark handled here, then turns marks back on for each active discount.
    /// Reinforcement, reoption and reset-reinforcement each mark tab one plus their own button;
    /// artifact reinforcement marks tab two and its button. Clearing first keeps a mark from an
    /// earlier opening from lingering once its event ends. ec only receives GetEvent's output and
    /// is not read afterwards.
    /// </summary>
    private void _SetEvent()
    {
        EventComposition ec = null;
        _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_tab_01), false);
        _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_tab_02), false);
        _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_reinforce), false);
        _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_reoption), false);
        _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_reinforce_artifact), false);
        // Several events can mark the same tab, and setting an already active mark to true again
        // changes nothing.
        if (fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ReinforcementDiscount, ref ec))
        {
            _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_tab_01), true);
            _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_reinforce), true);
        }

        if (fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ReoptionDiscount, ref ec))
        {
            _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_tab_01), true);
            _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_reoption), true);
        }

        if (fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ResetReinforcementDiscount, ref ec))
        {
            _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_tab_01), true);
            _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_reinforce), true);
        }

        if (fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ArtifactReinforcementDiscount, ref ec))
        {
            _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_tab_02), true);
            _SetEventUI(fcGameObject.FindChild(gameObject, _str_btn_reinforce_artifact), true);
        }
    }

    /// <summary>
    /// Toggles the child named EventMark under go through the UI manager.
    /// </summary>
    void _SetEventUI(UnityEngine.GameObject go, bool active)
    {
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(go, "EventMark", active);
    }
}
