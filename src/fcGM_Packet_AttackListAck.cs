/*
 * Applies a list of attack results to battle characters. For each entry, Update sets the target's
 * HP to the value in the packet and refreshes world boss or guild tower UI. It then flashes the
 * hit colour, shows floating damage when the local player's hero is involved, and plays the hit
 * effect. SetData appends decoded entries to the list created by the field initializer and does
 * not replace it.
 */
using UnityEngine;
using System.Collections.Generic;

//------------------------------------------------------------------------------

public class fcGM_Packet_AttackListAck : fcGameMessage
{
	private	List<AttackInfoData>	_attack_info_list	= new List<AttackInfoData>();

	//--------------------------------------------------------------------------
	public fcGM_Packet_AttackListAck() :
	base()
	{
	}
	//--------------------------------------------------------------------------
	public fcGM_Packet_AttackListAck(List<AttackInfoData> attack_info_list) :
	base()
	{
		_attack_info_list.AddRange(attack_info_list);
	}
	//--------------------------------------------------------------------------
	public override bool	p_is_battle_message
	{
		get { return true; }
	}
	//--------------------------------------------------------------------------
	public override void	SetData(byte[] pData)
	{
		fcPacket_AttackListAck pPacket = new fcPacket_AttackListAck();
		pPacket.ByteToPacket(pData);

		//----------------------------------------------------------------------
		int count = pPacket.info_count;
		for( int i = 0; i < count; i++ ) {
			_attack_info_list.Add(pPacket.info_list[i]);
		}
	}
	//--------------------------------------------------------------------------
	public override bool	Update()
	{
		if( fcSingleton<fcGameManager>.Instance.p_eCurrentGameSceneType != fcE_GAMESCENE_TYPE.BattleScene ) return false;

		//----------------------------------------------------------------------
		foreach( AttackInfoData info in _attack_info_list ) {
			// Both uids are cast to int for the lookup. The attacker may come back null, and every
			// later use of it checks for that.
			fcCharacter attacker = fcSingleton<fcBattleManager>.Instance.GetCharacter((int)info.attacker_uid);
			fcCharacter target = fcSingleton<fcBattleManager>.Instance.GetCharacter((int)info.target_uid);
			// A missing target skips only its own entry; the attacks after it in the list are
			// still applied.
			if( target == null ) continue;

			//--------------------------------------------------------------
			// target hp update
			target.p_hp = info.target_hp;
			if( target.p_data_character._character_type == fcE_CHARACTER_TYPE.WorldBoss ) {
				// The world boss UI gets the total damage taken so far, not this hit. With max HP
				// 10000 and a new HP of 7500, UpdateWorldbossUI receives 2500.
				int damage = target.p_max_hp - target.p_hp;

				fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateWorldbossUI(damage);
			}

			if( target.p_data_character._character_type == fcE_CHARACTER_TYPE.GuildTower ) {
				if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null && fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui_active == true ) {
					if( fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info != null ) {
						fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.p_tower_info.SetGuildMatchTowerProgress(target);
					}
				}
			}

			//--------------------------------------------------------------
			// hit effect
			if( target.m_GameObject != null ) {
				fcTimer_HitColor.Begin(target.m_GameObject, 0.2f);
			}

			//--------------------------------------------------------------
			// damage info
			if( fcSingleton<fcUIManager>.Instance.p_battle_ui != null ) {
				fcSingleton<fcUIManager>.Instance.p_battle_ui.UpdateCharacterInfo(target);

				// Without an attacker, the target's info is still refreshed but no floating damage
				// is added.
				if( attacker != null ) {
					fcCharacter summoner = null;
					// Damage from a summoned character is credited to its summoner when
					// p_summoner_id is positive and that character is found. Otherwise the
					// attacker itself is credited.
					if( attacker.p_summoner_id > 0 ) {
						summoner = fcSingleton<fcBattleManager>.Instance.GetCharacter(attacker.p_summoner_id);
					}
					if( summoner == null ) summoner = attacker;

					if( summoner != null ) {
						// Floating damage is added only when the credited attacker or the target
						// is the local player's hero. Hits between other characters show no
						// numbers.
						if( summoner.p_battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid ||
							target.p_battle_uid == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_battle_uid ) {
							//--------------------------------------------------------------
							// damage ui
							fcUIB_DamageInfo data = new fcUIB_DamageInfo();
							data.target = target;
							data.damage = info.damage;
							data.eType = (fcE_DAMAGE_TYPE)info.damage_type;
							// Any positive skill key marks the damage as skill damage.
							data.is_skill = (info.skill_key > 0);

							fcSingleton<fcUIManager>.Instance.p_battle_ui.p_damageUIMgr.Add(data);
						}
					}
				}
			}

			//--------------------------------------------------------------
			if( attacker != null ) {
				// With a known attacker, the hit effect plays only if the skill key is found among
				// its battle skills and that skill does not use a target.
				fcSkill skill = attacker.p_skill_controller.FindBattleSkill(info.skill_key);
				if( skill != null && skill.IsUseTarget() == false ) {
					fcSingleton<fcBattleManager>.Instance.AttackHitEffect(attacker, target, attacker.p_Position, skill);
				}
			}
			else if( info.skill_key <= 0 ) {
				// Without an attacker, the effect plays with no source, no skill and a zero
				// position, and only for entries whose skill key is zero or less.
				fcSingleton<fcBattleManager>.Instance.AttackHitEffect(null, target, Vector3.zero, null);
			}
		}

		return false;
	}
}
