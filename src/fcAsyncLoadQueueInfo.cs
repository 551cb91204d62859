using System.Collections.Generic;

/// <summary>
/// One queued async resource load and the callbacks (each with its parameter) waiting for it.
/// </summary>
public class fcAsyncLoadQueueInfo
{
	public string _file_name = string.Empty;
	public System.Type _type = null;
	public List<LoadAsyncCallback> _complete_call_list = new List<LoadAsyncCallback>();
	public List<object> _param_list = new List<object>();
}
