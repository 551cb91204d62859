using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Frame data read from XML: the root element's attributes go to _Load; each child element is a
/// track (attributes class and name) whose child elements are its keys. A key element named
/// Target, ShakeCamera or Attack makes that key class; any other makes a plain fcFrameKey.
/// </summary>
public class fcFrameRoot
{
	List<fcFrameEdit> _list_child = new List<fcFrameEdit>();

	public List<fcFrameEdit> p_list_child { get { return _list_child; } }

	public bool LoadXml(string xml)
	{
		_list_child.Clear();
		if (string.IsNullOrEmpty(xml))
		{
			return false;
		}

		XmlDocument doc = new XmlDocument();
		try
		{
			doc.LoadXml(xml);
		}
		catch (XmlException)
		{
			return false;
		}
		if (doc.DocumentElement == null)
		{
			return false;
		}

		_Load(new fcXmlNode(doc.DocumentElement));
		foreach (XmlNode type_node in doc.DocumentElement.ChildNodes)
		{
			if (type_node.NodeType != XmlNodeType.Element)
			{
				continue;
			}
			fcXmlNode type_xml = new fcXmlNode(type_node);
			string class_type = string.Empty;
			string name = type_node.Name;
			type_xml.GetAttr("class", ref class_type);
			type_xml.GetAttr("name", ref name);

			fcFrameEdit edit = _CreateClassType(class_type, name, type_xml);
			foreach (XmlNode key_node in type_node.ChildNodes)
			{
				if (key_node.NodeType == XmlNodeType.Element)
				{
					edit.Add(_CreateKey(key_node.Name, new fcXmlNode(key_node)));
				}
			}
			_list_child.Add(edit);
		}
		return true;
	}

	public fcFrameEdit GetChild(string name)
	{
		return _list_child.Find(item => item.p_name == name);
	}

	protected virtual fcFrameEdit _CreateClassType(string class_type, string name, fcXmlNode node)
	{
		return new fcFrameType(name, node);
	}

	protected virtual void _Load(fcXmlNode node)
	{
	}

	protected static fcFrameBase _CreateKey(string element, fcXmlNode node)
	{
		switch (element)
		{
			case "Target": return new fcFrameTarget(node);
			case "ShakeCamera": return new fcFrameShakeCamera(node);
			case "Attack": return new fcFrameAttack(node);
		}
		return new fcFrameKey(node);
	}
}
