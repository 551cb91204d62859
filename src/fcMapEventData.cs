/*
 * Load reads one Event node's attributes through fcMapInfoBase and appends an fcMapEventExecution
 * for each Execution child, in document order; other child elements are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// A map event: its hash code, the prefab it shows, its position and state, and its actions
/// (Execution children).
/// </summary>
public class fcMapEventData
{
	public uint _hash_code;
	public fcE_MapEvent_Display_Type _display_type = fcE_MapEvent_Display_Type.None;
	public string _display_name = string.Empty;
	public Vector3 _position = Vector3.zero;
	public fcE_MapEvent_State _state = fcE_MapEvent_State.Disable;
	public List<fcMapEventExecution> _executions = new List<fcMapEventExecution>();

	public void Load(XmlNode node)
	{
		// A missing or non-numeric hash_code leaves _hash_code at 0, since TryParse sets its out
		// value to zero on failure.
		uint.TryParse(fcMapInfoBase.GetString(node, "hash_code"), out _hash_code);
		_display_type = (fcE_MapEvent_Display_Type)fcMapInfoBase.GetInt(node, "display_type");
		_display_name = fcMapInfoBase.GetString(node, "display_name");
		_position = fcMapInfoBase.GetVector3(node, "position");
		_state = (fcE_MapEvent_State)fcMapInfoBase.GetInt(node, "state");
		foreach (XmlNode child in node.ChildNodes)
		{
			if (child.Name == "Execution")
			{
				fcMapEventExecution execution = new fcMapEventExecution();
				execution.Load(child);
				// Executions are appended, not replaced, so a second Load on the same object keeps
				// the first set as well.
				_executions.Add(execution);
			}
		}
	}
}
