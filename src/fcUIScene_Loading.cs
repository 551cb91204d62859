/*
 * Drives the startup loading screen through four stages held in _load_state: downloading version
 * and game data, loading resource bundles, loading game data on a worker thread, and downloading
 * language text. Start_Loading queues the version file, and _SetVersionInfo chains further version
 * files, queues the game data and checks maintenance and client updates. _IsCompleteDown waits for
 * the downloads before starting the bundle load. Update then polls each stage every frame, starts
 * the worker thread, and finally requests the text, whose callback calls the function given to
 * StartLoading. Failures show a dialog through _ShowError whose OK quits the game.
 */
using System;
using System.Collections;
using System.Threading;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs on the loading screen's worker thread, while Update on the main thread reads both fields.
/// </summary>
public class fcDataLoading {
    public float _load_progress = 0.0f;
    public bool _data_load_failed = false;

    public void Loading() {
        _load_progress = 0.0f;
        // LoadData receives the field by ref, so the progress it writes lands in _load_progress.
        // The failure flag is set before progress becomes 1.0, which is the value Update waits
        // for.
        if (fcSingleton<fcDataManager>.Instance.LoadData(ref _load_progress) == false) {
            _data_load_failed = true;
        }

        _load_progress = 1.0f;
    }
}

public class fcUIS_Loading : fcUIScene {
    fcDataLoading _data_loader = new fcDataLoading();

    UIProgressBar _progress = null;
    UILabel _system_message = null;
    UILabel _count_label = null;
    UILabel _size_label = null;
    UILabel _persent_label = null;

    DateTime _update_time;
    /// <summary>
    /// Seconds gathered toward the next one-second tick of the dot animation in Update.
    /// </summary>
    double _update_time_sum = 0;
    /// <summary>
    /// Number of dots appended to the system message since it was last reset.
    /// </summary>
    int _count = 0;
    bool _error = false;
    string _temp_message = string.Empty;
    /// <summary>
    /// Keeps the data-load failure dialog from being opened again on every frame.
    /// </summary>
    bool _show_error = false;

    /// <summary>
    /// The stages in the order the screen passes through them: Down, Resouce, DataLoad, Language.
    /// </summary>
    enum S_Loading_State {
        Down = 0,
        Resouce,
        DataLoad,
        Language,
    }
    S_Loading_State _load_state = S_Loading_State.Down;

    GameObject _go_progress = null;
    void Awake() {
        fcGameObject.FindComponent<UILabel>(gameObject, "SystemMessage_Label", ref _system_message);
        _system_message.text = string.Empty;

        fcGameObject.FindComponent<UILabel>(gameObject, "Count_Label", ref _count_label);
        fcGameObject.FindComponent<UILabel>(gameObject, "Size_Label", ref _size_label);
        fcGameObject.FindComponent<UILabel>(gameObject, "Persent_Label", ref _persent_label);

        fcGameObject.FindComponent<UIProgressBar>(gameObject, "Progress", ref _progress);
        _progress.value = 0.0f;

        _go_progress = fcGameObject.FindChild(gameObject, "Foreground");

        string ver = string.Empty;
        ver = fcGetPhoneStatus.GetVersion();

        // With no version string, the version label is hidden rather than showing a bare Ver.
        // text.
        if (ver != string.Empty) {
            fcVersionInfo.s_bundle_version = ver;
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Ver_Label", "Ver. " + fcVersionInfo.s_bundle_version, false);
        } else {
            fcGameObject.FindChild(gameObject, "Ver_Label").SetActive(false);
        }

        // The worker thread is only created here; Update starts it once the bundles and data lists
        // are loaded.
        _data_load_thread = new Thread(new ThreadStart(_data_loader.Loading));
        _data_load_complete = false;
    }

    // Use this for initialization
    void Start() {

    }

    Thread _data_load_thread;
    bool _data_load_complete = false;

    Callback _end_call;

    /// <summary>
    /// call is stored and later invoked by _StartLanguageCallback when loading finishes. If the
    /// device is flagged as low-memory and the warning was not yet accepted, OK records
    /// OK_LowMemory and continues, while Cancel quits.
    /// </summary>
    public void StartLoading(Callback call) {
        _end_call = call;
        gameObject.SetActive(true);

        fcTrackEvent.TrackEvent("Process", "GameStart", "03.Loading", string.Empty);

        if (fcSingleton<fcUserConfig>.Instance._game_low_memory && fcSingleton<fcUserConfig>.Instance._game_low_memory_check == false) {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Caution_LowMemory", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, type => {
                if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "04.LowMemory_Ok");

                    fcGameConfig.Set("OK_LowMemory", true);
                    Start_Loading();
                } else {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "04.LowMemory_Cancel");
                    fcSingleton<fcGameManager>.Instance.Quit();
                }
            });
        } else {
            Start_Loading();
        }
    }

    /// <summary>
    /// Queues the version text from WEB_URL, and its result arrives in _SetVersionInfo.
    /// </summary>
    void Start_Loading() {
        fcTrackEvent.TrackEvent("Process", "GameStart", "04.Loading_down_start", string.Empty);

        PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText("GT_DownLoad_Message_0"));
        fcDownloadManager.Instance.AddDown(new fcDownInfo(fcDataName.VERSION_TEXT, fcDownloadManager.WEB_URL, _SetVersionInfo));

        _load_state = S_Loading_State.Down;
    }

    public override void _ChangeScene(int iPartType) {

    }

    public override void _CloseScene() {

    }

    void Update() {
        if (this.gameObject.activeSelf == false)
            return;

        _count_label.text = string.Empty;
        _size_label.text = string.Empty;
        _persent_label.text = string.Empty;

        float progress = 0.0f;

        // Once a second one " ." is appended, and after three dots the original message returns.
        // Example: Loading, Loading ., Loading . ., Loading . . ., then Loading again.
        // _update_time starts at its default value, so the very first frame already counts as a
        // full second.
        if (_error == false) {
            TimeSpan diff = DateTime.Now - _update_time;
            _update_time = DateTime.Now;
            _update_time_sum += diff.TotalSeconds;


            if (_update_time_sum >= 1.0f) {
                if (_system_message.text != string.Empty) {
                    if (_count >= 3) {
                        _count = 0;
                        _system_message.text = _temp_message;
                    } else {
                        _system_message.text += " .";
                        _count++;
                    }
                }

                _update_time_sum = 0.0f;
            }
        }

        // While downloading, the bar follows the download manager's overall progress.
        if (_load_state == S_Loading_State.Down) {
            _SetProgress(fcDownloadManager.Instance.p_fProgress);
        } else if (_load_state == S_Loading_State.Resouce) {
            if (fcSingleton<fcResourceManager>.Instance.IsBundleLoadComplete() == true) {
                fcTrackEvent.TrackEvent("Process", "GameStart", "06.Loading_resource_end", string.Empty);
                _SetProgress(0.0f);
                // The stage moves to DataLoad before the lists load, so this branch cannot run
                // again on a later frame, even after a failed list has opened its error dialog.
                _load_state = S_Loading_State.DataLoad;

                PrintSystemMessage(fcSingleton<fcGameText>.Instance.GetText("GT_GameData_Loading"));

                if (fcSingleton<fcEffectManager>.Instance.LoadDataEffectList() == false) {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "07.LoadDataEffectList", string.Empty);
                    _ShowError("GT_Web_Down_Error_GameData");
                    return;
                }

                if (fcSingleton<fcUIManager>.Instance.LoadDataEmoticonList() == false) {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "07.LoadDataEmoticonList", string.Empty);
                    _ShowError("GT_Web_Down_Error_GameData");
                    return;
                }

                if (fcSingleton<fcUIManager>.Instance.LoadDataFirstOpenUIList() == false) { // 게임실행후 오픈창
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "07.LoadDataFirstOpenUIList", string.Empty);
                    // This failure shows an error dialog that quits the game.
                    _ShowError("GT_Web_Down_Error_GameData");
                    return;
                }

                if (fcSingleton<fcSoundManager>.Instance.LoadDataSoundList() == false) {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "07.LoadDataSoundList", string.Empty);
                    _ShowError("GT_Web_Down_Error_GameData");
                    return;
                }

                fcTrackEvent.TrackEvent("Process", "GameStart", "07.data_load_start", string.Empty);
                _data_load_complete = false;
                _data_load_thread.Priority = System.Threading.ThreadPriority.Normal;
                // A Thread can be started only once, and the stage switch above keeps this call
                // from repeating.
                _data_load_thread.Start();
            } else {
                // While bundles download, the bar follows the current file and the count label
                // shows completed/total. Otherwise the bar blends the finished count with the
                // current progress: 3 done plus 0.5 of 10 gives 0.35.
                if (fcSingleton<fcResourceManager>.Instance.m_is_download) {
                    _SetProgress(fcSingleton<fcResourceManager>.Instance.m_fProgress);

                    _count_label.text = "(" + fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount + "/" + fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount + ")";
                } else {
                    progress = (fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount + fcSingleton<fcResourceManager>.Instance.m_fProgress) / fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount;
                    _SetProgress(progress);
                }

                if(fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount > 0) {
                    if (fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount > 0) {
                        // Example: 1 of 4 complete gives (100 / 4) * 1 = 25, shown as 25.00 %.
                        float per = (100 / fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount) * fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount;
                        _persent_label.text = per.ToString("F2") + " %";
                    } else {
                        _persent_label.text = "0 %";
                    }
                }
                
                if (fcSingleton<fcResourceManager>.Instance.m_file_size > 0) {
                    // The shown size is the total scaled by the bar's value, so 1000 at 0.4 shows
                    // 400 of 1000.
                    float size = fcSingleton<fcResourceManager>.Instance.m_file_size * _progress.value;
                    _size_label.text = fcSingleton<fcGameText>.Instance.GetTransFileSize((long)size) + "/" + fcSingleton<fcGameText>.Instance.GetTransFileSize(fcSingleton<fcResourceManager>.Instance.m_file_size);
                } else {
                    _size_label.text = string.Empty;
                }
            }
        } else if (_load_state == S_Loading_State.DataLoad) {
            _SetProgress(_data_loader._load_progress);

            // This takes two frames. The first frame that sees progress at 1.0 marks completion
            // and logs success, and a later frame either shows the failure dialog once or finishes
            // the stage.
            if (_data_load_complete == false) {
                if (_data_load_complete == false && _data_loader._load_progress >= 1.0f) {
                    _data_load_complete = true;

                    if(_data_loader._data_load_failed == false) {
                        fcTrackEvent.TrackEvent("Process", "GameStart", "08.data_load_end", string.Empty);
                        fcTapjoy.p_instance.SetDataVersion(fcSingleton<fcDataManager>.Instance._data_version.ToString());
                    }
                }
            } else {
                if (_data_loader._data_load_failed == true) {
                    if (_show_error == false) {
                        fcTrackEvent.TrackEvent("Process", "Failed", "08.LoadData", string.Empty);
                        _ShowError("GT_Web_Down_Error_GameData");
                        _show_error = true;
                    }
                    return;
                } else {
                    // On success, the quest and tutorial managers are initialised and the language
                    // falls back to English if the current one is listed as unsupported. The text
                    // download then starts with _StartLanguageCallback.
                    fcSingleton<fcMainQuestManager>.Instance.Init();
                    fcSingleton<fcTutorialManager>.Instance.Init();
                    _load_state = S_Loading_State.Language;

                    if (fcSingleton<fcDataManager>.Instance._other_data._not_supprt_language_list.Contains(fcGameServiceType.LANGUAGE_TYPE)) {
                        fcGameServiceType.LANGUAGE_TYPE = fcE_LANGUAGE_TYPE.ENG;
                    }
                    
                    fcVersionInfo.Info_GameTextDown(_StartLanguageCallback);    // 언어 텍스트
                }            
            }
        } else if(_load_state == S_Loading_State.Language) {
            // The text download goes through the download manager, so the bar follows its progress
            // until the callback runs.
            _SetProgress(fcDownloadManager.Instance.p_fProgress);
                
        }
    }

    /// <summary>
    /// Reloads the game text, then the text parts of the game data, then refreshes resources. The
    /// first step that fails shows the text-download error and stops.
    /// </summary>
    bool _SetLanguage() {
        string error_text = string.Empty;
        if (fcSingleton<fcGameText>.Instance.ReloadText(ref error_text) == false) {
            _ShowError("GT_TextDownFailed");
            fcTrackEvent.TrackEvent("Process", "GameStartFailed", "09.text_load_end1", string.Empty);
            return false;
        }

        if (fcSingleton<fcDataManager>.Instance.LoadGameDataText() == false) {
            _ShowError("GT_TextDownFailed");
            fcTrackEvent.TrackEvent("Process", "GameStartFailed", "09.text_load_end2", string.Empty);
            return false;
        }

        fcSingleton<fcResourceManager>.Instance.Refresh();
        fcTrackEvent.TrackEvent("Process", "GameStart", "09.text_load_end", string.Empty);
        return true;
    }

    /// <summary>
    /// _end_call runs only when the text reload succeeded. A failed download falls back to the
    /// bundled text in LoadText.
    /// </summary>
    void _StartLanguageCallback(fcDownInfo downInfo, bool bError) {
        if (_SetLanguage() == false) {
            return;
        }

        fcSingleton<fcLocalFileManager>.Instance.DataSave(downInfo);

        // This is the function stored by StartLoading, and reaching it ends the loading sequence.
        _end_call();
    }

    public void PrintSystemMessage(string Message, bool error = false) {
        // Only a new message replaces the text and resets the dots, so a repeated call with the
        // same message leaves the animation running. The error flag stops the animation for that
        // message.
        if (_temp_message != Message) {
            _system_message.text = Message;
            _temp_message = Message;
            _count = 0;
            _error = error;
        }
    }

    /// <summary>
    /// Callback for each version file. On failure it retries once from SUB_WEB_URL when that is set
    /// and differs from WEB_URL. WEB_URL is then switched, so a second failure skips the retry and
    /// shows the version error.
    /// </summary>
    void _SetVersionInfo(fcDownInfo downInfo, bool bError) {
        if (bError) {
            if(fcDownloadManager.SUB_WEB_URL != string.Empty && fcDownloadManager.WEB_URL != fcDownloadManager.SUB_WEB_URL) {
                fcDownloadManager.Instance.DownStart();

                fcDownloadManager.WEB_URL = fcDownloadManager.SUB_WEB_URL;
                fcDownloadManager.Instance.AddDown(new fcDownInfo(fcDataName.VERSION_TEXT, fcDownloadManager.WEB_URL, _SetVersionInfo));
                return;
            }

            _ShowError("GT_Web_Down_Error_Ver");
            fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.Web_Down_Error_Ver", string.Empty);
            return;
        }

        // On success, downloads pause while the text is decoded with the encoding detected from
        // its bytes.
        fcDownloadManager.Instance.DownStop();

        Encoding encode = fcResourceUtil.GetEncodingType(downInfo._data_byte);        
        fcVersionInfo.LoadInfo(encode.GetString(downInfo._data_byte), downInfo._file_name);

        // A version file may name another one to fetch. It is queued with this same callback, and
        // the name is cleared so a file that names no successor ends the chain.
        if (fcVersionInfo.s_next_ver_name.Length > 0) {
            fcDownloadManager.Instance.DownStart();

            fcDownloadManager.Instance.AddDown(new fcDownInfo(fcVersionInfo.s_next_ver_name, fcVersionInfo.s_next_ver_path, _SetVersionInfo));

            fcVersionInfo.s_next_ver_name = string.Empty;
            fcVersionInfo.s_next_ver_path = string.Empty;
            return;
        }

        // Game data is queued with a checksum check. Its callback reports failure only through
        // _error_key, which _IsCompleteDown polls, and on success it saves the file locally.
        fcDownInfo data_down = new fcDownInfo(fcDataName.SERVICE_GAMEDATA, fcVersionInfo.s_Data_CDN, (fcDownInfo down, bool error) => {
            if (error) {
                fcDownloadManager.Instance._error_key = "GT_Web_Down_Error_GameData";
                fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.Web_Down_Error_GameData", string.Empty);
                return;
            }

            fcSingleton<fcLocalFileManager>.Instance.DataSave(down);
        });
        data_down._checksum = true;
        fcDownloadManager.Instance.AddDown(data_down);


        // Unless maintenance is skipped, a maintenance date in the version info is parsed, moved
        // back 9 hours and shown as a maintenance message. Otherwise the time server decides, and
        // the client update check runs only when it reports no active maintenance or maintenance
        // is skipped.
        bool is_skip = fcVersionInfo.IsSkipMaintenance();

        if (is_skip == false && fcVersionInfo.s_maintenance_date.Length > 0 ) {
            DateTime maintenance_date = Convert.ToDateTime(fcVersionInfo.s_maintenance_date);        
            maintenance_date = maintenance_date.AddHours(-9);
            fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.ShowMaintenanceMessage(maintenance_date);
        } else {
            fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.GetTimeServerManager((bool process, DateTime end_time) => {
                if (process && is_skip == false) {
                    fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.ShowMaintenanceMessage(end_time);
                } else {
                    _CheckClientUpdate();
                }
            });
        }
    }

    /// <summary>
    /// None starts the downloads and waits. Necessary opens the store link and quits on OK. Advice
    /// does the same on OK and continues like None on CANCEL.
    /// </summary>
    void _CheckClientUpdate() {
        switch (fcVersionInfo.p_client_update_type) {
        case fcVersionInfo.fcE_Client_Update_Type.None:
            fcDownloadManager.Instance.DownStart();
            StartCoroutine(_IsCompleteDown());
            break;
        case fcVersionInfo.fcE_Client_Update_Type.Necessary:
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Client_Update_Necessary", fcE_MESSAGE_BOX_TYPE.OK, confirm_type => {
                if (confirm_type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.Update_Necessary", string.Empty);

                    WebViewObject.OpenURL(fcVersionInfo.s_AppStoreLink);

                    fcSingleton<fcGameManager>.Instance.Quit();    // 지정된 앱 스토어에서 업데이트를 진행 할 예정.
                }
            });
            break;
        case fcVersionInfo.fcE_Client_Update_Type.Advice:
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Client_Update_Advice", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, confirm_type => {
                if (confirm_type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) {
                    fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.Update_Advice", string.Empty);

                    WebViewObject.OpenURL(fcVersionInfo.s_AppStoreLink);
                    fcSingleton<fcGameManager>.Instance.Quit();    // 지정된 앱 스토어에서 업데이트를 진행 할 예정.
                } else if (confirm_type == fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL) {
                    fcDownloadManager.Instance.DownStart();
                    StartCoroutine(_IsCompleteDown());
                }
            });
            break;
        default:
            break;
        }        
    }

    /// <summary>
    /// Polls each frame until the manager is COMPLETE with nothing left queued, stopping early on
    /// any recorded error key. The key is checked again after the loop because a last callback can
    /// set it just as the queue empties. Success moves to the Resouce stage and starts the bundle
    /// load that Update then polls.
    /// </summary>
    IEnumerator _IsCompleteDown() {
        while (fcDownloadManager.Instance.p_eDownState != fcDownloadManager.E_DOWNSTATE.COMPLETE || fcDownloadManager.Instance.p_Count > 0) {
            if (fcDownloadManager.Instance._error_key.Length > 0) {
                fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.IsCompleteDown", "IsCompleteDown1 : " + fcDownloadManager.Instance._error_key);
                _ShowError(fcDownloadManager.Instance._error_key);
                yield break;
            }

            yield return null;
        }        

        if (fcDownloadManager.Instance._error_key.Length > 0) {
            fcTrackEvent.TrackEvent("Process", "GameStartFailed", "05.IsCompleteDown", "IsCompleteDown2 : " + fcDownloadManager.Instance._error_key);
            _ShowError(fcDownloadManager.Instance._error_key);
            yield break;
        }

        fcTrackEvent.TrackEvent("Process", "GameStart", "05.Loading_down_complete", string.Empty);

        _load_state = S_Loading_State.Resouce;
        fcSingleton<fcResourceManager>.Instance.LoadStartBundles();
    }

    /// <summary>
    /// With no message box, the call returns without showing anything. Passing is_text_key as false
    /// shows message as it is rather than looking it up as a text key.
    /// </summary>
    void _ShowError(string message, bool is_text_key = true) {
        if (fcSingleton<fcUIManager>.Instance.p_message_box == null)
            return;

        fcE_MESSAGE_BOX_TYPE type = fcE_MESSAGE_BOX_TYPE.OK;

        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(is_text_key == true ? fcSingleton<fcGameText>.Instance.GetText(message) : message, type, (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm_type) => {
            // 나가기
            if (confirm_type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK) {
                fcSingleton<fcGameManager>.Instance.Quit();
            }
        });
    }

    /// <summary>
    /// Clamps the value into 0 to 1, and NaN becomes 0 because float.Equals treats NaN as equal to
    /// NaN. Example: 1.3 becomes 1 and -0.2 becomes 0. At 0 the Foreground child is hidden, so an
    /// empty bar draws nothing.
    /// </summary>
    void _SetProgress(float value) {
        float percent = value;

        if(percent.Equals(float.NaN)) {
            percent = 0.0f;
        }

        if(value <= 0.0f) {
            percent = 0.0f;
        }

        if(value >= 1.0f) {
            percent = 1.0f;
        }

        if (_go_progress && percent <=  0.0f) {
            _go_progress.SetActive(false);
        }
        else {
            _go_progress.SetActive(true);
        }

        _progress.value = percent;
    }
}
