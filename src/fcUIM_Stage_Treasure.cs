/*
 * Drives the treasure stage screen: a countdown of minutes left until the player's treasure end
 * time, a goblin model with a sky backdrop, and exit and enter buttons. ChangePart builds the
 * scene and seeds the countdown, Update lowers it as whole seconds pass, and the OK button opens
 * skill selection with _Treasure as the callback that sends the battle request. Starting the
 * battle, or confirming the time-over message, clears the stored treasure hero and end time.
 * ClosePart restores the title bar and the hero info button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class fcUIM_Stage_Treasure : fcUIPart
{
	//.........................................................................................................
	// variable, const
	//.........................................................................................................
	const string				_btn_exit = "Btn_Exit";
	const string				_btn_ok = "OKButton";
	
	/// <summary>
	/// Whole seconds left; Update only ever lowers it, and ChangePart resets it from the end time.
	/// </summary>
	int							_current_time;
	GameObject					_goblin_object;
	
	fcEffectObject				_treasure_bg_effect;

	//.........................................................................................................
	GameObject					_goblin_sky;
	//.........................................................................................................
	// base
	//.........................................................................................................
	public fcUIM_Stage_Treasure()
	{
		
	}
	private void Awake()
	{
		fcUIEventButton.EventClick( gameObject, _btn_exit, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _btn_ok, fcE_SOUND_TYPE.Button );
		
		// The count widgets are hidden because this screen shows no daily count.
		GameObject game_object = fcGameObject.FindChild( gameObject, "CountBG" );
		if( game_object != null )
		{
			game_object.SetActive( false );
		}
		
		GameObject game_object1 = fcGameObject.FindChild( gameObject, "TodayCount" );
		if( game_object1 != null )
		{
			game_object1.SetActive( false );
		}
		
		ResetUILabel();
	}
	
	//.........................................................................................................
	void Update ()
	{
		// Truncated to whole seconds and clamped at zero, so an expired or cleared end time reads
		// as 0.
		int limit_time = (int)( fcPlayerInfo.Instance._treasure_end_time - Time.realtimeSinceStartup );
		if( limit_time < 0 )
		{
			limit_time = 0;
		}
		
		// The label is rebuilt only when the value drops, not on every frame.
		if( _current_time > limit_time )
		{
			_current_time = limit_time;
			_TreasureInfoLabel();
		}
	}
	//.........................................................................................................
	void _TreasureInfoLabel ()
	{
		string desc_string = fcGameText.Instance.GetText( "GT_Treasure_Desc", true );
		// Only whole minutes are shown: 125 seconds left gives "2".
		desc_string = desc_string.Replace( "{Value}", ( _current_time / 60 ).ToString() );
		
		fcUIManager.Instance.SetUILabel( gameObject, "GameModeDesc", desc_string, false );
	}
	//.........................................................................................................
	//.........................................................................................................
	// event
	//.........................................................................................................
	public void				ResetUILabel ()
	{
		fcUIManager.Instance.SetUILabel( gameObject, "Title", "GT_Treasure_Title", true );
		_TreasureInfoLabel();
		
		GameObject game_object = fcGameObject.FindChild( gameObject, _btn_ok );
		if( game_object != null )
		{	
			fcUIManager.Instance.SetUILabel( game_object, "Label", "GT_Enter", true );
		}
	}
	void                    Event_Click(string clik_name)
	{
		if(clik_name  == _btn_exit )
		{
			fcUIManager.Instance.OnBack();
		}
		else if( clik_name == _btn_ok )
		{
			// With no time left, the player gets a message box, and _Close clears the treasure
			// state if OK is pressed.
			if( _current_time <= 0 )
			{
				fcUIManager.Instance.p_message_box.ShowMessageFromGameText( "GT_Treasure_Time_Over", fcE_MESSAGE_BOX_TYPE.OK, _Close );
				return;
			}
			
			// When this stamina entry is zero or below, the screen just backs out without starting
			// anything.
			if( fcPlayerInfo.Instance.p_base_info.m_daily_stamina[2] <= 0 )
			{
				fcUIManager.Instance.OnBack();
				return;
			}
			
			fcPlayerInfo.Instance.p_select_mission_data = fcDataManager.Instance._other_data.GetTreasureMap( fcPlayerInfo.Instance.m_PlayerHero.p_level );
			
			fcUIManager.Instance.p_select_skill.SetSkillInfo( fcE_DECK_TYPE.Treasure );
			// _Treasure runs only as the skill screen's callback, after the deck has been set up.
			fcUIManager.Instance.p_select_skill.Show( true, _Treasure );
		}
	}
	void _Close( fcE_MESSAGE_BOX_CONFIRM_TYPE confirm )
	{
		if( confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK )
		{
			fcUIManager.Instance.OnBack();

			fcPlayerInfo.Instance._treasure_hero_no = 0;
			fcPlayerInfo.Instance._treasure_end_time = 0f;
		}
	}
	//.........................................................................................................
	void _Treasure()
	{
		// The map is fetched again from the hero's level, and nothing is sent if it is missing or
		// the item slot check fails.
		fcDataInfoMission data = fcDataManager.Instance._other_data.GetTreasureMap( fcPlayerInfo.Instance.m_PlayerHero.p_level );
		if( data == null ) return;
		
		if( fcPlayerInfo.Instance.CheckItemSlot() == false ) return;
		
		fcNetManager.Instance.m_PacketHandler_Battle.Packet_StartBattleReq( data._key, new List<int>(){ 1, 2 }, false );
		
		// Clearing the end time makes later countdowns read zero, which also hides the popup
		// timer.
		fcPlayerInfo.Instance._treasure_hero_no = 0;
		fcPlayerInfo.Instance._treasure_end_time = 0f;
	}
	//.........................................................................................................
	//.........................................................................................................
	public override void ChangePart()
	{
		fcUIManager.Instance.p_titlebar.Show( false );
		
		//.........
		if( _goblin_object == null )
		{
			// Created once and then reused; it sits at a fixed world position and is not parented,
			// unlike the sky.
			_goblin_object = fcResourceManager.Instance.LoadPrefabAndInstantiate( "M031_TreasureGoblin_d00" );
			_goblin_object.transform.position = new Vector3( -0.183f, -0.378f, 0.275f );
			_goblin_object.transform.localEulerAngles = new Vector3(  9.694495f, 150.5211f, 1.750251f ); 
			
		}
		//.........
		if( _goblin_sky == null )
		{
			_goblin_sky = fcResourceManager.Instance.LoadPrefabAndInstantiate( "Sky_Lobby_Goblin" );
			// Parented to this screen, so the sky is shown and hidden along with it.
			_goblin_sky.transform.parent = gameObject.transform;
		}
		
		_goblin_object.SetActive( true );
		
		fcAnimationController anim_cont = _goblin_object.GetComponent<fcAnimationController>();
		if( anim_cont == null )
		{
			anim_cont = _goblin_object.AddComponent<fcAnimationController>();
		}
		
		anim_cont.Play( "Idle1", string.Empty, 1, 0.2f, 0f );
		//.........
		_current_time = (int)( fcPlayerInfo.Instance._treasure_end_time - Time.realtimeSinceStartup );
		
		_TreasureInfoLabel();
		
		if( _treasure_bg_effect == null )
		{
			// Created once per screen instance, then kept.
			_treasure_bg_effect = fcEffectManager.Instance.CreateUIEffect( fcE_EFFECT_TYPE.Treasure_BG, gameObject, 20 );
		}
		
		fcUIManager.Instance.p_stage_ui.ShowButtonHeroInfo( false );
	}
	public override void ClosePart()
	{
		fcUIManager.Instance.p_titlebar.Show( true );
		
		if( _goblin_object != null )
		{
			_goblin_object.SetActive( false );
		}

		fcUIManager.Instance.p_stage_ui.ShowButtonHeroInfo( true );
	}
	//.........................................................................................................
}
