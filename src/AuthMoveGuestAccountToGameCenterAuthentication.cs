/// <summary>
/// Sends the base link PUT for a provider-6 device account with target provider 3, filling all five
/// string slots and ulong1 with the sign-in fields.
/// </summary>
public class AuthMoveGuestAccountToGameCenterAuthentication : AuthBaseMoveGuestAccountToAuthentication
{
    public AuthMoveGuestAccountToGameCenterAuthentication(int credentials, int appId, string deviceAccountId, string playerId, string bundleId, string publicKeyUrl, string signature, string salt, ulong timestamp)
        : base(credentials, appId, 6, deviceAccountId, 3, playerId, bundleId, publicKeyUrl, signature, salt, timestamp)
    {
    }
}
