/// <summary>
/// Sends the base link PUT for a provider-5 device account with target provider 8, with the access
/// token as string1.
/// </summary>
public class AuthMoveGuestAccountToLineAuthentication : AuthBaseMoveGuestAccountToAuthentication
{
    public AuthMoveGuestAccountToLineAuthentication(int credentials, int appId, string deviceAccountId, string accessToken)
        : base(credentials, appId, 5, deviceAccountId, 8, accessToken, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
