/*
 * Builds a PUT to the link path of an existing device account, authorised by the integer
 * credentials, carrying a target provider code, five strings and a ulong, and reads the reply's
 * credentials value back. The device account id is turned into UTF-8 bytes and passed through
 * Base64UrlEncode before it goes into the path. The subclasses fix both provider codes and decide
 * what fills each string slot.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class AuthBaseMoveGuestAccountToAuthentication : WebApiValrelioAuthCredentials
{
    public AuthBaseMoveGuestAccountToAuthentication(int credentials, int appId, byte deviceProvider, string deviceAccountId, byte provider, string string1, string string2, string string3, string string4, string string5, ulong ulong1)
        : base(MethodType.PUT, credentials, string.Format("/api/v1/links/providers/{0}/{1}/apps/{2}", deviceProvider, Base64UrlEncode(Encoding.UTF8.GetBytes(deviceAccountId)), appId))
    {
        Parameters.Add("app_id", appId);
        Parameters.Add("provider", provider);
        Parameters.Add("string1", string1);
        Parameters.Add("string2", string2);
        Parameters.Add("string3", string3);
        Parameters.Add("string4", string4);
        Parameters.Add("string5", string5);
        Parameters.Add("ulong1", ulong1);
    }

    public int Credentials { get; private set; }

    public override void Deserialize(Dictionary<string, object> data)
    {
        Credentials = Convert.ToInt32(data["credentials"]);
    }
}
