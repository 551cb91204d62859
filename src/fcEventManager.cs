/*
 * Keeps the client's view of active game events and of web notice events, and turns them into UI
 * refreshes, descriptive text and web-view popups. Server event compositions arrive in pages
 * through AddEventList or one at a time through the Notify methods. They are stored by event
 * number, with a second map from each reward type to the event number that grants it, and event
 * shop entries kept apart. The GetEvent overloads chain through these maps: reward type to
 * composition, composition to its reward value array, and that array to its first positive value.
 * A relay event list passed to SetEventWindowUI feeds the open checks, the text builder and a
 * popup queue that ShowEventPopup walks one web view at a time, resuming from each view's close
 * callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcEventManager : fcSingleton<fcEventManager>
{
    /// <summary>
    /// Set only when the final page of the active-events reply arrives. Once it is true,
    /// RequestList sends nothing, and Init leaves it unchanged.
    /// </summary>
    public bool p_is_get_event_info = false;

    /// <summary>
    /// Holds the last list given to SetEventWindowUI. The open checks read it, and the popup chain
    /// looks events up here by No.
    /// </summary>
    private List<RelayGetEventsComing.Event> _web_events = new List<RelayGetEventsComing.Event> ();
    /// <summary>
    /// Holds the highest No among web events whose notice window contained the estimated server
    /// time in SetEventWindowUI; it starts at 0.
    /// </summary>
    private long _top_event_number = 0;

    /// <summary>
    /// Event compositions keyed by their no; a repeated no replaces the earlier entry.
    /// </summary>
    private Dictionary<int, EventComposition> _event_data = new Dictionary<int, EventComposition>();
    /// <summary>
    /// Maps a reward type to the no of the event that grants it. When two events carry the same
    /// reward type, the one added last wins.
    /// </summary>
    private Dictionary<fcE_EVENT_REWARD_TYPE, int> _events = new Dictionary<fcE_EVENT_REWARD_TYPE, int>();

    public List<RelayGetEventsComing.Event> p_web_events
    {
        get { return _web_events; }
        set { _web_events = value; }
    }

    public long p_top_evnet_number
    {
        get { return _top_event_number; }
        set { _top_event_number = value; }
    }

    /// <summary>
    /// Set by ResetEventPopup and cleared whenever _CloseCallback runs.
    /// </summary>
    private bool _is_popup_event_reset = false;
    /// <summary>
    /// Popup queue of web event No paired with whether that entry has been taken for display.
    /// Insertion order is display order, and each No appears once.
    /// </summary>
    private List<KeyValuePair<long, bool>> _popup_event_check = new List<KeyValuePair<long, bool>>();
    /// <summary>
    /// Cleared when _CloseCallback opens a web view and set again when _CloseCallback or
    /// ResetEventPopup runs; ShowEventPopup does nothing while it is false.
    /// </summary>
    private bool _is_popup_event_check = true;
    /// <summary>
    /// Passed as one_day to ShowWebEvent, so the per-event hide-for-a-day setting is honoured until
    /// ResetEventPopup turns it off.
    /// </summary>
    private bool _is_popup_event_check_oneday = true;

    /// <summary>
    /// Event shops keyed by the shop id taken from a ShopType condition value; only shops marked as
    /// event shops and active are stored.
    /// </summary>
    private Dictionary<int, fcDataInfoShop> _event_shop_data = new Dictionary<int, fcDataInfoShop>();
    public Dictionary<int, fcDataInfoShop> p_event_shop_data
    {
        get { return _event_shop_data; }
        set { _event_shop_data = value; }
    }

    /// <summary>
    /// 이벤트 리스트를 요청한다.
    /// </summary>
    public void RequestList()
    {
        // Skips both requests once the full event list has been received.
        if (p_is_get_event_info)
        {
            return;
        }

        // 이벤트 정보를 받아온다
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Event.Packet_GetActiveEventsReq();

        // 팝업형 이벤트의 정보를 받아온다
        fcSingleton<fcNetManager>.Instance.m_WebApiValrelioEvent.GetRelayGetTime();
    }

    /// <summary>
    /// 데이터를 찾고 초기화
    /// </summary>
    public void Init()
    {
        // Called when the first page of a reply arrives, so each full reply rebuilds the maps from
        // scratch instead of merging with the previous one.
        _event_data.Clear();
        _events.Clear();
        _event_shop_data.Clear();
    }

    /// <summary>
    /// 이벤트 데이터를 얻어온다.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public bool GetEvent(fcE_EVENT_REWARD_TYPE type, ref EventComposition data)
    {
        // Looks up the event number for the reward type, then the composition for that number. A
        // number of 0 or less counts as no event.
        int value = 0;
        if (!_events.TryGetValue(type, out value))
        {
            return false;
        }

        if (value <= 0)
        {
            return false;
        }

        // TryGetValue writes null into data on a miss, so the caller's reference is overwritten
        // even when false is returned.
        if (!_event_data.TryGetValue(value, out data))
        {
            return false;
        }

        if (data == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 이벤트 보상 값을 확인한다.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="values"></param>
    /// <returns></returns>
    public bool GetEvent(fcE_EVENT_REWARD_TYPE type, ref int[] values)
    {
        // Returns the values array of the first reward in the found event whose type equals the
        // requested type; values is left unchanged when nothing matches.
        EventComposition data = null;

        // 이벤트를 확인한다.
        if (!GetEvent(type, ref data))
        {
            return false;
        }

        // 데이터를 확인한다
        foreach (EventReward reward in data.rewards)
        {
            // 타입을 꺼낸다.
            fcE_EVENT_REWARD_TYPE reward_type = (fcE_EVENT_REWARD_TYPE)reward.type;
            // The composition may hold rewards of several types, and only the one matching the
            // requested type is returned.
            if (type != reward_type)
            {
                continue;
            }

            // 보상
            values = reward.values;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 이벤트 보상 값을 확인한다.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool GetEvent(fcE_EVENT_REWARD_TYPE type, ref int value)
    {
        // Takes the first value above zero from the reward's array, for example {0, 0, 15} gives
        // 15. An all-zero or null array gives false and leaves value untouched.
        int[] values = null;

        // 이벤트를 확인한다.
        if (!GetEvent(type, ref values))
        {
            return false;
        }

        if (values != null)
        {
            // 데이터를 확인한다
            foreach (int data in values)
            {
                // 보상이 없을 시 패스
                if (data <= 0)
                {
                    continue;
                }

                // 보상
                value = data;
                return true;
            }
        }

        return false;
    }

    // <summary>
    // 이벤트 리스트를 추가한다.
    // </summary>
    public void AddEventList(fcPacket_GetActiveEventsAck data)
    {
        // 시작 데이터인 경우 초기화한다.
        if (data.start)
        {
            Init();
        }

        // A reply can span several packets. The start packet clears stored data, each packet's
        // compositions are added without a UI refresh, and the end packet marks the list complete
        // and refreshes the UI once.
        for (int i = 0; i < data.event_composition_count; i++)
        {
            _AddEventList(data.event_compositions[i]);
        }

        // 마지막 데이터일 시 완료 처리
        if (data.end)
        {
            p_is_get_event_info = true;
            _SetEventUI();
        }
    }

    /// <summary>
    /// 이벤트 리스트를 추가한다.
    /// </summary>
    /// <param name="data"></param>
    void _AddEventList(EventComposition data, bool refresh = false)
    {
        // 이벤트 데이터 삭제
        if (_event_data.ContainsKey(data.no))
        {
            // Removing first lets Add succeed for a no already stored, so a resent event replaces
            // the old one.
            _event_data.Remove(data.no);
        }
        _event_data.Add(data.no, data);

        fcE_EVENT_TYPE event_type = (fcE_EVENT_TYPE)data.type;
        // Event shops are indexed only by their shop conditions and never enter the reward map;
        // every other event type is indexed only by its rewards.
        if (event_type == fcE_EVENT_TYPE.EventShopType)
        {
            // 이벤트 샵일 경우
            foreach (EventCondition condition in data.conditions)
            {
                fcE_EVENT_CONDITION_TYPE condition_type = (fcE_EVENT_CONDITION_TYPE)condition.type;
                if (condition_type != fcE_EVENT_CONDITION_TYPE.ShopType)
                {
                    continue;
                }

                // 샵 데이터 
                fcDataInfoShop shop_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(
                    condition.value, fcE_DATAINFO_TYPE.Shop);
                // Conditions whose shop id has no shop data, or whose shop is not an active event
                // shop, are ignored.
                if (shop_data == null)
                {
                    continue;
                }

                // 이벤트 샵이 아니면 패스
                if (!shop_data._is_event_shop)
                {
                    continue;
                }

                if (!shop_data._active)
                {
                    continue;
                }
                // 샵 데이터 삭제
                if (_event_shop_data.ContainsKey(condition.value))
                {
                    _event_shop_data.Remove(condition.value);
                }

                // 이벤트로 들어가는 샵의 데이터
                _event_shop_data.Add(condition.value, shop_data);
            }
        }
        else
        {
            // 일반적인 이벤트일 경우
            foreach (EventReward reward in data.rewards)
            {
                // 타입을 꺼낸다.
                fcE_EVENT_REWARD_TYPE reward_type = (fcE_EVENT_REWARD_TYPE)reward.type;
                // Rewards of type None are not mapped, so GetEvent with None never finds an event
                // through them.
                if (reward_type == fcE_EVENT_REWARD_TYPE.None)
                {
                    continue;
                }

                // 이벤트 데이터 삭제
                if (_events.ContainsKey(reward_type))
                {
                    _events.Remove(reward_type);
                }
                _events.Add(reward_type, data.no);
            }
        }

        // Paged loading passes refresh as false and refreshes once at the end, while live
        // activation passes true.
        if (!refresh)
        {
            return;
        }

        // 이벤트 UI를 설정한다.
        _SetEventUI();
    }

    /// <summary>
    /// 이벤트 리스트를 삭제한다.
    /// </summary>
    /// <param name="event_no"></param>
    void _RemoveEventList(int event_no)
    {
        EventComposition data = null;
        // Unknown event numbers are ignored, so a second deactivation of the same number does
        // nothing.
        if (!_event_data.TryGetValue(event_no, out data))
        {
            return;
        }

        if (data == null)
        {
            return;
        }

        fcE_EVENT_TYPE event_type = (fcE_EVENT_TYPE)data.type;
        if (event_type == fcE_EVENT_TYPE.EventShopType)
        {
            // 이벤트 샵 일경우
            foreach (EventCondition condition in data.conditions)
            {
                fcE_EVENT_CONDITION_TYPE condition_type = (fcE_EVENT_CONDITION_TYPE)condition.type;
                if (condition_type != fcE_EVENT_CONDITION_TYPE.ShopType)
                {
                    continue;
                }

                // 정보 삭제
                if (_event_shop_data.ContainsKey(condition.value))
                {
                    _event_shop_data.Remove(condition.value);
                }
            }
        }
        else
        {
            // 일반적인 이벤트일 경우
            foreach (EventReward reward in data.rewards)
            {
                // 타입을 꺼낸다.
                fcE_EVENT_REWARD_TYPE reward_type = (fcE_EVENT_REWARD_TYPE)reward.type;

                // 이벤트 데이터 삭제
                int mapped_no = 0;
                // The reward mapping is removed only if it still points at this event, so a later
                // event that took over the same reward type keeps it.
                if (_events.TryGetValue(reward_type, out mapped_no) && mapped_no == event_no)
                {
                    _events.Remove(reward_type);
                }
            }
        }

        // 이벤트 데이터 삭제
        _event_data.Remove(event_no);
    }

    /// <summary>
    /// 실시간 이벤트 추가 메시지
    /// </summary>
    public void NotifyEventActivated(EventComposition data)
    {
        _AddEventList(data, true);
        _SetEventUI();
    }

    /// <summary>
    /// 실시간 이벤트 제거 메시지
    /// </summary>
    /// <param name="evnet_no"></param>
    public void NotifyEventDeactivated(int evnet_no)
    {
        // Removes the composition and its index entries, then refreshes whichever event UI is on
        // screen.
        _RemoveEventList(evnet_no);
        _SetEventUI();
    }

    /// <summary>
    /// 이벤트 UI를 연결시킨다.
    /// </summary>
    void _SetEventUI()
    {
        // 게임 씬이 메인씬이 아닐 경우 패스한다.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene)
        {
            return;
        }

        // 현재 팝업이 뭔지 확인한다.
        fcE_UI_TYPE cur_ui_type = (fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType;
        // Only the main, shop and stage screens are refreshed; the smithing case and any other UI
        // type do nothing.
        switch (cur_ui_type)
        {
            case fcE_UI_TYPE.M_Main: // 메인 UI가 띄워져 있는 경우
                {
                    // 메인 UI가 없을 경우 패스
                    if (fcSingleton<fcUIManager>.Instance.p_main_ui == null)
                    {
                        break;
                    }

                    // 이벤트 UI 갱신
                    fcSingleton<fcUIManager>.Instance.p_main_ui.SetEvent();
                    // 샵 버튼 갱신
                    fcSingleton<fcUIManager>.Instance.p_main_ui.UpdateShopBtn();
                }
                break;
            case fcE_UI_TYPE.M_Shop: // Shop UI가 띄워져 있는 경우
                {
                    // Shop UI가 없을 경우 패스
                    if (fcSingleton<fcUIManager>.Instance.p_shop_ui == null)
                    {
                        break;
                    }

                    // The shop screen is refreshed only while its game object is active.
                    if (fcSingleton<fcUIManager>.Instance.p_shop_ui.gameObject.activeSelf)
                    {
                        // 이벤트 UI 갱신
                        fcSingleton<fcUIManager>.Instance.p_shop_ui.SetEvent();
                    }
                 
                }
                break;
            case fcE_UI_TYPE.M_Stage: // stage UI가 띄워져 있는 경우
                {
                    // stage UI가 없을 경우 패스
                    if (fcSingleton<fcUIManager>.Instance.p_stage_ui == null)
                    {
                        break;
                    }

                    // 이벤트 UI 갱신
                    fcSingleton<fcUIManager>.Instance.p_stage_ui.p_world_map.SetEvent();
                    // 현재 파트가 부스파트일 경우
                    if (fcSingleton<fcUIManager>.Instance.m_iCurPart == 4)
                    {
                        // 보스 이벤트 UI 갱신
                        fcSingleton<fcUIManager>.Instance.p_stage_ui.p_world_boss.SetEvent();
                    }
                }
                break;
            case fcE_UI_TYPE.M_HeroInfo_Smithing: // 대장간 UI가 있을 경우
                break;
        }
    }

    // <summary>
    // 이벤트 윈도우 표시
    // </summary>
    public void SetEventWindowUI(List<RelayGetEventsComing.Event> data)
    {
        // Stores the list as given, replacing the previous one. The popup queue is not cleared, so
        // popups already queued keep their shown state.
        _web_events = data;

        // Estimates server time as the local clock converted to UTC plus p_relay_server_utc
        // seconds. An event counts as current when this falls between NoticeStartTime and
        // NoticeEndTime, both ends included.
        System.DateTime now = System.DateTime.Now;
        now = now.ToUniversalTime();
        now = now.AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_relay_server_utc);

        foreach (RelayGetEventsComing.Event web_event in data)
        {
            if (web_event.NoticeStartTime > now)
            {
                continue;
            }

            if (web_event.NoticeEndTime < now)
            {
                continue;
            }

            // 하루만 보기 상태인 경우에는 팝업 확인을 위해 넣어준다.
            _AddEventPopup(web_event);

            // 번호 달라졌는지 확인
            if(web_event.No >= _top_event_number)
            {
                // Keeps the largest No seen; for example, current events 3, 7 and 5 leave 7 when
                // the stored value started below 7.
                _top_event_number = web_event.No;
            }
        }

        // 게임 씬이 메인씬이 아닐 경우 패스한다.
        if (fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene)
        {
            return;
        }

        // 현재 팝업이 공지사항이 맞는지 확인한다.
        if ((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType == fcE_UI_TYPE.M_Notify)
        {
            // On the notice screen only the notice UI is rebuilt. On the main screen the event UI
            // and the notify button are refreshed, and other screens are left alone.
            if (fcSingleton<fcUIManager>.Instance.p_notify_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_notify_ui.SetUI();
            }
            return;
        }
        // 현재 팝업이 메인인지 확인한다.
        else if ((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType == fcE_UI_TYPE.M_Main)
        {
            // 이벤트 UI와 알림 버튼을 갱신한다.
            if (fcSingleton<fcUIManager>.Instance.p_main_ui != null)
            {
                fcSingleton<fcUIManager>.Instance.p_main_ui.SetEvent();
                fcSingleton<fcUIManager>.Instance.p_main_ui.SetEventNotifyBtn();
            }
        }
    }

    // <summary>
    // 이벤트 오픈 체크
    // </summary>
    public bool GetEventOpen()
    {
        System.DateTime now = System.DateTime.Now;
        now = now.ToUniversalTime();
        now = now.AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_relay_server_utc);

        // Judges the event type only from the first reward of the first composition, and the first
        // event that passes every check ends the scan.
        foreach (RelayGetEventsComing.Event ev in _web_events)
        {
            // Web events without a composition, or whose first composition has no reward, are
            // skipped. WebPopup notices are excluded from the "open" indicator.
            if (ev.Compositions.Count <= 0 || ev.Compositions[0].Rewards.Count <= 0)
            {
                continue;
            }

            fcE_EVENT_REWARD_TYPE reward_type = (fcE_EVENT_REWARD_TYPE)ev.Compositions[0].Rewards[0].Type;
            if (reward_type == fcE_EVENT_REWARD_TYPE.WebPopup)
            {
                continue;
            }

            if (ev.NoticeStartTime > now)
            {
                continue;
            }

            if (ev.NoticeEndTime < now)
            {
                continue;
            }

            return true;
        }

        return false;
    }
    /// <summary>
    /// Builds the description text in the shared fcGameText buffer. It holds the event period in
    /// local time, the schedule days for monthly and weekly events, the daily apply hours for
    /// events not scheduled Once, and one block per reward with its value and conditions.
    /// </summary>
    public string GetEventContentsString(RelayGetEventsComing.Event data)
    {
        // Server now is UTC plus p_relay_server_utc. Each period end is placed on the local clock
        // by its distance from server now, so an event starting two hours after server now shows
        // as local now plus two hours.
        System.DateTime time = System.DateTime.UtcNow;
        time = time.AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_relay_server_utc);

        System.DateTime event_start = System.DateTime.Now.AddSeconds(
            (data.PeriodStartTime - time).TotalSeconds);
        System.DateTime event_end = System.DateTime.Now.AddSeconds(
            (data.PeriodEndTime - time).TotalSeconds);

        // Reset clears the shared buffer that the later Append and Replace calls build on and
        // whose p_temp_text is returned.
        fcGameText.Reset();
        fcGameText.Append(
            fcSingleton<fcGameText>.Instance.GetDateYMDW(event_start, false, false) + " "
            + event_start.ToString("HH:mm")
            + "  ~  "
            + fcSingleton<fcGameText>.Instance.GetDateYMDW(event_end, false, false) + " "
            + event_end.ToString("HH:mm")
            + "\n\n");

        // 요일/날짜
        string schedule_value = string.Empty;

        if (data.Schedule == RelayGetEventsComing.Event.ScheduleType.Monthly ||
            data.Schedule == RelayGetEventsComing.Event.ScheduleType.Weekly)
        {
            // 몇월, 몇일, 몇일/몇월, 요일, 요일/요일, 몇월/요일, 몇월으로 나옴
            fcGameText.Append(
                fcSingleton<fcGameText>.Instance.GetText("GT_Event_ScheduleType_" + data.Schedule.ToString(), false));

            // 몇월/몇일 체크중 
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The separator is decided before sb is reset, so sb still holds the previous item. As
            // a result, ", " goes in from the second item on: values 1 and 15 yield the first
            // text, a comma, then the second.
            foreach (short day in data.ScheduleValues)
            {
                if (sb.ToString() != string.Empty)
                {
                    schedule_value += ", ";
                }

                sb.Reset();
                if (data.Schedule == RelayGetEventsComing.Event.ScheduleType.Monthly)
                {
                    // 몇일
                    sb.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Days", true));
                    sb.Replace("{Value}", day.ToString());
                }
                else if (data.Schedule == RelayGetEventsComing.Event.ScheduleType.Weekly)
                {
                    sb.Append(fcSingleton<fcGameText>.Instance.GetWeek(day));
                }

                schedule_value += sb.ToString();
            }

            // The joined days or weekdays fill the {Value} placeholder of the schedule line
            // appended above.
            fcGameText.Replace("{Value}", schedule_value);
            fcGameText.Append("\n\n");
        }

        // Computes the local UTC offset in seconds, for example 32400 at UTC+9. Subtracting
        // p_relay_server_utc gives how far local time runs ahead of server time.
        int client_server_time_offset = (int)(System.DateTime.Now - System.DateTime.Now.ToUniversalTime()).TotalSeconds;
        int server_time_offset = client_server_time_offset - fcSingleton<fcPlayerInfo>.Instance.p_relay_server_utc;

        int start_time_hour = 0;
        int start_time_minute = 0;
        int end_time_hour = 0;
        int end_time_minute = 0;

        // Converts apply times to local time by adding the whole hours and leftover minutes of
        // that offset; with 32400, a start of 20:00 gives hour 29, wrapped to 5. An offset of
        // -19800 gives -5 hours and -30 minutes, since integer division and remainder keep the
        // sign.
        start_time_hour = OverTime(data.ApplyStartHour + (server_time_offset / 60 / 60));
        start_time_minute = data.ApplyStartMinute + (server_time_offset / 60 % 60);

        // The end is the start plus ApplyTimeMinutes split into hours and minutes; for example, 90
        // minutes from 05:00 gives hour 6 and minute 30. Minutes may reach 60 or more until
        // AddMinuteString carries them.
        end_time_hour = OverTime(start_time_hour + (data.ApplyTimeMinutes / 60));
        end_time_minute = start_time_minute + (data.ApplyTimeMinutes % 60);

        // 적용 시간
        if (data.Schedule != RelayGetEventsComing.Event.ScheduleType.Once)
        {
            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Event_Date_Start", true));

            // The start minute carry is applied to start_time_hour before the next-day test, while
            // the end carry is applied only after it.
            string str_start_minute = AddMinuteString(start_time_minute, start_time_hour, ref start_time_hour);

            fcGameText.Append(" "
                    + AddString(start_time_hour)
                    + " : "
                    + str_start_minute
                    + " ~ ");

            // The end is labelled as the next day when it is not later than the start. For
            // example, 22:00 with 180 minutes gives end hour OverTime(25) = 1, and 22 > 1 adds the
            // label.
            if (start_time_hour > end_time_hour || (start_time_hour == end_time_hour && start_time_minute >= end_time_minute))
            {
                fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Next_Day", true) + " ");
            }

            string str_end_minute = AddMinuteString(end_time_minute, end_time_hour, ref end_time_hour);

            fcGameText.Append(
                AddString(end_time_hour)
                + " : "
                + str_end_minute);
            fcGameText.Append("\n");
        }

        // Each composition adds one block per reward, and its conditions are collected once and
        // reused for all of its rewards.
        foreach (RelayGetEventsComing.Event.Composition composition in data.Compositions)
        {
            // 심플 text(만랩, 레벨반지 등)
            fcE_EVENT_TYPE condition_type = (fcE_EVENT_TYPE)composition.Type;

            string conditions = string.Empty;
            if (condition_type != fcE_EVENT_TYPE.NoCondition)
            {
                // 조건 체크
                foreach (RelayGetEventsComing.Event.Composition.Condition condition in composition.Conditions)
                {
                    fcE_EVENT_CONDITION_TYPE type = (fcE_EVENT_CONDITION_TYPE)condition.Type;

                    // Only conditions whose condition type has the same enum name as the
                    // composition's event type are listed; the two enums are compared by name, not
                    // by value.
                    if (type.ToString() != condition_type.ToString())
                    {
                        continue;
                    }

                    // The separator is added before the switch, so a condition type not handled
                    // below still adds ", " with an empty value.
                    if (conditions != string.Empty)
                    {
                        conditions += ", ";
                    }

                    // 타입에 따라서 리바이벌에서 리턴 받은 조건 표시
                    string value = string.Empty;
                    switch (type)
                    {
                        case fcE_EVENT_CONDITION_TYPE.AngelstoneType: // 엔젤스톤
                            {
                                // 엔젤스톤 이름 변경
                                value = fcSingleton<fcGameText>.Instance.GetAngelstoneType(condition.Value);
                            }
                            break;

                        case fcE_EVENT_CONDITION_TYPE.EquipItemType: //장비 타입
                            {
                                // 장비 타입 이름 변경
                                value = fcSingleton<fcGameText>.Instance.GetEquipType(condition.Value);
                            }
                            break;

                        case fcE_EVENT_CONDITION_TYPE.MissionType: // 미션
                            {
                                // 미션 타입 이름 변경
                                value = fcSingleton<fcGameText>.Instance.GetEventMission(condition.Value);
                            }
                            break;

                        case fcE_EVENT_CONDITION_TYPE.RandomshopRewardType: // 랜덤 상점 아이템 타입
                            {
                                // 랜덤 상점 아이템 타입 이름 변경
                                value = fcSingleton<fcGameText>.Instance.GetRandomshopRewardType(condition.Value);
                            }
                            break;
                    }

                    conditions += value;
                }
            }

            // 보상 체크
            foreach (RelayGetEventsComing.Event.Composition.Reward reward in composition.Rewards)
            {
                fcE_EVENT_REWARD_TYPE reward_type = (fcE_EVENT_REWARD_TYPE)reward.Type;

                // 보상 타입에 따라 텍스트가 변경
                fcGameText.Append(
                    fcSingleton<fcGameText>.Instance.GetText("GT_Event_Reward_" + reward_type.ToString(), true) + "\n\n");

                // 보상 표시
                fcGameText.Replace("{Value}", reward.Value1.ToString());
                // Each reward appends its template, and its {Value} becomes Value1. Its
                // {Condition} becomes the joined condition names, or a generic all-conditions text
                // when none were listed, using the mission wording for MissionType compositions.
                if (conditions == string.Empty)
                {
                    // 미션일 경우 문구 변경
                    if (condition_type == fcE_EVENT_TYPE.MissionType)
                    {
                        fcGameText.Replace("{Condition}",
                            fcSingleton<fcGameText>.Instance.GetText("GT_Event_All_Condition_Mission", true));
                    }
                    else
                    {
                        fcGameText.Replace("{Condition}",
                        fcSingleton<fcGameText>.Instance.GetText("GT_Event_All_Condition", true));
                    }
                }
                else
                {
                    fcGameText.Replace("{Condition}", conditions);
                }
            }
        }

        return fcGameText.p_temp_text;
    }

    /// <summary>
    /// Wraps an hour into the day by one step: -3 gives 21 and 26 gives 2. An hour of 24 is
    /// returned unchanged, and values beyond plus or minus 24 are folded only once.
    /// </summary>
    public int OverTime(int hour)
    {
        int end_time = 0;
        if (hour < 0)
        {
            end_time = 24 + hour;
        }
        else if (hour > 24)
        {
            end_time = hour - 24;
        }
        else
        {
            end_time = hour;
        }

        return end_time;
    }

    public string AddString(int time)
    {
        // Pads 0 to 9 with a leading zero, so 5 becomes "05"; negative values and values of 10 or
        // more come back as plain digits.
        return time < 10 && time >= 0 ? "0" + time.ToString() : time.ToString();
    }

    /// <summary>
    /// Carries at most one hour: minute 75 with hour 5 gives "15" and hour 6, and minute -30 with
    /// hour 5 gives "30" and hour 4. The carried hour is written to add_hour without wrapping, so
    /// 23 can become 24.
    /// </summary>
    private string AddMinuteString(int minute, int hour, ref int add_hour)
    {
        string str_minute = string.Empty;

        if (minute >= 60)
        {
            str_minute = AddString(minute - 60);
            add_hour = hour + 1;
        }
        else if(minute < 0)
        {
            str_minute = AddString(minute + 60);
            add_hour = hour - 1;
        }
        else
        {
            str_minute = AddString(minute);
            add_hour = hour;
        }

        return str_minute;
    }

    /// <summary>
    /// Works like GetEventOpen but also skips any event that has an EventShopType composition, so
    /// it answers whether a current web event exists that is neither a popup nor a shop.
    /// </summary>
    public bool ActiveWebEventList()
    {
        // 기간 체크
        System.DateTime now = System.DateTime.Now;
        now = now.ToUniversalTime();
        now = now.AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_relay_server_utc);

        bool pass = false;
        // 리스트 체크
        foreach (RelayGetEventsComing.Event ev in fcSingleton<fcEventManager>.Instance.p_web_events)
        {
            // Reset for each event so that a shop match on one event does not skip the next.
            pass = false;

            // Events without a composition, or whose first composition has no reward, are skipped.
            if(ev.Compositions.Count <= 0 || ev.Compositions[0].Rewards.Count <= 0)
            {
                continue;
            }

            fcE_EVENT_REWARD_TYPE reward_type = (fcE_EVENT_REWARD_TYPE)ev.Compositions[0].Rewards[0].Type;
            if (reward_type == fcE_EVENT_REWARD_TYPE.WebPopup)
            {
                continue;
            }

            // 이벤트 샵이면 패스한다.
            foreach (RelayGetEventsComing.Event.Composition compositions in ev.Compositions)
            {
                fcE_EVENT_TYPE event_type = (fcE_EVENT_TYPE)compositions.Type;
                if (event_type != fcE_EVENT_TYPE.EventShopType)
                {
                    continue;
                }

                // 패스
                pass = true;
                break;
            }

            if (pass)
            {
                continue;
            }

            if (ev.NoticeStartTime > now)
            {
                continue;
            }

            if (ev.NoticeEndTime < now)
            {
                continue;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Opens a web event in the full web view and returns true. It returns false when the event is
    /// hidden for the day or when no query position is found in the URL. data needs at least one
    /// composition with at least one reward, whose Value1 becomes the page index.
    /// </summary>
    public bool ShowWebEvent(RelayGetEventsComing.Event data, Callback close_callback = null, bool one_day = false)
    {
        if(one_day)
        {
            bool check = false;
            string check_value = string.Empty;
            if (fcGameConfig.Get(fcWebViewManager.ONE_DAY_KEY_NAME + data.No.ToString(), ref check_value))
            {
                double end = double.Parse(check_value);
                double now = System.DateTime.Now.Ticks;

                // The stored value is compared with DateTime.Now.Ticks, so the popup stays
                // suppressed while the local clock is before that tick count.
                check = (now < end);
            }

            if (check)
            {
                return false;
            }
        }

        bool is_encoding = false;
        string web_url = fcVersionInfo.s_Web_Url2 + "Event/Bridge/?q=evtno={eventno}&pgidx={pageindex}&pno={playerno}&lngcd={language}&ntcd={nation}";

        // Everything after "q=" is the query that gets filled and encoded, while the part up to
        // and including "q=" stays plain. Without "q=", the text after "?" is filled but not
        // encoded.
        int index = web_url.LastIndexOf("q=");
        if (index == -1)
        {
            // 예외처리
            index = web_url.LastIndexOf("?");
            if (index != -1)
            {
                index += 1;
            }
        }
        else
        {
            // 3DES로 인코딩 해줘야 할 구간이 있으므로 체크해둔다.
            index += 2;
            is_encoding = true;
        }

        if (index == -1)
        {
            return false;
        }

        string url = web_url.Substring(0, index);
        string q_option = web_url.Substring(index, web_url.Length - index);

        // 치환
        q_option = q_option.Replace("{eventno}", data.No.ToString());
        q_option = q_option.Replace("{pageindex}", data.Compositions[0].Rewards[0].Value1.ToString());
        q_option = q_option.Replace("{playerno}", fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no.ToString());
        q_option = q_option.Replace("{language}", ((int)fcGameServiceType.LANGUAGE_TYPE).ToString());
        q_option = q_option.Replace("{nation}", fcSingleton<fcPlayerInfo>.Instance._user_country.ToString());

        // The filled query is encrypted with fcGameConfig.EncodeTripleDES and then URL-escaped as
        // UTF-8 so it can sit in a URL.
        if (is_encoding)
        {
            // 인코딩되어야 하는 부분
            q_option = fcGameConfig.EncodeTripleDES(q_option);
            q_option = WWW.EscapeURL(q_option, System.Text.Encoding.UTF8);
        }

        // 이벤트 넘버
        fcSingleton<fcWebViewManager>.Instance._event_no = data.No;

        // The event number is stored on the web view manager before the view is opened.
        fcSingleton<fcWebViewManager>.Instance.ShowFullWebView(url + q_option, close_callback, one_day);

        return true;
    }

    private void _AddEventPopup(RelayGetEventsComing.Event data)
    {
        // Only events whose first reward in the first composition is WebPopup are queued; all
        // others are ignored here.
        if(data.Compositions.Count <= 0 || data.Compositions[0].Rewards.Count <= 0)
        {
            return;
        }

        fcE_EVENT_REWARD_TYPE reward_type = (fcE_EVENT_REWARD_TYPE)data.Compositions[0].Rewards[0].Type;
        if (reward_type != fcE_EVENT_REWARD_TYPE.WebPopup)
        {
            return;
        }

        // 이전에 들어왔는지 확인
        int index = _popup_event_check.FindIndex(item => item.Key == data.No);
        // An event already queued keeps its place and its shown flag, so a repeated list does not
        // show it again.
        if (index >= 0)
        {
            return;
        }

        // Newly queued entries start as false, meaning not yet shown.
        _popup_event_check.Add(new KeyValuePair<long, bool>(data.No, false));
    }

    public void ShowEventPopup()
    {
        // Both branches return while a chain popup is open, so a new chain starts only when none
        // is showing.
        if(_is_popup_event_reset)
        {
            if (!_is_popup_event_check)
            {
                return;
            }
        }
        else
        {
            if (!_is_popup_event_check)
            {
                return;
            }
        }

        _CloseCallback();
    }

    private void _CloseCallback()
    {
        // Runs both to start the chain and as each shown view's close callback. Each call scans
        // from the start and takes the first entry not yet marked.
        _is_popup_event_reset = false;

        // Set before the scan so that, if nothing ends up shown, the next ShowEventPopup can start
        // again.
        _is_popup_event_check = true;
        for (int i = 0; i < _popup_event_check.Count; i++)
        {
            KeyValuePair<long, bool> check_value = _popup_event_check[i];
            if (check_value.Value)
            {
                continue;
            }

            // 확인되었다고 체크한다.
            _popup_event_check[i] = new KeyValuePair<long, bool>(check_value.Key, true);

            // The entry is marked before the lookup, so an event missing from the current list or
            // hidden for the day is passed over and not retried.
            RelayGetEventsComing.Event data = _web_events.Find(item => item.No == check_value.Key);
            if (data == null)
            {
                continue;
            }

            // 팝업을 띄운다.
            if (ShowWebEvent(data, _CloseCallback, _is_popup_event_check_oneday))
            {
                // Stops after one shown view; this method is that view's close callback and takes
                // the next entry when called.
                _is_popup_event_check = false;
                break;
            }
        }
    }

    public bool EventNotifyActive()
    {
        // True whenever any popup event has been queued, whether shown or not.
        if(_popup_event_check.Count > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Marks every queued popup as not shown and turns off the one-day check, so the next
    /// ShowEventPopup replays all of them, including those hidden for the day.
    /// </summary>
    public void ResetEventPopup()
    {
        _is_popup_event_reset = true;
        _is_popup_event_check = true;
        _is_popup_event_check_oneday = false;

        for (int i = 0; i < _popup_event_check.Count; i++)
        {
            KeyValuePair<long, bool> check_value = _popup_event_check[i];
            _popup_event_check[i] = new KeyValuePair<long, bool>(check_value.Key, false);
        }
    }
}
