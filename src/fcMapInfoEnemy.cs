using System.Xml;

/// <summary>
/// An enemy placed on the map: the key of its character data.
/// </summary>
public class fcMapInfoEnemy : fcMapInfoBase
{
	public int _data_key;

	public override void Load(XmlNode node)
	{
		base.Load(node);
		_data_key = GetInt(node, "data_key");
	}
}
