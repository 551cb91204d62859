using System;
using System.Globalization;
using System.Xml;

/// <summary>
/// One element of frame/cut-scene XML data (a System.Xml node); GetAttr reads an attribute as
/// string, int, float or bool. False when the attribute is absent or does not parse.
/// </summary>
public class fcXmlNode
{
	XmlNode _node;

	public fcXmlNode(XmlNode node)
	{
		_node = node;
	}

	public bool GetAttr<T>(string name, ref T value)
	{
		XmlAttribute attr = _node.Attributes == null ? null : _node.Attributes[name];
		if (attr == null)
			return false;
		try
		{
			value = (T)Convert.ChangeType(attr.Value, typeof(T), CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}
}
