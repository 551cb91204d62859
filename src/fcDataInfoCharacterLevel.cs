/// <summary>
/// 레벨과 경험치 그리고 레벨업시 필요한 젬의 수
/// </summary>
public class fcDataInfoCharacterLevel : fcDataInfoBase
{
	/// <summary>
	/// 히어로 레벨업 최대 경험치
	/// </summary>
	public int _hero_max_exp;
	

	/// <summary>
	/// 스킬 레벨업 Gold 비용
	/// </summary>
	public int _skill_upgrade_gold_cost;


	public fcDataInfoCharacterLevel()
	{
	}

	public override bool Load( fcDataSheet dataSheet )
	{
		if ( !base.Load( dataSheet ) )
			return false;

		if ( !dataSheet.GetData( "HeroMaxExp", ref _hero_max_exp, false ) )
			return false;

		if ( !dataSheet.GetData( "SkillUpgradeGold", ref _skill_upgrade_gold_cost, false ) )
			return false;

		// 레벨 설정
		fcSingleton<fcDataManager>.Instance.SetCharacterLevel( this );

		return true;
	}
}
