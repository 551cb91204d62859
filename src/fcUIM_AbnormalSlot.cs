/*
 * A clickable slot that shows one abnormal entry as text at the hero's current level and reports
 * clicks through a callback. Awake caches the label and two sprites, and SetSlot and SetSelect use
 * them, so those methods must run after Awake.
 */
using UnityEngine;

public class fcUIM_AbnormalSlot : MonoBehaviour
{
    public delegate void OnClickCallback(fcUIM_AbnormalSlot slot);

    fcDataInfoAbnormal _data_abnormal = null;
    UILabel            _label         = null;
    UISprite           _select        = null;
    UISprite           _ani           = null;
    public fcDataInfoAbnormal p_data_abnormal { get { return _data_abnormal; } }
    
    public OnClickCallback _on_click_callback = null;

    void Awake()
    {
        fcGameObject.FindComponent<UILabel>(gameObject, "Label", ref _label);
        fcGameObject.FindComponent<UISprite>(gameObject, "Select", ref _select);
        fcGameObject.FindComponent<UISprite>(gameObject, "Ani", ref _ani);
    }

    void OnClick()
    {
        if (_on_click_callback != null)
        {
            _on_click_callback(this);
        }
    }
   
    // 슬롯 셋팅
    public void SetSlot(fcDataInfoAbnormal data)
    {
        if (data != null)
        {
            _data_abnormal = data;

            _label.text = _data_abnormal.ToGameText_ItemAbnormal(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level);
        }
        else
        {
            // With null data the slot shows an error text and hides both sprites. The previously
            // stored data is kept, so p_data_abnormal still returns it.
            _label.text = fcSingleton<fcGameText>.Instance.GetText("GT_ITEM_ERROR_SELECT_OPTION");
            _select.gameObject.SetActive(false);
            _ani.gameObject.SetActive(false);
        }
    }

    public void SetSelect(bool select)
    {
        _select.gameObject.SetActive(select);
    }
}
