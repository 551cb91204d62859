using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The play data of a mission map (XML text, the asset "<name>.xml"): the map-info file name, the background music, the
/// sectors with their spawns and enemies, and the event groups.
/// Root attributes: map_info, bgm, bgm2; children Sector and EventGroup.
/// </summary>
public class fcMapData
{
	public string _map_info_load_name = string.Empty;
	public string _bgm_name = string.Empty;
	public string _bgm2_name = string.Empty;
	public List<fcMapInfoSector> _sector_list = new List<fcMapInfoSector>();
	public List<fcMapEventGroupData> _event_group_list = new List<fcMapEventGroupData>();

	public bool Load(string file_name, bool is_resource)
	{
		_sector_list.Clear();
		_event_group_list.Clear();

		XmlDocument doc = fcMapInfoBase.LoadXml(System.IO.Path.GetFileNameWithoutExtension(file_name) + ".xml");
		if (doc == null || doc.DocumentElement == null)
		{
			return false;
		}

		XmlNode root = doc.DocumentElement;
		_map_info_load_name = fcMapInfoBase.GetString(root, "map_info");
		_bgm_name = fcMapInfoBase.GetString(root, "bgm");
		_bgm2_name = fcMapInfoBase.GetString(root, "bgm2");
		foreach (XmlNode node in root.ChildNodes)
		{
			if (node.Name == "Sector")
			{
				fcMapInfoSector sector = new fcMapInfoSector();
				sector.Load(node);
				_sector_list.Add(sector);
			}
			else if (node.Name == "EventGroup")
			{
				fcMapEventGroupData group = new fcMapEventGroupData();
				group.Load(node);
				_event_group_list.Add(group);
			}
		}
		return true;
	}

	public fcMapInfoSector FindSector(int sector)
	{
		return _sector_list.Find(item => item._index == sector);
	}

	// Without that sector the origin is returned.
	public Vector3 GetSectorSpawn(int sector, int index)
	{
		fcMapInfoSector info = FindSector(sector);
		return info == null ? Vector3.zero : info.GetSpawn(index);
	}
}
