/*
 * Recording panel that drives the Kamcord SDK: starting, stopping, pausing and replaying gameplay
 * capture, plus buttons that open web pages. Start subscribes to the SDK's recording and upload
 * events. RecordingStarted and RecordingStopped set the recording flags, and UpdateUI turns those
 * flags into button states and the drag object's on-air mark. Event_Click handles a press, then
 * always hides the panel and cancels the drag object's movement. Show_RecordPlay places the panel
 * beside a given position.
 */
using System;
using UnityEngine;

public class fcUIG_Kamcord : fcUIGlobal
{
    /// <summary>
    /// Set by the SDK's start and stop events, not by StartRecording or StopRecording directly.
    /// </summary>
    private bool _is_recording = false;
    /// <summary>
    /// Set locally by PauseRecording and ResumeRecording, and cleared again when a recording
    /// starts.
    /// </summary>
    private bool _is_paused = false;
    /// <summary>
    /// Becomes true once a recording stops, which enables replay; a new start clears it.
    /// </summary>
    private bool _is_recording_finished = false;
    private UISprite _sprite_background = null;
    private GameObject _btn_rec_play_view = null;
    private GameObject _btn_rec_start = null;
    private GameObject _btn_rec_stop = null;
    private GameObject _btn_rec_play = null;
    private GameObject _block = null;
    private string _str_rec_play_view = "Btn_REC_PlayView";
    private string _str_rec_start = "Btn_REC_Start";
    private string _str_rec_stop = "Btn_REC_Stop";
    private string _str_rec_play = "Btn_REC_Play";
    private string _str_facebook = "Btn_FaceBook";
    private string _str_faq = "Btn_FAQ";
    private string _str_cs = "Btn_CS";
    private string _str_console = "Btn_Console";

    public bool p_is_recording { get { return _is_recording; } }
    public bool p_is_paused { get { return _is_paused; } }
    public bool p_is_recording_finished { get { return _is_recording_finished; } }

    void Start()
    {
        Kamcord.videoWillBeginUploading += UploadDidStart;
        Kamcord.videoUploadProgressed += UploadDidProgress;
        Kamcord.videoFinishedUploading += UploadDidComplete;

        Kamcord.kamcordDidStartRecording += RecordingStarted;
        Kamcord.kamcordDidStopRecording += RecordingStopped;
    }

    /// <summary>
    /// Removes every handler that Start added, in the same pairs.
    /// </summary>
    void Destroy()
    {
        Kamcord.videoWillBeginUploading -= UploadDidStart;
        Kamcord.videoUploadProgressed -= UploadDidProgress;
        Kamcord.videoFinishedUploading -= UploadDidComplete;

        Kamcord.kamcordDidStartRecording -= RecordingStarted;
        Kamcord.kamcordDidStopRecording -= RecordingStopped;
    }

    void RecordingStarted()
    {
        _is_recording = true;
        _is_paused = false;
        _is_recording_finished = false;
        UpdateUI();

    }

    void RecordingStopped()
    {
        _is_recording = false;
        // Stopping marks the recording finished but leaves _is_paused as it was.
        _is_recording_finished = true;

        //When the recording has been stopped, 
        //SDK will save the recorded video and display the Replay View.

        Kamcord.ShowView();
        UpdateUI();
    }

    /**************************************************************************/

    void UploadDidStart(string videoID, string url)
    {
    }

    void UploadDidProgress(string videoID, float progress)
    {
    }

    void UploadDidComplete(string videoID, bool success)
    {
    }

    /**************************************************************************/

    public void StartRecording()
    {
        // The guards use the flags from the SDK events, so a second start before the start event
        // arrives still reaches the SDK.
        if (!_is_recording)
        {
            Kamcord.StartRecording();
        }
    }
    public void StopRecording()
    {
        if (_is_recording)
        {
            Kamcord.StopRecording();
        }
    }
    public void PauseRecording()
    {
        // Pause and resume only act while recording, and each only from the opposite paused state.
        if (_is_recording && !_is_paused)
        {
            Kamcord.Pause();

            _is_paused = true;
        }
    }
    public void ResumeRecording()
    {
        if (_is_recording && _is_paused)
        {
            Kamcord.Resume();

            _is_paused = false;
        }
    }

    public void PlayLastRecording()
    {
        // Replay is offered only after a stopped recording, and stays available until the next
        // start.
        if (_is_recording_finished)
        {
            Kamcord.ShowView();
        }
    }
    public void SetUp_Kamcord()
    {
        // Share targets are picked by the first matching country-code group, in this order. A
        // country outside every group gets the last list.
        if (fcGameServiceType.CheckCountry(new string[] { "JP" })) // 일본
        {
            Kamcord.SetShareTargets(Kamcord.ShareTarget.Line, Kamcord.ShareTarget.Twitter, Kamcord.ShareTarget.YouTube, Kamcord.ShareTarget.Nico);
        }
        else if (fcGameServiceType.CheckCountry(new string[] { "TW", "HK", "MO", "TH", "ID" })) // 타이완, 홍콩 ,마카오, 태국 , 인도네시아
        {
            Kamcord.SetShareTargets(Kamcord.ShareTarget.Line, Kamcord.ShareTarget.Facebook, Kamcord.ShareTarget.YouTube, Kamcord.ShareTarget.Email);
        }
        else if (fcGameServiceType.CheckCountry(new string[] { "ZH" }))  // 중국
        {
            Kamcord.SetShareTargets(Kamcord.ShareTarget.Email, Kamcord.ShareTarget.YouTube, Kamcord.ShareTarget.Facebook, Kamcord.ShareTarget.Twitter);
        }
        else
        {
            Kamcord.SetShareTargets(Kamcord.ShareTarget.Facebook, Kamcord.ShareTarget.Twitter, Kamcord.ShareTarget.YouTube, Kamcord.ShareTarget.Email);
        }

        // The default video title comes from the GT_AngelStone game text.
        Kamcord.SetDefaultTitle(fcSingleton<fcGameText>.Instance.GetText("GT_AngelStone", true));
    }

    void Awake()
    {
        _btn_rec_play_view = fcUIEventButton.EventClick(this.gameObject, _str_rec_play_view);
        _btn_rec_start = fcUIEventButton.EventClick(this.gameObject, _str_rec_start);
        _btn_rec_stop = fcUIEventButton.EventClick(this.gameObject, _str_rec_stop);

        fcUIEventButton.EventClick(this.gameObject, _str_facebook);
        fcUIEventButton.EventClick(this.gameObject, _str_faq);
        fcUIEventButton.EventClick(this.gameObject, _str_cs);

        _btn_rec_play = fcUIEventButton.EventClick(this.gameObject, _str_rec_play);
        // The replay button starts dimmed; UpdateUI enables it once a recording has finished.
        fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_rec_play, false);

        // The panel's own sprite gives the size that Show_RecordPlay uses to offset the panel.
        _sprite_background = this.gameObject.GetComponent<UISprite>();

        // The Block object is wired as a click target too, so a press on it goes through
        // Event_Click and hides the panel.
        _block = fcUIEventButton.EventClick(this.gameObject, "Block");
        // The console button is always hidden.
        fcGameObject.FindChild(this.gameObject, _str_console).SetActive(false);

        UpdateUI();

        ResetUILabel();
    }

    public void ResetUILabel()
    {
    }

    public override void ChangeScene(fcE_UI_TYPE type, int part)
    {
        // Each scene change refreshes the buttons from the current flags.
        UpdateUI();
    }

    void Event_Click(string event_name)
    {
        if (event_name == _str_rec_play_view)
        {
            Kamcord.ShowWatchView();
        }
        else if (event_name == _str_rec_start && p_is_recording == false)
        {
            StartRecording();
            // Share targets and title are set right after the start request, once per start.
            SetUp_Kamcord();
        }
        else if (event_name == _str_rec_stop && p_is_recording == true)
        {
            StopRecording();

            // The frame rate and maximum length are sent after a stop, so they apply to a later
            // recording.
            Kamcord.SetVideoFPS(30);                //Setting defalut FPS (30)                 
            Kamcord.SetMaximumVideoLength(600);     //Setting maximum video length (in second)  
        }
        else if (event_name == _str_rec_play)
        {
            PlayLastRecording();
        }
        else if (event_name == _str_facebook)
        {
            fcSingleton<fcWebViewManager>.Instance.ShowFullWebView(fcVersionInfo.s_face_book_url);
        }
        else if (event_name == _str_faq)
        {
            fcSingleton<fcWebViewManager>.Instance.ShowFullWebView(fcVersionInfo.s_faq_url);
        }
        else if (event_name == _str_cs)
        {
            fcSingleton<fcWebViewManager>.Instance.ShowFullWebView(fcVersionInfo.s_cs_url);
        }

        // Runs after every click, whichever branch ran or if none matched: the panel hides and the
        // drag object stops moving.
        Show_RecordPlay(false, Vector3.zero);

        fcSingleton<fcUIManager>.Instance.p_drag_object.CancelMovement();
    }

    public void UpdateUI()
    {
        // With the SDK disabled, all four buttons are dimmed and the start/stop visibility and
        // on-air mark are left as they were.
        if (Kamcord.IsEnabled() == false)
        {
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_rec_play_view, false);
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_rec_start, false);
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_rec_stop, false);
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_rec_play, false);
        }
        else if (p_is_recording == false)
        {
            fcSingleton<fcUIManager>.Instance.p_drag_object.SetOnAir(false);
            // Not recording: start shows and stop hides, so only one of the two is ever active
            // from here.
            _btn_rec_start.SetActive(true);
            _btn_rec_stop.SetActive(false);

            if (p_is_recording_finished == true)
            {
                fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_rec_play, true);
            }
            else
            {
                fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_rec_play, false);
            }
        }
        else
        {
            // While recording, replay is dimmed even if an earlier recording finished.
            _btn_rec_start.SetActive(false);
            _btn_rec_stop.SetActive(true);
            fcSingleton<fcUIManager>.Instance.p_drag_object.SetOnAir(true);
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_btn_rec_play, false);
        }
    }

    public void Show_RecordPlay(bool show, Vector3 position)
    {
        if (show == false)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        Vector3 new_position = position;
        // Half of the background's local size, used to keep the panel clear of the given point.
        Vector3 half_size = _sprite_background.localSize * 0.5f;

        // The panel goes to the side nearer the screen centre. With position.x = 200 and a
        // 300-wide background, x becomes 200 - (150 + 60) = -10; with x = -200 it becomes 10.
        if (position.x > 0)
        {
            new_position.x -= half_size.x + 60;
        }
        else
        {
            new_position.x += half_size.x + 60;
        }

        transform.localPosition = new_position;

        // The block is put at the world origin each time the panel shows.
        _block.transform.position = Vector3.zero;
    }
}
