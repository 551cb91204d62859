/*
 * Loads a map's scenery from an XML text resource into public fields that scene setup reads.
 * Attributes on the root element give the camera, light probe, fog and ambient settings. Each
 * child element becomes a LightMap name, a scenery object, or another element built by
 * fcMapInfoBase.Create, which loads its own nested children. Load must run before GetElementList,
 * which filters the non-object elements by type.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The scenery of a map (XML): camera, light probes and maps, objects, fog, ambient colour and
/// the marker elements (obstacles, minimap and camera bounds) read through GetElementList.
/// </summary>
public class fcMapInfo
{
	public string _camera_name = string.Empty;
	public string _ibl_name = string.Empty;
	public string _light_probes_name = string.Empty;
	public string _obstacle_effect_name = string.Empty;
	public List<string> _light_map_names = new List<string>();
	public List<fcMapInfoObject> _objects = new List<fcMapInfoObject>();
	public Color _ambient_color = Color.white;
	public bool _use_fog;
	public Color _fog_color = Color.white;
	public FogMode _fog_mode = FogMode.Linear;
	public float _fog_density;
	public float _fog_linear_start;
	public float _fog_linear_end;

	List<fcMapInfoBase> _elements = new List<fcMapInfoBase>();

	/// <summary>
	/// The lists are cleared before parsing, so a failed load leaves them empty while the scalar
	/// fields keep their earlier values.
	/// </summary>
	public bool Load(string file_name, bool is_resource)
	{
		_light_map_names.Clear();
		_objects.Clear();
		_elements.Clear();

		XmlDocument doc = fcMapInfoBase.LoadXml(file_name);
		if (doc == null || doc.DocumentElement == null)
		{
			return false;
		}

		XmlNode root = doc.DocumentElement;
		_camera_name = fcMapInfoBase.GetString(root, "camera");
		_ibl_name = fcMapInfoBase.GetString(root, "ibl");
		_light_probes_name = fcMapInfoBase.GetString(root, "light_probes");
		_obstacle_effect_name = fcMapInfoBase.GetString(root, "obstacle_effect");
		_ambient_color = _GetColor(root, "ambient_color", Color.white);
		_use_fog = fcMapInfoBase.GetBool(root, "use_fog");
		_fog_color = _GetColor(root, "fog_color", Color.white);
		// fog_mode is applied only when the attribute is present, because GetInt turns a missing
		// attribute into 0 and that would replace the Linear default.
		if (fcMapInfoBase.GetString(root, "fog_mode").Length > 0)
		{
			_fog_mode = (FogMode)fcMapInfoBase.GetInt(root, "fog_mode");
		}
		_fog_density = fcMapInfoBase.GetFloat(root, "fog_density");
		_fog_linear_start = fcMapInfoBase.GetFloat(root, "fog_linear_start");
		_fog_linear_end = fcMapInfoBase.GetFloat(root, "fog_linear_end");

		foreach (XmlNode node in root.ChildNodes)
		{
			if (node.Name == "LightMap")
			{
				_light_map_names.Add(fcMapInfoBase.GetString(node, "name"));
				continue;
			}
			// Create returns null for text, comment and unknown nodes, which are skipped. An
			// Object goes to _objects and every other element goes to _elements.
			fcMapInfoBase element = fcMapInfoBase.Create(node);
			if (element == null)
			{
				continue;
			}
			element.Load(node);
			if (element is fcMapInfoObject)
			{
				_objects.Add((fcMapInfoObject)element);
			}
			else
			{
				_elements.Add(element);
			}
		}
		return true;
	}

	public List<T> GetElementList<T>() where T : fcMapInfoBase
	{
		List<T> result = new List<T>();
		foreach (fcMapInfoBase element in _elements)
		{
			T item = element as T;
			if (item != null)
			{
				result.Add(item);
			}
		}
		return result;
	}

	static Color _GetColor(XmlNode node, string name, Color default_color)
	{
		float[] v = fcMapInfoBase.GetFloats(fcMapInfoBase.GetString(node, name));
		// Fewer than three components, including a missing attribute, keep the default;
		// "0.5,0.5,0.5" gives alpha 1.
		if (v.Length < 3)
		{
			return default_color;
		}
		return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1.0f);
	}
}
