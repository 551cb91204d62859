using UnityEngine;

/// <summary>
/// A spot of the stage that acts once when the player's hero comes within _range of it; the
/// subclass says what happens (Execution).
/// </summary>
public class fcTrigger : MonoBehaviour
{
	public float _range = 3.0f;
	bool _is_executed = false;

	void Update()
	{
		if (_is_executed)
		{
			return;
		}
		fcCharacter hero = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero;
		if (hero == null || hero.m_GameObject == null)
		{
			return;
		}
		Vector3 diff = hero.p_Position - transform.position;
		diff.y = 0.0f;
		if (diff.magnitude <= _range)
		{
			_is_executed = true;
			Execution();
		}
	}

	protected virtual void Execution()
	{
	}
}
