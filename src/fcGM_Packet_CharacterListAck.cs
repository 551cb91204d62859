/*
 * Builds the characters taking part in a battle from a character list. For each entry, Update
 * creates either the local player's hero, moving the camera start to its position, or another
 * character whose character data exists. It then runs setup for the mission type and, in PvP
 * missions, registers kill-notify characters. Each character is offered to the battle manager's
 * load list. Those the load list does not take are gathered into one
 * fcGM_CreateCharacterGameObject message that creates both object and UI.
 */
using UnityEngine;
using System.Collections.Generic;

//------------------------------------------------------------------------------
// 전투에 참가하는 캐릭터 리스트
//------------------------------------------------------------------------------
public class fcGM_Packet_CharacterListAck : fcGameMessage
{
	private List<CharacterBattleInfo>	_character_list;

	//--------------------------------------------------------------------------
	public fcGM_Packet_CharacterListAck() :
	base()
	{
	}
	//--------------------------------------------------------------------------
	public fcGM_Packet_CharacterListAck(List<CharacterBattleInfo> character_list) :
	base()
	{
		// The caller's list is stored as the same list object, not copied. SetData, by contrast,
		// builds a new list.
		_character_list = character_list;
	}
	//--------------------------------------------------------------------------
	public override void	SetData(byte[] pData)
	{
		fcPacket_CharacterListAck pPacket = new fcPacket_CharacterListAck();
		pPacket.ByteToPacket(pData);

		//----------------------------------------------------------------------
		_character_list = new List<CharacterBattleInfo>();
		int count = pPacket.info_count;
		for( int i = 0; i < count; i++ ) {
			_character_list.Add(pPacket.info_list[i]);
		}
	}
	//--------------------------------------------------------------------------
	public override bool	Update()
	{
		if( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene ) return false;

		fcCharacter creature;
		List<fcCharacter> create_characters = new List<fcCharacter>();
		fcCharacter player = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;

		foreach( CharacterBattleInfo info in _character_list ) {
			// An entry is the local player's hero when its hero_no equals the hero's p_Uid. The
			// camera start takes the entry's x and z, with y set to 0.
			if( info.hero_no == player.p_Uid ) {
				fcSingleton<fcStageManager>.Instance.SetCameraStartPosition(new Vector3(info.pos_x, 0, info.pos_z));

				creature = fcSingleton<fcBattleManager>.Instance.CreatePlayerHero(info);
			}
			else {
				fcDataInfoCharacter character_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(info.character_key, fcE_DATAINFO_TYPE.Character);
				// An entry whose character key has no data is skipped entirely. It is neither
				// created nor added to any list.
				if( character_data == null ) continue;

				creature = fcSingleton<fcBattleManager>.Instance.CreateChacter(info);

				if( fcSingleton<fcBattleManager>.Instance._mission_data != null ) {
					if( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.WorldBoss ) {
						if( creature.p_IsWorldBoss ) {
							// The world boss step counts from 1. A boss at level 12 with a
							// start-enter level of 10 gives step 3.
							fcSingleton<fcBattleManager>.Instance.p_worldboss_step = creature.p_level - fcSingleton<fcBattleManager>.Instance._mission_data._start_enter_level + 1;

							// The stage level is taken mod 200 to index the player's world boss
							// info, so stage levels 5 and 205 read the same entry.
							int idx = fcSingleton<fcBattleManager>.Instance._mission_data._stage_level % 200;
							fcSingleton<fcBattleManager>.Instance.p_worldboss_old_point = (int)fcSingleton<fcPlayerInfo>.Instance.p_worldboss_info._player_worldboss_info._info[idx].point;
						}
					}
					else if( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone ) {
						// Player heroes and skill monsters get no entry notice. For others, {Name}
						// in the notice text is replaced by the character's name, shown in white
						// for 5 seconds.
						if( creature.p_IsPlayerHero == false && creature.p_data_character._character_type != fcE_CHARACTER_TYPE.SkillMonster ) {
							string notice_text = fcSingleton<fcGameText>.Instance.GetText("GT_TrainingZone_Monster_Enter");
							notice_text = notice_text.Replace("{Name}", creature.p_data_character._name);
							fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(notice_text, Color.white, 5f);
						}
					}
					else if( fcSingleton<fcBattleManager>.Instance._mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch ) {
						if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null && fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui_active ) {
							if( fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info != null ) {
								fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info.SetGuildMatchTowerProgress(creature);
							}
						}
					}
				}
			}

			if( fcSingleton<fcBattleManager>.Instance._mission_data != null && fcSingleton<fcBattleManager>.Instance._mission_data._is_pvp_mission_type ) {
				// In PvP missions, only characters whose type is at or below Monster in the enum's
				// order are registered for kill notices.
				if( creature.p_data_character._character_type <= fcE_CHARACTER_TYPE.Monster )
				fcSingleton<fcKillNotifyManager>.Instance.AddCharacter(creature);
			}
			
			// When AddLoadCharacterList returns false, the character is collected here for the
			// create message below.
			if( fcSingleton<fcBattleManager>.Instance.AddLoadCharacterList(creature) == false ) {
				create_characters.Add(creature);
			}
		}

		if( create_characters.Count > 0 ) {
			fcSingleton<fcGameMessageManager>.Instance.AddMessage(new fcGM_CreateCharacterGameObject( create_characters, true, true ));
		}

		return false;
	}
}
