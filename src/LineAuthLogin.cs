/// <summary>
/// Logs in with provider code 8, sending the access token as string1.
/// </summary>
public class LineAuthLogin : BaseAuthLogin
{
    public LineAuthLogin(int appId, string accessToken)
        : base(appId, 8, accessToken, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
