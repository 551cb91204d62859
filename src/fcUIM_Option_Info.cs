using UnityEngine;

/// <summary>
/// 유저 설정 정보
/// </summary>
public class fcUIM_Option_Info
{
    public bool _sound_mute = false;                                        // 사운드 음소거
    public float _background_sound = 0.3f;                                  // 배경음
    public float _effect_sound = 0.5f;                                      // 효과음
    public bool _hide_helmet = false;                                       // 투구 가리기

    /// <summary>
    /// Read once when the object is built, so this is the device's native height at that moment and
    /// not the height after UpdateGameQuality has scaled the screen.
    /// </summary>
    public int _screen_max_height = Screen.currentResolution.height;        // 해상도 Max height
    public fcE_GRAPHIC_QUALITY_MODE _game_quality_mode = fcE_GRAPHIC_QUALITY_MODE.High; // 그래픽 모드
    public fcE_GRAPHIC_QUALITY _game_quality_base = fcE_GRAPHIC_QUALITY.High;           // 그래픽 사양
    public fcE_GRAPHIC_QUALITY _game_quality_frame = fcE_GRAPHIC_QUALITY.High;          // 프레임
    public fcE_GRAPHIC_QUALITY _game_quality_resolution = fcE_GRAPHIC_QUALITY.High;     // 해상도
    public bool _game_quality_use_fog = true;                                           // fog 연출효과
    public bool _game_quality_use_sleep = false;                                        // 수직동기화
    public bool _game_quality_use_uniform = false;                                      // 퍼포먼스 최적화

    /// <summary>
    /// Defaults to whatever global language is set when the object is built; OptionEnter overwrites
    /// it only when a saved value exists.
    /// </summary>
    public fcE_LANGUAGE_TYPE _language = fcGameServiceType.LANGUAGE_TYPE;   // 언어

    public bool _use_message_stock = true;                                  // 장비, 스킬, 강화 재료
    public bool _use_message_stamina_raid = false;                          // 레이드
    public bool _use_message_stamina_battlezone = false;                    // 배틀존
    public bool _use_message_stamina_normal = true;                         // 공용 던전 스태미나
    public bool _use_message_freebox = true;                                // 1 분 마다 하나씩 무료로 상자 열기 수효 ,메일, 인벤토리, 우편,
}
