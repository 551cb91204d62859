/*
 * Turns a server herald broadcast into notices on the client. SetData decodes the packet, converts
 * the sender name and dispatches on herald_type to one helper per kind; a type with no matching
 * case does nothing. Most helpers look up static data by the packet's param keys, fill a localized
 * template through fcGameText, prefix the herald emoticon and add the text to all-chat. Some add
 * it at once, and some queue an fcGM_Add_Chat through fcGameMessageManager. The two help-request
 * kinds show a top message box instead, and only to other players who could join. Update does
 * nothing, so all work happens while decoding.
 */
using UnityEngine;

public class fcGM_Net_HeraldAck : fcGameMessage
{
    //=================================================
    public fcGM_Net_HeraldAck(){}
	
    //=================================================
    // Set Data
    public override void SetData(byte[] pData)
    {
		fcPacket_HeraldAck packet = new fcPacket_HeraldAck();
		packet.ByteToPacket(pData);
	
		// param1 is a skill, item or mission key depending on the case, and param2, where used, is
		// a mission or shop key.
		switch((fcE_HERALD_TYPE)packet.herald_type)
		{
			case fcE_HERALD_TYPE.ANGELSTONE_GRADE_UP://천사석 레벨업
				herald_skill(fcNetManager.ConvertString(packet.name), packet.sender_player_no, packet.param1);
				break;
			case fcE_HERALD_TYPE.REINFORCEMENT_EQUIPMENT_ITEM://장비 강화
				herald_reinforce_item(fcNetManager.ConvertString(packet.name), packet.sender_player_no, packet.param1);
				break;
			case fcE_HERALD_TYPE.WORLD_BOSS_RANKING_REWARD://월드보스 보상
				herald_Reward("GT_Herald_WorldBoss_Reward", fcNetManager.ConvertString(packet.name), packet.sender_player_no);
				break;
			case fcE_HERALD_TYPE.DEATH_MATCH_RANKING_REWARD://데스매치 보상
				herald_Reward("GT_Herald_DeathMatch_Reward", fcNetManager.ConvertString(packet.name), packet.sender_player_no);
				break;
			case fcE_HERALD_TYPE.RANKING_MATCH_RANKING_REWARD://랭킹결투 보상
				herald_Reward("GT_Herald_RankingMatch_Reward", fcNetManager.ConvertString(packet.name), packet.sender_player_no);
				break;
			case fcE_HERALD_TYPE.OBTAIN_EQUIPMENT_ITEM://유일한 장비 획득
				Herald_GetItem(fcNetManager.ConvertString(packet.name), packet.sender_player_no, packet.param1, packet.param2);
				break;
			case fcE_HERALD_TYPE.GAMBLE_GET_ARTIFACT://도박 엔틱 아이템 획득
				Herald_GetArtifact(fcNetManager.ConvertString(packet.name), packet.sender_player_no, packet.param1, packet.param2);
				break;
			case fcE_HERALD_TYPE.REQUEST_PARTY://원정 도움요청
				Herald_RequestParty(fcNetManager.ConvertString(packet.name), packet.param1);
				break;
			case fcE_HERALD_TYPE.REQUEST_DEATHMATCH://데스매치 도움요청
				Herald_RequestDeathMatch(fcNetManager.ConvertString(packet.name));
				break;
		}
    }

	//=================================================
	// 천사석 레벨업
	void herald_skill(string name, ulong sender_player_no, int key)
	{
		fcDataInfoSkill info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(key, fcE_DATAINFO_TYPE.Skill);
		// An unknown skill key ends the method silently, so no chat line is posted.
		if(info == null)
			return;
		
		// The three-argument Replace starts from the template for the key, and the two-argument
		// calls keep substituting into that same working text, which is read back from
		// p_temp_text. These calls must stay in order, with no other use of fcGameText in between.
		fcGameText.Replace("GT_Herald_AngelStone", "{name}", name);
        fcGameText.Replace("{skill}", info._name);
        
        // The {g} placeholder always receives 6, whatever the packet or the skill data holds.
        int grade = 6;
		fcGameText.Replace("{g}", grade.ToString());
        
		string msg = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
		msg += fcGameText.p_temp_text;
		
		// Posted to chat immediately, unlike the reinforce and artifact notices, which are queued.
		fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, msg, fcE_CHAT_SUB_TYPE.None, name, sender_player_no);
	}
	
	//=================================================
	// 장비 강화
	void herald_reinforce_item(string name, ulong sender_player_no, int key)
	{
		fcDataInfoItem info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
		if(info == null)
			return;
		
        fcGameText.Replace("GT_Herald_Reinforce_Item", "{name}", name);
        fcGameText.Replace("{item}", info._name);
        // {lv} is filled with the item's equip level from the data table, not with a value from
        // the packet.
        fcGameText.Replace("{lv}", info._equip_level.ToString());

		string msg = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
		msg += fcGameText.p_temp_text;
		
        // Queued as an fcGM_Add_Chat with 3.0 as its delay value rather than added directly; the
        // artifact notice uses 10.0.
        fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_Add_Chat(msg, 3.0f, name, sender_player_no));
	}
	
	//=================================================
	// 보상
	void herald_Reward(string text_name, string name, ulong sender_player_no)
	{
		// Shared by the three ranking-reward types: only the template key differs, and {name} is
		// the only placeholder filled.
		fcGameText.Replace(text_name, "{name}", name);
		string msg = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
		msg += fcGameText.p_temp_text;
		
		fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, msg, fcE_CHAT_SUB_TYPE.None, name, sender_player_no);
	}
	
	//=================================================
	// 유일한 장비 획득
	void Herald_GetItem(string name, ulong sender_player_no, int key, int mission_key)
	{
		fcDataInfoItem info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
		if(info == null)
			return;
		
		fcDataInfoMission mission = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);
		// Both the item and the mission must exist in the data tables; otherwise nothing is
		// posted.
		if(mission == null)
			return;
		
		fcGameText.Replace("GT_Herald_Obtain_Item", "{name}", name);
		fcGameText.Replace("{mission}", mission._name);
		fcGameText.Replace("{item}", info._name);
		
		string msg = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
		msg += fcGameText.p_temp_text;
		
		fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, msg, fcE_CHAT_SUB_TYPE.None, name, sender_player_no);
	}
	
	//=================================================
	// 도박 엔틱 아이템 획득
	void Herald_GetArtifact(string name, ulong sender_player_no, int key, int shop_key)
	{
		fcDataInfoItem info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
		if(info == null)
			return;
		
		fcDataInfoShop shop = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoShop>(shop_key, fcE_DATAINFO_TYPE.Shop);
		if(shop == null)
			return;
		
		fcGameText.Replace("GT_Herald_Obtain_Artifact_Ancient", "{name}", name);
		fcGameText.Replace("{shop}", shop._shop_name);
		
		// The item name is wrapped between the color string for its grade and the closing "[-]"
		// marker, and this wrapped text fills {item}.
		string message = fcItemManager.GetItemGradeColorString(info.p_item_grade);
		message += info._name;
		message += "[-]";
		
		fcGameText.Replace("{item}", message);
		
		string msg = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Herald) + " ";
		msg += fcGameText.p_temp_text;
		
		fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_Add_Chat(msg, 10.0f, name, sender_player_no));
	}
	
	//=================================================
	// 원정 도움 요청
	void Herald_RequestParty(string name, int mission_key)
	{
		// The notice is dropped for the requester themself, outside the main scene, or when the
		// local hero fails the mission's level, battle point or stamina entry check; any failed
		// check returns early.
		if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name == name)
		{
			return;
		}
		
		if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene)
		{
			return;
		}
		
		fcDataInfoMission info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(mission_key, fcE_DATAINFO_TYPE.Mission);
		if(info == null)
		{
			return;
		}
		
		if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < info._start_enter_level)
		{
			return;
		}
		
		if(fcSingleton<fcPlayerInfo>.Instance.GetBattlePoint(info._deck_type) < info._enter_battle_point)
		{
			return;
		}
		
		// Stamina is read from m_stamina at the index given by the mission's stamina type cast to
		// int.
		if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)info._stamina_type] < info.p_stamina_value)
		{
			return;
		}
		
		fcGameText.Replace("GT_Herald_Request_Party", "{name}", name);
		fcGameText.Replace("{mission}", info._name);
		
		fcSingleton<fcUIManager>.Instance.p_top_message_box.ShowMessage(fcGameText.p_temp_text);
	}
	
	//=================================================
	// 데스매치 도움 요청
	void Herald_RequestDeathMatch(string name)
	{
		if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name == name)
		{
			return;
		}
		
		if(fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.MainScene)
		{
			return;
		}
		
		// The death-match mission comes from GetDeathMatchMission rather than a packet key, and
		// stamina is checked against the daily death-match slot.
		fcDataInfoMission info = fcSingleton<fcDataManager>.Instance.GetDeathMatchMission();
		if(info == null)
		{
			return;
		}
		
		if(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < info._start_enter_level)
		{
			return;
		}
		
		if(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_daily_stamina[(int)fcE_DAILY_ACTIVITY_TYPE.DAT_DEATHMATCH] < info.p_stamina_value)
		{
			return;
		}

		// The text is shown as stored with no placeholders filled, so the requester's name is not
		// substituted.
		fcSingleton<fcUIManager>.Instance.p_top_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Herald_Request_DeathMatch"));
	}
	
    //=================================================
    // Update
    public override bool Update()
    {
        return false;
    }
}
