/*
 * Sends DELETE to the link path of a provider account in an app, authorised by the integer
 * credentials, with the account id Base64Url-encoded from UTF-8.
 */
using System.Text;

public class AuthUnlinkAuthentication : WebApiValrelioAuthCredentials
{
    public AuthUnlinkAuthentication(int credentials, int appId, byte provider, string accountId)
        : base(MethodType.DELETE, credentials, string.Format("/api/v1/links/providers/{0}/{1}/apps/{2}", provider, Base64UrlEncode(Encoding.UTF8.GetBytes(accountId)), appId))
    {
    }
}
