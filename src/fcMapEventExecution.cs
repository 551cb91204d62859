using System.Xml;

/// <summary>
/// One action of a map event: its type name (fcE_MapEvent_Execution_Type) and parameters.
/// </summary>
public class fcMapEventExecution
{
	public string _execution_type = string.Empty;
	public string _string_param = string.Empty;
	public string _string_param1 = string.Empty;
	public float _float_param;
	public bool _bool_param;

	public void Load(XmlNode node)
	{
		_execution_type = fcMapInfoBase.GetString(node, "type");
		_string_param = fcMapInfoBase.GetString(node, "string_param");
		_string_param1 = fcMapInfoBase.GetString(node, "string_param1");
		_float_param = fcMapInfoBase.GetFloat(node, "float_param");
		_bool_param = fcMapInfoBase.GetBool(node, "bool_param");
	}
}
