/*
 * Turns herald broadcasts into chat lines. A message can be built either from a decoded packet in
 * SetData or directly through the three-argument constructor, which covers only the angel stone
 * and item reinforce types. SetData decodes packet.binary into HeraldObject or HeraldName by cast
 * type, converts the char name to a string and passes it to one helper, which fills a game text
 * template and posts it. Cast types not listed do nothing.
 */
using UnityEngine;

public class fcGM_Net_BroadcastBinary32Ack : fcGameMessage
{
    //========================================================
    public fcGM_Net_BroadcastBinary32Ack()
    {
    }

    //========================================================
    public fcGM_Net_BroadcastBinary32Ack(string name, fcE_COMMUNITY_CAST_TYPE type, int key)
    {
        switch(type)
        {
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_ANGELSTONE_GRADE_UP:
            herald_skill(name, key);
            break;

        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_REINFORCEMENT_EQUIPMENT_ITEM:
            herald_reinforce_item(name, key);
            break;
        }
    }
    
    //========================================================
    public override void SetData(byte[] pData)
    {
        fcPacket_BroadcastBinary32Ack packet = new fcPacket_BroadcastBinary32Ack();
        packet.ByteToPacket(pData);

        // Each case wraps packet.binary in a fresh fcByteStream, so decoding always starts at the
        // payload's first byte; the world boss and death match types carry only a name.
        switch((fcE_COMMUNITY_CAST_TYPE)packet.cast_type)
        {
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_ANGELSTONE_GRADE_UP:
            HeraldObject obj = new HeraldObject();
            fcByteStream stream = new fcByteStream(packet.binary);
            obj.Deserialize(ref stream);
            herald_skill(fcNetManager.ConvertString(obj.name), obj.object_key);
            break;

        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_REINFORCEMENT_EQUIPMENT_ITEM:
            HeraldObject o = new HeraldObject();
            fcByteStream s = new fcByteStream(packet.binary);
            o.Deserialize(ref s);
            herald_reinforce_item(fcNetManager.ConvertString(o.name), o.object_key);
            break;

        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_WORLD_BOSS_RANKING_REWARD:
            HeraldName n = new HeraldName();
            fcByteStream ns = new fcByteStream(packet.binary);
            n.Deserialize(ref ns);
            herald_WorldBossReward(fcNetManager.ConvertString(n.name));
            break;
        case fcE_COMMUNITY_CAST_TYPE.CAST_HERALD_DEATH_MATCH_RANKING_REWARD:
            HeraldName ns1 = new HeraldName();
            fcByteStream ns2 = new fcByteStream(packet.binary);
            ns1.Deserialize(ref ns2);
            herald_DeathMatchReward(fcNetManager.ConvertString(ns1.name));
            break;
        }            
    }
    
    //========================================================
    void herald_skill(string name, int key)
    {        
        // An unknown skill key drops the broadcast without any chat line.
        fcDataInfoSkill pInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(key, fcE_DATAINFO_TYPE.Skill);
        if(pInfo == null)    return;

        // The three-argument Replace names the text entry; the two-argument calls after it name no
        // entry, and the finished text is read from the static fcGameText.p_temp_text, so these
        // calls form one sequence that nothing else may interleave.
        fcGameText.Replace("GT_Herald_AngelStone", "{name}", name);
        fcGameText.Replace("{skill}", pInfo._name);
        // The {g} placeholder always gets the fixed value 6; no grade comes from the packet.
        int grade = 6;
        fcGameText.Replace("{g}", grade.ToString());

        string contents = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
        contents += fcGameText.p_temp_text;
        // The chat line is the herald emoticon, a space, then the filled text.
        fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, contents, string.Empty, 0);
    }

    void herald_reinforce_item(string name, int key)
    {
        fcDataInfoItem pInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
        if(pInfo == null)    return;

        fcGameText.Replace("GT_Herald_Reinforce_Item", "{name}", name);
        fcGameText.Replace("{item}", pInfo._name);
        fcGameText.Replace("{lv}", pInfo._equip_level.ToString());

        string contents = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
        contents += fcGameText.p_temp_text;
        // Unlike the other helpers, this one queues an fcGM_Add_Chat message through
        // fcGameMessageManager instead of calling the chat window directly, passing 3f as its
        // second argument.
        fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_Add_Chat(contents,3f));
    }

    void herald_WorldBossReward(string name)
    {
        fcGameText.Replace("GT_Herald_WorldBoss_Reward", "{name}", name);
        string contents = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
        contents += fcGameText.p_temp_text;
        fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, contents, string.Empty, 0);
    }
    void herald_DeathMatchReward(string name)
    {
        fcGameText.Replace("GT_Herald_DeathMatch_Reward", "{name}", name);
        string contents = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
        contents += fcGameText.p_temp_text;
        fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, contents, string.Empty, 0);
    }
    //========================================================
    public override bool Update()
    {
        return false;
    }
}
