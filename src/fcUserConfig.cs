/*
 * Holds the player's settings in one singleton and moves them between memory and the fcGameConfig
 * key-value store, with one key name per setting. LoadOption is the start-up entry point: it picks
 * graphics defaults from the device's memory and shader level, overlays saved values through
 * OptionEnter and LoadBattleOption, then applies them to the screen, quality settings, sound
 * manager and global language. Each Save method writes the key names its matching load code reads,
 * so the two sides must change together. Some keys are prefixed with
 * fcPlayerInfo.p_save_option_key, and the shop methods walk the fcDataManager shop table to decide
 * which keys to read or write.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 유저 설정 클래스
/// </summary>
/// 
public class fcUserConfig : fcSingleton<fcUserConfig>
{
    /// <summary>
    /// _option_info holds the values edited in the options screen; LoadOption, OptionEnter and
    /// SaveOption read or write its fields directly, several of them by ref.
    /// </summary>
    [HideInInspector]
    public fcUIM_Option_Info _option_info = new fcUIM_Option_Info();        // 옵션 정보

    // Save & Load
    bool _auto_target_battle = false;                                       // 타겟 자동 리팩
    /// <summary>
    /// Saved and loaded as an int under SkillButtonRightPos by SaveBattleOption and
    /// LoadBattleOption; the value is stored as given, with no range check here.
    /// </summary>
    int _skill_button_right_pos = 0;                                        // 스킬버튼 커스터 마이징
    bool _enable_virtual_pad = false;                                       // 가상 패드 사용유무
    bool _target_use_skill_run = true;                                        // 가상 패드 사용 시 타겟 범위 스킬 사용 유무
    bool _hero_target_2 = false;                                            // 2번째 영웅 타겟팅 유무
    bool _enable_hot_key = false;                                           // 핫키 사용유무
    /// <summary>
    /// Written as its int value under CamZoomMode and cast back in LoadBattleOption, so a stored
    /// int outside the enum's range comes back as an unnamed enum value.
    /// </summary>
    public fcE_CAM_ZOOM_TYPE _cam_zoom_mode;                                // 타겟 카메라 줌인 설정
    /// <summary>
    /// Both ulong values are read and written whole under OpenUIScene and OpenUIPart;
    /// SaveOpenUIScene stores them as a pair, and LoadOption keeps the current value when a key is
    /// not found.
    /// </summary>
    ulong _opne_ui_scene_value = 0;                                         // 유이아이 씬 활성화 유무
    ulong _opne_ui_part_value = 0;                                          // 유아이  파트 활성화 유무
    bool _stamina_purchase_recommend = false;                               // 스테미나 구매시 추천창 활성화 유무
    int _new_notice_number = 0;                                             // 최신에 체크한 공지사항
    long _new_event_number = 0;                                             // 최신에 체크한 이벤트 날짜
    /// <summary>
    /// Set to true only in LoadOption's lowest device tier, and no method in this class clears it.
    /// </summary>
    public bool _game_low_memory = false;                                   // 저사양이여서 자동으로 그래픽 옵션을 낮췃는가?
    /// <summary>
    /// Read from the OK_LowMemory key in LoadOption; no method in this class writes that key.
    /// </summary>
    public bool _game_low_memory_check = false;                             // 저사양 경고창 띄웠는가?
    int _hero_level_desc = 0;                                               // 영웅 상세보기에 레벨 표시 유무

	/// <summary>
	/// Changed either through SavePlatformBundlesUpdate, which also stores it, or through the
	/// property, which changes only memory.
	/// </summary>
	bool _platform_bundles_update = false;									// 외부 스토어에 리소스 수정 확인

    /// <summary>
    /// Last tier applied by SetGraphicQuality; because it starts at High, a first request for High
    /// returns early without calling QualitySettings.
    /// </summary>
    fcE_GRAPHIC_QUALITY _graphic_quality = fcE_GRAPHIC_QUALITY.High;        // 그래픽 품질

    /// <summary>
    /// Persisted through the keys Macro_1 to Macro_7, so at most seven entries survive a save and
    /// load.
    /// </summary>
    List<string> _macro_list = new List<string>();                          // 매크로 리스트
    /// <summary>
    /// Most recent channel first, capped at six entries by AddChatChannelList.
    /// </summary>
    List<string> _chat_channel_list = new List<string>();                   // 채팅창 사용 채널
    List<string> _block_name_list = new List<string>();                     // 귓속말 블럭 사용자 리스트
    bool _open_mini_map = true;                                             // 미니맵 오픈유무
    /// <summary>
    /// Maps a shop key to its stored display flag; LoadPakageList clears and rebuilds it.
    /// </summary>
    Dictionary<int, bool> _package_list = new Dictionary<int, bool>();      // 패키지 상점 버튼 표시유무 

    /// <summary>
    /// These three lists are indexed by the int value of fcE_SUB_MISSION_TYPE and get one entry per
    /// type below Count only in LoadOption, so the per-type Get and Save methods need LoadOption to
    /// have run first.
    /// </summary>
    List<bool> _auto_skill_battle = new List<bool>();                       // 배틀에 따른 자동 스킬 사용정보
    List<bool> _auto_resurrection_battle = new List<bool>();                // 배틀에 따른 자동 부활 정보
    List<bool> _mission_auto_restart = new List<bool>();                    // 배틀에 따른 미션 자동 재시작 정보

	#region 다른 클래스에서 변수에 접근하기 위한 Get, Set 함수, 프로퍼티(Property)
	/// <summary>
	/// Each property in this region changes only the in-memory field; a value reaches storage only
	/// through a Save method, such as SaveAutoTargetBattle for this flag or SaveBattleOption for
	/// the skill button, virtual pad, target, second-hero and hot key values.
	/// </summary>
	public bool p_auto_target_battle 
	{
		get { return _auto_target_battle; }
		set { _auto_target_battle = value; }
	}
	public int p_skill_button_right_pos 
	{
		get { return _skill_button_right_pos; }
		set { _skill_button_right_pos = value; }
	}
	public bool p_enable_virtual_pad 
	{
		get { return _enable_virtual_pad; }
		set { _enable_virtual_pad = value; }
	}
    public bool p_target_use_skill_run
    {
        get { return _target_use_skill_run; }
        set { _target_use_skill_run = value; }
    }
    // Swipe skills (fcSkillFingerControl); off unless set.
    public bool p_enable_finger_control { get; set; }
    /// <summary>
    /// Like p_enable_finger_control, this auto-property lives in memory only; none of this class's
    /// save or load methods read or write it.
    /// </summary>
    public bool p_enable_smart_skill_run { get; set; }
    public bool p_hero_target_2
    {
        get { return _hero_target_2; }
        set { _hero_target_2 = value; }
    }
	public bool p_enable_hot_key 
	{
		get { return _enable_hot_key; }
		set { _enable_hot_key = value; }
	}
	public ulong p_opne_ui_scene_value 
	{
		get { return _opne_ui_scene_value; }
		set { _opne_ui_scene_value = value; }
	}
	public ulong p_opne_ui_part_value 
	{
		get { return _opne_ui_part_value; }
		set { _opne_ui_part_value = value; }
	}
	public bool p_stamina_purchase_recommend 
	{
		get { return _stamina_purchase_recommend; }
		set { _stamina_purchase_recommend = value; }
	}
	public int p_new_notice_number 
	{
		get { return _new_notice_number; }
		set { _new_notice_number = value; }
	}
	public long p_new_event_number 
	{
		get { return _new_event_number; }
		set { _new_event_number = value; }
	}
	/// <summary>
	/// The list setters replace the list object itself, so later Save calls write whatever list was
	/// assigned, and assigning null makes the methods that use Count or Clear on it throw.
	/// </summary>
	public List<string> p_macro_list 
	{
		get { return _macro_list; }
		set { _macro_list = value; }
	}
	public List<string> p_chat_channel_list 
	{
		get { return _chat_channel_list; }
		set { _chat_channel_list = value; }
	}
	public List<string> p_block_name_list 
	{
		get { return _block_name_list; }
		set { _block_name_list = value; }
	}
	public bool p_open_mini_map 
	{
		get { return _open_mini_map; }
		set { _open_mini_map = value; }
	}
	public int p_hero_level_desc 
	{
		get { return _hero_level_desc; }
		set { _hero_level_desc = value; }
	}
    public Dictionary<int, bool> p_package_list
    {
        get { return _package_list; }
        set { _package_list = value; }
    }
	public bool p_platform_bundles_update 
	{
		get { return _platform_bundles_update; }
		set { _platform_bundles_update = value; }
	}

    #endregion
	
    /// <summary>
    /// [오픈 유아이 정보 저장] 오픈 유아이 정보 저장
    /// </summary>
    public void SaveOpenUIScene()
    {
        // Both values are set and then flushed together with one Save call.
        fcGameConfig.Set("OpenUIScene", _opne_ui_scene_value);
        fcGameConfig.Set("OpenUIPart", _opne_ui_part_value);
        fcGameConfig.Save();
    }

    /// <summary>
    /// [타겟 대상 정보 저장] 타겟 대상 정보 저장
    /// </summary>
    public void SaveAutoTargetBattle()
    {
        fcGameConfig.Set("AutoTarget", _auto_target_battle);
        fcGameConfig.Save();
    }

    /// <summary>
    /// [게임 퀄리티 업데이트] 게임 퀄리티를 업데이트 한다.
    /// </summary>
    public void UpdateGameQuality()
    {
        // The cap uses the height captured when the option object was created, limited to 1080;
        // Normal and Low then replace it with fixed heights of 720 and 480 regardless of that cap.
        int iResolution = Mathf.Min(fcSingleton<fcUserConfig>.Instance._option_info._screen_max_height, 1080);
        if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution == fcE_GRAPHIC_QUALITY.Normal)
            iResolution = 720;
        else if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution == fcE_GRAPHIC_QUALITY.Low)
            iResolution = 480;

        // Scale from the current height to the target; a 2560x1440 screen on High with a recorded
        // max of 1440 targets 1080, giving 0.75 and 1920x1080, while Normal gives 0.5 and
        // 1280x720.
        float certain_scale = (float)iResolution / (float)Screen.currentResolution.height;

		// Width and height share one scale so the aspect ratio is kept; FloorToInt drops any
		// fraction, and the current fullscreen state is passed through unchanged.
		Screen.SetResolution(Mathf.FloorToInt(Screen.currentResolution.width * certain_scale), Mathf.FloorToInt(Screen.currentResolution.height * certain_scale), Screen.fullScreen);

        // 수직동기화
        if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_sleep == true)
            QualitySettings.vSyncCount = 1;
        else
            QualitySettings.vSyncCount = 0;

        // 프레임
        if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame == fcE_GRAPHIC_QUALITY.High)
            Application.targetFrameRate = 60;
        else if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame == fcE_GRAPHIC_QUALITY.Normal)
            Application.targetFrameRate = 30;
        else if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame == fcE_GRAPHIC_QUALITY.Low)
            Application.targetFrameRate = 24;

        // 그래픽 사양
        if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base == fcE_GRAPHIC_QUALITY.High)
        {
            // High, Normal and Low map to quality level indices 0, 1 and 2, with shader maximum
            // LOD 300, 200 and 100; only High forces anisotropic filtering on, and any other base
            // value leaves these settings untouched.
            QualitySettings.SetQualityLevel(0);
            Shader.globalMaximumLOD = 300;
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
        }
        else if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base == fcE_GRAPHIC_QUALITY.Normal)
        {
            QualitySettings.SetQualityLevel(1);
            Shader.globalMaximumLOD = 200;
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        }
        else if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base == fcE_GRAPHIC_QUALITY.Low)
        {
            QualitySettings.SetQualityLevel(2);
            Shader.globalMaximumLOD = 100;
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        }
        // These two run after every branch, so they apply whatever the base tier is and override
        // what the chosen quality level set for antialiasing and texture limit.
        QualitySettings.antiAliasing = 0;
        QualitySettings.masterTextureLimit = 0;
    }

    /// <summary>
    /// [설정정보 저장] 설정정보 저장
    /// </summary>
    public void SaveOption()
    {
        // Enum settings are stored as ints and cast back in OptionEnter; the key names here must
        // match those read there or the saved value is not found.
        fcGameConfig.Set("GameQuality_Mode", (int)_option_info._game_quality_mode);
        fcGameConfig.Set("GameQuality_Base", (int)_option_info._game_quality_base);
        fcGameConfig.Set("GameQuality_Frame", (int)_option_info._game_quality_frame);
        fcGameConfig.Set("GameQuality_Resolution", (int)_option_info._game_quality_resolution);
        fcGameConfig.Set("GameQuality_Fog", _option_info._game_quality_use_fog);
        fcGameConfig.Set("GameQuality_Uniform", _option_info._game_quality_use_uniform);   // 퍼포먼스 최적화
        fcGameConfig.Set("GameQuality_Sleep", _option_info._game_quality_use_sleep);
        // Applies the new screen and quality settings right after storing them, before the sound
        // and message values are written.
        UpdateGameQuality();

        fcGameConfig.Set("BackGroundSound", _option_info._background_sound);
        fcGameConfig.Set("EffectSounds", _option_info._effect_sound);
        fcGameConfig.Set("GameSoundMute", _option_info._sound_mute);
        fcGameConfig.Set("HideHelmet", _option_info._hide_helmet);

        // 푸쉬메시지
        fcGameConfig.Set("UsePushMessage_Stock", _option_info._use_message_stock);
        fcGameConfig.Set("UsePushMessage_StaminaNormal", _option_info._use_message_stamina_normal);
        fcGameConfig.Set("UsePushMessage_StaminaRaid", _option_info._use_message_stamina_raid);
        fcGameConfig.Set("UsePushMessage_StaminaBattleZone", _option_info._use_message_stamina_battlezone);
        fcGameConfig.Set("UsePushMessage_FreeBox", _option_info._use_message_freebox);

        // The language is stored by its enum name and turned back into a value by
        // fcGameServiceType.GetLanguageType in OptionEnter.
        fcGameConfig.Set("OptionLanguage", _option_info._language.ToString());
    }

    /// <summary>
    /// [배틀설정을 저장]배틀관련 정보를 저장한다.
    /// </summary>
    public void SaveBattleOption()
    {
        // Writes exactly the keys LoadBattleOption reads, including the spelling EnbleVirtualPad.
        fcGameConfig.Set("CamZoomMode", (int)_cam_zoom_mode);
        fcGameConfig.Set("SkillButtonRightPos", p_skill_button_right_pos);
        fcGameConfig.Set("EnbleVirtualPad", p_enable_virtual_pad);
        fcGameConfig.Set("EnableTargetUse", p_target_use_skill_run);
        fcGameConfig.Set("HeroTarget2", p_hero_target_2);
        fcGameConfig.Set("EnableHotKey", p_enable_hot_key);
    }

    /// <summary>
    /// [로그인] 로그인관련 정보를 Save한다.
    /// </summary>
    public void SaveLogin()
    {
        // Login type is stored as an int and cast back to eLOGIN_TYPE in LoadOption; the
        // Community_IP value is read back there only when its key is found.
        fcGameConfig.Set("LoginType", (int)fcSingleton<fcPlayerInfo>.Instance.p_login_type);
        fcGameConfig.Set("Community_IP", fcSingleton<fcPlayerInfo>.Instance.p_community_ip);
        fcGameConfig.Save();
    }

    /// <summary>
    /// [유저설정정보 로드] 정보 로드하기
    /// </summary>
    public void LoadOption()
    {
        // 저사양 기기 체크
        if (SystemInfo.systemMemorySize + SystemInfo.graphicsMemorySize <= 1024 || SystemInfo.graphicsShaderLevel < 30)
        {
            // Devices whose system plus graphics memory totals at most 1024, or whose shader level
            // is below 30, start at Low with fog off and the uniform option on; for example 768
            // plus 256 gives 1024 and lands here.
            _option_info._game_quality_base = fcE_GRAPHIC_QUALITY.Low;
            _option_info._game_quality_resolution = fcE_GRAPHIC_QUALITY.Low;
            _option_info._game_quality_use_fog = false;
            _option_info._game_quality_use_uniform = true;

            _game_low_memory = true;
        }
        else if (SystemInfo.systemMemorySize + SystemInfo.graphicsMemorySize <= 2048)
        {
            // A total up to 2048, such as 1536 plus 512, gives Normal defaults with fog and the
            // uniform option off; anything higher keeps the High defaults from fcUIM_Option_Info.
            _option_info._game_quality_base = fcE_GRAPHIC_QUALITY.Normal;
            _option_info._game_quality_resolution = fcE_GRAPHIC_QUALITY.Normal;
            _option_info._game_quality_use_fog = false;
            _option_info._game_quality_use_uniform = false;
        }

        fcGameConfig.Get("OK_LowMemory", ref _game_low_memory_check);

        // The base and resolution tiers chosen above survive only when OptionEnter finds no saved
        // GameQuality key for them.
        OptionEnter();

        // Runs after OptionEnter so the screen and quality settings reflect loaded values rather
        // than the device defaults.
        UpdateGameQuality();

        // Volume and mute are applied only after OptionEnter has loaded them.
        fcSingleton<fcSoundManager>.Instance.SetVolume(_option_info._background_sound, _option_info._effect_sound);
        fcSingleton<fcSoundManager>.Instance.SetMute(_option_info._sound_mute);

        // Copies the loaded language into fcGameServiceType.LANGUAGE_TYPE, the same global that
        // seeded the option object's default.
        fcGameServiceType.LANGUAGE_TYPE = _option_info._language;

        // These temporaries are shared by many reads; most fields are assigned only when Get
        // reports success, so an earlier read's value is not copied into a field whose key is
        // absent.
        string sTemp = string.Empty;

        bool bTemp = false;
        int iTemp = 0;
        ulong hTemp = 0;
        long lTemp = 0;

        if ( fcGameConfig.Get("Community_IP", ref sTemp) == true )
        {
            fcSingleton<fcPlayerInfo>.Instance.p_community_ip = sTemp;
        }

        // The terms flag is read by ref straight into fcPlayerInfo, from the same key that
        // CheckTerms writes.
        fcGameConfig.Get("CheckTerms", ref fcSingleton<fcPlayerInfo>.Instance._check_terms);
        if ( fcGameConfig.Get("LoginType", ref iTemp) == true )
        {
            fcSingleton<fcPlayerInfo>.Instance.p_login_type = (eLOGIN_TYPE)iTemp;
        }

        if ( fcGameConfig.Get("AutoTarget", ref bTemp) == true )
        {
            _auto_target_battle = bTemp;
        }

        // Clearing first makes a repeated LoadOption rebuild the lists instead of appending a
        // second set of entries.
        _auto_skill_battle.Clear();
        _auto_resurrection_battle.Clear();
        _mission_auto_restart.Clear();
        for ( int i = 0; i < (int)fcE_SUB_MISSION_TYPE.Count; i++ )
        {
            // The return value of Get is ignored. bTemp is reset to false before each read, so
            // a missing entry is false.
            bTemp = false;
            fcGameConfig.Get("AutoSkill_" + ((fcE_SUB_MISSION_TYPE)i).ToString(), ref bTemp);
            _auto_skill_battle.Add(bTemp);

            bTemp = false;
            fcGameConfig.Get("AutoResurrection_" + ((fcE_SUB_MISSION_TYPE)i).ToString(), ref bTemp);
            _auto_resurrection_battle.Add(bTemp);

            bTemp = false;
            fcGameConfig.Get("Mission_Auto_Restart_" + ((fcE_SUB_MISSION_TYPE)i).ToString(), ref bTemp);
            _mission_auto_restart.Add(bTemp);
        }

        if ( fcGameConfig.Get("OpenUIScene", ref hTemp) == true )
        {
            _opne_ui_scene_value = hTemp;
        }

        if ( fcGameConfig.Get("OpenUIPart", ref hTemp) == true )
        {
            _opne_ui_part_value = hTemp;
        }

        // Battle options are loaded as part of LoadOption; LoadBattleOption is public and can also
        // be called on its own.
        LoadBattleOption();

        if ( fcGameConfig.Get("StaminaPurchaseRecommend", ref bTemp) == true )
        {
            _stamina_purchase_recommend = bTemp;
        }

        if ( fcGameConfig.Get("NewNoticeNumber", ref iTemp) == true )
        {
            _new_notice_number = iTemp;
        }

        // Read into a long so it matches the field's type.
        if ( fcGameConfig.Get("NewEventNumber", ref lTemp) == true )
        {
            _new_event_number = lTemp;
        }

        if ( fcGameConfig.Get("HeroLevelDesc", ref iTemp) == true )
        {
            _hero_level_desc = iTemp;
        }

		if ( fcGameConfig.Get("PlatformBundlesUpdate", ref bTemp) == true )
		{
            _platform_bundles_update = bTemp;
		}
    }

    /// <summary>
    /// [약관에 동의하기]
    /// </summary>
    public void CheckTerms()
    {
        fcSingleton<fcPlayerInfo>.Instance._check_terms = true;

        fcGameConfig.Set("CheckTerms", true);
    }

    /// <summary>
    /// [배틀관련 로드]배틀관련 로드
    /// </summary>
    public void LoadBattleOption()
    {
        // iTemp and bTemp are reused across keys; only a successful Get assigns to a field, so an
        // absent key keeps the field's current value.
        int iTemp = 0;
        if ( fcGameConfig.Get("CamZoomMode", ref iTemp) == true )
        {
            _cam_zoom_mode = (fcE_CAM_ZOOM_TYPE)iTemp;
        }

        if ( fcGameConfig.Get("SkillButtonRightPos", ref iTemp) == true )
        {
            p_skill_button_right_pos = iTemp;
        }

        bool bTemp = false;
        if ( fcGameConfig.Get("EnbleVirtualPad", ref bTemp) == true )
        {
            p_enable_virtual_pad = bTemp;
        }

        if ( fcGameConfig.Get("EnableTargetUse", ref bTemp) == true )
        {
            p_target_use_skill_run = bTemp;
        }

        if ( fcGameConfig.Get("HeroTarget2", ref bTemp) == true )
        {
            p_hero_target_2 = bTemp;
        }

        if ( fcGameConfig.Get("EnableHotKey", ref bTemp) == true )
        {
            p_enable_hot_key = bTemp;
        }
    }

    /// <summary>
    /// [설정변수 Load] 설정변수를 Load 한다.
    /// </summary>
    void OptionEnter()
    {
        // Each field is assigned only on a successful Get, so this starting value of High never
        // reaches a field by itself.
        int iTemp = (int)fcE_GRAPHIC_QUALITY.High;
        if ( fcGameConfig.Get("GameQuality_Base", ref iTemp) == true )
        {
            _option_info._game_quality_base = (fcE_GRAPHIC_QUALITY)iTemp;
        }
        if ( fcGameConfig.Get("GameQuality_Frame", ref iTemp) == true )
        {
            _option_info._game_quality_frame = (fcE_GRAPHIC_QUALITY)iTemp;
        }
        if ( fcGameConfig.Get("GameQuality_Resolution", ref iTemp) == true )
        {
            _option_info._game_quality_resolution = (fcE_GRAPHIC_QUALITY)iTemp;
        }
        if ( fcGameConfig.Get("GameQuality_Mode", ref iTemp) == true )
        {
            _option_info._game_quality_mode = (fcE_GRAPHIC_QUALITY_MODE)iTemp;
        }
        // Fog, sync, uniform, sound, helmet and message flags are read by ref straight into the
        // option fields without checking Get's result.
        fcGameConfig.Get("GameQuality_Fog", ref _option_info._game_quality_use_fog);   // fog 연출효과
        fcGameConfig.Get("GameQuality_Sleep",	ref _option_info._game_quality_use_sleep);
        fcGameConfig.Get("GameQuality_Uniform", ref _option_info._game_quality_use_uniform);   // 퍼포먼스 최적화

        fcGameConfig.Get("BackGroundSound", ref _option_info._background_sound);
        fcGameConfig.Get("EffectSounds", ref _option_info._effect_sound);
        fcGameConfig.Get("GameSoundMute", ref _option_info._sound_mute);
        fcGameConfig.Get("HideHelmet", ref _option_info._hide_helmet);

        // 자동 메시지
        fcGameConfig.Get("UsePushMessage_Stock",            ref _option_info._use_message_stock);
        fcGameConfig.Get("UsePushMessage_StaminaNormal",    ref _option_info._use_message_stamina_normal);
        fcGameConfig.Get("UsePushMessage_StaminaRaid",      ref _option_info._use_message_stamina_raid);
        fcGameConfig.Get("UsePushMessage_StaminaBattleZone",ref _option_info._use_message_stamina_battlezone);
        fcGameConfig.Get("UsePushMessage_FreeBox",          ref _option_info._use_message_freebox);

        string language = string.Empty;
        // The language changes only when OptionLanguage is found; otherwise the default from
        // fcGameServiceType stays.
        if ( fcGameConfig.Get("OptionLanguage", ref language) == true )
        {
            _option_info._language = fcGameServiceType.GetLanguageType(language);
        }

        // Minimap is loaded here but saved separately by SaveOpenMinimap.
        fcGameConfig.Get("Minimap", ref _open_mini_map);
    }

    /// <summary>
    /// [그래픽 품질 설정] 그래픽 품질을 설정한다.
    /// </summary>
    /// <param name="graphic_quality"></param>
    void SetGraphicQuality(fcE_GRAPHIC_QUALITY graphic_quality)
    {
        // Asking for the tier already applied does nothing.
        if (graphic_quality == _graphic_quality)
        {
            return;
        }

        // The range check depends on the enum running from Low up to High; values outside it are
        // ignored and _graphic_quality keeps its old value.
        if (graphic_quality >= fcE_GRAPHIC_QUALITY.Low && graphic_quality <= fcE_GRAPHIC_QUALITY.High)
        {
            _graphic_quality = graphic_quality;

            // Only the quality level index changes here, whereas UpdateGameQuality also sets
            // shader LOD, filtering, frame rate and resolution.
            switch (_graphic_quality)
            {
                case fcE_GRAPHIC_QUALITY.High:
                    QualitySettings.SetQualityLevel(0);
                    break;
                case fcE_GRAPHIC_QUALITY.Normal:
                    QualitySettings.SetQualityLevel(1);
                    break;
                case fcE_GRAPHIC_QUALITY.Low:
                    QualitySettings.SetQualityLevel(2);
                    break;
            }
        }
    }

    /// <summary>
    /// [매크로 Save] 매크로 정보를 저장한다.
    /// </summary>
    public void SaveMacro()
    {
        // Keys Macro_1 to Macro_7 are written on every call; a list of three fills slots 1 to 3
        // and writes empty strings to slots 4 to 7.
        for (int ii = 1; ii < 8; ++ii)
        {
            if (_macro_list.Count >= ii)
            {
                // Slot ii holds list index ii - 1 because the keys start at 1.
                fcGameConfig.Set("Macro_" + ii.ToString(), _macro_list[ii - 1]);
            }
            else
            {
                fcGameConfig.Set("Macro_" + ii.ToString(), string.Empty);
            }
        }

        fcGameConfig.Save();
    }

    /// <summary>
    /// [매크로 Load] 매크로 정보를 Load한다.
    /// </summary>
    public void LoadMacro()
    {
        // Empty-string slots are skipped, so an empty Macro_2 with a filled Macro_3 puts the third
        // macro at list index 1.
        _macro_list.Clear();

        string sTemp = string.Empty;
        for (int ii = 1; ii < 8; ++ii)
        {
            fcGameConfig.Get("Macro_" + ii.ToString(), ref sTemp);
            if (!string.IsNullOrEmpty(sTemp))
            {
                _macro_list.Add(sTemp);
            }
        }
    }

    /// <summary>
    /// [매크로 리셋] 매크로 정보를 리셋한다.
    /// </summary>
    public void ResetMacro()
    {
        _macro_list.Clear();

        for (int ii = 1; ii < 8; ++ii)
        {
            // Each default comes from the game text GT_Macro_Chat_1 to GT_Macro_Chat_7 and is both
            // stored and added, so memory and storage match.
            string sTemp = fcSingleton<fcGameText>.Instance.GetText("GT_Macro_Chat_" + ii.ToString(), true);
            fcGameConfig.Set("Macro_" + ii.ToString(), sTemp);
            _macro_list.Add(sTemp);
        }

        fcGameConfig.Save();
    }

    /// <summary>
    /// [매크로를 처음으로 로드하기] 매크로 정보를 처음으로 Load한다.
    /// </summary>
    public void FirstLoadMacro()
    {
        // Acts only while the list is empty, so macros already in memory are kept.
        if (_macro_list.Count != 0)
        {
            return;
        }

        string sTemp = string.Empty;
        fcGameConfig.Get("Macro_1", ref sTemp);
        // Only Macro_1 decides the path: when it is empty all seven slots are refilled with
        // defaults, otherwise the stored slots are loaded.
        if (string.IsNullOrEmpty(sTemp))
        {
            ResetMacro();
        }
        else
        {
            LoadMacro();
        }
    }

    /// <summary>
    /// [채팅채널 Save] 채팅 채널 Save
    /// </summary>
    public void SaveChatChannel()
    {
        // The count is stored first; LoadChatChannel reads only that many keys, so Chat_ keys
        // above the count left by a longer earlier list are not read back.
        fcGameConfig.Set("Chat_Count", _chat_channel_list.Count);
        for (int ii = 0; ii < _chat_channel_list.Count ; ++ii)
        {
            fcGameConfig.Set("Chat_" + (ii + 1).ToString(), _chat_channel_list[ii]);
        }

        fcGameConfig.Save();
    }

    /// <summary>
    /// [채널 추가] 채널을 추가시킨다.
    /// </summary>
    public void AddChatChannelList(string name)
    {
        // Removing first keeps each name once, so adding an existing name moves it to the front.
        _chat_channel_list.Remove(name);

        _chat_channel_list.Insert(0, name);

        // Drops the oldest entry past six; adding g to a,b,c,d,e,f gives g,a,b,c,d,e.
        if (_chat_channel_list.Count > 6)
        {
            _chat_channel_list.RemoveAt(_chat_channel_list.Count - 1);
        }
    }

    /// <summary>
    /// [채팅채널 Load] 채팅 채널 Load
    /// </summary>
    public void LoadChatChannel()
    {
        _chat_channel_list.Clear();

        int iTemp = 0;
        fcGameConfig.Get("Chat_Count", ref iTemp);
        string sTemp = string.Empty;

        for (int ii = 0; ii < iTemp; ++ii)
        {
            // Reading stops at the first key that is not found, even if the stored count is
            // higher; empty names are skipped.
            if (!fcGameConfig.Get("Chat_" + (ii + 1).ToString(), ref sTemp))
            {
                break;
            }

            if (!string.IsNullOrEmpty(sTemp))
            {
                _chat_channel_list.Add(sTemp);
            }
        }
    }

    /// <summary>
    /// [미니맵 유무 Save] 
    /// </summary>
    public void SaveOpenMinimap(bool open)
    {
        _open_mini_map = open;
        fcGameConfig.Set("Minimap", open);
        fcGameConfig.Save();
    }

    /// <summary>
    /// [영웅 레벨명 Save] 
    /// </summary>
    public void SaveHeroLevelDesc(int level)
    {
        fcGameConfig.Set("HeroLevelDesc", level);
        _hero_level_desc = level;
        fcGameConfig.Save();
    }
    /// <summary>
    /// [패키지 정보 저장] 패키지 구매했을 때 표시할지의 정보 유무 저장
    /// </summary>
    public void SavePackageList()
    {
        // 패키지 상품리스트 체크
        foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
        {
            fcDataInfoShop shop_info = (fcDataInfoShop)data;

            // Only entries that are active, have a positive _time and are not one-time purchases
            // go on to the flag check.
            if (shop_info._active == false)             // 활성화 유무
                continue;
            if (shop_info._time <= 0)                   // 패키지 묶음이 아님
                continue;
            if (shop_info._is_once)                     // 한번만 구매
                continue;

            // Per-player prefix plus Package_ plus the shop key, the same string LoadPakageList
            // builds for the same item.
            string sTemp = fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Package_" + shop_info._key;      // 해당 키값

            bool bTemp = false;
            fcGameConfig.Get(sTemp, ref bTemp);         // 해당 상품 표시여부 유무

            int purchase_count = 0;
            fcSingleton<fcPlayerInfo>.Instance.p_shop_package_purchase_list.TryGetValue(shop_info._key, out purchase_count);
            // TryGetValue leaves purchase_count at 0 when the key is absent, so an item never
            // bought counts as not purchased.
            bool packageCheck = purchase_count > 0 ? true : false;      // 패키지 구매 했는지?

            // A flagged, unbought package is grouped under its _part in the remain list, creating
            // that list on first use; otherwise the purchase state is written, so a bought package
            // stores true and an unflagged, unbought one stores false.
            if (bTemp && packageCheck == false)          // 해당 상품 표시여부가 true 이고 패키지 구매를 안했으면
            {
                if (!fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list.ContainsKey(shop_info._part))
                {
                    List<int> key_list = new List<int>();
                    key_list.Add(shop_info._key);
                    fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list.Add(shop_info._part, key_list);
                }
                else
                {
                    fcSingleton<fcPlayerInfo>.Instance.p_shop_package_remain_list[shop_info._part].Add(shop_info._key);
                }
            }
            else                                        // 저장
            {
                fcGameConfig.Set(sTemp, packageCheck);
            }
        }
    }

    /// <summary>
    /// [이벤트 상점 리스트 초기화]
    /// </summary>
    public void SaveEventShopItem()
    {
        // 상점 상품리스트 체크
        foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
        {
            fcDataInfoShop shop_info = (fcDataInfoShop)data;

            // 이벤트 상점 상품이 아니면 패스
            if (shop_info._part != fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Event))
                continue;

            // Stores each event-shop item's _active flag under the prefixed Evnet_Shop_Item_Key_
            // name, spelled the same as in LoadEventShopItem.
            fcGameConfig.Set(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Evnet_Shop_Item_Key_" + shop_info._key.ToString(), shop_info._active);
        }

        fcGameConfig.Save();
    }

    public Dictionary<int, bool> LoadEventShopItem()
    {
        Dictionary<int, bool> shop_list = new Dictionary<int, bool>();

        // 상점 상품리스트 체크
        foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
        {
            fcDataInfoShop shop_info = (fcDataInfoShop)data;

            // 이벤트 상점 상품이 아니면 패스
            if (shop_info._part != fcSingleton<fcDataManager>.Instance._other_data.GetShopTypePart(fcE_SHOP_TYPE.Event))
                continue;

            bool bTemp = false;
            // A key that is not found counts as false.
            if (!fcGameConfig.Get(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Evnet_Shop_Item_Key_" + shop_info._key.ToString(), ref bTemp))
            {
                bTemp = false;
            }

            // When the shop table repeats a key, the first entry wins here, whereas LoadPakageList
            // keeps the last.
            if (!shop_list.ContainsKey(shop_info._key))
            {
                shop_list.Add(shop_info._key, bTemp);
            }
        }

        return shop_list;
    }

    /// <summary>
    /// [패키지 리스트 로드] 
    /// </summary>
    public void LoadPakageList()
    {
        bool bTemp = false;
        _package_list.Clear();

        // 패키지 상품리스트 체크
        foreach (fcDataInfoBase data in fcSingleton<fcDataManager>.Instance._data_list[(int)fcE_DATAINFO_TYPE.Shop].Values)
        {
            fcDataInfoShop shop_info = (fcDataInfoShop)data;

            if (shop_info._active == false)             // 활성화 유무
                continue;

            if (shop_info._part == 0 || shop_info._part == fcE_UI_PART.Count)              // 설정창의 패키지 상품이 아니면 패스
                continue;

            // Removing before Add avoids the exception Dictionary.Add throws on a duplicate key
            // and lets a later entry replace an earlier one.
            if (_package_list.ContainsKey(shop_info._key))
                _package_list.Remove(shop_info._key);

            // A key that is not found gives false for that package.
            if (!fcGameConfig.Get(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Package_" + shop_info._key.ToString(), ref bTemp))
            {
                _package_list.Add(shop_info._key, false);
            }
            else
            {
                _package_list.Add(shop_info._key, bTemp);
            }
        }
    }

    /// <summary>
    /// [귓말 차단 리스트 저장] 
    /// </summary>
    public void SaveBlockName()
    {
        // Exactly _max_block_user_name slots are written, from index 0; names past that count are
        // not stored, and unused slots get an empty string.
        for (int i = 0; i < fcSingleton<fcDataManager>.Instance._other_data._max_block_user_name; i++)
        {
            if (i < _block_name_list.Count)
            {
                fcGameConfig.Set(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Block_Name_" + i.ToString(), _block_name_list[i]);
            }
            else
            {
                fcGameConfig.Set(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Block_Name_" + i.ToString(), string.Empty);
            }
        }

        fcGameConfig.Save();
    }

    /// <summary>
    /// [귓말 차단 리스트 로드]
    /// </summary>
    public void LoadBlockName()
    {
        _block_name_list.Clear();

        string name = string.Empty;
        for (int i = 0; i < fcSingleton<fcDataManager>.Instance._other_data._max_block_user_name; i++)
        {
            // Empty slots are skipped, so stored names close up toward the front of the list.
            fcGameConfig.Get(fcSingleton<fcPlayerInfo>.Instance.p_save_option_key + "Block_Name_" + i.ToString(), ref name);
            if (!string.IsNullOrEmpty(name))
            {
                _block_name_list.Add(name);
            }
        }
    }

    /// <summary>
    /// [미션 자동 시작 유무 저장]
    /// </summary>
    public void SaveMissionAutoRestart(fcE_SUB_MISSION_TYPE type, bool val)
    {
        // Types at or above Count are ignored, which keeps the index inside the list LoadOption
        // built with one entry per type below Count.
        if (type >= fcE_SUB_MISSION_TYPE.Count)
            return;

        _mission_auto_restart[((int)type)] = val;

        // The key is the prefix plus the enum name, the same key LoadOption reads for this type.
        fcGameConfig.Set("Mission_Auto_Restart_" + type.ToString(), val);
        fcGameConfig.Save();
    }

    public bool GetMissionAutoRestart(fcE_SUB_MISSION_TYPE type)
    {
        // Types at or above Count read as false instead of indexing past the list.
        if (type >= fcE_SUB_MISSION_TYPE.Count)
            return false;

        return _mission_auto_restart[((int)type)];
    }

    /// <summary>
    /// [스킬 자동 사용 유무 저장]
    /// </summary>
    public void SaveAutoSkill(fcE_SUB_MISSION_TYPE type, bool val)
    {
        if (type >= fcE_SUB_MISSION_TYPE.Count)
            return;

        _auto_skill_battle[((int)type)] = val;
           
        // Uses the AutoSkill_ key pattern that LoadOption reads, so the value returns on the next
        // load.
        fcGameConfig.Set("AutoSkill_" + type.ToString(), val);
        fcGameConfig.Save();
    }

    public bool GetAutoSkill(fcE_SUB_MISSION_TYPE type)
    {
        if (type >= fcE_SUB_MISSION_TYPE.Count)
            return false;

        return _auto_skill_battle[((int)type)];
    }

    /// <summary>
    /// [자동 부활 사용유무 저장]
    /// </summary>
    public void SaveAutoResurrection(fcE_SUB_MISSION_TYPE type, bool val)
    {
        if (type >= fcE_SUB_MISSION_TYPE.Count)
            return;

        _auto_resurrection_battle[((int)type)] = val;

        // Uses the AutoResurrection_ key pattern that LoadOption reads, so the value returns on
        // the next load.
        fcGameConfig.Set("AutoResurrection_" + type.ToString(), val);
        fcGameConfig.Save();
    }

    public bool GetAutoResurrection(fcE_SUB_MISSION_TYPE type)
    {
        if (type >= fcE_SUB_MISSION_TYPE.Count)
            return false;

        return _auto_resurrection_battle[((int)type)];
    }

	/// <summary>
	/// [설치된 리소스가 최신 버전인지 확인하는 플래그 저장]
	/// </summary>
	/// <param name="is_new"></param>
	public void SavePlatformBundlesUpdate(bool is_new)
	{
        // Memory and storage change together here, unlike the p_platform_bundles_update setter,
        // which touches memory only.
        _platform_bundles_update = is_new;

        fcGameConfig.Set("PlatformBundlesUpdate", is_new);
        fcGameConfig.Save();
	}
}
