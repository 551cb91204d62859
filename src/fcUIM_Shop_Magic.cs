/*
 * Tab for the normal random shop. ChangePart stores the normal random shop key as the shop UI's
 * current random key, asks the server for that shop's list, shows the next reset time and sets the
 * reset button label. SetRandomItemUI and SetSoldOutRandomItemUI let outside code rebuild the list
 * or mark one entry sold out. The reset button opens a carat purchase prompt; if the player
 * confirms, a refresh request goes out only while the refresh count is below the limit.
 */
using UnityEngine;

public class fcUIM_Shop_Magic : fcUIPart
{
    // Object이름상수 선언
    private const string _btn_reset = "Btn_Reset";

    private fcUIM_Shop_ScrollView _scrollview;
    private GameObject _go_notice;

    //=========변수 getter/setter=================
    public fcUIM_Shop_ScrollView p_scrollview { get { return _scrollview; } set { _scrollview = value; } }
    public GameObject p_go_notice { get { return _go_notice; } set { _go_notice = value; } }

    void Awake()
    {
        // Object이름으로 찾아서 Event 연결
        fcUIEventButton.EventClick(gameObject, _btn_reset, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview, false);

        // The notice marker is found under the scene's tab object named after the Magic part, not
        // under this panel, and it starts hidden.
        GameObject tab = fcGameObject.FindChild(p_scene.gameObject, fcE_UI_PART.Magic.ToString());
        _go_notice = fcGameObject.FindChild(tab, "IsNotice");
        _go_notice.SetActive(false);
    }

    #region [ 이벤트 처리 함수]
    void Event_Click(string strName)
    {
        if (strName == _btn_reset)
        {
            // The key is read from the shop UI at click time, which is the key ChangePart stored.
            int key = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key;
            RandomShopInfo random_shop = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_info[key];
            if (random_shop == null)
                return;

            // The price is the one for the next refresh. After 2 refreshes it asks for the cost at
            // count 3.
            int cost = fcSingleton<fcDataManager>.Instance._other_data.GetShopInitCost(key, random_shop.refresh_random_shop_cnt + 1);

            fcGameText.SetText("GT_RandomItem_Reset_Contents");
            fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Vip_PurchaseRight_Count", true));
            fcGameText.Replace("{Value}", random_shop.refresh_random_shop_cnt.ToString());
            fcGameText.Replace("{Max}", fcSingleton<fcDataManager>.Instance._other_data.GetShopInitCount(key).ToString());

            // The prompt text shows the current refresh count as {Value} and the limit as {Max}.
            // The callback runs on confirm and checks the captured shop info against the limit
            // again before sending the request.
            fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcGameText.p_temp_text, cost, fcE_SHOP_BUY_TYPE.Carat, () =>
            {
                if (random_shop.refresh_random_shop_cnt >= fcSingleton<fcDataManager>.Instance._other_data.GetShopInitCount(key))
                {
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Shop_ResetItem_Error", fcE_MESSAGE_BOX_TYPE.OK);
                    return;
                }

                fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_RandomShopRefreshReq();
            });
        }
    }
    #endregion //Event

    #region [ 외부에서 1회 호출용 [public] ]
    public override void ChangePart()
    {
        fcSingleton<fcUIManager>.Instance.m_iCurPart = 26;

        fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key = (ushort)fcSingleton<fcDataManager>.Instance._other_data._normal_random_shop_key;
        fcSingleton<fcNetManager>.Instance.m_packetHandler_Shop.Packet_RandomShopListReq(fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key);

        _SetTime();
        ResetUILabel();
    }

    public override void ClosePart()
    {

    }

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_reset, "GT_Shop_Btn_ResetItem", true);
    }

    public void SetRandomItemUI()
    {
        _scrollview.CreateRandomItem(fcE_SHOP_TYPE.Random); 
    }

    public void SetSoldOutRandomItemUI(int index)
    {
        _scrollview.SoldOutItem(index);
    }

    /// <summary>
    /// Builds a 12-hour clock string for the next reset. It counts the seconds from the
    /// server-adjusted time of day up to the reset hour, adds that to the device's local time, and
    /// then formats the hour and minute with an AM or PM text.
    /// </summary>
    private void _SetTime()
    {
        // 전체 시간을 시, 분, 초로 가지고 온다
        string date = string.Empty;
        string _time = string.Empty;

        // The device UTC time plus the p_server_utc offset in seconds gives the time of day that
        // the shop's reset hour is measured against.
        System.DateTime local = System.DateTime.Now.ToUniversalTime().AddSeconds((double)(fcSingleton<fcPlayerInfo>.Instance.p_server_utc));

        // 현재 초로 계산
        int _now_time = local.Hour * 60 * 60 + local.Minute * 60 + local.Second;
        // The reset hour is turned into seconds. With reset hour 5 and an adjusted time of
        // 03:00:00, this gives 18000 - 10800 = 7200 seconds, so the result lands two hours after
        // the device's local time.
        int _day_time = fcSingleton<fcPlayerInfo>.Instance.GetUTCTimeShopReset(fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key) * 60 * 60;

        // 현재 초 - 하루 초 계산식
        int _total_result_time = _day_time - _now_time;

        System.DateTime _result_time = System.DateTime.Now.AddSeconds(_total_result_time);

        // 데이터 초기화
        int _hour = _result_time.Hour;
        // The zero pad checks the 24-hour value. At 09:05, for example, the string becomes "09 :
        // 05" with the AM text.
        if (_result_time.Hour < 10)
        {
            _time += "0";
        }

        if (_hour > 12)
            _hour = _hour - 12;

        _time += _hour + " : ";

        if (_result_time.Minute < 10)
        {
            _time += "0";
        }
        _time += _result_time.Minute;

        // 오전 - 오후 확인
        if (_result_time.Hour >= 12)
        {
            // AM or PM is chosen from the 24-hour value, because _hour may already have had 12
            // taken off.
            date = fcSingleton<fcGameText>.Instance.GetText("GT_PM", true);
        }
        else
        {
            date = fcSingleton<fcGameText>.Instance.GetText("GT_AM", true);
        }

        fcGameText.SetText("GT_Shop_Random_Reset");
        fcGameText.Replace("{Date}", date);
        fcGameText.Replace("{Time}", _time);

        //타임 표시
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "ResetTime_Label", fcGameText.p_temp_text, false);
    }
    #endregion //외부에서 1회 호출용
}
