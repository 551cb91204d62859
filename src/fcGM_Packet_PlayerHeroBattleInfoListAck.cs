/*
 * Sets up player heroes joining a battle from lists of item and skill keys. Update resolves each
 * hero by battle id and skips any that are missing or destroyed. For the rest it equips items,
 * adds battle skills, creates the game object and party UI, and registers the hero with the
 * training-zone manager and guild info. A second pass queues asynchronous loads for each hero's
 * hit sounds and for the effects, sounds, AI files, models and icons reached through its skills'
 * abnormal lists, following summoned characters' own skills. Assets the resource manager reports
 * as preloaded are not queued, except AI files.
 */
using UnityEngine;
using System.Collections.Generic;

//------------------------------------------------------------------------------
// 전투에 참가하는 플레이어의 장비 및 스킬 리스트
//------------------------------------------------------------------------------
public class fcGM_Packet_PlayerHeroBattleInfoListAck : fcGameMessage
{
	private List<PlayerHeroBattleInfo>	_player_hero_info_list;

	//--------------------------------------------------------------------------
	public fcGM_Packet_PlayerHeroBattleInfoListAck() :
	base()
	{
	}
	//--------------------------------------------------------------------------
	public fcGM_Packet_PlayerHeroBattleInfoListAck(PlayerHeroBattleInfo hero_battle_info) :
	base()
	{
		// The constructor wraps one hero's info in a one-entry list.
		_player_hero_info_list = new List<PlayerHeroBattleInfo>();
		_player_hero_info_list.Add(hero_battle_info);
	}
	//--------------------------------------------------------------------------
	public override bool	p_is_battle_message
	{
		get { return true; }
	}
	//--------------------------------------------------------------------------
	public override void	SetData(byte[] pData)
	{
		fcPacket_PlayerHeroBattleInfoListAck pPacket = new fcPacket_PlayerHeroBattleInfoListAck();
		pPacket.ByteToPacket(pData);

		//----------------------------------------------------------------------
		_player_hero_info_list = new List<PlayerHeroBattleInfo>();
		int count = pPacket.info_count;
		for( int i = 0; i < count; i++ ) {
			_player_hero_info_list.Add(pPacket.info_list[i]);
		}
	}
	//--------------------------------------------------------------------------
	public override bool	Update()
	{
		if( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene ) return false;

		foreach( PlayerHeroBattleInfo info in _player_hero_info_list ) {
			fcCharacter hero = fcSingleton<fcBattleManager>.Instance.GetCharacter(info.battle_id);
			if( hero == null ) continue;
			if( hero.p_destroy_object ) continue;

			//----------------------------------------------------------------------
			for( int i = 0; i < info.item_key_count; i++ ) {
				// Item keys with no item data are skipped.
				fcDataInfoItem data_item = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoItem>(info.item_key_list[i], fcE_DATAINFO_TYPE.Item);
				if( data_item != null ) {
					fcItemInfo item_info = new fcItemInfo(data_item._key);
					// Each item's uid is its index in the packet's key list, so uids run 0, 1, 2
					// and so on. A skipped key leaves a gap in the numbering.
					item_info.p_uid = (ulong)i;

					hero.p_equip_manager.AddItem(item_info);
				}
			}

			//----------------------------------------------------------------------
			for( int i = 0; i < info.skill_key_count; i++ ) {
				// 스킬 정보는 여기서 불러온다
				fcDataInfoSkill data_skill = null;
				// When the mission applies PvP skills, PvP skill data is tried first. The regular
				// skill table is used whenever that lookup gives null.
				if( fcSingleton<fcBattleManager>.Instance._mission_data._is_apply_pvp_skill ) {
					data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfoPVPSkill(info.skill_key_list[i]);
				}
				if( data_skill == null ) {
					data_skill = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(info.skill_key_list[i], fcE_DATAINFO_TYPE.Skill);
				}
				if( data_skill != null ) {
					// Summon skill stones are left out when the mission forbids summon skills.
					// Every other resolved skill is added.
					if( data_skill._item_skillstone_type == fcE_ITEM_SKILLSTONE_TYPE.Summon ) {
						if( fcSingleton<fcBattleManager>.Instance._mission_data._is_not_use_summon_skill ) {
							continue;
						}
					}

					hero.p_skill_controller.AddBattleSkill(data_skill);
				}
			}

			//----------------------------------------------------------------------
			_CreateGameObject(hero);

			fcSingleton<fcTrainingzoneManager>.Instance.EnterHero(hero);
			fcSingleton<fcBattleManager>.Instance.AddPlayerHeroGuildInfo(info);
		}

		// Loading runs as a second loop, so every hero's object is created before any load is
		// queued.
		foreach( PlayerHeroBattleInfo info in _player_hero_info_list ) {
			_LoadHeroAsync(info);
		}
		
		return false;
	}
	//--------------------------------------------------------------------------
	private bool _LoadHeroAsync(PlayerHeroBattleInfo hero_info)
	{
		// Looks the hero up again, because the first loop may have skipped it. It returns false
		// for a missing or destroyed hero and true otherwise.
		fcCharacter hero = fcSingleton<fcBattleManager>.Instance.GetCharacter(hero_info.battle_id);
		if( hero == null ) return false;
		if( hero.p_destroy_object ) return false;

		// Name and type pairs collected here are queued with the resource manager at the end, with
		// null in the position where summon models pass _CompleteLoadSummon.
		List<KeyValuePair<string, System.Type>> async_list = new List<KeyValuePair<string, System.Type>>();

		// 담당 캐릭터 타격 사운드
		if( hero.p_data_character._hit_sound_name_list.Count > 0 ) {
			foreach( string sound in hero.p_data_character._hit_sound_name_list ) {
				if( fcSingleton<fcResourceManager>.Instance.IsPreload(sound) == false ) {
					async_list.Add(new KeyValuePair<string, System.Type>(sound, typeof(AudioClip)));
				}
			}
		}

		// 스킬 이펙트 로딩
		Dictionary<int, fcSkill> skills = hero.p_skill_controller.GetBattleSkillList();
		foreach( fcSkill skill in skills.Values ) {
			// Each skill's pass can recurse through summoned characters' base skills, so a single
			// hero can add many entries.
			_LoadAsyncSkillEffect(async_list, skill.p_data_skill);
		}

		if( async_list.Count > 0 ) {
			for( int i = 0; i < async_list.Count; i++ ) {
				fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(async_list[i].Key, async_list[i].Value, null, null, true);
			}
		}
		return true;
	}
	//--------------------------------------------------------------------------
	private void	_CreateGameObject(fcCharacter character)
	{
		// Builds the character's object, positions and turns it from the server values, and plays
		// the create effect. It then adds a gauge and party-member entries when a battle UI
		// exists.
		character.CreateGameObject();
		character.ComputeSpeedAnimation();

		// Only the x and y components of the server position and rotation are passed.
		character.SetPosition(character.p_server_position.x, character.p_server_position.y, false);
		character.SetRotation(character.p_server_rotation.x, character.p_server_rotation.y);
		character.ShowCreateEffect();

		if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null ) {
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_gageUIMgr.Add(character);
			// Party members are keyed by name. An existing entry with the same name is removed
			// first, so the new character replaces it instead of colliding with it.
			if( fcSingleton<fcUIManager>.Instance.p_battle_ui.p_party_member.ContainsKey(character.p_name) ) {
				fcSingleton<fcUIManager>.Instance.p_battle_ui.p_party_member.Remove(character.p_name);
			}

			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_party_member.Add(character.p_name, character);
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_party_player_info.CreatePartyPlayerInfo(character);
		}
	}
	//--------------------------------------------------------------------------
	private static void	_LoadAsyncSkillEffect(List<KeyValuePair<string, System.Type>> async_list, fcDataInfoSkill data_skill)
	{
		// A null skill adds nothing, which also ends recursion along that branch.
		if( data_skill == null ) return;

		// 피격 이펙트 처리
		if( data_skill._hitEffect.Length > 0 ) {
			// A path is reduced to its file name with the extension replaced, so a/b/c.x becomes
			// c.prefab.
			string effect_name = System.IO.Path.GetFileNameWithoutExtension(data_skill._hitEffect) + ".prefab";
			if( fcSingleton<fcResourceManager>.Instance.IsPreload(effect_name) == false ) {
				async_list.Add(new KeyValuePair<string, System.Type>(effect_name, typeof(GameObject)));
			}
		}

		// 피격시 몬스터 음성 처리
		if( data_skill._hit_sound_name_list.Count > 0 ) {
			foreach( string sound in data_skill._hit_sound_name_list ) {
				if( fcSingleton<fcResourceManager>.Instance.IsPreload(sound) == false ) {
					async_list.Add(new KeyValuePair<string, System.Type>(sound, typeof(AudioClip)));
				}
			}
		}

		// 스킬 이펙트 프리팹
		if( data_skill._skill_effect.Length > 0 ) {
			string effect_pref = System.IO.Path.GetFileNameWithoutExtension(data_skill._skill_effect) + ".prefab";
			if( fcSingleton<fcResourceManager>.Instance.IsPreload(effect_pref) == false ) {
				async_list.Add(new KeyValuePair<string, System.Type>(effect_pref, typeof(GameObject)));
			}
		}

		// This call returns here for a summoned character's base skills, so nested summons are
		// followed as far as the data goes.
		_LoadAsyncSummon(async_list, data_skill);
	}
	//--------------------------------------------------------------------------
	public static void	_LoadAsyncSummon(List<KeyValuePair<string, System.Type>> async_list, fcDataInfoSkill data_skill)
	{
		// For a Summon abnormal, _value is used as a character key. That character's skills, hit
		// sounds and AI file go into async_list, while its model and any skill icons are queued
		// directly with the resource manager.
		foreach( fcDataInfoAbnormal abnormal_data in data_skill._abnormal_list ) {
			if( abnormal_data._abnormal_type == fcE_ABNORMAL_TYPE.Summon ) {
				fcDataInfoCharacter data_character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(abnormal_data._value, fcE_DATAINFO_TYPE.Character);
				if( data_character != null ) {
					// 소환 캐릭터의 스킬 처리
					foreach( fcDataInfoSkill sub_skill_data in data_character._base_skill_list ) {
						_LoadAsyncSkillEffect(async_list, sub_skill_data);
					}

					// 소환 캐릭터의 타격 사운드
					if( data_character._hit_sound_name_list.Count > 0 ) {
						foreach( string sound in data_character._hit_sound_name_list ) {
							if( fcSingleton<fcResourceManager>.Instance.IsPreload(sound) == false ) {
								async_list.Add(new KeyValuePair<string, System.Type>(sound, typeof(AudioClip)));
							}
						}
					}

					if( data_character._ai_file.Length > 0 ) {
						// The AI file is added with a .bytes suffix as a TextAsset, without any
						// preload check.
						async_list.Add(new KeyValuePair<string, System.Type>(data_character._ai_file + ".bytes", typeof(TextAsset)));
					}

					// The model name uses the Man variant. It is queued directly with
					// _CompleteLoadSummon as its callback instead of going through async_list.
					string model = System.IO.Path.GetFileNameWithoutExtension(data_character.p_model(fcE_CHARACTER_SEX.Man)) + ".prefab";
					if( fcSingleton<fcResourceManager>.Instance.IsPreload(model) == false ) {
						fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(model, typeof(GameObject), _CompleteLoadSummon, null, false);
					}
				}
			}

			// 아이콘 처리
			if( abnormal_data.p_is_skill_icon ) {
				if( abnormal_data.p_skill_data != null && abnormal_data.p_skill_data._icon_name.Length > 0 ) {
					// Icons are queued directly as Texture2D with a .png suffix added to the icon
					// name.
					string icon = abnormal_data.p_skill_data._icon_name + ".png";
					if( fcSingleton<fcResourceManager>.Instance.IsPreload(icon) == false ) {
						fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(icon, typeof(Texture2D), null, null, false);
					}
				}
			}

			// Sub-abnormals get the same summon and icon handling, but their own sub lists are not
			// visited.
			foreach( fcDataInfoAbnormal sub_abnormal_data in abnormal_data._sub_abnormal_list ) {
				if( sub_abnormal_data._abnormal_type == fcE_ABNORMAL_TYPE.Summon ) {
					fcDataInfoCharacter data_character = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(sub_abnormal_data._value, fcE_DATAINFO_TYPE.Character);
					if( data_character != null ) {
						// 소환 캐릭터의 스킬 처리
						foreach( fcDataInfoSkill sub_skill_data in data_character._base_skill_list ) {
							_LoadAsyncSkillEffect(async_list, sub_skill_data);
						}

						// 소환 캐릭터의 타격 사운드
						if( data_character._hit_sound_name_list.Count > 0 ) {
							foreach( string sound in data_character._hit_sound_name_list ) {
								if( fcSingleton<fcResourceManager>.Instance.IsPreload(sound) == false ) {
									async_list.Add(new KeyValuePair<string, System.Type>(sound, typeof(AudioClip)));
								}
							}
						}

						if( data_character._ai_file.Length > 0 ) {
							async_list.Add(new KeyValuePair<string, System.Type>(data_character._ai_file + ".bytes", typeof(TextAsset)));
						}

						string model = System.IO.Path.GetFileNameWithoutExtension(data_character.p_model(fcE_CHARACTER_SEX.Man)) + ".prefab";
						if( fcSingleton<fcResourceManager>.Instance.IsPreload(model) == false ) {
							fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(model, typeof(GameObject), _CompleteLoadSummon, null, false);
						}
					}
				}

				// 아이콘 처리
				if( sub_abnormal_data.p_is_skill_icon ) {
					if( sub_abnormal_data.p_skill_data != null && sub_abnormal_data.p_skill_data._icon_name.Length > 0 ) {
						string icon = sub_abnormal_data.p_skill_data._icon_name + ".png";
						if( fcSingleton<fcResourceManager>.Instance.IsPreload(icon) == false ) {
							fcSingleton<fcResourceManager>.Instance.AddAsyncLoadData(icon, typeof(Texture2D), null, null, false);
						}
					}
				}
			}
		}
	}
	//--------------------------------------------------------------------------
	private static void _CompleteLoadSummon(string strUpperName, Object load_data, object param)
	{
		// The loaded object is passed on as a GameObject. The as cast gives null for any other
		// type.
		fcCharacter.LoadAsyncFrameData(load_data as GameObject);
	}
}
