/*
 * Asks whether app-wide maintenance is in progress and when it ends, sending the same encoded
 * client parameter as the per-world queries.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SMGetWholeWorldMaintenance : WebApiValrelioServerManagerPacket
{
    public bool Progress { get; private set; }

    /// <summary>
    /// 점검 종료 시간
    /// </summary>
    public System.DateTime EndTime { get; private set; }

    public SMGetWholeWorldMaintenance(int appId)
        : base(MethodType.GET, string.Format("/api/v1/servers/apps/{0}/maintenance", appId))
    {
        Parameters.Add("client", WebApiPacket.Base64UrlEncode(Encoding.UTF8.GetBytes("angelstone")));
    }

    /// <summary>
    /// end_time is read whether or not progress is true, so the key must be present in the reply
    /// even outside maintenance.
    /// </summary>
    public override void Deserialize(Dictionary<string, object> data)
    {
        // 점검 진행 여부
        Progress = Convert.ToBoolean(data["progress"]);

        // 점검 종료 시간
        EndTime = Convert.ToDateTime(data["end_time"]);
    }
}
