using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The events of one sector (sector 0: the whole stage).
/// </summary>
public class fcMapEventGroupData
{
	public int _sector_index;
	public List<fcMapEventData> _event_data_list = new List<fcMapEventData>();

	public void Load(XmlNode node)
	{
		_sector_index = fcMapInfoBase.GetInt(node, "sector_index");
		foreach (XmlNode child in node.ChildNodes)
		{
			if (child.Name == "Event")
			{
				fcMapEventData data = new fcMapEventData();
				data.Load(child);
				_event_data_list.Add(data);
			}
		}
	}
}
