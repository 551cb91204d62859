/*
 * Submits a link code with a PUT to the code path of a provider account, with no authorisation
 * header, pairing the code with that account id.
 */
using System.Text;

public class AuthLinkAuthentication : WebApiValrelioAuth
{
    public AuthLinkAuthentication(int appId, byte provider, string accountId, string linkcode)
        : base(MethodType.PUT, string.Format("/api/v1/links/providers/{0}/{1}/apps/{2}/code", provider, Base64UrlEncode(Encoding.UTF8.GetBytes(accountId)), appId))
    {
        Parameters.Add("linkcode", linkcode);
    }
}
