/// <summary>
/// Logs in with provider code 1, sending the access token as string1.
/// </summary>
public class ValrelioAuthLogin : BaseAuthLogin
{
    public ValrelioAuthLogin(int appId, string accessToken)
        : base(appId, 1, accessToken, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
