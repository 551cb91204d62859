using UnityEngine;

/// <summary>
/// A projectile on its way from the attacker to the target (or the aimed point). It only shows
/// the flight and plays the hit effect on arrival (the attack list leaves targeted hits to it); damage is the server's.
/// </summary>
public class fcBullet : MonoBehaviour
{
	fcAttackInfo _attack_info;
	float _speed = 10.0f;

	public void Init(fcAttackInfo attack_info, float speed)
	{
		_attack_info = attack_info;
		if (speed > 0.0f)
		{
			_speed = speed;
		}
	}

	Vector3 _GetTargetPosition()
	{
		if (_attack_info._target != null && _attack_info._target.m_GameObject != null)
		{
			return _attack_info._target.p_ObjectCenter;
		}
		return new Vector3(_attack_info._target_position.x, transform.position.y, _attack_info._target_position.y);
	}

	void Update()
	{
		if (_attack_info == null)
		{
			return;
		}
		Vector3 target = _GetTargetPosition();
		transform.position = Vector3.MoveTowards(transform.position, target, _speed * Time.deltaTime);
		if ((transform.position - target).sqrMagnitude < 0.01f)
		{
			if (_attack_info._target != null)
			{
				fcSingleton<fcBattleManager>.Instance.AttackHitEffect(_attack_info._attacker, _attack_info._target, transform.position, _attack_info._skill);
			}
			fcSingleton<fcEffectManager>.Instance.DestroyEffect(GetComponent<fcEffectObject>());
			_attack_info = null;
		}
	}
}
