/*
 * GETs the newest notice number for a world and language from the host in fcVersionInfo.s_Web_Url,
 * then stores the reply's NewNoticeNo in new_notice_no.
 */
using System;
using System.Collections.Generic;

public class NewNoticeNumber : WebApiPacket
{
	public NewNoticeNumber(int world_no, int language_no)
		: base(MethodType.GET, fcVersionInfo.s_Web_Url, string.Format("Board/Notice/CheckNewNotice/{0}/{1}", world_no, language_no))
	{
	}

	public int new_notice_no { get; private set; }

	public override void Deserialize(Dictionary<string, object> data)
	{
		this.new_notice_no = Convert.ToInt32(data["NewNoticeNo"]);
	}
}
