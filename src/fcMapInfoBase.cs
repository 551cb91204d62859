/*
 * Base of every map element. Create maps an XML element name to an empty element object, and Load
 * fills the name and position, then recursively builds and loads each recognised child into
 * _childs. The static helpers read the map file through the resource manager and read attributes
 * from its nodes. A missing or unparsable value becomes empty text, 0, false or a zero vector
 * instead of an exception.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// One node of a map file (XML): its name, position and child nodes. The element name picks the
/// class (Sector, Enemy, EnemyGroup, Obstacle, Object, MiniMapSize, CameraBound; Spawn is a plain
/// node); attributes are read by each class, vectors written "x,y,z".
/// </summary>
public class fcMapInfoBase
{
	public string _name = string.Empty;
	public Vector3 _position = Vector3.zero;
	public List<fcMapInfoBase> _childs = new List<fcMapInfoBase>();

	/// <summary>
	/// The `as` test also keeps subclasses, so GetChilds&lt;fcMapInfoBase&gt; returns every child;
	/// the order follows the file.
	/// </summary>
	public T[] GetChilds<T>() where T : fcMapInfoBase
	{
		List<T> result = new List<T>();
		foreach (fcMapInfoBase child in _childs)
		{
			T item = child as T;
			if (item != null)
			{
				result.Add(item);
			}
		}
		return result.ToArray();
	}

	public virtual void Load(XmlNode node)
	{
		_name = GetString(node, "name");
		_position = GetVector3(node, "position");
		foreach (XmlNode child_node in node.ChildNodes)
		{
			fcMapInfoBase child = Create(child_node);
			if (child != null)
			{
				child.Load(child_node);
				_childs.Add(child);
			}
		}
	}

	public static fcMapInfoBase Create(XmlNode node)
	{
		// Text, whitespace and comment nodes are not elements and yield null, as do unknown
		// element names.
		if (node.NodeType != XmlNodeType.Element)
		{
			return null;
		}
		switch (node.Name)
		{
			case "Sector": return new fcMapInfoSector();
			case "Enemy": return new fcMapInfoEnemy();
			case "EnemyGroup": return new fcMapInfoEnemyGroup();
			case "Obstacle": return new fcMapInfoObstacle();
			case "Object": return new fcMapInfoObject();
			case "MiniMapSize": return new fcMapInfoMiniMapSize();
			case "CameraBound": return new fcMapInfoCameraBound();
			// Spawn has no subclass, so spawn points are the children whose exact type is
			// fcMapInfoBase.
			case "Spawn": return new fcMapInfoBase();
		}
		return null;
	}

	// Reads the map file through the resource manager as text; null when missing or not XML.
	public static XmlDocument LoadXml(string file_name)
	{
		TextAsset text = fcSingleton<fcResourceManager>.Instance.Load(file_name) as TextAsset;
		if (text == null)
		{
			return null;
		}
		XmlDocument doc = new XmlDocument();
		try
		{
			doc.LoadXml(text.text);
		}
		catch (XmlException)
		{
			return null;
		}
		return doc;
	}

	public static string GetString(XmlNode node, string name)
	{
		// Attributes is null for non-element nodes. A missing attribute reads as empty text, which
		// the numeric readers turn into 0.
		XmlAttribute attr = node.Attributes == null ? null : node.Attributes[name];
		return attr == null ? string.Empty : attr.Value;
	}

	public static int GetInt(XmlNode node, string name)
	{
		int value = 0;
		int.TryParse(GetString(node, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		return value;
	}

	public static float GetFloat(XmlNode node, string name)
	{
		float value = 0.0f;
		float.TryParse(GetString(node, name), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		return value;
	}

	public static bool GetBool(XmlNode node, string name)
	{
		string value = GetString(node, name);
		// Only "1" or any casing of "true" counts as true; an absent attribute is false.
		return value == "1" || value.ToLower() == "true";
	}

	/// <summary>
	/// Each part is trimmed and parsed with the invariant culture, so "1.5" reads the same under
	/// any device locale. A part that fails stays 0: "1,x,3" gives {1,0,3}.
	/// </summary>
	public static float[] GetFloats(string text)
	{
		if (text.Length == 0)
		{
			return new float[0];
		}
		string[] parts = text.Split(',');
		float[] result = new float[parts.Length];
		for (int i = 0; i < parts.Length; ++i)
		{
			float.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result[i]);
		}
		return result;
	}

	public static Vector3 GetVector3(XmlNode node, string name)
	{
		float[] v = GetFloats(GetString(node, name));
		// Missing components default to 0: "2,3" gives (2,3,0).
		return new Vector3(v.Length > 0 ? v[0] : 0.0f, v.Length > 1 ? v[1] : 0.0f, v.Length > 2 ? v[2] : 0.0f);
	}

	public static Vector4 GetVector4(XmlNode node, string name)
	{
		float[] v = GetFloats(GetString(node, name));
		return new Vector4(v.Length > 0 ? v[0] : 0.0f, v.Length > 1 ? v[1] : 0.0f, v.Length > 2 ? v[2] : 0.0f, v.Length > 3 ? v[3] : 0.0f);
	}
}
