using System.Xml;

/// <summary>
/// A group of enemies (Enemy children): whether it is active and how it is created (all of
/// them, or one at random).
/// </summary>
public class fcMapInfoEnemyGroup : fcMapInfoBase
{
	public string _group_name = string.Empty;
	public bool _active = true;
	public fcE_EnemyGroupCreateType _create_type = fcE_EnemyGroupCreateType.All;
	public int _create_value;

	public override void Load(XmlNode node)
	{
		base.Load(node);
		_group_name = GetString(node, "group_name");
		_active = GetString(node, "active").Length == 0 || GetBool(node, "active");
		_create_type = (fcE_EnemyGroupCreateType)GetInt(node, "create_type");
		_create_value = GetInt(node, "create_value");
	}
}
