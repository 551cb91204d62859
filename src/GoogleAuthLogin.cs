/// <summary>
/// Logs in with provider code 4, sending the access token as string1.
/// </summary>
public class GoogleAuthLogin : BaseAuthLogin
{
    public GoogleAuthLogin(int appId, string accessToken)
        : base(appId, 4, accessToken, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
