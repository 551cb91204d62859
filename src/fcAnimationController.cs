using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the clips of a character model's Animation: the current clip, the one that follows when
/// it ends, per-clip speeds, and the attack moments from the model's frame data. p_attack_ani_count
/// is the number of numbered attack clips (Att1, Att2 ...).
/// </summary>
public class fcAnimationController : MonoBehaviour
{
	Animation _animation = null;
	fcFrameCharacter _frame_character = null;
	string _current_ani_name = string.Empty;
	string _next_ani_name = string.Empty;
	int _attack_ani_count = -1;
	int _battle_uid = 0;

	public int p_BattleUid { get { return _battle_uid; } set { _battle_uid = value; } }
	public string p_CurrentAnimName { get { return _current_ani_name; } }

	public int p_attack_ani_count
	{
		get
		{
			if (_attack_ani_count < 0)
			{
				_attack_ani_count = 0;
				while (FindAnimation(fcCharacter.BASE_ANI_ATTACK + (_attack_ani_count + 1).ToString()) != null)
				{
					++_attack_ani_count;
				}
			}
			return _attack_ani_count;
		}
	}

	Animation _GetAnimation()
	{
		if (_animation == null)
		{
			_animation = GetComponentInChildren<Animation>();
		}
		return _animation;
	}

	public AnimationState FindAnimation(string name)
	{
		Animation animation = _GetAnimation();
		return animation == null ? null : animation[name];
	}

	// Without a clip of that name the name is still kept as the current animation.
	public void Play(string name, string next_name = "", int frame_index = 1, float fade_time = 0.2f, float start_time = 0.0f)
	{
		_current_ani_name = name;
		_next_ani_name = next_name;
		AnimationState state = FindAnimation(name);
		if (state != null)
		{
			state.time = start_time;
			_GetAnimation().Play(name);
		}
	}

	public void SetAnimationSpeed(string name, float speed)
	{
		AnimationState state = FindAnimation(name);
		if (state != null)
		{
			state.speed = speed;
		}
	}

	public List<fcFrameAttack> GetFrameAttack(string ani_name)
	{
		if (_frame_character == null)
		{
			fcFrameData frame_data = GetComponent<fcFrameData>();
			if (frame_data == null)
			{
				return new List<fcFrameAttack>();
			}
			_frame_character = fcSingleton<fcFrameDataManager>.Instance.GetFrameCharacter(gameObject.name);
			if (_frame_character == null)
			{
				_frame_character = new fcFrameCharacter();
				_frame_character.LoadXml(frame_data.m_strFrameXml);
				_frame_character.CollectFrameSort();
			}
		}
		return _frame_character.GetFrameAttack(ani_name);
	}

	// When the clip has run out, the following clip starts.
	void Update()
	{
		if (_next_ani_name.Length == 0)
		{
			return;
		}
		AnimationState state = FindAnimation(_current_ani_name);
		if (state == null || state.time >= state.length)
		{
			Play(_next_ani_name, string.Empty, 1, 0.2f, 0.0f);
		}
	}
}
