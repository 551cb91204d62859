/*
 * Posts to the code path of a provider account, authorised by the integer credentials, with
 * linkcode_invalidation_time_minutes set to 5, then reads the reply's linkcode into Linkcode.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class AuthGenerateLinkCode : WebApiValrelioAuthCredentials
{
    public AuthGenerateLinkCode(int credentials, int appId, byte provider, string accountId)
        : base(MethodType.POST, credentials, string.Format("/api/v1/links/providers/{0}/{1}/apps/{2}/code", provider, Base64UrlEncode(Encoding.UTF8.GetBytes(accountId)), appId))
    {
        Parameters.Add("linkcode_invalidation_time_minutes", 5);
    }

    public string Linkcode { get; private set; }

    public override void Deserialize(Dictionary<string, object> data)
    {
        Linkcode = Convert.ToString(data["linkcode"]);
    }
}
