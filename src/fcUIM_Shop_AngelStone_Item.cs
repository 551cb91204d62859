/*
 * Shop entry for one angel stone. Awake wires the AngelStone button and hides the check mark.
 * SetData sets the icon, picks the background sprite by stone type, and builds _contents from the
 * stone's name-and-count line followed by its skill text for the player's current skill. Clicking
 * hands this item to the shop's item popup.
 */
using UnityEngine;

public class fcUIM_Shop_AngelStone_Item : MonoBehaviour
{
    const string _btn_info = "AngelStone";
    GameObject _check;

    UITexture _tex;
    UISprite _angelstone;
    string _contents = string.Empty;

    public string p_contents
    {
        get { return _contents; }
    }

    public GameObject p_check
    {
        get { return _check; }
        set { _check = value; }
    }

    protected void Awake()
    {
        fcUIEventButton.EventClick(this.gameObject, _btn_info, fcE_SOUND_TYPE.Button);
        fcGameObject.FindComponent<UITexture>(this.gameObject, "Icon", ref _tex);
        fcGameObject.FindComponent<UISprite>(this.gameObject, _btn_info, ref _angelstone);

        _check = fcGameObject.FindChild(this.gameObject, "Check");
        _check.SetActive(false);
    }

    void Event_Click(string strName)
    {
        if(strName == _btn_info)
        {
            fcSingleton<fcUIManager>.Instance.p_shop_ui.p_item_popup.SetAngelstoneInfo(this);
        }
    }

    public void SetData(fcDataInfoSkill data)
    {
        fcSingleton<fcUIManager>.Instance.CreateTexture(_tex, data._icon_name);

        // Any other stone type keeps the sprite name already set.
        switch(data._item_skillstone_type)
        {
            case fcE_ITEM_SKILLSTONE_TYPE.Active:
                _angelstone.spriteName = "BTN_ActiveSkillStoneBG";
                break;

            case fcE_ITEM_SKILLSTONE_TYPE.Passive:
                _angelstone.spriteName = "BTN_PassiveSkillStoneBG";
                break;

            case fcE_ITEM_SKILLSTONE_TYPE.Summon:
                _angelstone.spriteName = "BTN_SummonSkillStoneBG";
                break;
        }

        fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data._key);
        _contents = string.Empty;

        _contents += fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(data, true) + "\n";

        string icon;
        // The icon output is not used; skill is passed through as it is, even when FindSkill found
        // nothing.
        string default_info = data.ToGameText_Skill(skill, out icon);
        _contents += default_info;

        // While the popup's p_select_skill is still null, every SetData call also runs the click
        // path and sends this item to the popup.
        if (fcSingleton<fcUIManager>.Instance.p_shop_ui.p_item_popup.p_select_skill != null)
            return;

        Event_Click(_btn_info);
    }
}
