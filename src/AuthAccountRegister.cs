/// <summary>
/// Sends a POST carrying the password to the account path built from userId.
/// </summary>
public class AuthAccountRegister : WebApiValrelioAuth
{
    public AuthAccountRegister(string userId, string password)
        : base(MethodType.POST, string.Format("/api/v1/oauth/accounts/{0}", userId))
    {
        Parameters.Add("password", password);
    }
}
