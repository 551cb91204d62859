 
/// <summary>
/// Sends the base link PUT for a provider-5 device account with target provider 7, with the access
/// token as string1.
/// </summary>
public class AuthMoveGuestAccountToNaverAuthentication : AuthBaseMoveGuestAccountToAuthentication
{
    public AuthMoveGuestAccountToNaverAuthentication(int credentials, int appId, string deviceAccountId, string accessToken)
        : base(credentials, appId, 5, deviceAccountId, 7, accessToken, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
