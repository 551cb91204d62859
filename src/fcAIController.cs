/*
 * Plays the AI states the server sends for one character. SetAIState either applies a state at
 * once through _ChangeState or keeps it as the single pending state with a countdown. Update must
 * run every frame: it counts the pending delay down by Time.deltaTime and applies the state when
 * the delay runs out, then drives the current state. Driving a state means walking the path,
 * facing the target, pushing a forced move, counting down Return, or flagging a dead unit for
 * removal. _ChangeState resets the outgoing skill when the skill changes, then starts the
 * animation, attack or skill that goes with the new state.
 */
using UnityEngine;

/// <summary>
/// Plays the AI state the server sends for one character: the animation, walking the server path,
/// facing the target, the skill start and its bullets. It decides nothing itself. A state given
/// with a delay waits (is reserved) until the delay has passed.
/// </summary>
public class fcAIController
{
	fcCharacter _character;
	fcE_AI_STATE _state = fcE_AI_STATE.NONE;
	/// <summary>
	/// Never null, because it starts as an empty parameter set and SetAIState swaps a null argument
	/// for a new one; the p_ accessors therefore read it without a check.
	/// </summary>
	fcAIStateParam _param = new fcAIStateParam();

	/// <summary>
	/// Holds one pending state at most: a later delayed SetAIState overwrites it, and an immediate
	/// call discards it.
	/// </summary>
	bool _is_reserve = false;
	fcE_AI_STATE _reserve_state = fcE_AI_STATE.NONE;
	fcAIStateParam _reserve_param = null;
	float _reserve_time = 0.0f;

	/// <summary>
	/// Counts from 1 up to the number of attack animations across Attack states; see _StartAttack.
	/// </summary>
	int _attack_index = 0;
	/// <summary>
	/// Set once MoveToTarget reports arrival, and stays set until the next state change so
	/// _UpdateMove does nothing in between.
	/// </summary>
	bool _is_move_end = false;
	/// <summary>
	/// Seconds since the last state change; the Dead state uses it to time the removal.
	/// </summary>
	float _state_time = 0.0f;

	// A dead unit that is no hero is removed once its death has played.
	const float _DEAD_REMOVE_TIME = 3.0f;

	public fcAIController(fcCharacter character)
	{
		_character = character;
	}

	public fcCharacter p_target { get { return _param._target; } }
	public Vector3 p_target_position { get { return _param._target_position; } }
	public fcSkill p_skill { get { return _param._skill; } }
	public float p_param1 { get { return _param._param1; } }
	public float p_param2 { get { return _param._param2; } }

	public fcE_AI_STATE GetCurrentAIState()
	{
		return _state;
	}

	// bSend is left over from client-side AI: the client never sends AI states.
	public void SetAIState(fcE_AI_STATE state, fcAIStateParam param, bool bSend, float delay)
	{
		if (param == null)
		{
			param = new fcAIStateParam();
		}

		// Example: a delay of 0.5 at 1/30 s frames takes effect after about 15 Update calls.
		if (delay > 0.0f)
		{
			_is_reserve = true;
			_reserve_state = state;
			_reserve_param = param;
			_reserve_time = delay;
			return;
		}

		// Clearing the pending state here stops an older delayed state from replacing this one
		// later.
		_is_reserve = false;
		_ChangeState(state, param);
	}

	public bool IsReserveAIState()
	{
		return _is_reserve;
	}

	/// <summary>
	/// True when the player may give an order. check_provoke also refuses while provoked, afraid,
	/// stunned, asleep or frozen (skills that ignore crowd control pass false).
	/// </summary>
	public bool IsOrderEnable(bool check_provoke)
	{
		// In these states the character is not under player control at all.
		switch (_state)
		{
			case fcE_AI_STATE.NONE:
			case fcE_AI_STATE.Dead:
			case fcE_AI_STATE.Spawn:
			case fcE_AI_STATE.StartIdle:
			case fcE_AI_STATE.Warp:
			case fcE_AI_STATE.ForceMove:
				return false;
		}

		if (check_provoke &&
			(_character.IsAbnormalState(fcE_ABNORMAL_TYPE.Provoke) || _character.IsAbnormalState(fcE_ABNORMAL_TYPE.Fear) ||
			_character.IsAbnormalState(fcE_ABNORMAL_TYPE.Stun) || _character.IsAbnormalState(fcE_ABNORMAL_TYPE.Sleep) ||
			_character.IsAbnormalState(fcE_ABNORMAL_TYPE.Ice)))
		{
			return false;
		}
		return true;
	}

	// Going home (battle zone) needs a free hero that is not already on its way.
	public bool IsReturnEnable()
	{
		if (_state == fcE_AI_STATE.Return)
		{
			return false;
		}
		// Needs a character that can move as well as a state that accepts orders, including the
		// crowd-control check.
		return !_character.IsDisableMove(true) && IsOrderEnable(true);
	}

	public void Update()
	{
		// The countdown runs before the state switch below, so a pending state that comes due is
		// driven in the same frame.
		if (_is_reserve)
		{
			_reserve_time -= Time.deltaTime;
			if (_reserve_time <= 0.0f)
			{
				_is_reserve = false;
				_ChangeState(_reserve_state, _reserve_param);
			}
		}

		// The state time keeps counting even while the character has no game object.
		_state_time += Time.deltaTime;
		if (_character.m_GameObject == null)
		{
			return;
		}

		switch (_state)
		{
			case fcE_AI_STATE.Move:
			case fcE_AI_STATE.SearchMove:
			case fcE_AI_STATE.AttackMove:
			case fcE_AI_STATE.SkillMove:
			case fcE_AI_STATE.SkillAttackMove:
				_UpdateMove();
				break;
			case fcE_AI_STATE.Attack:
			case fcE_AI_STATE.SkillWait:
			case fcE_AI_STATE.SkillAttack:
				_FaceTarget();
				break;
			case fcE_AI_STATE.ForceMove:
				// A negative param1 is passed on as 0.
				_character.ForceMoveToPosition(_param._param1 > 0.0f ? _param._param1 : 0.0f, false);
				break;
			case fcE_AI_STATE.Return:
				// Counts param1 down to no lower than 0; for example, 2.0 reaches 0 after 60
				// frames of 1/30 s.
				_param._param1 = Mathf.Max(0.0f, _param._param1 - Time.deltaTime);
				break;
			case fcE_AI_STATE.Dead:
				// A dead non-hero is flagged after 3 seconds in Dead, about 90 frames at 30 fps;
				// player heroes are never flagged here.
				if (!_character.p_IsPlayerHero && _state_time >= _DEAD_REMOVE_TIME)
				{
					_character.p_destroy_object = true;
				}
				break;
		}
	}

	void _UpdateMove()
	{
		// A path with fewer than two points gives nothing to walk.
		if (_is_move_end || _character.p_path_positions.Count < 2)
		{
			return;
		}
		if (_character.MoveToTarget(false))
		{
			_is_move_end = true;
			// Only plain moves switch to idle on arrival; the attack and skill move states keep
			// their animation.
			if (_state == fcE_AI_STATE.Move || _state == fcE_AI_STATE.SearchMove)
			{
				_character.Play(fcCharacter.BASE_ANI_IDLE);
			}
		}
	}

	void _FaceTarget()
	{
		if (_character.p_is_no_rotation)
		{
			return;
		}
		bool use_target = _param._target != null;
		// A skill that forbids changing direction keeps the current facing.
		if (_param._skill != null && !_param._skill.IsChangeTargetDir())
		{
			return;
		}
		_character.SetTargetDir(use_target, false);
	}

	void _ChangeState(fcE_AI_STATE state, fcAIStateParam param)
	{
		fcE_AI_STATE prev_state = _state;
		// The outgoing skill is reset only when the new parameters carry a different skill; when
		// the same skill is passed again it is not reset.
		if (_param._skill != null && _param._skill != param._skill)
		{
			_param._skill.Reset();
		}

		_state = state;
		_param = param;
		_is_move_end = false;
		_state_time = 0.0f;

		// The state and its parameters are recorded even when nothing can play or the state is
		// NONE.
		if (_character.m_GameObject == null || state == fcE_AI_STATE.NONE)
		{
			return;
		}
		// A hidden object is shown again before its animation starts.
		if (!_character.m_GameObject.activeSelf)
		{
			_character.m_GameObject.SetActive(true);
		}

		switch (state)
		{
			case fcE_AI_STATE.Wait:
				_character.Play(fcCharacter.BASE_ANI_IDLE);
				break;
			case fcE_AI_STATE.Move:
			case fcE_AI_STATE.SearchMove:
			case fcE_AI_STATE.AttackMove:
			case fcE_AI_STATE.SkillMove:
				_character.Play(fcCharacter.BASE_ANI_RUN);
				break;
			case fcE_AI_STATE.Attack:
				_StartAttack();
				break;
			case fcE_AI_STATE.SkillWait:
				_FaceTarget();
				// Uses the skill's own wait animation when its name is non-empty, and the default
				// skill wait animation otherwise.
				_character.Play(param._skill != null && param._skill.p_data_skill._wait_ani_name.Length > 0 ? param._skill.p_data_skill._wait_ani_name : fcCharacter.BASE_ANI_SKILL_WAIT);
				break;
			case fcE_AI_STATE.SkillAttack:
			case fcE_AI_STATE.SkillAttackMove:
				// after_wait is true only when the character comes straight from SkillWait.
				_StartSkillAttack(prev_state == fcE_AI_STATE.SkillWait);
				break;
			case fcE_AI_STATE.ForceMove:
				_character.Play(fcCharacter.BASE_ANI_DAMAGE);
				break;
			case fcE_AI_STATE.Warp:
				_character.SetPositionV3(param._target_position, true);
				_character.Play(fcCharacter.BASE_ANI_IDLE);
				break;
			case fcE_AI_STATE.Return:
				_character.Play(fcCharacter.BASE_ANI_RETURN);
				break;
			case fcE_AI_STATE.Dead:
				_character.Play(fcCharacter.BASE_ANI_DEATH);
				// OnDead runs only on the first entry into Dead, with the character whose uid is
				// param1; entering Dead again only replays the death animation.
				if (prev_state != fcE_AI_STATE.Dead)
				{
					_character.OnDead(fcSingleton<fcBattleManager>.Instance.GetCharacter((int)param._param1));
				}
				break;
			case fcE_AI_STATE.Spawn:
				_character.Play(fcCharacter.BASE_ANI_SPAWN);
				break;
			case fcE_AI_STATE.StartIdle:
				_character.Play(fcCharacter.BASE_ANI_STARTIDLE, fcCharacter.BASE_ANI_IDLE);
				break;
		}
	}

	// Normal attacks cycle through the numbered attack animations.
	void _StartAttack()
	{
		_FaceTarget();
		int count = _character.m_AnimationController != null ? _character.m_AnimationController.p_attack_ani_count : 0;
		if (count <= 0)
		{
			count = 1;
		}
		// Example: with 3 animations the index runs (0%3)+1=1, then 2, then 3, then (3%3)+1=1. If
		// the count falls to 2 while the index is 3, the next index is (3%2)+1=2.
		_attack_index = (_attack_index % count) + 1;
		string ani_name = fcCharacter.BASE_ANI_ATTACK + _attack_index.ToString();
		_character.Play(ani_name, fcCharacter.BASE_ANI_IDLE);
		// A ranged attacker fires a bullet toward the x,z of the target position; a melee hit
		// effect needs a target character.
		if (_character.p_is_long_attack)
		{
			if (_character.m_AnimationController != null)
			{
				_character.CreateBullet(ani_name, null, new Vector2(_param._target_position.x, _param._target_position.z));
			}
		}
		else if (_param._target != null)
		{
			fcSingleton<fcBattleManager>.Instance.AttackHitEffect(_character, _param._target, _character.p_Position, null);
		}
	}

	void _StartSkillAttack(bool after_wait)
	{
		fcSkill skill = _param._skill;
		_FaceTarget();
		if (skill == null)
		{
			return;
		}

		// The character starts the skill before the skill runs its own start step.
		_character.StartSkill(skill, after_wait);
		skill.RunStartSkill();

		string ani_name = skill.p_data_skill._ani_name;
		if (ani_name.Length > 0)
		{
			// A looping skill passes an empty second animation where other skills pass idle.
			_character.Play(ani_name, skill.IsLoopSkill() ? string.Empty : fcCharacter.BASE_ANI_IDLE);
			// A bullet is made only when the skill has an animation name, uses bullets, and the
			// character has an animation controller.
			if (skill.IsUseBullet() && _character.m_AnimationController != null)
			{
				_character.CreateBullet(ani_name, skill, new Vector2(_param._target_position.x, _param._target_position.z));
			}
		}
	}
}
