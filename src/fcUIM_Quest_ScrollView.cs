/*
 * Builds and refreshes the quest list rows for one sub type. CreateItem sorts quests into four
 * lists, or takes the quest manager's continuity lists for Tutorial, then adds rows in this order:
 * the list filled by Complete status, the daily stamina row for Daily, running quests,
 * level-restricted quests, and the list filled by Reward status. items keeps every row except that
 * last list and the stamina row. SetComplete, SetSelect and RefleshInfo work only on items.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Quest_ScrollView : fcUIScrollView
{
	fcUIM_Quest_Item _daily_stamina = null;
	List<fcUIM_Quest_ItemBase> items = new List<fcUIM_Quest_ItemBase>();
	List<fcDataInfoQuest> _item_list = new List<fcDataInfoQuest>();	
	List<fcDataInfoQuest> _reward_item_list = new List<fcDataInfoQuest>();	
	List<fcDataInfoQuest> _complete_item_list = new List<fcDataInfoQuest>();	
	List<fcDataInfoQuest> _restriction_item_list = new List<fcDataInfoQuest>();	
	
	fcE_SUB_QUEST_TYPE _type;
	
	public fcUIM_Quest_Item p_daily_stamina { get { return _daily_stamina; } set { _daily_stamina = value; } }
	public fcE_SUB_QUEST_TYPE p_type { get { return _type; } }
	
	fcUIScrollViewMove _scm = null;
	
	void _Init()
	{
		// Old rows are deleted before the lists are cleared.
		DeleteItemAll();
		items.Clear();
		_item_list.Clear();
		_reward_item_list.Clear();				
		_complete_item_list.Clear();				
		_restriction_item_list.Clear();						
		_type = fcE_SUB_QUEST_TYPE.None;
	}
	
	public void CreateItem( fcE_SUB_QUEST_TYPE type, UIWidget.Pivot pivot = UIWidget.Pivot.Top )
	{
		// A sub type with no quest data returns before _Init, so the previous rows and _type stay.
		if( false == fcSingleton<fcDataManager>.Instance._other_data.p_quests.ContainsKey( type ) ) {
			return;
		}
		_Init();
		_type = type;		
		if( _type == fcE_SUB_QUEST_TYPE.Tutorial ) {
			//	튜토리얼 퀘스트의 경우 리스트에 표시되는것은 리워드 받을 수 있는 퀘스트중 가장 level이 낮으거.
			fcSingleton<fcQuestManager>.Instance.GetContinuityQuest( ref _complete_item_list, ref _item_list );
		}
		else {
			//	퀘스트 리스트 : 1. 보상 받기 가능 2. 받을 보상이 있음 3. 완료된 퀘스트
			foreach( fcDataInfoQuest data in fcSingleton<fcDataManager>.Instance._other_data.p_quests[type].Values ) {
				//	리스트에 뺄 조건을 체크 비활성
				if( true == fcSingleton<fcQuestManager>.Instance.GetContentsOnOff( data.type ) ) continue;
				if( false == data.is_active ) continue;
				
				fcDataInfoQuest new_data = _ChangeQuestData( data );
				//	2레벨부터 해제조건 체크.
				if( new_data.restriction_level > fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level ) {
					_restriction_item_list.Add( new_data );
					continue;
				}
				//	활성 퀘스트 분류.
				switch( fcSingleton<fcQuestManager>.Instance.GetQuestStat( new_data ) ) {
				case fcE_QUEST_STATUS.Run : _item_list.Add( new_data ); break;
				case fcE_QUEST_STATUS.Reward : _complete_item_list.Add( new_data ); break;
				case fcE_QUEST_STATUS.Complete : _reward_item_list.Add( new_data ); break;					
				}
			}
		}
		_CreateItem( _reward_item_list );
		if( type == fcE_SUB_QUEST_TYPE.Daily ) {
			//	일일 스테미나.
			if( null != fcSingleton<fcPlayerInfo>.Instance.p_daily_stamina_data ) {
				// The stamina row stays out of items; callers reach it through p_daily_stamina.
				fcUIM_Quest_Item a_item = AddItem<fcUIM_Quest_Item>( "UIM_Quest_Item" );
				a_item.SetData( fcSingleton<fcPlayerInfo>.Instance.p_daily_stamina_data );
				_daily_stamina = a_item;
			}
		}
		_CreateItem( _item_list );
        _CreateItem( _restriction_item_list, false, true );
		_CreateItem( _complete_item_list, true );
		SetPivot( pivot );
	}
	
	fcDataInfoQuest _ChangeQuestData( fcDataInfoQuest data )
	{
		//	다음 단계가 있는 퀘스트는 다음단계의 정보로 변경
		fcDataInfoQuest a_data = data;
		// Only quests with a positive next_quest_key change: the manager's current stage data
		// replaces them when it has info, and a positive restriction level for the quest type
		// overrides restriction_level.
		if( data.next_quest_key <= 0 ) return a_data;
		
		fcQuestInfo quest_info = fcSingleton<fcQuestManager>.Instance.GetQuestInfo( data );
		if( null != quest_info ) a_data = quest_info._data;
		
		//	리스트 노출 유무 조건을 변경
		int restriction_leve = fcSingleton<fcQuestManager>.Instance.GetRestrictionLevel( data.type );
		if( restriction_leve > 0 )
			a_data.restriction_level = restriction_leve;
		
		return a_data;
	}
	
	void _CreateItem( List<fcDataInfoQuest> list, bool is_complete = false, bool is_restriction = false )
	{
		// Sorting orders by ascending key. Equal pairs return 0, so List.Sort
		// gives no stable order for ties.
		if( list.Count <= 0 ) return;
		
		if( !is_restriction )
		{
			//	보상 받을 수 있는 퀘스트 순서대로 정렬.	
			list.Sort((fcDataInfoQuest x, fcDataInfoQuest y) => { 
					if( x.order < y.order )	return -1;
					return ( x.order > y.order ) ? 1 : 0;
				}
			);
		}
		else
		{
			//	제한 목록 순서대로 정렬.	
			list.Sort((fcDataInfoQuest x, fcDataInfoQuest y) => { 
					if( x.restriction_level < y.restriction_level )	return -1;
					return ( x.restriction_level > y.restriction_level ) ? 1 : 0;
				}
			);
		}
		
		for( int i = 0; i < list.Count; ++i ) {
			fcUIM_Quest_ItemBase item = null;
			bool levelup_item = false;
			// Level-up rows use their own prefab and pass true as ui_disble, so they skip the
			// progress bar and icon setup.
			if( _type == fcE_SUB_QUEST_TYPE.LevelUpPackage || _type == fcE_SUB_QUEST_TYPE.LevelUpReward ) {
				levelup_item = true;
				item = AddItem<fcUIM_Quest_Item>( "UIM_LevelUpQuest_Item" );
			}
			else if( _type == fcE_SUB_QUEST_TYPE.Tutorial ) {
				item = AddItem<fcUIG_Quest_ContinuityQuest_Item>("UIG_ContinuityQuest_Item");
			}
			else {
				item = AddItem<fcUIM_Quest_Item>( "UIM_Quest_Item" );
			}
				
			// Rows built with is_complete, the last list, are not tracked, so later refreshes
			// leave them as built.
			if( false == is_complete )
				items.Add( item );
			
			item.SetData( list[i], levelup_item );
		}
	}
	
	//	퀘스트 완료 처리
	public void SetComplete( int key )
	{
        foreach( fcUIM_Quest_ItemBase quest in items ) {
			if( quest.p_data._key != key ) continue;
			
			// Each tracked row with this key is rebuilt from its current next-stage data, keeping
			// its ui_disble flag.
			quest.SetData( _ChangeQuestData( quest.p_data ), quest.p_ui_disble );
		}
	}
	
	//	튜토리얼의 경우 quest선택 표시
	public void SetSelect( int key )
	{
        foreach( fcUIM_Quest_ItemBase quest in items ) {
			// Every tracked row is set, selecting only rows whose key matches and clearing the
			// rest.
			quest.Select( ( quest.p_data._key == key ) ? true : false );
		}
	}
	
	//	리스트는 생성 후에 같은 객체를 사용하므로 갱신 처리용.
	public void RefleshInfo()
	{
        foreach( fcUIM_Quest_ItemBase quest in items ) {
			quest.SetData( _ChangeQuestData( quest.p_data ), quest.p_ui_disble );
		}	
	}
}
