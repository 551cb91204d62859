/*
 * Fills one quest list row, either for a quest or for the daily stamina reward. The quest path
 * runs SetData and then the base Reflesh, which derives the step numbers and calls the _SetInfo
 * override here for the title, step count and progress bar. The stamina path sets the claim window
 * and _get_reward in SetData(ReveiveStaminaInfo), and SetDailyStaminaComplete reads the stamina
 * data that call stored. Reward clicks that pass the base check send either the stamina request or
 * the reward request for this quest's key.
 */
using UnityEngine;
using System;

public class fcUIM_Quest_Item : fcUIM_Quest_ItemBase
{
	ReveiveStaminaInfo _daily_stamina_data;
	UISlider _pro;
	
	void Event_Click( string strName )
	{
		// GetReward returns false only for a reward click while _get_reward is false; move-scene
		// and reward-info clicks are handled inside it and need nothing more here.
		if( false == GetReward( strName ) ) return;
		
		if( strName == _btn_reward ) { 
			//	일일 스테미너 보상.
			if( null != _daily_stamina_data ) {
				// No stamina request is sent when MaxStaminaCheck rejects adding add_stamina to
				// the normal stamina.
				if( false == fcSingleton<fcUIManager>.Instance.p_purchase.MaxStaminaCheck( fcE_STAMINA_TYPE.Normal, _daily_stamina_data.add_stamina ) )
					return;
					
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_ReceiveStaminaReq();
			}
			else
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_RewardCompleteQuestReq( _data._key );
		}
	}
		
	public override void SetData( fcDataInfoQuest data, bool ui_disble = false )
	{
		base.SetData( data, ui_disble );
		
		// With ui_disble set, the progress bar is never looked up, so _pro stays unset; _SetInfo
		// guards each _pro use with the same flag.
		if( false == _ui_disble ) {
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, "Mailge", false );
			fcGameObject.FindComponent<UISlider>( gameObject, "ProgressBar", ref _pro );
			fcSingleton<fcUIManager>.Instance.SetSprite( gameObject, "Icon", data.icon );
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, "Restriction_Label", false );

			if ( data.restriction_level > 0 && fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < data.restriction_level ) {
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, "Restriction_Label", true );
				fcGameText.SetText("GT_Quest_Restriction");
				fcGameText.Replace( "{Value}", data.restriction_level.ToString() );
				fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Restriction_Label", fcGameText.p_temp_text, false );
			}
			
			int mileage_count = 0;
			// Only Daily, Weekly and Monthly quests get a mileage amount; any other sub type keeps
			// 0, so the Mailge object hidden above stays hidden.
			if( _data._sub_type == fcE_SUB_QUEST_TYPE.Daily )
				mileage_count = fcSingleton<fcDataManager>.Instance._other_data._complete_daily_quest_get_mileage;
			else if( _data._sub_type == fcE_SUB_QUEST_TYPE.Weekly )
				mileage_count = fcSingleton<fcDataManager>.Instance._other_data._complete_weekly_quest_get_mileage;
			else if( _data._sub_type == fcE_SUB_QUEST_TYPE.Monthly )
				mileage_count = fcSingleton<fcDataManager>.Instance._other_data._complete_monthly_quest_get_mileage;
				
			if ( mileage_count > 0 ) {
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, "Mailge", true );
				fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Mileage_Label", mileage_count.ToString(), false );
			}
		}
		Reflesh();
	}

	protected override void _SetInfo( int step, int count, int reward_step )
	{
		base._SetInfo( step, count, reward_step );
		
		fcGameText.Reset();
		fcGameText.Append( _data.title );
		fcGameText.Replace( "{Value}", fcGameText.Instance.GetNumberComma( _data.value ) );
		var battle_point_str = fcSingleton<fcDataManager>.Instance._other_data._helper_battle_point.ToString();
		fcGameText.Replace( "{Point}", battle_point_str );
		
		// Unlike the popup, contents are appended to the title in the same buffer, so Title_Label
		// shows both, and the replacements run again over the whole text.
		if ( _data.contents.Length > 0 ) {
			fcGameText.Append( "\n[ff9f00]" + _data.contents );
			fcGameText.Replace( "{Value}", fcGameText.Instance.GetNumberComma( _data.value ) );
			fcGameText.Replace( "{Point}", battle_point_str );
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Title_Label", fcGameText.p_temp_text, false );
		
		int maxStep = fcSingleton<fcQuestManager>.Instance.GetLastStep(_data);
		// 퀘스트 완료 단계
		fcGameText.SetText( "GT_Complete_Step" );
		fcGameText.Append( " : " );
		fcGameText.Append( reward_step + "/" + maxStep );
		// Single-step quests get an empty Complete_Label and, when the bar exists, the progress
		// bar moved to x 120.
		if(maxStep <= 1){
			fcGameText.Reset();
			if( _ui_disble == false ) _pro.gameObject.transform.localPosition = new Vector3(120f,0,0);
		}
		
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Complete_Label", fcGameText.p_temp_text, false );
		
		if( false == _ui_disble ) {
			// Count is clamped to the target: value 1000 with count 1500 shows 1,000/1,000 and a
			// full bar, while count 250 shows 250/1,000 and 0.25. A target of 0 with a count of 0
			// or more takes the full branch, so the division is not reached.
			int b_CalcValue = (count >= _data.value) ? _data.value : count;
			if( b_CalcValue >= _data.value ) {
				//	보상이 없는 종료 퀘스트의 달성시 점수 표시
				fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "ProgressLabel", fcGameText.Instance.GetNumberComma( _data.value ) + "/" + fcGameText.Instance.GetNumberComma( _data.value ), false );
				_pro.value = 1;
			}	
			else {
				fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "ProgressLabel", fcGameText.Instance.GetNumberComma( b_CalcValue ) + "/" + fcGameText.Instance.GetNumberComma( _data.value ), false );
				_pro.value = ( float )( b_CalcValue ) / ( float )( _data.value );				
			}	
		}	
	}
	
	public void SetData( ReveiveStaminaInfo data )
	{
		_daily_stamina_data = data;
		
		fcSingleton<fcUIManager>.Instance.SetSprite( gameObject, "Icon", "AchiveIcon2" );		
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, _btn_move_scene, false );
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, "Mailge", false );
		
		//	현재 일정과 보상이 지급되는 시간을 체크.
		fcGameText.SetText( "GT_DailyStamina_Contents" );
		//"{Time}분간 스테미나 {Value}개가 지급됩니다."
		string time = string.Empty;
		var utc = DateTime.Now.ToUniversalTime().AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_server_utc);		
		int h = utc.Hour * 60 * 60;		
		int m = utc.Minute * 60;
		int s = utc.Second;
		int n = h + m + s;	
		
		int receive_time = data.receive_time * 60 * 60;
		// n is the server-adjusted UTC time of day in seconds, and sec is the offset from now to
		// receive_time o'clock UTC, negative once that hour has passed. At 13:30:00 n = 48600, and
		// with receive_time 12 sec = 43200 - 48600 = -5400, so date_time is the local clock time
		// of the window start.
		int sec = receive_time - n;	
		
		DateTime date_time = DateTime.Now.AddSeconds( sec );		
		if( date_time.Hour < 10 )
			time += "0";
		time += date_time.Hour + " : ";
		if( date_time.Minute < 10 )
			time += "0";
		
		// The end hour is the start hour plus restrict_time, padded like the start; a start of
		// 21:05 with restrict_time 2 gives "21 : 05 ~ 23 : 05".
		time = time + date_time.Minute + " ~ " + (( date_time.Hour + data.restrict_time < 10 ) ? "0" : "" ) + ( date_time.Hour + data.restrict_time )+ " : ";
		
		if( date_time.Minute < 10 )
			time += "0";
		time += date_time.Minute;

		fcGameText.Replace( "{Time}", time );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Title_Label", fcGameText.p_temp_text, false );
		_reward_data = new fcRewardData( fcE_REWARD_TYPE.Stamina, 1, data.add_stamina );		
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Reward_Label",
			fcSingleton<fcUIManager>.Instance.SetRewardItemUI( _reward_data, fcGameObject.FindChild( gameObject, _btn_reward_info ), true ), false );
		//	조건에 맞을경우 보상받기 활성
		bool is_reward = utc.Hour >= data.receive_time && data.receive_time + data.restrict_time > utc.Hour;
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_reward, is_reward ? "GT_Get" : "GT_Playing", true);
		if( false == is_reward )
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_get, false, true );		
		
		// Feeds the base GetReward check, so reward clicks outside the window are dropped.
		_get_reward = is_reward;
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, "Complete", false );
		
		if( false == _ui_disble ) {
			fcGameObject.FindComponent<UISlider>( gameObject, "ProgressBar", ref _pro);
			_pro.gameObject.SetActive(false);
		}
	}
	
	public void SetDailyStaminaComplete()
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, "Complete", true );
		fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_get, false, true );
		
		// The popup shows a Stamina reward whose count is add_stamina and whose value is 1,
		// matching the reward built in SetData.
		fcRewardData data = new fcRewardData( fcE_REWARD_TYPE.None, 0, 0 );
		data.count = _daily_stamina_data.add_stamina;
		data.type = fcE_REWARD_TYPE.Stamina;
		data.value = 1;		
		fcSingleton<fcUIManager>.Instance.p_reward_popup.Show( data, null, string.Empty, null );
	}
}
