/*
 * Fills one ranking-match history row from a RankingMatchHistoryInfo. Awake caches the opponent
 * icon and flag textures, and SetData needs them. SetData works out hero data for dummy opponents,
 * shows win or loss markers with the rank change, and writes the fame, name and elapsed-time
 * labels.
 */
using UnityEngine;

public class fcUIM_RankingMatch_History_Item : MonoBehaviour {


	private UITexture _icon;
	private UITexture _flag_icon;

	void Awake()
	{
		fcGameObject.FindComponent<UITexture>(gameObject, "PlayerIcon", ref _icon);
		fcGameObject.FindComponent<UITexture>(gameObject, "Flag", ref _flag_icon);
	}

	public void SetData(RankingMatchHistoryInfo data)
	{
		// 랭킹전 더미 유저는 상대 영웅 정보를 알아낼수 없기에 예외처리
		if(data._opponent_hero_no <= 0)
		{
			fcCharacter cha = null;
			int level = 0;
			// The lookup is by rank. If it fails, the hero level and key stay as received, and the
			// icon and name below use them.
			if(fcSingleton<fcDataManager>.Instance._other_data.GetRankingMatchDummyData(data._after_rank, ref cha, ref level))
			{
				data._opponent_hero_level = (short)cha.p_level;
				data._opponent_hero_key = (short)cha.p_CharacterKey;
			}
		}

		if(data._result == 1)
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(this.gameObject, "Lose", false);
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(this.gameObject, "Dwon", false);
			// The rank change is before minus after, e.g. before 120 and after 100 shows 20.
			int r = data._before_rank - data._after_rank;
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rank_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(r), false);
		}
		
		if(data._result == 0)
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(this.gameObject, "Win", false);
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(this.gameObject, "Up", false);
			int r = data._before_rank - data._after_rank;
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rank_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(r), false);
		}
	
		if(data._opponent_player_level > 0)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Fame_Label", data._opponent_player_level.ToString(), false);
		}
		// The fame background is visible only when the opponent player level is above zero, the
		// same test that decides whether Fame_Label was written.
		GameObject fameBG = fcGameObject.FindChild(gameObject, "FameBG");
		fameBG.SetActive(data._opponent_player_level > 0 ? true : false);
		
		fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, fcDataManager.GetHeroIconName(data._opponent_hero_key, 1), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		fcSingleton<fcUIManager>.Instance.SetFlagDataUI(_flag_icon, (int)data._opponent_nation_code);

		string str = string.Empty;
		// This is the same hero-number test as at the top: a positive number marks a real player,
		// whose converted name is shown directly.
		if(data._opponent_hero_no > 0)
		{
			str = fcNetManager.ConvertString(data._opponent_player_name);
		}
		else
		{
			// 더미 유저 이름은 Key 값으로 치환
			str = fcSingleton<fcDataManager>.Instance.GetDummyName(fcNetManager.ConvertString(data._opponent_player_name));
		}

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", "Lv." + data._opponent_hero_level + " " +  str, false);
		// Minutes are turned into seconds for the formatter, and the result replaces {Time} in the
		// GT_Old_Time text held in the shared fcGameText buffer.
		string time = fcSingleton<fcGameText>.Instance.GetOnePartTimeString(data._update_time_minutes * 60);
		fcGameText.SetText("GT_Old_Time");
		fcGameText.Replace("{Time}",time);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Time_Label", fcGameText.p_temp_text, false);
	}
}
