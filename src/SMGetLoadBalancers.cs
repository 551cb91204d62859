/*
 * Fetches the status of every world in an app in one request; it is the list form of the
 * single-world load balancer query. Each element of the reply's worlds array becomes a WorldStatus
 * with the same six fields and is appended to Worlds in reply order. Unlike the single-world
 * packet, WorldStatus has public setters, so callers can change an entry after parsing.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class SMGetLoadBalancers : WebApiValrelioServerManagerPacket
{
    public class WorldStatus
    {
        public WorldStatus(short worldNo, string hostName, UInt16 hostPort, bool ready, bool maintenance, System.DateTime maintenanceEndTime)
        {
            WorldNo = worldNo;
            HostName = hostName;
            HostPort = hostPort;
            Ready = ready;
            Maintenance = maintenance;
            MaintenanceEndTime = maintenanceEndTime;
        }
        public short WorldNo { get; set; }

        /// <summary>
        /// 호스트 주소
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// 호스트 포트
        /// </summary>
        public UInt16 HostPort { get; set; }

        /// <summary>
        /// 월드 오픈 여부
        /// </summary>
        public bool Ready { get; set; }

        /// <summary>
        /// 점검 여부
        /// </summary>
        public bool Maintenance { get; set; }

        /// <summary>
        /// 점검 종료 시간
        /// </summary>
        public System.DateTime MaintenanceEndTime { get; set; }
    }

    /// <summary>
    /// readonly fixes only the reference, so Deserialize and callers can still add or remove
    /// entries.
    /// </summary>
    public readonly List<WorldStatus> Worlds = new List<WorldStatus>();

    public SMGetLoadBalancers(int appId)
        : base(MethodType.GET, string.Format("/api/v1/servers/apps/{0}/loadbalancers", appId))
    {
        // Sends the same encoded client parameter as the single-world query.
        Parameters.Add("client", WebApiPacket.Base64UrlEncode(Encoding.UTF8.GetBytes("angelstone")));
    }

    public override void Deserialize(Dictionary<string, object> data)
    {
        var worlds = (List<object>)data["worlds"];
        foreach (var v in worlds)
        {
            var w = (Dictionary<string, object>)v;

            // If any element fails to convert, the elements already appended stay in Worlds and
            // the rest are not read.
            var worldNo = Convert.ToInt16(w["world_no"]);
            var hostName = Convert.ToString(w["host_address"]);
            var hostPort = Convert.ToUInt16(w["host_port"]);
            var ready = Convert.ToBoolean(w["ready"]);
            var maintenance = Convert.ToBoolean(w["maintenance"]);
            var maintenanceEndTime = Convert.ToDateTime(w["maintenance_end_time"]);

            Worlds.Add(new WorldStatus(worldNo, hostName, hostPort, ready, maintenance, maintenanceEndTime));
        }
    }
}
