using UnityEngine;

/// <summary>
/// Leaves a footstep effect and a footprint where the hero steps on the spot.
/// </summary>
public class fcTrigger_FootStep : fcTrigger
{
	public string foot_effect = string.Empty;
	public string foot_print = string.Empty;

	protected override void Execution()
	{
		Vector3 pos = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_Position;
		fcSingleton<fcEffectManager>.Instance.CreateEffect(foot_effect, pos, Quaternion.identity, 1.0f, 1.0f, true);
		fcSingleton<fcEffectManager>.Instance.CreateEffect(foot_print, pos, Quaternion.identity, 1.0f, 1.0f, true);
	}
}
