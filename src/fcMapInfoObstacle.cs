using UnityEngine;
using System.Xml;

/// <summary>
/// A wall between two sectors (sector_gate "a,b"; 0,0 is a plain wall), with its size and
/// rotation around y.
/// </summary>
public class fcMapInfoObstacle : fcMapInfoBase
{
	public int[] _sector_gate = new int[2];
	public Vector3 _scale = Vector3.one;
	public float _rotation;

	public override void Load(XmlNode node)
	{
		base.Load(node);
		float[] gate = GetFloats(GetString(node, "sector_gate"));
		for (int i = 0; i < gate.Length && i < _sector_gate.Length; ++i)
		{
			_sector_gate[i] = (int)gate[i];
		}
		if (GetString(node, "scale").Length > 0)
		{
			_scale = GetVector3(node, "scale");
		}
		_rotation = GetFloat(node, "rotation");
	}
}
