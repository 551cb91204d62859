using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// A sector of the map: its index, background music, spawn points (Spawn children), enemies and
/// enemy groups.
/// </summary>
public class fcMapInfoSector : fcMapInfoBase
{
	public int _index;
	public string _BGM = string.Empty;
	public string _BGM2 = string.Empty;

	public override void Load(XmlNode node)
	{
		base.Load(node);
		_index = GetInt(node, "index");
		_BGM = GetString(node, "BGM");
		_BGM2 = GetString(node, "BGM2");
	}

	/// <summary>
	/// The character keys of the enemies placed in this sector, group members included; with
	/// only_active, members of inactive groups are left out.
	/// </summary>
	public List<int> GetMonsterList(bool only_active)
	{
		List<int> result = new List<int>();
		foreach (fcMapInfoEnemy enemy in GetChilds<fcMapInfoEnemy>())
		{
			result.Add(enemy._data_key);
		}
		foreach (fcMapInfoEnemyGroup group in GetChilds<fcMapInfoEnemyGroup>())
		{
			if (only_active && !group._active)
			{
				continue;
			}
			foreach (fcMapInfoEnemy enemy in group.GetChilds<fcMapInfoEnemy>())
			{
				result.Add(enemy._data_key);
			}
		}
		return result;
	}

	public Vector3 GetSpawn(int index)
	{
		int count = 0;
		foreach (fcMapInfoBase child in _childs)
		{
			if (child.GetType() == typeof(fcMapInfoBase))
			{
				if (count == index)
				{
					return child._position;
				}
				++count;
			}
		}
		return _position;
	}
}
