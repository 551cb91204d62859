/// <summary>
/// The hit moment of an attack animation and the projectile it fires (attribute bullet, the
/// effect prefab; empty for melee).
/// </summary>
public class fcFrameAttack : fcFrameKey
{
	fcBulletInfo _bullet_info = new fcBulletInfo();

	public fcFrameAttack(fcXmlNode node) : base(node)
	{
		node.GetAttr("bullet", ref _bullet_info._effect_name);
	}

	public fcBulletInfo p_bullet_info { get { return _bullet_info; } }

	public override System.Collections.Generic.List<string> GetPreloadList()
	{
		System.Collections.Generic.List<string> list = base.GetPreloadList();
		if (_bullet_info._effect_name.Length > 0)
		{
			list.Add(_bullet_info._effect_name);
		}
		return list;
	}
}
