using System;
using UnityEngine;

/// <summary>
/// One reward as a type, a value whose meaning depends on the type (skill key, item key, stamina
/// type or shop key), and a count.
/// </summary>
public class fcRewardData
{
    public fcE_REWARD_TYPE type;
    public int value;
    public int count;
    public fcRewardData(fcE_REWARD_TYPE type_param = fcE_REWARD_TYPE.None, int value_param = 0, int count_param = 0)
    {
        type = type_param;
        value = value_param;
        count = count_param;
    }

    public void Reset()
    {
        type = fcE_REWARD_TYPE.None;
        value = 0;
        count = 0;
    }

    /// <summary>
    /// Builds tooltip text for this reward in the shared fcGameText buffer and shows it. The buffer
    /// is cleared first, each branch writes text for one reward type, and the plain " x count"
    /// suffix is added only for types that do not format their own count. Types that match no
    /// branch show only that suffix.
    /// </summary>
    public void ShowContents()
    {
        fcGameText.Reset();

        // Filled through the out parameter only in the angel-stone branch; every other type shows
        // the tooltip with an empty name tip.
        string name_tip = string.Empty;

        if (type == fcE_REWARD_TYPE.AngelStone)
        {
            fcDataInfoSkill data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(value, fcE_DATAINFO_TYPE.Skill);
            fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(data_skill._key);

            // SetText replaces the buffer, so the header with the player's character-type text key
            // starts the tooltip.
            fcGameText.SetText("GT_CHARACTER_TYPE_" + fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type);
            fcGameText.Append("\n\n");
            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(data_skill, true, null) + "\n");
            
            // The description is written for the player hero's current level and its skill
            // instance, if the hero has one.
            string skill_desc = data_skill.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, skill, out name_tip);
            fcGameText.Append(skill_desc);
        }
        else if (type == fcE_REWARD_TYPE.Item)
        {
            fcDataInfoItem data_item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(value, fcE_DATAINFO_TYPE.Item);

            fcGameText.Append("-" + data_item._name + " x" + fcSingleton<fcGameText>.Instance.GetNumberComma(count));
            string string_item_desc = data_item.GetItemDesc(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type);
            // The line break is added only when there is a description, so a lone item name ends
            // without a trailing newline.
            if (string_item_desc.Length > 0)
            {
                fcGameText.Append("\n");
            }
            fcGameText.Append(string_item_desc);
        }
        else if (type == fcE_REWARD_TYPE.Stamina)
        {
            // Here value is cast to a stamina type whose enum name forms the text key.
            fcE_STAMINA_TYPE stamina_type = (fcE_STAMINA_TYPE)value;
            string stamina_type_name = fcSingleton<fcGameText>.Instance.GetText("GT_" + stamina_type.ToString(), true);
            fcGameText.Append(stamina_type_name + " " + fcSingleton<fcGameText>.Instance.GetText("GT_Stamina", true));
        }
        else if (type == fcE_REWARD_TYPE.Gold)
        {
            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Gold", true));
        }
        else if (type == fcE_REWARD_TYPE.CaratPurchase)
        {
            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_CaratPurchase", true));
        }
        else if (type == fcE_REWARD_TYPE.CaratReward)
        {
            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_Carat", true));
        }
        else if (type == fcE_REWARD_TYPE.ShopProduct)
        {
            // The shop text is a template. Its {Shop}, {Buff} and {Value} placeholders are
            // replaced only when the shop data, and for buff shops the buff data, are found;
            // otherwise they stay in the text.
            fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_ShopProduct_Contents", true));

            fcDataInfoShop data_shop = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(value, fcE_DATAINFO_TYPE.Shop);

            if (data_shop != null)
            {
                fcGameText.Replace("{Shop}", data_shop._shop_name);

                if (data_shop._shop_sell_type == fcE_SHOP_SELL_TYPE.Buff)
                {
                    fcDataInfoPlayerBuff data_buff = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoPlayerBuff>(data_shop._shop_param1, fcE_DATAINFO_TYPE.PlayerBuff);
                    if (data_buff != null)
                    {
                        fcGameText.Replace("{Buff}", data_buff._value.ToString());
                        fcGameText.Replace("{Value}", data_shop._shop_sell_value.ToString());
                    }
                }
            }
        }
        
        // Angel stones and items already show their count in their own text, and shop products
        // show none, so only the other types get the count suffix here.
        if( type != fcE_REWARD_TYPE.AngelStone && type != fcE_REWARD_TYPE.Item && type != fcE_REWARD_TYPE.ShopProduct) {
            fcGameText.Append(" x" + fcSingleton<fcGameText>.Instance.GetNumberComma(count));
        }

        fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcGameText.p_temp_text, name_tip);
    }
}
