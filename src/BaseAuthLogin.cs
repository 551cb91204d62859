/*
 * Posts a login to the app's credentials path with a provider code, five strings and a ulong,
 * whose contents each subclass fixes. It then reads the account number, integer credentials and
 * account id back from the reply. The returned credentials are the value that the
 * credentials-authorised requests take.
 */
using System;
using System.Collections.Generic;

public class BaseAuthLogin : WebApiValrelioAuth
{
    public BaseAuthLogin(int appId, byte provider, string string1, string string2, string string3, string string4, string string5, ulong ulong1)
        : base(MethodType.POST, string.Format("/api/v1/credentials/apps/{0}", appId))
    {
        // Keeps the provider code readable on the object after construction through _provider.
        _provider = provider;
        Parameters.Add("provider", provider);
        Parameters.Add("string1", string1);
        Parameters.Add("string2", string2);
        Parameters.Add("string3", string3);
        Parameters.Add("string4", string4);
        Parameters.Add("string5", string5);
        Parameters.Add("ulong1", ulong1);
    }

    public long AccountNo { get; private set; }
    public int Credentials { get; private set; }
    public string AccountId { get; private set; }
    public byte _provider { get; private set; }

    public override void Deserialize(Dictionary<string, object> data)
    {
        // A missing key throws KeyNotFoundException before the later fields are set.
        AccountNo = Convert.ToInt64(data["account_no"]);
        Credentials = Convert.ToInt32(data["credentials"]);
        AccountId = Convert.ToString(data["account_id"]);
    }
}
