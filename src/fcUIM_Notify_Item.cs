/*
 * One row of the event list. SetData stores an event and shows its start and end dates in local
 * time. It shows a countdown to the start or the end, depending on whether the event has begun.
 * The title and icon come from the first reward's type, and the body text is kept for the notice
 * scene. Clicking the row selects it in that scene and, for a WebPromotion reward, opens the web
 * event.
 */
using UnityEngine;

public class fcUIM_Notify_Item : MonoBehaviour
{
    const string _click = "BG";

    GameObject _select;
    RelayGetEventsComing.Event _data;

    UITexture _icon;

    string _title = string.Empty;
    string _contents = string.Empty;

    public GameObject p_select
    {
        get
        {
            return _select;
        }
        set
        {
            _select = value;
        }
    }

    public RelayGetEventsComing.Event p_data
    {

        get {
            return _data;
        }
    }

    public string p_title
    {
        get
        {
            return _title;
        }
        set
        {
            _title = value;
        }
    }

    public string p_contents
    {
        get
        {
            return _contents;
        }
        set
        {
            _contents = value;
        }
    }

    void Awake()
    {
        fcGameObject.FindComponent<UITexture>(gameObject, "Icon", ref _icon, false);
        fcUIEventButton.EventClick(gameObject, _click, fcE_SOUND_TYPE.Button);
        // The select marker starts hidden; fcUIM_Notify.SetData turns it on and off through
        // p_select.
        _select = fcGameObject.FindChild(gameObject, "Select");
        _select.SetActive(false);
    }

    void Event_Click(string strName)
    {
        if (strName == _click)
        {
            fcSingleton<fcUIManager>.Instance.p_notify_ui.SetData(this);

            if (_data != null)
            {
                // Only the first reward of the first composition decides the type; the list view
                // skips events that have none.
                fcE_EVENT_REWARD_TYPE type = (fcE_EVENT_REWARD_TYPE)_data.Compositions[0].Rewards[0].Type;
                if (type == fcE_EVENT_REWARD_TYPE.WebPromotion)
                {
                    fcSingleton<fcEventManager>.Instance.ShowWebEvent(_data, null, false);
                }
            }
        }
    }

    public void SetData(RelayGetEventsComing.Event data)
    {
        _data = data;

        System.TimeSpan diff_time;
        // Server time is the device's UTC time shifted by p_relay_server_utc seconds.
        System.DateTime server_utc = System.DateTime.UtcNow.AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_relay_server_utc);
        
        // Dates move onto the local clock by their distance from server time, so a start 3600
        // seconds after server time shows as local now plus one hour.
        System.DateTime start_time = System.DateTime.Now.AddSeconds((data.PeriodStartTime - server_utc).TotalSeconds);
        System.DateTime end_time = System.DateTime.Now.AddSeconds((data.PeriodEndTime - server_utc).TotalSeconds);

        // At or after the start, the countdown runs to the end; otherwise it runs to the start.
        if (server_utc >= data.PeriodStartTime)
        {
            //진행중
            diff_time = data.PeriodEndTime - server_utc;


            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Active_Label", "GT_Event_EndTime", true);
            fcGameText.SetText("GT_Event_End_Contents");
        }
        else
        {
            //기다림
            diff_time = data.PeriodStartTime - server_utc;

            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Active_Label", "GT_Event_StartTime", true);
            fcGameText.SetText("GT_Event_wait_Contents");
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Time_Label", "(" + start_time.ToString("yyyy.MM.dd") + " ~ " + end_time.ToString("yyyy.MM.dd") + ")", false);
        string od = fcSingleton<fcGameText>.Instance.GetOnePartTimeString(diff_time.TotalSeconds);
        fcGameText.Replace("{Time}", od);


        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Date_Label", fcGameText.p_temp_text, false);
        // The body is kept for fcUIM_Notify.SetData, which copies it into the content label when
        // the row is selected.
        _contents = fcSingleton<fcEventManager>.Instance.GetEventContentsString(_data);

        fcE_EVENT_REWARD_TYPE type = (fcE_EVENT_REWARD_TYPE)data.Compositions[0].Rewards[0].Type;

        // The title key and the icon texture name both come from the enum name of the reward type.
        _title = fcSingleton<fcGameText>.Instance.GetText("GT_Event_Title_" + type, true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", _title, false);
        fcSingleton<fcUIManager>.Instance.CreateTexture(fcGameObject.FindChild(gameObject, "Icon"), type.ToString(), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        
        if (fcSingleton<fcUIManager>.Instance.p_notify_ui.p_select_item == null)
        {
            fcSingleton<fcUIManager>.Instance.p_notify_ui.SetData(this);
        }
    }
}
