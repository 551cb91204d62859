/*
 * Runs a popup that offers two shop lists: recommended purchases and continue purchases. Both are
 * built by the shared scroll view. Show asks the scroll view which lists have items, closes at
 * once if neither does, and otherwise picks a type. It can pick at random, but an empty list is
 * always overridden by the other one. It then builds that list, records the shown day (and the
 * recommended item when that list is shown), and plays the tween forward. Show turns off the title
 * bar asset collider and Close's reverse-tween callback turns it back on, so the two calls are
 * meant to come in pairs.
 */
using UnityEngine;

public class fcUIM_Shop_GlowWindow : MonoBehaviour
{
    // Object이름상수 선언
    private const string _bg = "GlowBG";
    private const string _exit = "Btn_Exit";
    private const string _btn_recommend = "Btn_Recommend";
    private const string _btn_continue = "Btn_Continue";

    private fcUIM_Shop_ScrollView _scrollview;

    protected fcUITween _ts;

    private GameObject _go_continue_btn;

    private ShopPopupType _now_type;

    //=========변수 getter/setter=================
    public fcUIM_Shop_ScrollView p_scrollview { get { return _scrollview; } set { _scrollview = value; } }
    public bool p_active_window { get { return _ActiveUI(); } }

    enum ShopPopupType
    {
        shop_recommend,
        shop_continue,
    }

    //=========유니티 함수==========================
    void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _exit, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _btn_recommend, fcE_SOUND_TYPE.Button);
        _go_continue_btn = fcUIEventButton.EventClick(gameObject, _btn_continue, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<fcUITween>(gameObject, "Base", ref _ts, true);
        fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview, false);
    }

    #region [ 이벤트 처리 함수]
    /// <summary>
    /// Handles clicks by the object names registered in Awake. The background and the exit button
    /// both close the popup, and each of the two tab buttons rebuilds the list for its type.
    /// </summary>
    void Event_Click(string strName)
    {
        if (_bg == strName || _exit == strName)
        {
            Close();
        }
        else if (strName == _btn_continue)
        {
            _CreateShopItem(ShopPopupType.shop_continue);
        }
        else if (strName == _btn_recommend)
        {
            _CreateShopItem(ShopPopupType.shop_recommend);
        }
    }
    #endregion //Event
    #region [ 외부에서 1회 호출용 [public] ]
    /// <summary>
    /// Treats the window as open only while the tween's object is active. A missing tween counts as
    /// closed.
    /// </summary>
    private bool _ActiveUI()
    {
        if (_ts != null && _ts.gameObject.activeSelf)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Remembers the chosen type in _now_type before building, so Show's later save logic sees the
    /// list that is on screen.
    /// </summary>
    private void _CreateShopItem(ShopPopupType type)
    {
        _now_type = type;

        // 추천 구매
        if (type == ShopPopupType.shop_recommend)
        {
            _scrollview.RecommendPurchaseItem();
        }
        // 이어구매
        else if (type == ShopPopupType.shop_continue)
        {
            _scrollview.CreateContinueItem();
        }
    }
    public void Show(bool random = false)
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_Shop_Name_Glow", true);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Glow_Contents_Label", "GT_Shop_Glow_Contents", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_recommend, "GT_Shop_Name_Glow", true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_continue, "GT_Shop_Name_Continue", true);

        fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);

        // When the scroll view reference is still unset, Awake is run here by hand so the child
        // lookups are done before the scroll view is used.
        if (_scrollview == null)
        {
            Awake();
        }

        // 이어구매 지역변수
        bool continue_active = _scrollview.IsSetCreateContinueItem();
        // 추천구매 지역변수
        bool recommend_active = _scrollview.IsSetCreateRecommendItem();

        // 무조건 둘다 없으면 return!!
        if (!continue_active && !recommend_active)
        {
            Close();
            return;
        }

        // With random set, the type is the enum value at a random index. There are two values, so
        // Next(0, 2) gives 0 or 1. Without it, the type from the last build is kept.
        if (random)
        {
            var Values = System.Enum.GetValues(typeof(ShopPopupType));
            var _random = new System.Random();
            int ran = _random.Next(0, Values.Length);
            ShopPopupType type = (ShopPopupType)ran;

            _now_type = type;
        }

        // These overrides run after the random pick: if only recommended items exist, the result
        // is recommend, whatever was drawn. Both flags can't be false here, because that case
        // returned above.
        if (!continue_active)
        {
            _now_type = ShopPopupType.shop_recommend;
        }

        if (!recommend_active)
        {
            _now_type = ShopPopupType.shop_continue;
        }

        // The continue button is hidden whenever there are no continue items, so the user can't
        // switch to an empty list.
        _go_continue_btn.SetActive(continue_active);

        _CreateShopItem(_now_type);

        // Without a tween nothing is saved and nothing is animated. The list is still built.
        if (_ts != null)
        {
            fcSingleton<fcUserConfig>.Instance.SaveRecommendShopDay();

            if (_now_type == ShopPopupType.shop_recommend)
            {
                fcSingleton<fcUserConfig>.Instance.SaveRecommendShopItem();
            }

            _ts.Forward(null);
        }
    }
    /// <summary>
    /// Close needs _ts to be set. The object is deactivated only once the reverse tween finishes.
    /// </summary>
    public void Close()
    {
        _ts.Reverse(() =>
        {
            fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(true);
            gameObject.SetActive(false);
        });
    }
    #endregion //외부에서 1회 호출용
}
