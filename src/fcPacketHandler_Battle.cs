/*
 * Turns incoming battle packet types into fresh game message objects, and builds and sends the
 * client's outgoing battle requests through the network manager singleton. On the receive side,
 * FindPaketMessage picks a message class per packet type and marks whether its indicator should be
 * hidden. On the send side, each request method fills the fields of a new packet object and passes
 * PacketToByte() to fcNetManager.Send. Many of them first check the battle manager's room state,
 * IsConstrolMission and the player hero from fcPlayerInfo, and return silently when a check fails.
 * A few requests chain into others: an ally target becomes a move request, and the ranking match
 * start is forwarded to the ranking match handler.
 */
using UnityEngine;

public class fcPacketHandler_Battle : fcPacketHandler
{
	public fcPacketHandler_Battle()
	{
	}

	/// <summary>
	/// A new message object is built on every call, so callers never share one. A type with no case
	/// here returns null and the indicator flag is never written. Only StartBattleAck,
	/// BattleRewardListAck and ResurrectionAck get _hide_indicator set to true.
	/// </summary>
	public override fcGameMessage FindPaketMessage( fcPacketType eType )
	{
		fcGameMessage tGameMessage = null;
		// The flag starts as false, so every recognized message gets _hide_indicator written
		// explicitly, as false unless its case sets it.
		bool bHideIndicator = false;
		switch( eType )
		{
			case fcPacketType.Packet_StartBattleAck:
			{
				tGameMessage = new fcGM_Packet_StartBattleAck();
				bHideIndicator = true;
			}
			break;
			case fcPacketType.Packet_FinishBattleAck:
			{
				tGameMessage = new fcGM_Packet_FinishBattleAck();
			}
			break;
			case fcPacketType.Packet_BattleRoomStateAck:
			{
				tGameMessage = new fcGM_Packet_BattleRoomStateAck();
			}
			break;
			case fcPacketType.Packet_CharacterListAck:
			{
				tGameMessage = new fcGM_Packet_CharacterListAck();
			}
			break;
			case fcPacketType.Packet_PlayerHeroBattleInfoListAck :
			{
				tGameMessage = new fcGM_Packet_PlayerHeroBattleInfoListAck();
			}
			break;
			case fcPacketType.Packet_AttackListAck:
			{
				tGameMessage = new fcGM_Packet_AttackListAck();
			}
			break;
			case fcPacketType.Packet_AbnormalInfoAck:
			{
				tGameMessage = new fcGM_Packet_AbnormalInfoAck();
			}
			break;
			case fcPacketType.Packet_BattleSpeedAck:
			{
				tGameMessage = new fcGM_Packet_BattleSpeedAck();
			}
			break;
			case fcPacketType.Packet_UpdateHpAndManaAck:
			{
				tGameMessage = new fcGM_Packet_UpdateHpAndManaAck();
			}
			break;
			case fcPacketType.Packet_UpdateStatInfoAck:
			{
				tGameMessage = new fcGM_Packet_UpdateStatInfoAck();
			}
			break;
			case fcPacketType.Packet_CharacterAIInfoAck:
			{
				tGameMessage = new fcGM_Packet_CharacterAIInfoAck();
			}
			break;
			case fcPacketType.Packet_SkillListInfoAck:
			{
				tGameMessage = new fcGM_Packet_SkillListInfoAck();
			}
			break;
			case fcPacketType.Packet_BattleRewardAck:
			{
				tGameMessage = new fcGM_Packet_BattleRewardAck();
			}
			break;
			case fcPacketType.Packet_BattleRewardListAck:
			{
				tGameMessage = new fcGM_Packet_BattleRewardListAck();
                bHideIndicator = true;
            }
			break;
			case fcPacketType.Packet_BattleRewardExpAck:
			{
				tGameMessage = new fcGM_Packet_BattleRewardExpAck();
			}
			break;
			case fcPacketType.Packet_MovePathAck :
			{
				tGameMessage = new fcGM_Packet_MovePathAck();
			}
			break;
			case fcPacketType.Packet_HeroEnterOrLeaveInfoAck :
			{
				tGameMessage = new fcGM_Packet_HeroEnterOrLeaveInfoAck();
			}
			break;
			case fcPacketType.Packet_AutoSkillAck :
			{
				tGameMessage = new fcGM_Packet_AutoSkillAck();
			}
			break;
			case fcPacketType.Packet_ResurrectionAck :
			{
				tGameMessage = new fcGM_Packet_ResurrectionAck();
                bHideIndicator = true;
			}
			break;						
			case fcPacketType.Packet_SetPotionInfoAck :
			{
				tGameMessage = new fcGM_Packet_SetPotionInfoAck();
			}
			break;
			case fcPacketType.Packet_PlayCutSceneAck :
			{
				tGameMessage = new fcGM_Packet_PlayCutSceneAck();
			}
			break;
			case fcPacketType.Packet_EndCutSceneAck :
			{
				tGameMessage = new fcGM_Packet_EndCutSceneAck();
			}
			break;
			case fcPacketType.Packet_ActiveObstacleAck :
			{
				tGameMessage = new fcGM_Packet_ActiveObstacleAck();
			}
			break;
			case fcPacketType.Packet_ActiveObstacleListAck :
			{
				tGameMessage = new fcGM_Packet_ActiveObstacleListAck();
			}
			break;
			case fcPacketType.Packet_WarpPositionAck :
			{
				tGameMessage = new fcGM_Packet_WarpPositionAck();
			}
			break;
		    case fcPacketType.Packet_ActiveMapEventAck:
		    {
		        tGameMessage = new fcGM_Packet_ActiveMapEventAck();
		    }
		    break;
			case fcPacketType.Packet_ActiveMapEventListAck:
		    {
		        tGameMessage = new fcGM_Packet_ActiveMapEventListAck();
		    }
		    break;	   
			case fcPacketType.Packet_BattleScoreAck :
			{
				tGameMessage = new fcGM_Packet_BattleScoreAck();
			}
			break;
			case fcPacketType.Packet_BattleZoneRemainTimeAck :
			{
				tGameMessage = new fcGM_Packet_BattleZoneRemainTimeAck();
			}
			break;
			case fcPacketType.Packet_BattleRunAck:
			{
				tGameMessage = new fcGM_Packet_BattleRunAck();
			}
			break;
			case fcPacketType.Packet_SetNormalPlayTimeAck :
			{
				tGameMessage = new fcGM_Packet_SetNormalPlayTimeAck();
			}
			break;
			case fcPacketType.Packet_NotifyUpdateTeamScoreAck :
			{
				tGameMessage = new fcGM_Packet_NotifyUpdateTeamScoreAck();
			}
			break;
			case fcPacketType.Packet_NotifyFinishedDeathMatchAck :
			{
				tGameMessage = new fcGM_Packet_NotifyFinishedDeathMatchAck();
			}
			break;
			case fcPacketType.Packet_ChangeTargetAck :
			{
				tGameMessage = new fcGM_Packet_ChangeTargetAck();
			}
			break;
            case fcPacketType.Packet_SetBattleLocationPointAck:
            {
                tGameMessage = new fcGM_Packet_SetBattleLocationPointAck();
            }
            break;										            		
		}

		// This guard is needed because an unknown type leaves tGameMessage null, and that null is
		// returned to the caller as is.
		if( tGameMessage != null )
			tGameMessage._hide_indicator = bHideIndicator;
		
		return tGameMessage;
	}
				
	// 전투를 시작을 요청한다
	public void Packet_StartBattleReq( int mission_key, bool is_restart=false )
	{
		// If the mission key has no data entry, nothing is sent and no error message is raised.
		fcDataInfoMission tMissionInfo = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoMission>( mission_key, fcE_DATAINFO_TYPE.Mission );
        if( tMissionInfo == null )
            return;
		
		// This rule only applies to restarts. A first start (is_restart false) passes for any
		// mission type. A restart goes through only for Normal, DailyDungeon, EndlessDungeon,
		// Treasure, BattleZone and WorldBoss missions, and any other type returns without sending.
		if( is_restart == true &&
            tMissionInfo._mission_type != fcE_MISSION_TYPE.Normal && 
            tMissionInfo._mission_type != fcE_MISSION_TYPE.DailyDungeon &&
            tMissionInfo._mission_type != fcE_MISSION_TYPE.EndlessDungeon &&
            tMissionInfo._mission_type != fcE_MISSION_TYPE.Treasure &&
            tMissionInfo._mission_type != fcE_MISSION_TYPE.BattleZone &&
            tMissionInfo._mission_type != fcE_MISSION_TYPE.WorldBoss )
			return;
		
		fcPacket_StartBattleReq tPacketStartBattleReq = new fcPacket_StartBattleReq();
		
		tPacketStartBattleReq.mission_key = mission_key;
		// The mission's stamina cost from the data table is narrowed to a byte for this packet
		// field.
		tPacketStartBattleReq.request_consume = (byte)tMissionInfo.p_stamina_value;
		// The packet carries the restart flag as a byte, 1 for true and 0 for false.
		tPacketStartBattleReq.is_restart = (byte)( is_restart == true? 1 : 0 );
		
		// This is the one request in this class that calls Send with a single argument. Every
		// other request passes false as a second argument.
		fcSingleton<fcNetManager>.Instance.Send( tPacketStartBattleReq.PacketToByte() );
	}
	
	// 전투 결과를 요청한다.
	public void Packet_FinishBattleReq( bool move_main=true )
	{
		// There is no room state or mission check here, so a finish request is sent whenever it is
		// called. By default move_main is true.
		fcPacket_FinishBattleReq tPacketFinishBattleReq = new fcPacket_FinishBattleReq();
		tPacketFinishBattleReq.move_main = move_main;
		fcSingleton<fcNetManager>.Instance.Send( tPacketFinishBattleReq.PacketToByte(), false );
	}
	
	// 전투씬에서의 클라이언트의 상태
	public void Packet_BattleClientStateReq( fcE_BATTLE_CLIENT_STATE state )
	{
		fcPacket_BattleClientStateReq tPacketState = new fcPacket_BattleClientStateReq();
		// The client state enum is narrowed to a byte for the packet.
		tPacketState.state = (byte)state;
		fcSingleton<fcNetManager>.Instance.Send( tPacketState.PacketToByte(), false );
	}
	
	// 타겟을 바꾼다
	public void Packet_ChangeTargetReq( fcCharacter target )
	{		
		// The guards run in a fixed order. The room must be in Run, the mission must be
		// controllable, and the target must be non-null, not the player's own hero, and alive. The
		// target is null-checked before any of its members are read. m_PlayerHero is dereferenced
		// without a null check.
		if( fcSingleton<fcBattleManager>.Instance.p_battle_room_state != fcE_BATTLEROOM_STATE.Run )
			return;
		
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return;
		
		if( target == null || fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero == target || target.p_live == false )
			return;
		
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_live == false )
			return;

		// 같은 팀이면 이동을 시킨다.
		if( target.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id )
		{
			// Tapping an ally becomes a move request to that ally's current position. That request
			// passes through the same state guards and the 0.3 distance filter in
			// Send_Packet_MovePositionReq.
			Packet_MovePositionReq( target.p_Position );
			return;
		}
		
		// Picking the current target again sends nothing while the hero is in Attack or
		// AttackMove. In any other state, for example Wait, the same target is sent again.
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Target == target )
			if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_current_ai_state == fcE_AI_STATE.AttackMove || fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_current_ai_state == fcE_AI_STATE.Attack )
				return;
		
		fcPacket_ChangeTargetReq tPacketChangeTarget = new fcPacket_ChangeTargetReq();
		// The battle uid is narrowed to ushort for the packet field.
		tPacketChangeTarget.target_uid = (ushort)target.p_battle_uid;
		
		fcSingleton<fcNetManager>.Instance.Send( tPacketChangeTarget.PacketToByte(), false );
	}
	
	// 위치에 따른 이동 패킷을 보낸다
	public void Send_Packet_MovePositionReq( Vector3 target_postion )
	{
		if( fcSingleton<fcBattleManager>.Instance.p_battle_room_state != fcE_BATTLEROOM_STATE.Run )
			return;
		
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return;

		
		fcCharacter player_character = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
		
		// Repeated move requests are dropped by comparing on the XZ plane only. In Move state the
		// new point is compared with the destination already being walked to; in Wait state it is
		// compared with the hero's current position. Example: while moving to (10,0,5), a tap at
		// (10.2,3,5.1) is 0.224 away, which is under 0.3, so nothing is sent, and y plays no part.
		// In any other AI state the packet is always sent.
		if( player_character.p_current_ai_state == fcE_AI_STATE.Move )
		{
			Vector2 last_pos = new Vector2( player_character.p_target_position.x, player_character.p_target_position.z ) - new Vector2( target_postion.x, target_postion.z );
			
			if( last_pos.magnitude < 0.3f )
			{
				return;
			}
		}
		else if( player_character.p_current_ai_state == fcE_AI_STATE.Wait )
		{			
			Vector2 last_pos = new Vector2( player_character.p_Position.x, player_character.p_Position.z ) - new Vector2( target_postion.x, target_postion.z );
			
			if( last_pos.magnitude < 0.3f ) {
				return;
			}	
		}
		
		fcPacket_MovePositionReq tPacketMovePosition = new fcPacket_MovePositionReq();
		// Only x and z go into the packet, and the y of the point is dropped.
		tPacketMovePosition.pos_x = target_postion.x;
		tPacketMovePosition.pos_z = target_postion.z;
		fcSingleton<fcNetManager>.Instance.Send( tPacketMovePosition.PacketToByte(), false );
	}
	
	// 방향(Vector3.forward 기준으로 카메라가 바라보는 방향)에 따른 이동 패킷을 보낸다
	public void Packet_MoveDirectionReq( float move_direction )
	{
		if( fcSingleton<fcBattleManager>.Instance.p_battle_room_state != fcE_BATTLEROOM_STATE.Run )
			return;
			
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return;
			
		// The camera forward is flattened onto the XZ plane before its yaw from Vector3.forward
		// is taken, so camera pitch does not change the result. Only values above -1 get this
		// offset, and -1 or lower is sent unchanged. The yaw is clockwise from 0 to 360, so a
		// camera turned 30 degrees right adds 30 and one turned 30 left adds 330. For example,
		// input 90 with the right-turned camera sends 120.
		Vector3 cam = new Vector3( Camera.main.transform.transform.forward.x, 0, Camera.main.transform.transform.forward.z );
		cam.Normalize();

		// 양수값만 처리
		if( move_direction > -1 )
			move_direction = move_direction + Quaternion.LookRotation( cam ).eulerAngles.y;
			
		// No wrap to 0–360 is applied after the offset. Input 350 with a camera yaw of 30 sends
		// 380.
		fcPacket_MoveDirectionReq tPacketMoveDirection = new fcPacket_MoveDirectionReq();
		tPacketMoveDirection.direction = move_direction;
		fcSingleton<fcNetManager>.Instance.Send( tPacketMoveDirection.PacketToByte(), false );
	}
	
	// 위치에 따른 이동 패킷을 보낸다
	public void Packet_MovePositionReq( Vector3 target_postion )
	{
		// This is a plain pass-through with identical guards. Packet_ChangeTargetReq uses this
		// name for ally taps.
		Send_Packet_MovePositionReq( target_postion );
	}
	
	// 스킬 사용을 요청한다.
	public void Packet_UseSkillReq( int skill_key, Vector2 pos, bool use_target )
	{
		if( fcSingleton<fcBattleManager>.Instance.p_battle_room_state != fcE_BATTLEROOM_STATE.Run )
			return;
			
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return;
				
		fcPacket_UseSkillReq tPacketUseSkill = new fcPacket_UseSkillReq();
		tPacketUseSkill.skill_key = skill_key;
		tPacketUseSkill.pos_x = pos.x;
		// The Vector2 carries ground coordinates: its x is world x and its y is world z, so pos.y
		// goes into pos_z.
		tPacketUseSkill.pos_z = pos.y;
		tPacketUseSkill.is_use_target = use_target;
		
		fcSingleton<fcNetManager>.Instance.Send( tPacketUseSkill.PacketToByte(), false );
	}
	
	// 오토타겟여부
	public void Packet_AutoTargetReq( bool is_auto_target )
	{
		// Only the controllable-mission check applies here. There is no room state check, so this
		// can be sent before the room reaches Run.
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return;
				
		fcPacket_AutoTargetReq tPacketAutoTarget = new fcPacket_AutoTargetReq();
		tPacketAutoTarget.is_atuto_target = is_auto_target;		
		fcSingleton<fcNetManager>.Instance.Send( tPacketAutoTarget.PacketToByte(), false );
	}
	
	// 자동 스킬사용 설정한다
	public bool Packet_AutoSkillReq( bool is_auto_skill, bool is_auto_resurrection=false )
	{
		// The return value only says whether the packet was handed to the network manager. It is
		// false when the mission is not controllable and says nothing about the server accepting
		// the setting.
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return false;
		
		fcPacket_AutoSkillReq tPacketAutoSkill = new fcPacket_AutoSkillReq();
		tPacketAutoSkill.is_auto_skill = is_auto_skill;
		tPacketAutoSkill.is_auto_resurrection = is_auto_resurrection;
		
		fcSingleton<fcNetManager>.Instance.Send( tPacketAutoSkill.PacketToByte(), false );
		
		return true;
	}
	
	// 현재 일반 공격인지
	public bool IsNormalAttack()
	{
		// The checks are ordered. A dead hero gives false. No target gives true before the AI
		// state is looked at. Attack or AttackMove gives false. Anything else depends on
		// IsOrderEnable(true). Example: alive, target set, state Wait, IsOrderEnable true gives
		// true.
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_live == false )
			return false;
	
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Target == null )
			return true;
		
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_current_ai_state == fcE_AI_STATE.Attack ||
		    fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_current_ai_state == fcE_AI_STATE.AttackMove )
			return false;
		
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsOrderEnable( true ) == true )
			return true;
		
		return false;
	}
	
	// 일반 공격을 요청한다.
	public void Packet_NormalAttackTargetReq()
	{
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return;
			
		if( IsNormalAttack() == false )
			return;
			
		// The packet is sent with no fields set here. Whether to send at all depends only on the
		// two checks above.
		fcPacket_NormalAttackTargetReq tPacketNormalAttackReq = new fcPacket_NormalAttackTargetReq();
		fcSingleton<fcNetManager>.Instance.Send( tPacketNormalAttackReq.PacketToByte(), false );
		
		return;
	}
	
	// 타겟을 강제로 바꾸고 싶은 경우에는 is_only_chanage_target : true
	public void Packet_SetNextTargetReq( bool is_only_change_target )
	{		
		// There is no room state check, only the controllable mission and a living hero. The
		// caller's flag is copied into the packet field spelled is_only_chanage_target.
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return;
		
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_live == false )
			return;
							
		fcPacket_SetNextTargetReq tPacketSetNextTarget = new fcPacket_SetNextTargetReq();
		tPacketSetNextTarget.is_only_chanage_target = is_only_change_target;
		
		fcSingleton<fcNetManager>.Instance.Send( tPacketSetNextTarget.PacketToByte(), false );
		
		return;
	}
	
	// 부활을 요청한다.
	public void Packet_ResurrectionReq()
	{
		// 실제 전투에서 쓰는 건지
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return;
		
		// This does not check whether the hero is dead. Only the mission check above guards the
		// request.
		fcPacket_ResurrectionReq tPacketResurrection = new fcPacket_ResurrectionReq();
		fcSingleton<fcNetManager>.Instance.Send( tPacketResurrection.PacketToByte(), false );
		
		return;
	}
	
	// 컷씬 종료를 요청한다.
	public void Packet_EndCutSceneReq()
	{
		// There are no guards, so this is sent in any room state.
		fcPacket_EndCutSceneReq tPacketEndCutSceneReq = new fcPacket_EndCutSceneReq();
		fcSingleton<fcNetManager>.Instance.Send( tPacketEndCutSceneReq.PacketToByte(), false );
		
		return;
	}
	
	// 전투 배속을 요청한다.
	public void Packet_SetBattleSpeedReq( fcE_BATTLE_SPEED_TYPE speed_type )
	{
		// Speed changes are allowed in every room state except None, unlike movement and skills,
		// which need Run. The speed enum is narrowed to short.
		if( fcSingleton<fcBattleManager>.Instance.p_battle_room_state == fcE_BATTLEROOM_STATE.None )
			return;
		
		fcPacket_SetBattleSpeedReq tPacketBattleSpeedReq = new fcPacket_SetBattleSpeedReq();
		tPacketBattleSpeedReq.speed_type = (short)speed_type;
		fcSingleton<fcNetManager>.Instance.Send( tPacketBattleSpeedReq.PacketToByte(), false );
		
		return;
	}
	
	// 섬멸전에서 탈출
	public void Packet_BattleZoneReturnReq()
	{
		if( !fcSingleton<fcBattleManager>.Instance.IsConstrolMission() )
			return;
			
		// The request has no fields of its own. Only the controllable-mission check above guards
		// it.
		fcPacket_BattleZoneReturnReq tPacket = new fcPacket_BattleZoneReturnReq();
		
		fcSingleton<fcNetManager>.Instance.Send( tPacket.PacketToByte(), false );
		
		return;
	}
	
	// 전투 점수 요청
	public void Packet_BattleScoreReq()
	{
		// There are no guards; the empty request is sent whenever this is called.
		fcPacket_BattleScoreReq tPacket = new fcPacket_BattleScoreReq();
		
		fcSingleton<fcNetManager>.Instance.Send( tPacket.PacketToByte(), false );
		
		return;
	}
	
	// 포션 사용을 요청한다
	public void Packet_UsePotionReq()
	{
		// Both failures are reported by queueing a locally built Nak message on the game message
		// manager, and no packet is sent. Cooldown is checked first, so a hero at full HP during
		// cooldown gets the cooldown Nak and not the HP one.
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsUsePotionTime() == false )
		{
			fcSingleton<fcGameMessageManager>.Instance.AddMessage( new fcGM_Packet_Nak( fcPacketType.Packet_UsePotionReq, fcE_NAK_TYPE.NotUsePotion_Cooltime, true ) );
			return;
		}
		
		// Full HP means hp at or above max_hp. Exactly equal values already block the potion.
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_hp >= fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_max_hp )
		{
			fcSingleton<fcGameMessageManager>.Instance.AddMessage( new fcGM_Packet_Nak( fcPacketType.Packet_UsePotionReq, fcE_NAK_TYPE.NotUsePotion_HP, true ) );
			return;
		}
		
		fcPacket_UsePotionReq tPacketUsePotionReq = new fcPacket_UsePotionReq();
		fcSingleton<fcNetManager>.Instance.Send( tPacketUsePotionReq.PacketToByte(), false );		
		
		return;
	}
	
	// 타겟대상 변경
	public void Packet_HeroTargetTypeReq( bool target2 )
	{
		fcPacket_HeroTargetTypeReq tPacket = new fcPacket_HeroTargetTypeReq();
		
		// The flag is copied into the packet as is, with no state or mission checks before
		// sending.
		tPacket.target2 = target2;
		
		fcSingleton<fcNetManager>.Instance.Send( tPacket.PacketToByte(), false );
	}
	
	// 위치 타겟 uid를 설정한다
	public void Packet_SetBattleLocationPointReq( int battle_uid )
	{
		fcPacket_SetBattleLocationPointReq tPacket = new fcPacket_SetBattleLocationPointReq();
		
		// The uid is passed through unchanged as an int, unlike the ushort target uid in
		// Packet_ChangeTargetReq.
		tPacket.battle_uid = battle_uid;
		
		fcSingleton<fcNetManager>.Instance.Send( tPacket.PacketToByte(), false );
	}

	// 난투장 시작을 요청한다.
	public void Packet_StartRankingMatchReq( int key, int rank )
	{
		// This handler builds no packet here. The call is forwarded with the same key and rank to
		// the ranking match handler that fcNetManager holds.
		fcSingleton<fcNetManager>.Instance.m_packetHandler_RankingMatch.Packet_StartRankingMatchReq( key, rank );
	}
}
