/*
 * Base for quest list rows. Awake wires the reward, move-scene and reward-info buttons and keeps
 * the reward button object for greying, and SetData stores the quest, the ui_disble flag and its
 * reward. Reflesh finds the player's progress for the quest key in the quest manager, derives
 * step, count and reward_step, and passes them to the protected _SetInfo, which subclasses extend.
 * That _SetInfo sets _get_reward, which GetReward checks before a subclass sends any reward
 * request.
 */
using UnityEngine;

public class fcUIM_Quest_ItemBase : MonoBehaviour
{
	protected const string _btn_reward = "Btn_GetReward";
	protected const string _btn_move_scene = "Btn_MoveScene";
	protected const string _btn_reward_info = "Reward";
	protected fcDataInfoQuest _data;
	protected fcRewardData _reward_data;
	protected bool _ui_disble = false;
	protected bool _get_reward = false;
	protected GameObject _go_btn_get = null;
	
	public fcDataInfoQuest p_data { get { return _data; } }
	public bool p_ui_disble { get { return _ui_disble; } }
	void Awake()
	{
		_go_btn_get = fcUIEventButton.EventClick( gameObject, _btn_reward, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _btn_move_scene, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _btn_reward_info, fcE_SOUND_TYPE.Button );
		
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_move_scene, "GT_SceneMove", true );
	}
	
	protected bool GetReward( string strName )
	{
		if( strName == _btn_reward ) { 
			//	보상 받기.	상속을 받아 구현
			if( false == _get_reward ) return false;
		}
		else if( strName == _btn_move_scene ) {
			//	해당 컨텐츠 시작 씬 이동
			if( _data.ch_scene.Length > 0 )
				fcSingleton<fcUIManager>.Instance.MoveScene( _data.ch_scene, _data.ch_part, _data.ch_mapkey );
		}
		else if( strName == _btn_reward_info ) {
			//	보상 정보
			if( null != _reward_data )
				_reward_data.ShowContents();
		}
		return true;
	}
	
	public virtual void SetData( fcDataInfoQuest data, bool ui_disble )
	{
		_data = data;
		_ui_disble = ui_disble;
		_reward_data = data.reward_data;
	}
	
	public virtual void Reflesh()
	{
		// A quest key missing from the player's quest list gives null info, which is read below as
		// status not 2 and count 0.
		_SetInfo( fcSingleton<fcQuestManager>.Instance.p_quest_list.ContainsKey( _data._key ) ? fcSingleton<fcQuestManager>.Instance.p_quest_list[_data._key] : null );
	}
	
	void _SetInfo( fcQuestInfo info )
	{
		int max_step = fcSingleton<fcQuestManager>.Instance.GetLastStep(_data);
		int reward_step = 0;
		// reward_step counts finished steps. For multi-step quests, level 3 with a next stage
		// gives reward_step 2 and step 3, while the last stage (next_quest_key 0) with status 2
		// keeps its level, e.g. level 5 of max 5 gives step min(6, 5) = 5, which counts as done. A
		// single-step quest gets reward_step 1 with status 2 and 0 otherwise, and step is capped
		// at max_step.
		if( max_step > 1) {
			reward_step = _data.level;
			if(_data.next_quest_key == 0 && info != null && info.status == 2 ){
				reward_step = _data.level;
			}else{
				reward_step --;
				reward_step = reward_step <= 0 ? 0 : reward_step;
			}
		}else{
			if( info != null && info.status == 2 ){
				reward_step = 1;
			}
		}
		
		int count = info == null ? 0 : info.count;
		int step = reward_step + 1;
		step =  step >= max_step ? max_step : step;
		
		_SetInfo( step, count, reward_step );
	}
	
	protected virtual void _SetInfo( int step, int count, int reward_step )
	{	
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Reward_Label",
			fcSingleton<fcUIManager>.Instance.SetRewardItemUI( _data.reward_data, fcGameObject.FindChild( gameObject, _btn_reward_info ), true ), false );
			
		// A Complete status always shows the Get button and allows the claim, whatever the step
		// numbers say.
		bool sbCompeleteQuest = fcSingleton<fcQuestManager>.Instance.GetStatusQuest( _data, fcE_QUEST_STATUS.Complete );
		
		//	퀘스트 달성되면 complete 이미지 표시
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, "Complete", step <= reward_step );
		if( step <= reward_step )
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_get, false, true );
		
		if( true == sbCompeleteQuest )	{
			//	퀘스트완료는 보상 표시 무조건 표시
			_get_reward = true;
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, _btn_move_scene, false );
			fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, _btn_reward, true );
			fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_reward, "GT_Get", true);			
		}
		else {
			
			_get_reward = false;
			//	씬 이동이 있을 경우 완료되면 바로가기 비활성
			if( _data.ch_scene.Length > 0 && step > reward_step ) {
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, _btn_reward, false );
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, _btn_move_scene, true );
			}
			else {
				//	보상 받기를 기본으로
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, _btn_move_scene, false );
				fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, _btn_reward, true );				
				fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_reward, ( step <= reward_step ) ? "GT_Get" : "GT_Playing", true);
				
				if( step <= reward_step ) {
					//	해당 스탭이 완료 될 경우.
					fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_reward, "GT_Get", true);
				}
				else {
					//	해당 스탭이 완료 되지 않았을 경우.
					fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_reward, "GT_Playing", true);
					// An unfinished step greys the reward button; _get_reward is already false
					// above.
					fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_get, false, true );
				}
			}
		}
	}
	
	public virtual void Select( bool b )
	{
		fcSingleton<fcUIManager>.Instance.SetGameObjectActive( gameObject, "Select", b );
	}
}
