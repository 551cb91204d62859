/*
 * Shop tab for gold: ChangePart has the shared scroll view build the Gold purchase list (passing
 * false for its flag), and ClosePart does nothing.
 */
using UnityEngine;

public class fcUIM_Shop_Gold : fcUIPart
{
    private fcUIM_Shop_ScrollView _scrollview;
    ///=========변수 getter/setter=================
    public fcUIM_Shop_ScrollView p_scrollview { get { return _scrollview; } set { _scrollview = value; } }
    //=========유니티 함수==========================
    #region [ 유니티 함수]
    void Awake()
    {
        fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview, false);
    }
    #endregion //유니티 함수

    #region [ 외부에서 1회 호출용 [public] ]
    public override void ChangePart()
    {
        _scrollview.CreatePurchaseItem(fcE_UI_PART.Gold, false);
    }
    public override void ClosePart()
    { 
    
    }
    #endregion //외부에서 1회 호출용
}
