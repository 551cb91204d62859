/// <summary>
/// Logs in with provider code 6, sending the udid as string1.
/// </summary>
public class iOSDeviceAuthLogin : BaseAuthLogin
{
    public iOSDeviceAuthLogin(int appId, string udid)
        : base(appId, 6, udid, string.Empty, string.Empty, string.Empty, string.Empty, 0)
    {
    }
}
