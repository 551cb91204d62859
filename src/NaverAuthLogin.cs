/// <summary>
/// Logs in with provider code 7, sending the access token as string1.
/// </summary>
public class NaverAuthLogin : BaseAuthLogin
{
    public NaverAuthLogin(int appId, string accessToken)
        : base(appId, 7, accessToken, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
