/*
 * Rebuilds the event list from fcEventManager.p_web_events. An event passes only if it has a first
 * reward that is not WebPopup, no EventShopType composition, and a notice window that contains the
 * current server time. Started events are added first, then not-started ones, each group in source
 * order, and the view is then aligned to the top.
 */
using Toast;
using UnityEngine;

public class fcUIM_Notify_ScrollView : fcUIScrollView
{
    public void SetData()
    {
        DeleteItemAll();
        System.DateTime server_utc = System.DateTime.UtcNow.AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_relay_server_utc);
        System.Collections.Generic.List<RelayGetEventsComing.Event> list_not_start = new System.Collections.Generic.List<RelayGetEventsComing.Event>();
        System.Collections.Generic.List<RelayGetEventsComing.Event> list_start = new System.Collections.Generic.List<RelayGetEventsComing.Event>();

        bool bFail = false;
        foreach (RelayGetEventsComing.Event evt in fcSingleton<fcEventManager>.Instance.p_web_events)
        {
            // bFail is reset for each event, so one shop event does not hide the events after it.
            bFail = false;
            if (evt.Compositions.Count <= 0 || evt.Compositions[0].Rewards.Count <= 0) continue;
            fcE_EVENT_REWARD_TYPE type = (fcE_EVENT_REWARD_TYPE)evt.Compositions[0].Rewards[0].Type;

            if (type == fcE_EVENT_REWARD_TYPE.WebPopup) continue;

            foreach (RelayGetEventsComing.Event.Composition cmp in evt.Compositions)
            {
                fcE_EVENT_TYPE ctype = (fcE_EVENT_TYPE)cmp.Type;
                if (ctype == fcE_EVENT_TYPE.EventShopType)
                {
                    bFail = true;
                    break;
                }
            }

            if (bFail)
                continue;

            // Both notice bounds are inclusive, so an event whose notice end equals server time
            // still shows.
            if (evt.NoticeStartTime > server_utc)
                continue;

            if (evt.NoticeEndTime < server_utc)
                continue;

            // Started means server time is at or past PeriodStartTime, the same test each row uses
            // to pick its countdown.
            if (server_utc >= evt.PeriodStartTime)
            {
                list_start.Add(evt);
            }
            else
            {
                list_not_start.Add(evt);
            }
        }


        foreach (RelayGetEventsComing.Event evt in list_start)
        {
            fcUIM_Notify_Item item = AddItem<fcUIM_Notify_Item>("UIM_Notify_Item");
            item.SetData(evt);
        }

        foreach (RelayGetEventsComing.Event evt in list_not_start)
        {
            fcUIM_Notify_Item item = AddItem<fcUIM_Notify_Item>("UIM_Notify_Item");
            item.SetData(evt);
        }

        AfterDo(UIWidget.Pivot.Top);
    }
}
