/*
 * Shows a popup when an achievement quest step is completed. Awake wires clicks on the exit
 * button, the go-quest button and the full-screen background, finds the tween under BackGround and
 * fills the fixed labels. SetData fills the quest text and step count, plays the tween forward and
 * plays the reward sound. Exit or background clicks clear the main UI's popup reference and report
 * the completion to the quest manager. Go-quest clears the achievement list and opens the quest
 * scene on its Achievement tab, and both paths end in Close.
 */
using UnityEngine;

public class fcUIM_Quest_Achievements_Item : MonoBehaviour
{
	private const string _btn_exit = "Btn_EXIT";
	private const string _btn_go_quest = "Btn_GoQuest";
	private const string _bg = "FullBG";
	
	protected fcUITween _ts;
	
	private void Awake()
	{
		fcUIEventButton.EventClick( gameObject, _btn_exit, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _btn_go_quest, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _bg, fcE_SOUND_TYPE.Button );
		_ts = fcGameObject.FindComponent<fcUITween>( gameObject, "BackGround", ref _ts, true );
		
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Title_Label", "GT_Quest_AchievementComplete_Title", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "RewardName_Label", "GT_Quest_Complete_Reward_Name", true );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Btn_GoQuest_Label", "GT_Quest_Complete_GoQuest", true );
	}
	
	private void Event_Click( string strName )
	{
		if ( strName == _btn_exit || _bg == strName ) 
		{
			fcSingleton<fcUIManager>.Instance.p_main_ui.p_popup_item = null;
			fcSingleton<fcQuestManager>.Instance.QuestCompleteEvent();
			Close();
		} 
		else if ( strName == _btn_go_quest ) 
		{
			fcSingleton<fcQuestManager>.Instance.AchievenmentListClear();
			fcSingleton<fcUIManager>.Instance.ChangeScene( fcE_UI_TYPE.M_Quest );
			fcSingleton<fcUIManager>.Instance.p_quest_ui.SetUI( fcE_SUB_QUEST_TYPE.Achievement );
			Close();
		}
	}
	
	public void SetData( fcDataInfoQuest data , int step )
	{
		// 스탭이 초과 되었을경우 함수 호출 없이 그냥 종료
		int maxStep = fcSingleton<fcQuestManager>.Instance.GetLastStep(data);
		// A step past the quest's last step leaves the popup untouched, with no tween, text or
		// sound; e.g. step 4 with maxStep 3 returns here.
		if ( maxStep < step ) return;
		
		if( null != _ts ) _ts.Forward();
		
		fcGameText.Reset();
		fcGameText.Append( data.title );
		// Both placeholders are filled in the shared text buffer before its text is copied to the
		// label: {Value} gets the comma-formatted target value and {Point} gets the helper battle
		// point.
		fcGameText.Replace( "{Value}", fcGameText.Instance.GetNumberComma( data.value ) );
		var battle_point_str = fcSingleton<fcDataManager>.Instance._other_data._helper_battle_point.ToString();
		fcGameText.Replace( "{Point}", battle_point_str );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Contents_Title_Label", fcGameText.p_temp_text, false );
		
		if ( data.contents.Length > 0 ) {
			fcGameText.Reset();
			fcGameText.Append( "\n[ff9f00]" + data.contents );
			fcGameText.Replace( "{Value}", fcGameText.Instance.GetNumberComma( data.value ) );
			fcGameText.Replace( "{Point}", battle_point_str );
		}
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Contents_Label", fcGameText.p_temp_text, false );
		// 퀘스트 완료 단계
		fcGameText.SetText( "GT_Complete_Step" );
		fcGameText.Append( " : " );
		fcGameText.Append( step + "/" + maxStep );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Complete_Label", fcGameText.p_temp_text, false );	
		
		fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.RewardPopup, true, 1f );		
	}
	
	public void Close()
	{
		// Destroy waits for the reverse tween's callback, so the popup stays until its closing
		// animation ends.
		_ts.Reverse( () => { Destroy( gameObject ); } );
	}
}
