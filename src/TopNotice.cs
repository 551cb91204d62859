/*
 * GETs the in-game notice list for a world and language. Each element of the reply's NoticeMessage
 * array is converted to text and appended to NoticeMessages, and a missing key leaves the list
 * empty.
 */
using System;
using System.Collections.Generic;

public class TopNotice : WebApiPacket
{
	public List<String> NoticeMessages = new List<String>();

	public TopNotice(int world_no, int language_no)
		: base(MethodType.GET, fcVersionInfo.s_Web_Url, string.Format("InGame/NoticeList/{0}/{1}", world_no, language_no))
	{
	}

	public override void Deserialize(Dictionary<string, object> data)
	{
		object notice;
		if(data.TryGetValue("NoticeMessage", out notice))
		{
			List<object> values = (List<object>)notice;
			foreach(object value in values)
			{
				NoticeMessages.Add(Convert.ToString(value));
			}
		}
	}
}
