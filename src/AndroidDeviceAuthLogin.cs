/// <summary>
/// Logs in with provider code 5, sending the udid as string1.
/// </summary>
public class AndroidDeviceAuthLogin : BaseAuthLogin
{
    public AndroidDeviceAuthLogin(int appId, string udid)
        : base(appId, 5, udid, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
