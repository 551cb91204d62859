/// <summary>
/// Logs in with provider code 3, filling every string slot and ulong1 with the sign-in fields.
/// </summary>
public class GameCenterAuthLogin : BaseAuthLogin
{
    public GameCenterAuthLogin(int appId, string playerId, string bundleId, string publicKeyUrl, string signature, string salt, ulong timestamp)
        : base(appId, 3, playerId, bundleId, publicKeyUrl, signature, salt, timestamp)
    {
    }
}
