/*
 * Shows one sector slot of a mission map: a disabled button when the sector has no data, otherwise
 * a reward icon, replaced by a start or finish icon and text when the slot's index matches the
 * mission's start or end sectors. p_index has to be set before SetData, because the start and end
 * checks compare against it. A mileage effect is attached to the slot when the sector's reward is
 * an equip item and the player's mileage stamina is zero or less. p_is_skill reports whether the
 * angel stone icon is active, which the reward icon lookup may toggle.
 */
using UnityEngine;

public class fcUIM_SectorItem : MonoBehaviour
{
    private UISprite sector_icon;
    private UITexture angelstone_icon;
    private UILabel label;
    //=========받는 변수 하는 변수=================
    #region [ 받는 변수 하는 변수]
    private fcEffectObject _eo;
    int index;
    private fcDataInfoMissionSector _data;
    #endregion //받는 변수 하는 변수
    ///=========변수 getter/setter=================
    public bool p_is_skill { get { return angelstone_icon.gameObject.activeSelf; } }
    public int p_index { get { return index; } set { index = value; } }
    //=========유니티 함수==========================
    #region [ 유니티 함수]
    void Awake()
    {
        fcGameObject.FindComponent<UISprite>(gameObject, "Icon", ref sector_icon, false);
        fcGameObject.FindComponent<UITexture>(gameObject, "AngelStoneIcon", ref angelstone_icon, false);
        fcGameObject.FindComponent<UILabel>(gameObject, "Desc", ref label, false);
    }
    #endregion //유니티 함수
    #region [ 외부에서 1회 호출용 [public] ]
    public void SetData(fcDataInfoMission mi, fcDataInfoMissionSector data)
    {
        // The data is stored before UpdateMileageEffect runs, so a null sector also removes any
        // effect left over from the previous data.
        _data = data;
        UpdateMileageEffect();

        if (data == null)
        {
            sector_icon.spriteName = "BTN_Disable2";
            angelstone_icon.gameObject.SetActive(false);
            label.text = string.Empty;
            return;
        }

        // The stage UI receives angelstone_icon along with the data, so it can show or hide that
        // icon while picking the sprite name.
        sector_icon.spriteName = fcSingleton<fcUIManager>.Instance.p_stage_ui.GetRewardIconSpriteName(data, angelstone_icon);

        if (p_index == mi._start_sector_index || p_index == mi._start_sector_index2)
        {
            sector_icon.spriteName = "BTN_Start";
            fcGameText.SetText("GT_Sector_Start");
            label.text = fcGameText.p_temp_text;
        }

        // The finish check runs after the start check, so an index that matches both ends up with
        // the finish icon and text.
        if (p_index == mi._end_sector_index || p_index == mi._end_sector_index2)
        {
            sector_icon.spriteName = "BTN_Finish";
            fcGameText.SetText("GT_Sector_Finish");
            label.text = fcGameText.p_temp_text;
        }
    }
    /// <summary>
    /// Rebuilds the mileage effect from the current _data and player state. The old effect object
    /// is destroyed first, so repeated calls keep at most one effect on the slot.
    /// </summary>
    public void UpdateMileageEffect()
    {
        if (_eo != null)
        {
            Destroy(_eo.gameObject);
            _eo = null;
        }

        if (_data != null && _data.p_is_equip_item_reward_type && fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_mileage_stamina <= 0)
            _eo = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.Legend_Mileage_Sector, gameObject, 20);
    }
    #endregion //외부에서 1회 호출용
}
