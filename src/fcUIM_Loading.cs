/*
 * Loading screen shown between scenes. It preloads a fixed set of UI prefabs, shows their progress
 * on a bar and, once preloading is done, picks the next UI scene from player and mission state.
 * _ChangeScene only raises a flag. The next Update starts the preload, and later frames poll the
 * resource manager until it reports completion. _CloseScene releases the logo texture and unloads
 * unused assets.
 */
using UnityEngine;

public class fcUIM_Loading : fcUIScene
{
	
	/// <summary>
	/// Bar that shows the preload ratio. Awake looks it up, and it is reset to 0 whenever a load
	/// starts.
	/// </summary>
	UIProgressBar		_progress = null;

	/// <summary>
	/// Logo widget handed to the UI manager in _ChangeScene and emptied again in _CloseScene.
	/// </summary>
	UITexture			_logo_image = null;

	// preload start
	bool _is_preload_start = false;

	/// <summary>
	/// Reads the UI manager's loading object rather than any state of this screen.
	/// </summary>
	public bool p_is_loading{ get{ return fcSingleton<fcUIManager>.Instance.p_loading.p_is_loading; } }

	void Awake()
	{
		// Resets the time scale to normal speed in case the previous scene paused or slowed time.
		Time.timeScale = 1.0f;
		// Both lookups fill their fields through ref by searching this object for children named
		// "Progress" and "Logo".
		fcGameObject.FindComponent( gameObject, "Progress", ref _progress );
		_progress.value = 0;

		fcGameObject.FindComponent( gameObject, "Logo", ref _logo_image );
	}

	/// <summary>
	/// Defers the preload to the next Update by setting the flag. The argument is not used here.
	/// </summary>
	public override void _ChangeScene( int iPartType )
	{
		_is_preload_start = true;

		fcSingleton<fcUIManager>.Instance.SetLogoTexture(_logo_image);

		_progress.value = 0;

		// Chat is null-checked before use, while the reward popup and talk box are used directly.
		// Each one is closed only if it is currently open.
		if( fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active )
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();

		if( fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show )
			fcSingleton<fcUIManager>.Instance.p_reward_popup.Hide();

		if( fcSingleton<fcUIManager>.Instance.p_talk_box.p_is_show )
			fcSingleton<fcUIManager>.Instance.p_talk_box.Hide();
	}

	public override void _CloseScene()
	{
		// Only removes the "Logo.png" preload when a texture was actually set on the logo.
		if ( _logo_image.mainTexture != null )
		{
			_logo_image.mainTexture = null;
			fcSingleton<fcResourceManager>.Instance.RemovePreload("Logo.png");
		}

		// Runs after the logo reference is cleared so that texture can be freed too.
		Resources.UnloadUnusedAssets();
	}

	void _PreloadStart()
	{
		_progress.value = 0;

		// Queues four prefabs with no preload type, then starts them as one batch.
		fcSingleton<fcResourceManager>.Instance.AddPreload( fcE_Preload_Type.None,	"UIM_Main.prefab" );
		fcSingleton<fcResourceManager>.Instance.AddPreload( fcE_Preload_Type.None,	"UIM_HeroInfo_Scene_Equip.prefab" );
		fcSingleton<fcResourceManager>.Instance.AddPreload( fcE_Preload_Type.None,	"UIM_HeroInfo_Scene_SkillStone.prefab" );
		fcSingleton<fcResourceManager>.Instance.AddPreload( fcE_Preload_Type.None,	"UIM_HeroInfo_Scene_Smithing.prefab" );
		fcSingleton<fcResourceManager>.Instance.StartPreload();
	}

	// Update is called once per frame
	void Update() 
	{
		// The flag is cleared before the preload starts, so a single _ChangeScene triggers exactly
		// one preload. The early return skips reading progress on the frame the batch is queued.
		if( _is_preload_start )
		{
			_is_preload_start = false;
			
			_PreloadStart();
			
			return;
		}
			
		// Progress is the completed count divided by the total count from the resource manager.
		_progress.value = fcSingleton<fcResourceManager>.Instance.m_fProgressCompleteCount /fcSingleton<fcResourceManager>.Instance.m_fProgressTotalCount;

		//작업 끝났을때 업데이트 시작~

		if( fcSingleton<fcResourceManager>.Instance.IsPreloadComplete() == false )
			return;

		// Reached every frame after the preload completes. Tutorial updates are enabled before the
		// loading overlay is changed.
		fcSingleton<fcTutorialManager>.Instance.p_update_tutorial = true;
		fcSingleton<fcUIManager>.Instance.p_loading.Show(false, false, 5f);

		if( fcSingleton<fcPlayerInfo>.Instance.p_is_created_player == false )
		{
			// First login logs a character-creation analytics event and sets the created flag
			// before opening the nickname scene.
			fcTrackEvent.TrackEvent( "Process", "CharacterCreate", "02.CreateNickname", string.Empty );
			fcSingleton<fcPlayerInfo>.Instance.p_is_created_player = true;
			fcSingleton<fcUIManager>.Instance.ChangeScene( fcE_UI_TYPE.M_NickName );
		}
		else
		{
			// A hero uid of 0 means no hero exists yet, so hero creation comes next.
			if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Uid == 0 )
			{
				fcSingleton<fcUIManager>.Instance.ChangeScene( fcE_UI_TYPE.M_CreateHero, 0 );
			}
			else
			{
				// Only a return from a battle chooses a stage screen. Any other previous scene
				// goes to main.
				if( fcSingleton<fcGameManager>.Instance.p_ePrevGameSceneType == fcE_GAMESCENE_TYPE.BattleScene )
				{
					bool	push_main_scene = false;

					// Main is forced only when match mode is off and the player has no party
					// (party number 0 or less). It also needs the main quest's go-main flag or a
					// current-quest check to be true.
					if( !fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.MatchGameMode) && 
							fcSingleton<fcPartyManager>.Instance.p_party_info._no <= 0 )
					{
						if( fcSingleton<fcMainQuestManager>.Instance.p_go_main == true )
							push_main_scene = true;
						if( fcSingleton<fcQuestManager>.Instance.CheckCurQuest() == true )
							push_main_scene = true;
					}

					if( push_main_scene == true )
						fcSingleton<fcUIManager>.Instance.ChangeScene( fcE_UI_TYPE.M_Main );
					else
					{
						// Without a selected mission, the final else below opens the world map.
						if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null)
						{
							// A Normal mission with stage 0 or less matches none of the branches
							// below and falls to the final else, opening the world map.
							if(fcSingleton<fcPlayerInfo>.Instance.p_select_stage > 0 && fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Normal) // 보물상자 일반 일반 던전에서 시작한게 아니라면 그냥 스테이지 던전 진입
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Normal);
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.BattleZone)
							{
								if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
									fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.Normal);
								else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
								{
									fcOtherData.fcGuildMatchMapInfo	m_GuildMapInfo = null;
									// If there is no map entry for the guild's continent key, or
									// no mission for its guild-match key, Update returns without
									// changing scene. It tries again on the next frame.
									if( !fcSingleton<fcDataManager>.Instance._other_data.p_guildmatch_map_info.TryGetValue(fcSingleton<fcPlayerInfo>.Instance.p_guild_info._continent_key, out m_GuildMapInfo) )
										return;
									fcDataInfoMission	go_mission = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>(m_GuildMapInfo._guildmatch_key, fcE_DATAINFO_TYPE.Mission);
									if( go_mission == null )
										return;
									fcSingleton<fcPlayerInfo>.Instance.SetMissionInfo(go_mission);
									// Sets the mission info and reserves a scene before opening
									// the guild-match part.
									fcSingleton<fcUIManager>.Instance.SetReservationScene();
									fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.GuildMatch);	
								}
								else
									fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.BattleZone);			
							}
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Treasure)	
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.WorldMap);
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.DailyDungeon)	
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.DailyDungeon);	
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Tutorial)
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid)
							{
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Raid, 0);
								// Raid data is set after the scene change, with true when the
								// player's party number is above 0.
								fcSingleton<fcUIManager>.Instance.p_raid_ui.SetData(fcSingleton<fcPartyManager>.Instance.p_party_info._no > 0 ? true : false);
							}
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.WorldBoss)
							{
								// The slot index is the stage level modulo 200. For example, level
								// 203 checks _boss_info[3]. A filled slot opens the world boss
								// part; otherwise the world map opens.
								int	reference = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._stage_level % 200;
								if(fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._boss_info[reference] != null)
									fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.WorldBoss);
								else
									fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.WorldMap);
							}
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch)
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.DeathMatch);
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone)
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.TrainingZone);
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch)
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.GuildMatch);	
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.GuildRaid)
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.GuildRaid);	
							else if(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.EndlessDungeon)
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.EndlessDungeon);
							else
								fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.WorldMap);
						}
						else
							fcSingleton<fcUIManager>.Instance.ChangeScene( fcE_UI_TYPE.M_Stage, (int)fcE_UI_PART.WorldMap ); //default로 보물상자 일반 던전으로
					}
					
				}
				else
				{
					fcSingleton<fcUIManager>.Instance.ChangeScene( fcE_UI_TYPE.M_Main );
				}
			}
		}
	}
}
