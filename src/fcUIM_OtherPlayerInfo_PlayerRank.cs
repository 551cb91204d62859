/*
 * Fills the other-player window's ranking panel with three summaries: world boss score and rank,
 * death match score and rank, and endless dungeon best step and clear time. Awake writes
 * placeholder text with " - " in every value slot. UpdateLabel later reads the ranking and endless
 * dungeon packets held by the other window and overwrites a summary only where its data is present
 * and positive. Every summary is built in the shared fcGameText buffer with Reset, Append and
 * Replace, then copied to its label from p_temp_text before the next Reset starts another.
 */
using UnityEngine;

public class fcUIM_OtherPlayerInfo_PlayerRank : MonoBehaviour
{
    private UIScrollView _scroll;
	
	void Awake()
    {
		fcGameObject.FindComponent<UIScrollView>(this.gameObject, "ScrollView", ref _scroll);
		// Because this runs from Awake, the content labels show dashes rather than nothing, even
		// if UpdateLabel is never called or finds no data.
		ResetUILabel();
	}
	
	private void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Worldboss_Titlt_Label", "GT_WorldBoss", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "DeathMatch_Titlt_Label", "GT_DeathMatch", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "EndlessDungeon_Titlt_Label", "GT_EndlessDungeon", true);
		
		fcGameText.Reset();
		// Each Replace follows its own Append, so each "{Value}" placeholder is filled before the
		// next line brings in another one.
		fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_DeathMatch_Score") + " : " +fcSingleton<fcGameText>.Instance.GetText("GT_Point"));
		fcGameText.Replace("{Value}", " - ");
		fcGameText.Append("\n\n");
		fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_Main_Rank") + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Th"));
		fcGameText.Replace("{Value}", " - ");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Worldboss_Content_Label", fcGameText.p_temp_text, false);

		fcGameText.Reset();
		fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_DeathMatch_Score") + " : " +fcSingleton<fcGameText>.Instance.GetText("GT_Point"));
		fcGameText.Replace("{Value}", " - ");
		fcGameText.Append("\n\n");
		fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_Main_Rank") + " : " +fcSingleton<fcGameText>.Instance.GetText("GT_Th"));
		fcGameText.Replace("{Value}", " - ");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "DeathMatch_Content_Label", fcGameText.p_temp_text, false);
		
		fcGameText.Reset();
		fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_High_Step")+" : " +fcSingleton<fcGameText>.Instance.GetText("GT_Step"));
		fcGameText.Replace("{Value}" ,	" - ");
		fcGameText.Append("\n\n");
		// The clear time line has no placeholder, so the dash is written straight into the text.
		fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_ClearTime") + " :  - ");
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "EndlessDungeon_Content_Label", fcGameText.p_temp_text, false);
		
	}
	
	public void UpdateLabel()
	{
		fcPacket_GetPlayerRankingAck player_ranking_data = fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_ranking_data;
		fcPacket_GetPlayerEndlessScoreAck endless_dungeon_data = fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_endless_data;
		
		// A missing packet or a zero score leaves the placeholder text from Awake. A value shown
		// by an earlier call also stays, because nothing here resets the label.
		if(player_ranking_data != null && player_ranking_data.world_boss_score > 0)
		{
			fcGameText.Reset();
			fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_DeathMatch_Score") + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Point"));
			// The first Replace fills the score line and the second fills the rank line, each with
			// the number formatted by GetNumberComma.
			fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(player_ranking_data.world_boss_score));
			fcGameText.Append("\n\n");
			fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_Main_Rank") + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Th"));
			fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(player_ranking_data.world_boss_ranking));
			fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Worldboss_Content_Label", fcGameText.p_temp_text, false);
		}
		
		if(player_ranking_data != null && player_ranking_data.death_match_score > 0)
		{
			fcGameText.Reset();
			fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_DeathMatch_Score") + " : " + fcSingleton<fcGameText>.Instance.GetText("GT_Point"));
			fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(player_ranking_data.death_match_score));
			fcGameText.Append("\n\n");
			fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_Main_Rank") + " : " +fcSingleton<fcGameText>.Instance.GetText("GT_Th"));
			fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(player_ranking_data.death_match_ranking));
			fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "DeathMatch_Content_Label", fcGameText.p_temp_text, false);
		}
		
		// The endless dungeon summary depends on step alone. Whenever step is positive,
		// clear_time_seconds is shown through GetTimeString.
		if(endless_dungeon_data != null && endless_dungeon_data.step > 0)
		{
			fcGameText.Reset();
			fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_High_Step")+" : " +fcSingleton<fcGameText>.Instance.GetText("GT_Step"));
			fcGameText.Replace("{Value}" , fcSingleton<fcGameText>.Instance.GetNumberComma(endless_dungeon_data.step));
			fcGameText.Append("\n\n");
			fcGameText.Append( fcSingleton<fcGameText>.Instance.GetText("GT_ClearTime") + " : " + fcSingleton<fcGameText>.Instance.GetTimeString(endless_dungeon_data.clear_time_seconds));
			fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "EndlessDungeon_Content_Label", fcGameText.p_temp_text, false);
		}
		
		// The scroll view is reset after the labels change so the content returns to its start
		// position.
		_scroll.ResetPosition();
	}
}
