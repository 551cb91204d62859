using UnityEngine;

/// <summary>
/// The parameters of one AI state sent by the server: target, skill, target position and two
/// state-specific values (for Dead, param1 is the killer's uid).
/// </summary>
public class fcAIStateParam
{
	public fcCharacter _target = null;
	public fcSkill _skill = null;
	public Vector3 _target_position = Vector3.zero;
	public float _param1 = 0.0f;
	public float _param2 = 0.0f;

	public fcAIStateParam()
	{
	}

	public fcAIStateParam(fcCharacter target, fcSkill skill, Vector3 target_position, float param1, float param2)
	{
		_target = target;
		_skill = skill;
		_target_position = target_position;
		_param1 = param1;
		_param2 = param2;
	}
}
