/*
 * Applies a battle room state received from the server and drives what the player sees when the
 * battle ends. Update writes the state into the battle manager once. It then returns true with a
 * 0.2 delay until the current UI type is 58. For a game clear with time left outside BattleZone
 * and GuildMatch, or for a DeathMatch timeout, it also slows time to 0.2 for two real seconds
 * counted from when the state arrived. After that, the switch shows start, result, resurrection or
 * world boss end UI depending on the state and mission type.
 */
using UnityEngine;

public class fcGM_Packet_BattleRoomStateAck : fcGameMessage
{
	private	fcE_BATTLEROOM_STATE	_state;
	private bool _apply = false;
	private float _slow_time;

	//--------------------------------------------------------------------------
	public fcGM_Packet_BattleRoomStateAck() :
	base()
	{
	}
	//--------------------------------------------------------------------------
	public fcGM_Packet_BattleRoomStateAck(fcE_BATTLEROOM_STATE state) :
	base()
	{
		_state = state;
		// realtimeSinceStartup is not affected by Time.timeScale, so the slow-motion window below
		// lasts two real seconds even while time runs at 0.2.
		_slow_time = Time.realtimeSinceStartup;
	}
	//--------------------------------------------------------------------------
	public override bool	p_is_battle_message
	{
		get { return true; }
	}
	//--------------------------------------------------------------------------
	public override void	SetData(byte[] pData)
	{
		fcPacket_BattleRoomStateAck pPacket = new fcPacket_BattleRoomStateAck();
		pPacket.ByteToPacket(pData);

		_state = (fcE_BATTLEROOM_STATE)pPacket.status;
		_slow_time = Time.realtimeSinceStartup;
	}
	//--------------------------------------------------------------------------
	public override bool	Update()
	{
		if( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene ) return false;

		// _apply limits the state write to the first Update, even when that call and later ones
		// return early.
		if( _apply == false ) {
			fcSingleton<fcBattleManager>.Instance.p_battle_room_state = _state;
			_apply = true;
		}

		// Until the UI type equals 58, Update returns true with a 0.2 delay and nothing below
		// runs. The state has already been written by this point.
		if( fcSingleton<fcUIManager>.Instance.m_iCurUIType != 58 ) {
			_delay_time = 0.2f;
			return true;
		}

		// With no battle UI, start_slime stays true. With a battle UI it is true only while time
		// is not over. BattleZone and GuildMatch missions always set it to false.
		bool start_slime = true;
		if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null ) {
			start_slime = fcSingleton<fcUIManager>.Instance.p_battle_ui.IsTimeOver() == false;
		}

		if( fcSingleton<fcBattleManager>.Instance._mission_data != null ) {
			if( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.BattleZone ||
				fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch ) {
				start_slime = false;
			}
		}

		if( (start_slime && _state == fcE_BATTLEROOM_STATE.GameClear) || 
			fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch && _state == fcE_BATTLEROOM_STATE.TimeOver) {
			// Example: the state arrives at 100.0 s real time. An Update at 101.5 s sees 1.5 < 2,
			// so it keeps timeScale at 0.2 and returns true. An Update at 102.1 s restores
			// timeScale to 1 and continues to the switch.
			float time = Time.realtimeSinceStartup - _slow_time;
			if( time < 2f ) {
				Time.timeScale = 0.2f;
				_delay_time = 0.2f;
				return true;
			}
			else {
				Time.timeScale = 1;
			}
		}

		switch( _state ) {
		case fcE_BATTLEROOM_STATE.GameStart:
			if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null ) {
				if( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type != fcE_MISSION_TYPE.DeathMatch ) {
					fcSingleton<fcUIManager>.Instance.p_battle_ui.StartUI();
				}
				else {
					fcSingleton<fcUIManager>.Instance.p_battle_ui.ReadyUI();
				}
			}
			break;
		case fcE_BATTLEROOM_STATE.Run:
			break;
		case fcE_BATTLEROOM_STATE.GameClear:
			fcSingleton<fcBattleManager>.Instance.SetAIWaitAllCharacter();

			if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null && fcSingleton<fcUIManager>.Instance.p_battle_ui.p_start_ani != null ) {
				fcSingleton<fcUIManager>.Instance.p_battle_ui.p_start_ani.gameObject.SetActive(false);
			}
			if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null ) {
				if( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.WorldBoss ) {
					fcSingleton<fcUIManager>.Instance.p_battle_ui.EndWorldboss(true);
				}
				else {
					fcSingleton<fcUIManager>.Instance.p_battle_ui.p_result.Show(true, fcE_BATTLEROOM_STATE.GameClear);
				}
			}
			break;
		case fcE_BATTLEROOM_STATE.GameOver:
		case fcE_BATTLEROOM_STATE.TimeOver:
			// Concatenating the enum gives its name, so the label is Over_GameOver or
			// Over_TimeOver. The mission key is passed along as text.
			fcTrackEvent.TrackEvent("stage", "Over_" + _state, fcSingleton<fcBattleManager>.Instance._mission_data._key.ToString());

			if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null && fcSingleton<fcUIManager>.Instance.p_battle_ui.p_start_ani != null ) {
				fcSingleton<fcUIManager>.Instance.p_battle_ui.p_start_ani.gameObject.SetActive(false);
			}

			if( _state == fcE_BATTLEROOM_STATE.TimeOver ) {
				fcSingleton<fcBattleManager>.Instance.SetAIWaitAllCharacter();
			}

			// DeathMatch and GuildMatch endings go to Deadmatch. Other missions show the world
			// boss end, the training-zone resurrection UI (GameOver only) or the regular result
			// panel.
			if( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.DeathMatch ||
				fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch ) {
				Deadmatch(_state);
			}
			else {
				if( fcSingleton<fcTutorialManager>.Instance.p_is_running == false && fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.Normal ) {
					// The mission-dead flag is set only outside a running tutorial and only in
					// Normal missions. It is true for GameOver and false for TimeOver.
					fcSingleton<fcBattleManager>.Instance.p_is_mission_dead = _state == fcE_BATTLEROOM_STATE.GameOver;
				}

				if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null ) {
					if( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.WorldBoss ) {
						fcSingleton<fcUIManager>.Instance.p_battle_ui.EndWorldboss(false);
					}
					else if( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone ) {
						if( _state == fcE_BATTLEROOM_STATE.GameOver ) {
							fcSingleton<fcUIManager>.Instance.p_battle_ui.p_resurrection_ui.Show(true);
						}
					}
					else {
						fcSingleton<fcUIManager>.Instance.p_battle_ui.p_result.Show(true, _state);
					}
				}
			}

			fcSingleton<fcSkillGuideLine>.Instance.Hide(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);
			break;
		}

		return false;
	}
	//--------------------------------------------------------------------------
	private void	Deadmatch(fcE_BATTLEROOM_STATE state)
	{
		// Nothing happens without a battle UI. GameOver opens the resurrection UI and TimeOver
		// hides the battle UI.
		if( fcSingleton<fcUIManager>.Instance.p_battle_ui == null ) return;
		if( state == fcE_BATTLEROOM_STATE.GameOver ) {
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_resurrection_ui.Show(true);
		}
		else if( state == fcE_BATTLEROOM_STATE.TimeOver ) {
			fcSingleton<fcUIManager>.Instance.p_battle_ui.HideUI();
		}
	}
	//--------------------------------------------------------------------------
	private void	_ReturnMain(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
	{
		// The finish-battle request is sent only when the confirm result is OK. Any other result
		// does nothing.
		if( confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK ) {
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq(true);
		}
	}
}
