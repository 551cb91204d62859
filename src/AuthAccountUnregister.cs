/// <summary>
/// Sends DELETE to the accounts path, authorised with the access token as a bearer value.
/// </summary>
public class AuthAccountUnregister : WebApiValrelioAuthAuthorized
{
    public AuthAccountUnregister(string accessToken)
        : base(MethodType.DELETE, accessToken, string.Format("/api/v1/oauth/accounts"))
    {
    }
}
