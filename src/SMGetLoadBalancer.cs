/*
 * Fetches the connection endpoint and open state of one world in an app from the server manager.
 * The constructor fills the path and adds a client query parameter, and Deserialize copies six
 * reply fields into properties that only this class can set.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SMGetLoadBalancer : WebApiValrelioServerManagerPacket
{
    public short WorldNo { get; private set; }

    /// <summary>
    /// 호스트 주소
    /// </summary>
    public string HostName { get; private set; }

    /// <summary>
    /// 호스트 포트
    /// </summary>
    public UInt16 HostPort { get; private set; }

    /// <summary>
    /// 월드 오픈 여부
    /// </summary>
    public bool Ready { get; private set; }

    /// <summary>
    /// 점검 여부
    /// </summary>
    public bool Maintenance { get; private set; }

    /// <summary>
    /// 점검 종료 시간
    /// </summary>
    public System.DateTime MaintenanceEndTime { get; private set; }

    public SMGetLoadBalancer(int appId, short worldNo)
        : base(MethodType.GET, string.Format("/api/v1/servers/apps/{0}/worlds/{1}/loadbalancer", appId, worldNo))
    {
        // The client value is a fixed name turned into UTF-8 bytes and then into Base64Url text,
        // so it can sit in a query string without further escaping.
        Parameters.Add("client", WebApiPacket.Base64UrlEncode(Encoding.UTF8.GetBytes("angelstone")));
    }

    public override void Deserialize(Dictionary<string, object> data)
    {
        WorldNo = Convert.ToInt16(data["world_no"]);
        HostName = Convert.ToString(data["host_address"]);
        // ToUInt16 throws OverflowException for a port outside 0..65535 and stops parsing before
        // Ready and the later fields are set.
        HostPort = Convert.ToUInt16(data["host_port"]);
        Ready = Convert.ToBoolean(data["ready"]);
        Maintenance = Convert.ToBoolean(data["maintenance"]);
        MaintenanceEndTime = Convert.ToDateTime(data["maintenance_end_time"]);
    }
}
