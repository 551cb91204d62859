/// <summary>
/// Puts an effect (_maker_effect) on the hero's root marker when the hero reaches the spot.
/// </summary>
public class fcTrigger_AttachEffect : fcTrigger
{
	public string _maker_effect = string.Empty;

	protected override void Execution()
	{
		fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.CreateEffect_Maker(fcEffectMarker.eMarkingPosition.Root, _maker_effect);
	}
}
