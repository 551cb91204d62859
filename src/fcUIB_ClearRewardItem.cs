/*
 * Fills one reward slot. Item rewards use the plain icon and background with a grade-coloured
 * name. Angel-stone rewards use their own icon and a background sprite named after the skill-stone
 * type.
 */
using UnityEngine;

public class fcUIB_ClearRewardItem : MonoBehaviour
{
    UITexture _icon;
    UISprite _bg;
    UILabel _desc;

    UITexture _as_icon;
    UISprite _as_bg;    

    void Awake()
    {
        fcGameObject.FindComponent(gameObject, "Icon", ref _icon);
        fcGameObject.FindComponent(gameObject, "AngelStoneIcon", ref _as_icon);
        fcGameObject.FindComponent(gameObject, "BG", ref _bg);
        fcGameObject.FindComponent(gameObject, "AngelStoneBG", ref _as_bg);
        fcGameObject.FindComponent(gameObject, "Desc", ref _desc);
    }


    public void SetData(fcRewardData data)
    {
        // 리셋
        _icon.gameObject.SetActive(false);
        // All four visuals start hidden, so a reused slot shows only the pieces for the new reward
        // type.
        _bg.gameObject.SetActive(false);
        _as_icon.gameObject.SetActive(false);
        _as_bg.gameObject.SetActive(false);

        bool is_equip_item = false;
        switch (data.type)
        {
            case fcE_REWARD_TYPE.Item:
                {
                    fcDataInfoItem info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(data.value, fcE_DATAINFO_TYPE.Item);
                    // An unknown id returns before scale and count are set, leaving the visuals
                    // hidden and the old text in place.
                    if (info == null)
                        return;
                    _icon.gameObject.SetActive(true);
                    _bg.gameObject.SetActive(true);
                    fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, info._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    _desc.text = fcItemManager.GetItemGradeColorString(info.p_item_grade) + info._name;
                    is_equip_item = info.p_is_equip_item;
                    break;
                }
                
            case fcE_REWARD_TYPE.AngelStone:
                {
                    fcDataInfoSkill info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(data.value, fcE_DATAINFO_TYPE.Skill);
                    if (info == null)
                        return;
                    _as_icon.gameObject.SetActive(true);
                    _as_bg.gameObject.SetActive(true);
                    fcSingleton<fcUIManager>.Instance.CreateTexture(_as_icon, info._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
                    // The background sprite name is built from the skill-stone type inserted
                    // between "BTN_" and "SkillStoneBG".
                    _as_bg.spriteName = string.Format("BTN_{0}SkillStoneBG", info._item_skillstone_type);
                    _desc.text = fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(info);
                    break;
                }
        }
        // Other reward types show no icon but still get this scale and the count.
        gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        // Equipment shows no count; every other reward shows data.count.
        if (is_equip_item == false)
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Count", data.count.ToString());
        else
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Count", string.Empty);
    }
}
