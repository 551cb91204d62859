using System.Collections.Generic;

/// <summary>
/// A named track of frame data and its keys (fcFrameBase items), read by index.
/// </summary>
public class fcFrameEdit
{
	protected string _name;
	protected List<object> _childs = new List<object>();

	public fcFrameEdit(string name, fcXmlNode node)
	{
		_name = name;
	}

	public string p_name { get { return _name; } }
	public int Count { get { return _childs.Count; } }
	public object this[int index] { get { return _childs[index]; } }

	public void Add(object child)
	{
		_childs.Add(child);
	}

	// Keys in time order.
	public void Sort()
	{
		_childs.Sort((x, y) => ((fcFrameBase)x).p_fTime.CompareTo(((fcFrameBase)y).p_fTime));
	}
}
