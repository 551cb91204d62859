/*
 * Asks the server manager which world an account last connected to in an app, for example at
 * /api/v1/connections/apps/7/accounts/12345/last, and stores the reply's world_no, which must fit
 * a short.
 */
using System;
using System.Collections.Generic;

public class SMGetLastConnection : WebApiValrelioServerManagerPacket
{
    public short WorldNo { get; private set; }

    public SMGetLastConnection(int appId, long accountNo)
        : base(MethodType.GET, string.Format("/api/v1/connections/apps/{0}/accounts/{1}/last", appId, accountNo))
    {
    }

    public override void Deserialize(Dictionary<string, object> data)
    {
        WorldNo = Convert.ToInt16(data["world_no"]);
    }
}
