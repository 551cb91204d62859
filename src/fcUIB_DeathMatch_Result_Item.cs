/*
 * Fills one row of a death-match result list: the hero's name, a mark on the local player's row, a
 * hero icon chosen by character key and sex, and either the kill count or, in ranking matches,
 * rank details.
 */
using UnityEngine;

public class fcUIB_DeathMatch_Result_Item : MonoBehaviour
{
    public void SetData(fcCharacter hero, int kill = 0)
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "ID", hero.p_name);

        GameObject obj = fcGameObject.FindChild(gameObject, "Mark");
        if(hero.p_battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid)
            obj.SetActive(true);
        else
            obj.SetActive(false);


        obj = fcGameObject.FindChild(gameObject, "HeroIcon");
        
        // Man maps to 1 and any other sex to 0.
        fcSingleton<fcUIManager>.Instance.CreateTexture(obj, fcDataManager.GetHeroIconName(hero.p_CharacterKey, hero.p_sex == fcE_CHARACTER_SEX.Man ? 1 : 0), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Up", false);
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Down", false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rank_Label", string.Empty);

        // Ranking matches show the rank in the KillCount label. It stays "-" with an empty change
        // label unless the local player's team won.
        if(fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.RankingMatch)
        { 
            string rank = "-";
            if (fcSingleton<fcUIManager>.Instance.p_battle_ui.p_win_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
            {
                fcPacket_RankingMatchResultAck data = fcSingleton<fcUIManager>.Instance.p_battle_ui.p_deathmatch_result.p_rankingmatch_data;
                // Rows on the winning team get the up arrow and the others the down arrow.
                if (fcSingleton<fcUIManager>.Instance.p_battle_ui.p_win_team_id == hero.p_team_id)
                {
                    fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Up", true);
                }
                else
                {
                    fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "Down", true);
                }

                int change_rank = 0;
                // The local team reads player ranks as before minus after, so moving from 120 to
                // 100 shows 20. The other team reads opponent ranks as after minus before, so 100
                // to 120 also shows 20.
                if(hero.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id)
                {
                    rank = fcSingleton<fcGameText>.Instance.GetNumberComma(data.after_player_rank);
                    change_rank = data.before_player_rank - data.after_player_rank;
                }
                else
                {
                    rank = fcSingleton<fcGameText>.Instance.GetNumberComma(data.after_opponent_rank);
                    change_rank = data.after_opponent_rank - data.before_opponent_rank;
                }
                fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rank_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(change_rank));
            }
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "KillCount", rank);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "KillCount", kill.ToString());
        }
    }
}
