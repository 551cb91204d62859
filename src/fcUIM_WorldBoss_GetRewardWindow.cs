/*
 * Reward popup for world boss or death match results. Awake wires OK and the background to
 * closing, caches the tween, table and third icon, and sets default labels, then the caller runs
 * SetData or SetDataDeathMatch. Both setters fill the reward labels, build a rank text as either a
 * plain place or a top percentage, and relayout the table because they hide rows. Closing plays
 * the tween backwards and destroys the object when it ends.
 */
using UnityEngine;

public class fcUIM_WorldBoss_GetRewardWindow : MonoBehaviour {

	private const string	_btn_ok = "Btn_OK";
	private const string	_bg = "BlackBG";

	protected fcUITween	_ts;

	private UITexture _icon;
	private UITable _tb;
	
	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_ok, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _bg, fcE_SOUND_TYPE.Button);
		
		// _ts may stay null, which SetData checks before playing it forward.
		_ts = fcGameObject.FindComponent<fcUITween>(gameObject, "BG", ref _ts ,  true);
		fcGameObject.FindComponent<UITable>(gameObject, "Reward" , ref _tb);
		
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rank_Point_Label", "0" );
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "RewardCount_Label", "0" );
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Contents_Label", "GT_WorldBoss_GetReward_Comment" , true);
		
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_ok, "GT_OK", true);
		fcGameObject.FindComponent<UITexture>(gameObject, "Icon3" , ref _icon);
	}
	
	void Event_Click(string strName)
	{
		if( strName == _btn_ok || _bg == strName )
		{
			_ts.Reverse(()=> 
			{
				Destroy(gameObject);
			});
		}
		
	}

	public void SetData( int point , int carat )
	{
		if( _ts != null )
		{
			_ts.Forward();
		}
		
		// Only two reward rows are used here, so the third row is hidden.
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject , "Reward3" , false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", fcSingleton<fcGameText>.Instance.GetText("GT_Reward_WorldBoss"), false);
		
		string str = fcSingleton<fcGameText>.Instance.GetNumberComma(point);
		
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject , "Reward_Label1" , str );
		
		str = fcSingleton<fcGameText>.Instance.GetNumberComma(carat);
		
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject , "Reward_Label2" , str );
		
		// Ranks within _ranking_persent_value are shown as a place number. Ranks beyond it are
		// shown as a percentage of all participants rounded up, e.g. rank 37 of 500 gives 7.4,
		// shown as 8.
		if(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._before_all_rank <= fcSingleton<fcDataManager>.Instance._other_data._ranking_persent_value )
		{
			fcGameText.SetText("GT_Th");
			fcGameText.Replace("{Value}",fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._before_all_rank.ToString());
		}
		else
		{
			fcGameText.SetText("GT_Rank");
			float result = (float)fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._before_all_rank / (float)fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._before_all_participant*100;
			fcGameText.Replace("{Value}",Mathf.Ceil(result).ToString());
		}
		
		fcGameText.Append(" "+fcSingleton<fcGameText>.Instance.GetText("GT_RankReward"));
		
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject , "Rank_Label" , fcGameText.p_temp_text);
		
		// Rows were hidden above, so the NGUI table is flagged to reposition its children.
		_tb.repositionNow = true;
	}

	// 최종 보상 수령창의 데스매치 보상 정보

	public void SetDataDeathMatch( int point, int key, int count, int carat, int rank, int participant )
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", fcSingleton<fcGameText>.Instance.GetText("GT_Reward_DeathMatch"), false);

		string str = fcSingleton<fcGameText>.Instance.GetNumberComma(point);

		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject , "Reward_Label1" , str );

		fcSingleton<fcUIManager>.Instance.SetSprite(gameObject, "Icon1", "DeathMatchGold" );

		// A zero or negative carat amount hides the second reward row instead of showing 0.
		if(carat > 0)
		{
			str = fcSingleton<fcGameText>.Instance.GetNumberComma(carat);
			
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject , "Reward_Label2" , str );
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject , "Reward2" , false);
		}

		str = fcSingleton<fcGameText>.Instance.GetNumberComma(count);
		
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject , "Reward_Label3" , str );

		// The item icon goes into the cached Icon3 texture, and an unknown key leaves it
		// unchanged.
		fcDataInfoItem data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(key, fcE_DATAINFO_TYPE.Item);
		if(data != null)
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, data._resouce_icon, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		}


		// Without stage UI, the rank label and table reposition are skipped. This method never
		// plays the tween forward.
		if(fcSingleton<fcUIManager>.Instance.p_stage_ui == null)
			return;

		if(rank <= fcSingleton<fcDataManager>.Instance._other_data._ranking_persent_value )
		{
			fcGameText.SetText("GT_Th");
			fcGameText.Replace("{Value}",rank.ToString());
		}
		else
		{
			fcGameText.SetText("GT_Rank");
			// This is the same rounding as the world boss case, but with the rank and participant
			// count passed in, e.g. 3 of 40 gives 7.5, shown as 8.
			float result = (float)rank / (float)participant*100;
			fcGameText.Replace("{Value}",Mathf.Ceil(result).ToString());
		}
		fcGameText.Append(" "+fcSingleton<fcGameText>.Instance.GetText("GT_RankReward"));
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject , "Rank_Label" , fcGameText.p_temp_text);
		_tb.repositionNow = true;
	}
}
