/*
 * Turns 64-bit herald broadcasts into chat lines or a party invite. SetData decodes packet.binary
 * as HeraldSubjectObject for obtained equipment and as HeraldSubjectObjectCount for every other
 * handled type, then maps its fields onto one helper per cast type; the four-argument constructor
 * calls the same helpers from caller values. Each helper looks up the data tables it needs and
 * drops the broadcast if any lookup fails, then fills a game text template in the static
 * fcGameText buffer. All but the party request prefix the herald emoticon and post the result to
 * chat. Cast types not listed do nothing.
 */
using UnityEngine;

public class fcGM_Net_BroadcastBinary64Ack : fcGameMessage
{
    //========================================================
    public fcGM_Net_BroadcastBinary64Ack()
    {
    }
    
    //========================================================
    public fcGM_Net_BroadcastBinary64Ack(string name, fcE_COMMUNITY_CAST_TYPE type, int obtain_key, int key)
    {
        switch(type)
        {
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_OBTAIN_EQUIPMENT_ITEM:
            Herald_GetItem(name, obtain_key, key);
            break;
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_RANDOMSHOP_ANGELSTONE_COUNT:
            // From the constructor the angel stone count shown is always the fixed 30, whatever
            // the caller holds; the mission case below uses a fixed 10 in the same way.
            Herald_GetAngelstonInRandomshop(name, obtain_key, key, 30);
            break;
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_MISSION_ANGELSTONE_COUNT:
            Herald_GetAngelstonInMission(name, obtain_key, key, 10);
            break;
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_GOLDSHOP_MULTIPLY_RATE:
            Herald_GetGoldInShop(name, obtain_key, key);
            break;
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_GAMBLE_GET_ARTIFACT:
            Herald_GetArtifact(name, obtain_key, key);
            break;
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_REQUEST_PARTY:
            Herald_RequestParty(name, obtain_key);
            break;
        }            
    }
    
    //========================================================
    public override void SetData(byte[] pData)
    {
        fcPacket_BroadcastBinary64Ack packet = new fcPacket_BroadcastBinary64Ack();
        packet.ByteToPacket(pData);

        // Each case builds its own fcByteStream over packet.binary, so each decode starts at the
        // first byte of the payload.
        switch((fcE_COMMUNITY_CAST_TYPE)packet.cast_type)
        {
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_OBTAIN_EQUIPMENT_ITEM:
            HeraldSubjectObject object_s = new HeraldSubjectObject();
            fcByteStream stream = new fcByteStream(packet.binary);
            object_s.Deserialize(ref stream);
            // subject_key is passed as the mission key and object_key as the item key.
            Herald_GetItem(fcNetManager.ConvertString(object_s.name), object_s.subject_key, object_s.object_key);
            break;

        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_RANDOMSHOP_ANGELSTONE_COUNT:
            HeraldSubjectObjectCount object_sc = new HeraldSubjectObjectCount();
            fcByteStream stream_sc = new fcByteStream(packet.binary);
            object_sc.Deserialize(ref stream_sc);
            Herald_GetAngelstonInRandomshop(fcNetManager.ConvertString(object_sc.name), object_sc.subject_key, object_sc.object_key, object_sc.count);
            break;

        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_MISSION_ANGELSTONE_COUNT:
            HeraldSubjectObjectCount object_mc = new HeraldSubjectObjectCount();
            fcByteStream stream_mc = new fcByteStream(packet.binary);
            object_mc.Deserialize(ref stream_mc);
            Herald_GetAngelstonInMission(fcNetManager.ConvertString(object_mc.name), object_mc.subject_key, object_mc.object_key, object_mc.count);
            break;

        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_GOLDSHOP_MULTIPLY_RATE:
            HeraldSubjectObjectCount object_gold = new HeraldSubjectObjectCount();
            fcByteStream stream_gold = new fcByteStream(packet.binary);
            object_gold.Deserialize(ref stream_gold);
            // For the gold shop, the decoded count becomes the gold amount and object_key is not
            // used.
            Herald_GetGoldInShop(fcNetManager.ConvertString(object_gold.name), object_gold.subject_key, object_gold.count);
            break;

        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_GAMBLE_GET_ARTIFACT:
            HeraldSubjectObjectCount object_get_a = new HeraldSubjectObjectCount();
            fcByteStream stream_get_a = new fcByteStream(packet.binary);
            object_get_a.Deserialize(ref stream_get_a);
            // The artifact case decodes the count type but uses only the name, subject_key as the
            // shop key and object_key as the item key.
            Herald_GetArtifact(fcNetManager.ConvertString(object_get_a.name), object_get_a.subject_key, object_get_a.object_key);
            break;

        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_REQUEST_PARTY:
            HeraldSubjectObjectCount o = new HeraldSubjectObjectCount();
            fcByteStream s = new fcByteStream(packet.binary);
            o.Deserialize(ref s);
            // For a party request only the name and object_key, taken as the mission key, are
            // used.
            Herald_RequestParty(fcNetManager.ConvertString(o.name), o.object_key);
            break;
        }
    }
    
    //========================================================
    void Herald_GetItem(string name, int mission_key, int key)
    {
        // The item is checked before the mission, so a broadcast with both keys unknown stops at
        // the item lookup; either miss means no chat line.
        fcDataInfoItem pItemInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
        if(pItemInfo == null)    return;
        fcDataInfoMission pMissionInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);
        if(pMissionInfo == null)    return;

        // The first Replace names the text entry, the later ones name none, and the filled text is
        // read from fcGameText.p_temp_text right after, so these calls must run as one
        // uninterrupted sequence.
        fcGameText.Replace("GT_Herald_Obtain_Item", "{name}", name);
        fcGameText.Replace("{mission}", pMissionInfo._name);
        fcGameText.Replace("{item}", pItemInfo._name);
        
        string contents = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
        contents += fcGameText.p_temp_text;
        // The line goes to the All chat channel with an empty second string and 0 as the last
        // argument, the same call the other direct helpers use.
        fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, contents, string.Empty, 0);
    }

    void Herald_GetArtifact(string name, int shop_key, int key)
    {
        fcDataInfoItem pItemInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
        if(pItemInfo == null)    return;
        fcDataInfoShop pShopInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(shop_key, fcE_DATAINFO_TYPE.Shop);
        if(pShopInfo == null)    return;

        fcGameText.Replace("GT_Herald_Obtain_Artifact_Ancient", "{name}", name);
        fcGameText.Replace("{shop}", pShopInfo._shop_name);
        string color_name = fcItemManager.GetItemGradeColorString(pItemInfo.p_item_grade, false);
        color_name += pItemInfo._name;
        color_name += "[-]";
        fcGameText.Replace("{item}", color_name);                        
        
        string contents = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
        contents += fcGameText.p_temp_text;
        // Artifact broadcasts are queued as an fcGM_Add_Chat message with 10f as its second
        // argument, while the other chat helpers here add the line to the chat window at once.
        fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_Add_Chat(contents,10f));
    }

    /// <summary>
    /// The angel stone is looked up in the skill table, not the item table, and must exist along
    /// with the shop.
    /// </summary>
    void Herald_GetAngelstonInRandomshop(string name, int shop_key, int angelstone_key, int count)
    {
        fcDataInfoSkill pAngelStone = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(angelstone_key, fcE_DATAINFO_TYPE.Skill);
        if(pAngelStone == null)    return;
        fcDataInfoShop pShopInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(shop_key, fcE_DATAINFO_TYPE.Shop);
        if(pShopInfo == null)    return;

        fcGameText.Replace("GT_Herald_Obtain_AngelStone_In_Shop", "{name}", name);
        fcGameText.Replace("{shop}", pShopInfo._shop_name);
        fcGameText.Replace("{angel}", pAngelStone._name);
        // The count is shown as plain digits; for example, a count of 30 fills {n} with "30".
        fcGameText.Replace("{n}", count.ToString());

        string contents = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
        contents += fcGameText.p_temp_text;
        fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, contents, string.Empty, 0);
    }

    void Herald_GetAngelstonInMission(string name, int mission_key, int angelstone_key, int count)
    {
        fcDataInfoSkill pAngelStone = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(angelstone_key, fcE_DATAINFO_TYPE.Skill);
        if(pAngelStone == null)    return;
        fcDataInfoMission pMissionInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);
        if(pMissionInfo == null)    return;
        
        fcGameText.Replace("GT_Herald_Obtain_AngelStone_In_Mission", "{name}", name);
        fcGameText.Replace("{mission}", pMissionInfo._name);
        fcGameText.Replace("{angel}", pAngelStone._name);
        fcGameText.Replace("{n}", count.ToString());

        string contents = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
        contents += fcGameText.p_temp_text;
        fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, contents, string.Empty, 0);
    }

    void Herald_GetGoldInShop(string name, int shop_key, int gold)
    {
        // Only the shop is looked up; the gold value is used as given.
        fcDataInfoShop pShopInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(shop_key, fcE_DATAINFO_TYPE.Shop);
        if(pShopInfo == null)    return;
        
        fcGameText.Replace("GT_Herald_Obtain_Gold_In_Mission", "{name}", name);
        fcGameText.Replace("{shop}", pShopInfo._shop_name);
        fcGameText.Replace("{gold}", fcSingleton<fcGameText>.Instance.GetNumberComma(gold));

        string contents = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
        contents += fcGameText.p_temp_text;
        fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, contents, string.Empty, 0);
    }

    void Herald_RequestParty(string name, int mission_key)
    {
        // A party request sent by the player is ignored, judged by an exact match with the local
        // player's name.
        if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name == name)    return;
        fcDataInfoMission pMissionInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);
        if(pMissionInfo == null)    return;
        // Enter Condition
        if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < pMissionInfo._start_enter_level)    return;
        // Like the level check above, the battle point for deck type None and the stamina of the
        // mission's stamina type must each reach the mission's value; a hero at level 20 facing a
        // _start_enter_level of 25 has already returned before this line.
        if(fcSingleton<fcPlayerInfo>.Instance.GetBattlePoint(fcE_DECK_TYPE.None) < pMissionInfo._enter_battle_point)    return;
        // The stamina array is indexed by the numeric value of the mission's _stamina_type.
        if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)pMissionInfo._stamina_type] < pMissionInfo.p_stamina_value)    return;
       
        fcGameText.Replace("GT_Herald_Request_Party", "{name}", name);
        fcGameText.Replace("{mission}", pMissionInfo._name);
        // Unlike the other helpers, a party request goes to the top message box with type NONE,
        // not to chat, and carries no herald emoticon.
        fcSingleton<fcUIManager>.Instance.p_top_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.NONE);        
    }
    //========================================================
    public override bool Update()
    {
        return false;
    }
}
