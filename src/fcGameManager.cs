/*
 * Tracks the current and previous scene and carries out scene changes. A change sets the texture
 * resolution for battle, clears scene-bound managers and may release preloaded resources. It then
 * loads the scene by its enum value and forces a garbage collection. GameEnd schedules local push
 * alarms, saves the config, clears player info and closes chat. Quit, GotoLoginSceneByError and
 * Logout each run GameEnd first. The alarm helpers turn stamina and shop state into delays,
 * measured from the corrected current time.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class fcGameManager : fcSingleton<fcGameManager>
{
    fcE_GAMESCENE_TYPE _prev_game_scene = fcE_GAMESCENE_TYPE.StartScene;

    fcE_GAMESCENE_TYPE _currnet_game_scene = fcE_GAMESCENE_TYPE.StartScene;

    public fcE_GAMESCENE_TYPE p_eCurrentGameSceneType
    {
        get { return _currnet_game_scene; }
        set { _currnet_game_scene = value; }
    }

    public fcE_GAMESCENE_TYPE p_ePrevGameSceneType
    {
        get { return _prev_game_scene; }
        set { _prev_game_scene = value; }
    }

    /// <summary>
    /// Gate for SetAlarm: while false, GameEnd schedules no push alarms.
    /// </summary>
    public bool _ready_to_alarm = false;

    /// <summary>
    /// When set, the next scene change skips releasing preloaded resources. The flag survives only
    /// a BattleScene to MainScene change; any other change clears it, and that change still skips
    /// the release.
    /// </summary>
    public bool _not_remove_resource = false;

    public void ChangeScene(fcE_GAMESCENE_TYPE eGameSceneType)
    {
        if (eGameSceneType == fcE_GAMESCENE_TYPE.BattleScene)
        {
            // masterTextureLimit drops top mip levels: 0 is full resolution, 1 half, 2 quarter. A
            // quality value outside these three leaves the current limit as it is.
            if (fcE_GRAPHIC_QUALITY.High == fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base)
            {
                QualitySettings.masterTextureLimit = 0;
            }
            else if (fcE_GRAPHIC_QUALITY.Normal == fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base)
            {
                QualitySettings.masterTextureLimit = 1;
            }
            else if (fcE_GRAPHIC_QUALITY.Low == fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base)
            {
                QualitySettings.masterTextureLimit = 2;
            }
        }
        else
        {
            QualitySettings.masterTextureLimit = 0;
        }

        fcSingleton<fcSoundManager>.Instance.ChangeScene(eGameSceneType);

        // Scene-bound managers are emptied before the load so nothing from the old scene carries
        // over.
        fcSingleton<fcEffectManager>.Instance.Clear();
        fcSingleton<fcUIManager>.Instance.CloseUI();
        fcSingleton<fcLineRenderer>.Instance.Clear();
        fcSingleton<fcDropitemManager>.Instance.Clear();
        fcSingleton<fcSkillGuideLine>.Instance.Clear();

        // Reloading the same scene keeps preloaded resources and leaves the flag untouched.
        if (_currnet_game_scene != eGameSceneType)
        {
            if (_not_remove_resource)
            {
                if (fcE_GAMESCENE_TYPE.BattleScene != _currnet_game_scene || fcE_GAMESCENE_TYPE.MainScene != eGameSceneType)
                    _not_remove_resource = false;
            }
            else
            {
                fcSingleton<fcResourceManager>.Instance.ClearPreload(fcE_Preload_Type.None);
                fcSingleton<fcResourceManager>.Instance.ClearPreload(fcE_Preload_Type.SkillIcon);
                fcSingleton<fcResourceManager>.Instance.ClearAsyncList();
            }
        }

        // The previous scene must be recorded before the check at the end, which reads it.
        _prev_game_scene = _currnet_game_scene;
        _currnet_game_scene = eGameSceneType;

        if (null != Camera.main)
            Camera.main.backgroundColor = Color.black;

        // Each enum value is used directly as the scene's build index.
        SceneManager.LoadScene((int)eGameSceneType);

        GC.Collect();

        // 매인으로의 전환시
        if (fcE_GAMESCENE_TYPE.MainScene == eGameSceneType &&
            fcE_GAMESCENE_TYPE.MainScene != _prev_game_scene && fcE_GAMESCENE_TYPE.BattleScene != _prev_game_scene)
        {
            // This runs only when arriving from a scene other than Main or Battle, for example
            // from LoginScene.
            fcMessageAlarm.ClearAlarm();
        }
    }

    public void GameEnd()
    {
        // Alarms are scheduled before player info is cleared, because they read stamina and shop
        // data from it.
        SetAlarm();

        fcGameConfig.Save();
        fcSingleton<fcPlayerInfo>.Instance.Clear();
        fcSingleton<fcNetManager>.Instance.NetClose_chat(0);
    }

    public void Quit()
    {
        GameEnd();

        Application.Quit();
    }

    public void GotoLoginSceneByError()
    {
        GameEnd();

        fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.LoginScene);
    }

    public void Logout(eLOGIN_TYPE login_type = eLOGIN_TYPE.NONE)
    {
        if (FB.IsLoggedIn)
            FB.LogOut();
        fcGooglePlayGames.DoSignOut();
        fcNaver.Logout();
        fcLineGame.Logout();

        // The chosen login type is saved with SaveLogin after the base info is reset.
        fcSingleton<fcPlayerInfo>.Instance.p_login_type = login_type;
        fcSingleton<fcPlayerInfo>.Instance.p_base_info.Clear();
        fcSingleton<fcUserConfig>.Instance.SaveLogin();
        fcSingleton<fcEventManager>.Instance.Init();

        GameEnd();
        fcSingleton<fcGameManager>.Instance.ChangeScene(fcE_GAMESCENE_TYPE.LoginScene);
    }

    public void SetAlarm()
    {
        // Each enabled option below schedules its own alarm.
        if (false == _ready_to_alarm)
            return;

        fcMessageAlarm.ClearAlarm();

        if (fcSingleton<fcUserConfig>.Instance._option_info._use_message_stock)
            SetAlarm_RandomShop();
        if (fcSingleton<fcUserConfig>.Instance._option_info._use_message_stamina_normal)
            SetAlarm_RecoveryStamina(fcE_STAMINA_TYPE.Normal);
        if (fcSingleton<fcUserConfig>.Instance._option_info._use_message_stamina_raid)
            SetAlarm_RecoveryStamina(fcE_STAMINA_TYPE.Raid);
        if (fcSingleton<fcUserConfig>.Instance._option_info._use_message_stamina_battlezone)
            SetAlarm_RecoveryStamina(fcE_STAMINA_TYPE.BattleZone);
        if (fcSingleton<fcUserConfig>.Instance._option_info._use_message_freebox)
        {
            int reset_time = fcSingleton<fcPlayerInfo>.Instance.p_shop_random_box_time;

            // A freebox alarm is set only when a positive reset time is pending.
            if (0 < reset_time)
                fcMessageAlarm.SetAlarm(reset_time, fcSingleton<fcGameText>.Instance.GetText("GT_PushMessage_FreeBox", true), fcSingleton<fcGameText>.Instance.GetText("GT_AngelStone", true), fcSingleton<fcGameText>.Instance.GetText("GT_AngelStone", true));
        }
    }

    void SetAlarm_RecoveryStamina(fcE_STAMINA_TYPE stamina_type)
    {
        int spend_time = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaRecoveryTime(stamina_type);
        int maximum = fcSingleton<fcDataManager>.Instance._other_data.GetMissionInfoStaminaMaximum(stamina_type);

        int stamina = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)stamina_type];
        int next_recovery = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_next_stamina_second[(int)stamina_type];

        // Full stamina needs no refill alarm.
        if (maximum <= stamina) // 스태미너 회복이 진행 중이지만 최대치를 넘은 상태?
            return;

        // Example: maximum 10, stamina 7, 300 s per point, 120 s to the next point. That gives
        // 3*300+120 = 1020, minus 300 = 720. So the next point lands in 120 s and the other two
        // take 300 s each. With no timer running, the result is 3*300 = 900.
        int alarm_time = (maximum - stamina) * spend_time + next_recovery;
        alarm_time -= next_recovery > 0 ? spend_time : 0;

        fcMessageAlarm.SetAlarm(alarm_time, fcSingleton<fcGameText>.Instance.GetText("GT_PushMessage_Stamina" + stamina_type.ToString(), true), fcSingleton<fcGameText>.Instance.GetText("GT_AngelStone", true), fcSingleton<fcGameText>.Instance.GetText("GT_AngelStone", true));
    }

    void SetAlarm_RandomShop()
    {
        // Local clock moved by the server offset so reset hours are compared against server UTC.
        DateTime currentUTCTime = DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);

        ushort[] reset_time = fcSingleton<fcPlayerInfo>.Instance.p_normal_shop_reset_time;

        for (int i = 0; i < reset_time.Length; ++i)
        {
            // Each entry is an hour of the day at which the shop stock resets.
            Int16 time = (Int16)reset_time[i];

            DateTime resetTime = new DateTime(currentUTCTime.Year, currentUTCTime.Month, currentUTCTime.Day, time, 0, 0);

            TimeSpan span;

            // An hour already reached moves to the next day. At 14:30 a reset hour of 14 gives
            // 23.5 h and an hour of 18 gives 3.5 h.
            if (currentUTCTime.Hour >= time)
                span = resetTime.AddDays(1) - currentUTCTime;
            else
                span = resetTime - currentUTCTime;

            fcMessageAlarm.SetAlarm_Repeat((int)span.TotalSeconds, fcSingleton<fcGameText>.Instance.GetText("GT_PushMessage_Stock", true), fcSingleton<fcGameText>.Instance.GetText("GT_AngelStone", true), fcSingleton<fcGameText>.Instance.GetText("GT_AngelStone", true));
        }
    }

    /// <summary>
    /// Schedules one repeating alarm per stamina hand-out hour, using the same next-occurrence rule
    /// as SetAlarm_RandomShop.
    /// </summary>
    void SetAlarm_ReceiveStamina()
    {
        DateTime currentUTCTime = DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);

        foreach (ReveiveStaminaInfo info in fcSingleton<fcPlayerInfo>.Instance.p_receive_stamina_infos)
        {
            if (null == info)
                continue;

            DateTime resetTime = new DateTime(currentUTCTime.Year, currentUTCTime.Month, currentUTCTime.Day, (int)info.receive_time, 0, 0);

            TimeSpan span;

            if (currentUTCTime.Hour >= info.receive_time)
                span = resetTime.AddDays(1) - currentUTCTime;
            else
                span = resetTime - currentUTCTime;

            // The message is built in a shared static buffer: SetText, then Replace, then read
            // p_temp_text. Example: receive_time 12 and restrict_time 2 give "12:00 ~ 14:00".
            fcGameText.SetText("GT_PushMessage_ReceiveStamina");
            fcGameText.Replace("{Time}", string.Format("{0}:00 ~ {1}:00", resetTime.Hour, resetTime.Hour + info.restrict_time));

            fcMessageAlarm.SetAlarm_Repeat((int)span.TotalSeconds, fcGameText.p_temp_text, fcSingleton<fcGameText>.Instance.GetText("GT_AngelStone", true), fcSingleton<fcGameText>.Instance.GetText("GT_AngelStone", true));
        }
    }
}
