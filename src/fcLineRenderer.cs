/*
 * CreateLine builds a new GameObject for each line and records its renderer; Clear destroys each
 * recorded object still alive and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes lines (LineRenderer objects with a material by name) and removes them all again.
/// </summary>
public class fcLineRenderer : fcSingleton<fcLineRenderer>
{
	List<LineRenderer> _line_list = new List<LineRenderer>();

	public LineRenderer CreateLine(float width, int point_count, Color color, string material_name)
	{
		GameObject go = new GameObject(material_name);
		LineRenderer line = go.AddComponent<LineRenderer>();
		line.SetWidth(width, width);
		Material material = fcSingleton<fcResourceManager>.Instance.Load(material_name + ".mat") as Material;
		if (material != null)
		{
			line.material = material;
		}
		// The colour goes onto whatever material the renderer holds, because the named material
		// may fail to load.
		line.material.color = color;
		for (int i = 0; i < point_count; ++i)
		{
			line.SetPosition(i, Vector3.zero);
		}
		_line_list.Add(line);
		return line;
	}

	public void Clear()
	{
		foreach (LineRenderer line in _line_list)
		{
			// Lines destroyed elsewhere compare equal to null in Unity, so they are skipped.
			if (line != null)
			{
				Destroy(line.gameObject);
			}
		}
		_line_list.Clear();
	}
}
