/*
 * Looks up the account number for a provider account id in an app with a GET that has no
 * authorisation, then reads account_no from the reply as a 64-bit value.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class AuthGetAccountNo : WebApiValrelioAuth
{
    public AuthGetAccountNo(int appId, byte provider, string accountId)
        : base(MethodType.GET, string.Format("/api/v1/links/providers/{0}/{1}/apps/{2}", provider, Base64UrlEncode(Encoding.UTF8.GetBytes(accountId)), appId))
    {
    }

    public long AccountNo { get; private set; }

    public override void Deserialize(Dictionary<string, object> data)
    {
        AccountNo = Convert.ToInt64(data["account_no"]);
    }
}
