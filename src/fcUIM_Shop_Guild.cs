/*
 * Shop tab for guild goods. ChangePart builds the Shop_Guild purchase list through the scroll view
 * and then refreshes the guild point label. The label lookup in Awake must succeed before
 * ChangePart or UpDateGuildCoin is called.
 */
using UnityEngine;

public class fcUIM_Shop_Guild : fcUIPart
{
    private fcUIM_Shop_ScrollView _scrollview;
    private UILabel _coin;
    ///=========변수 getter/setter=================
    public fcUIM_Shop_ScrollView p_scrollview { get { return _scrollview; } set { _scrollview = value; } }
    //=========유니티 함수==========================
    #region [ 유니티 함수]
    void Awake()
    {
        fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview, false);
        fcGameObject.FindComponent<UILabel>(gameObject, "Guild_Point_Label", ref _coin, false);
    }
    #endregion //유니티 함수

    #region [ 외부에서 1회 호출용 [public] ]
    public override void ChangePart()
    {
        _scrollview.CreatePurchaseItem(fcE_UI_PART.Shop_Guild, false);
        UpDateGuildCoin();
    }

    public override void ClosePart()
    {

    }

    /// <summary>
    /// Reads the player's GuildPoint game points and writes them with comma grouping into the
    /// Guild_Point_Label label.
    /// </summary>
    public void UpDateGuildCoin()
    {
        _coin.text = fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetGamePoint(fcE_ITEM_GAMEPOINT_TYPE.GuildPoint));
    }
    #endregion //외부에서 1회 호출용
}
