/// <summary>
/// One status effect active on a battle unit: the server's uid, its data, level and grade, the
/// duration (p_time) with the time left, and the stack count.
/// </summary>
public class fcAbnormal
{
	ulong _abnormal_uid;
	fcDataInfoAbnormal _data_abnormal;
	fcCharacter _target;
	int _skill_level;
	int _skill_grade;
	int _stack_count;
	float _time;
	float _remain_time;

	public fcAbnormal(fcDataInfoAbnormal data_abnormal, ulong abnormal_uid, fcCharacter target, fcCharacter attacker)
	{
		_data_abnormal = data_abnormal;
		_abnormal_uid = abnormal_uid;
		_target = target;
	}

	public ulong p_abnormal_uid { get { return _abnormal_uid; } }
	public fcDataInfoAbnormal p_data_abnormal { get { return _data_abnormal; } }
	public fcCharacter p_target { get { return _target; } }
	public int p_skill_level { get { return _skill_level; } }
	public int p_skill_grade { get { return _skill_grade; } }
	public int p_stack_count { get { return _stack_count; } }
	public float p_time { get { return _time; } }

	// Harmful kinds (decreases, crowd control, damage over time) are debuffs; the rest are buffs.
	public bool p_is_buff
	{
		get
		{
			switch (_data_abnormal._abnormal_type)
			{
				case fcE_ABNORMAL_TYPE.DotDamage:
				case fcE_ABNORMAL_TYPE.Poison:
				case fcE_ABNORMAL_TYPE.Bleeding:
				case fcE_ABNORMAL_TYPE.Burn:
				case fcE_ABNORMAL_TYPE.Curse:
					return false;
			}
			return !_data_abnormal._is_minus_value && !_data_abnormal._is_crowd_control_abnormal;
		}
	}

	// A time of 0 or less never runs out on the client; the server removes it.
	public bool p_is_expired { get { return _time > 0.0f && _remain_time <= 0.0f; } }

	public void Set(int skill_level, int skill_grade, float time, int stack_count)
	{
		_skill_level = skill_level;
		_skill_grade = skill_grade;
		_time = time;
		_remain_time = time;
		_stack_count = stack_count < 1 ? 1 : stack_count;
	}

	public void UpdateTime(float delta_time)
	{
		_remain_time -= delta_time;
	}
}
