/// <summary>
/// Logs in with provider code 2, sending the access token as string1.
/// </summary>
public class FacebookAuthLogin : BaseAuthLogin
{
    public FacebookAuthLogin(int appId, string accessToken)
        : base(appId, 2, accessToken, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
