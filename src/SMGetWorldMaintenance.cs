/*
 * Runs the same maintenance query as the app-wide packet, narrowed to one world by adding worldNo
 * to the path.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SMGetWorldMaintenance : WebApiValrelioServerManagerPacket
{
    public bool Progress { get; private set; }

    /// <summary>
    /// 점검 종료 시간
    /// </summary>
    public System.DateTime EndTime { get; private set; }

    public SMGetWorldMaintenance(int appId, short worldNo)
        : base(MethodType.GET, string.Format("/api/v1/servers/apps/{0}/worlds/{1}/maintenance", appId, worldNo))
    {
        Parameters.Add("client", WebApiPacket.Base64UrlEncode(Encoding.UTF8.GetBytes("angelstone")));
        // p_hide_indicator is cleared while the request is built and set back to true at the end
        // of Deserialize. If parsing throws first, it stays false.
        p_hide_indicator = false;
    }

    public override void Deserialize(Dictionary<string, object> data)
    {
        // 점검 진행 여부
        Progress = Convert.ToBoolean(data["progress"]);
        // 점검 종료 시간
        EndTime = Convert.ToDateTime(data["end_time"]);
        p_hide_indicator = true;
    }
}
