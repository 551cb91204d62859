/// <summary>
/// Sends the base link PUT for a provider-5 device account with target provider 4, with the access
/// token as string1.
/// </summary>
public class AuthMoveGuestAccountToGoogleAuthentication : AuthBaseMoveGuestAccountToAuthentication
{
    public AuthMoveGuestAccountToGoogleAuthentication(int credentials, int appId, string deviceAccountId, string accessToken)
        : base(credentials, appId, 5, deviceAccountId, 4, accessToken, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
