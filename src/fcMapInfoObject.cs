using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// A scenery prefab of the map with its transform and the light-map index and offset of each
/// renderer (LightMap children: index, offset "x,y,z,w").
/// </summary>
public class fcMapInfoObject : fcMapInfoBase
{
	public Vector3 _rotation = Vector3.zero;
	public Vector3 _scale = Vector3.one;
	public List<int> _lightmap_indexs = new List<int>();
	public List<Vector4> _lightmap_offsets = new List<Vector4>();

	public override void Load(XmlNode node)
	{
		base.Load(node);
		_rotation = GetVector3(node, "rotation");
		if (GetString(node, "scale").Length > 0)
		{
			_scale = GetVector3(node, "scale");
		}
		foreach (XmlNode child in node.ChildNodes)
		{
			if (child.Name == "LightMap")
			{
				_lightmap_indexs.Add(GetInt(child, "index"));
				_lightmap_offsets.Add(GetVector4(child, "offset"));
			}
		}
	}
}
