/*
 * Tab for carat mileage. Awake hides the mileage popup and the MileageUI object and starts the
 * progress bar full. ChangePart sets the info button label, updates the bar and the progress text
 * from the player's monthly carat total, and builds the Mileage purchase list. The info button
 * shows the mileage popup.
 */
using UnityEngine;

public class fcUIM_Shop_Mileage : fcUIPart
{
    // Object이름상수 선언
    private const string _btn_info = "Btn_MileageInfo";

    private fcUIM_Shop_ScrollView _scrollview;
    private UISlider _mileage_progress_bar;
    private fcUIM_Shop_Mileage_Window _mileage_popup;
    private GameObject _mileage_info;
    //=========변수 getter/setter=================
    public fcUIM_Shop_ScrollView p_scrollview { get { return _scrollview; } set { _scrollview = value; } }

    void Awake()
    {
        fcGameObject.FindComponent<fcUIM_Shop_Mileage_Window>(gameObject, "MileageWindow", ref _mileage_popup, false);
        _mileage_popup.gameObject.SetActive(false);

        // Object이름으로 찾아서 Event 연결
        fcUIEventButton.EventClick(gameObject, _btn_info, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview, false);

        fcGameObject.FindComponent<UISlider>(gameObject, "Mileage_Bar", ref _mileage_progress_bar, false);
        _mileage_progress_bar.value = 1f;

        _mileage_info = fcGameObject.FindChild(gameObject, "MileageUI");
        _mileage_info.SetActive(false);
    }

    #region [ 이벤트 처리 함수]
    void Event_Click(string strName)
    {
        // The popup is checked for null here, even though Awake has already used it.
        if (strName == _btn_info && _mileage_popup != null)
        {
            _mileage_popup.gameObject.SetActive(true);
            _mileage_popup.Show();
        }
    }
    #endregion //Event

    #region [ 외부에서 1회 호출용 [public] ]
    public override void ChangePart()
    {
        ResetUILabel();
        UpdateMileageUI();
        _scrollview.CreatePurchaseItem(fcE_UI_PART.Mileage, false);
    }
    public override void ClosePart()
    {

    }
    /// <summary>
    /// Only relabels the info button. The text comes from the GT_MileageInfo key.
    /// </summary>
    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, "GT_MileageInfo", true);
    }

    /// <summary>
    /// 오직 UI UODTAE만
    /// </summary>
    public void UpdateMileageUI()
    {
        // 다음 마일리지 가지고 온다
        int next_mileage = fcSingleton<fcDataManager>.Instance._other_data.GetBuyCaratRewardNextMileage(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat);

        // 애니리지 최대치 가지고옴
        int max = fcSingleton<fcDataManager>.Instance._other_data.GetBuyCaratRewardMaxPoint();

        // 최대가 현재 마일리지보다 크다면
        if (max > fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat)
        {
            // 비율 설정
            _mileage_progress_bar.value = (float)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat / (float)next_mileage;

            // 획득 마일리지 설정
            int _mileage = fcSingleton<fcDataManager>.Instance._other_data.GetBuyCaratRewardPoint(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat, next_mileage);

            // 연결 Text Label
            fcGameText.SetText("GT_Shop_Mileage_Progress");
            // By this point the bar holds monthly carat divided by the next threshold; for
            // example, 300 of 500 gives 0.6. The text fills {Value} with the current total, {Max}
            // with the next threshold and {Maileage} with the reward points, each with comma
            // grouping.
            fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_month_carat));
            fcGameText.Replace("{Max}", fcSingleton<fcGameText>.Instance.GetNumberComma((int)next_mileage));
            fcGameText.Replace("{Maileage}", fcSingleton<fcGameText>.Instance.GetNumberComma((int)_mileage));

            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Mileage_Value", fcGameText.p_temp_text, false);
        }
        else
        {
            // Once the monthly total reaches the maximum, the bar stays full and shows the init
            // text instead of the progress numbers.
            _mileage_progress_bar.value = 1f;
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Mileage_Value", "GT_Shop_Mileage_Init", true);
        }

        // Runs in both branches, so the shop UI's mileage point display refreshes each time this
        // panel updates.
        fcSingleton<fcUIManager>.Instance.p_shop_ui.UpdateMileagePoint();
    }
    #endregion //외부에서 1회 호출용
}
