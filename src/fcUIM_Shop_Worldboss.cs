/*
 * Tab for the world boss random shop. It follows the same flow as the normal random shop tab, but
 * uses the world boss shop key. ChangePart stores that key as the current random key, requests the
 * shop list, shows the reset time and sets the reset button label. Rebuilding the list and marking
 * items sold out also refresh the player's world boss point label. The reset button opens a carat
 * purchase prompt, and on confirm a refresh request goes out only while the refresh count is below
 * the shop's limit.
 */
using UnityEngine;

public class fcUIM_Shop_Worldboss : fcUIPart
{
    // Object이름상수 선언
    private const string _btn_reset = "Btn_Reset";

    private fcUIM_Shop_ScrollView _scrollview;

    //=========변수 getter/setter=================
    public fcUIM_Shop_ScrollView p_scrollview { get { return _scrollview; } set { _scrollview = value; } }

    void Awake()
    {
        // Object이름으로 찾아서 Event 연결
        fcUIEventButton.EventClick(gameObject, _btn_reset, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview, false);
    }

    #region [ 이벤트 처리 함수]
    void Event_Click(string strName)
    {
        if (strName == _btn_reset)
        {
            // Uses whatever random key the shop UI holds when clicked. ChangePart sets it to the
            // world boss key.
            int key = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key;
            RandomShopInfo random_shop = fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_info[key];
            if (random_shop == null)
                return;

            // The cost is looked up for the refresh after the current count. With 0 refreshes
            // done, that is the cost for count 1.
            int cost = fcSingleton<fcDataManager>.Instance._other_data.GetShopInitCost(key, random_shop.refresh_random_shop_cnt + 1);

            fcGameText.SetText("GT_RandomItem_Reset_Contents");
            fcGameText.Append("\n" + fcSingleton<fcGameText>.Instance.GetText("GT_Vip_PurchaseRight_Count", true));
            fcGameText.Replace("{Value}", random_shop.refresh_random_shop_cnt.ToString());
            fcGameText.Replace("{Max}", fcSingleton<fcDataManager>.Instance._other_data.GetShopInitCount(key).ToString());

            // The callback runs only if the purchase is confirmed. It checks the captured shop
            // info's count against the limit again and shows an error message instead of sending
            // the request once the limit is reached.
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
        fcSingleton<fcUIManager>.Instance.m_iCurPart = 31;

        fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key = (ushort)fcSingleton<fcDataManager>.Instance._other_data._world_boss_random_shop_key;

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

    /// <summary>
    /// The point label is refreshed after the sold-out mark, so the balance shown matches the state
    /// after the purchase.
    /// </summary>
    public void SetSoldOutRandomItemUI(int index)
    {
        _scrollview.SoldOutItem(index);

        string p = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint));
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Worldboss_Point_Label", p, false);
    }

    /// <summary>
    /// Builds the list for the WorldBoss shop type and then writes the current world boss points,
    /// with comma grouping, into the Worldboss_Point_Label label.
    /// </summary>
    public void SetRandomItemUI()
    {
        _scrollview.CreateRandomItem(fcE_SHOP_TYPE.WorldBoss);

        string p = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.WorldBossPoint));
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Worldboss_Point_Label", p, false);
    }

    /// <summary>
    /// Formats the next reset as a 12-hour clock with AM or PM. The reset hour comes from the
    /// current random key, so it applies to the world boss shop.
    /// </summary>
    private void _SetTime()
    {
        // 전체 시간을 시, 분, 초로 가지고 온다
        string date = string.Empty;
        string _time = string.Empty;

        // Shifts the device UTC time by p_server_utc seconds, and the time of day is measured in
        // that shifted clock.
        System.DateTime local = System.DateTime.Now.ToUniversalTime().AddSeconds((double)(fcSingleton<fcPlayerInfo>.Instance.p_server_utc));

        // 현재 초로 계산
        int _now_time = local.Hour * 60 * 60 + local.Minute * 60 + local.Second;
        // For example, with reset hour 6 and a shifted time of 04:30:00, this gives 21600 - 16200
        // = 5400 seconds, which is added to the device's local time below.
        int _day_time = fcSingleton<fcPlayerInfo>.Instance.GetUTCTimeShopReset(fcSingleton<fcUIManager>.Instance.p_shop_ui.p_random_key) * 60 * 60;

        // 현재 초 - 하루 초 계산식
        int _total_result_time = _day_time - _now_time;

        System.DateTime _result_time = System.DateTime.Now.AddSeconds(_total_result_time);

        // 데이터 초기화
        int _hour = _result_time.Hour;
        // The leading zero depends on the 24-hour hour: a result of 08:07 is shown as "08 : 07"
        // with the AM text.
        if (_result_time.Hour < 10)
        {
            _time += "0";
        }

        // Hours past noon drop by 12, so 15 becomes 3. The hour is still checked against its
        // 24-hour value below to pick PM.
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
