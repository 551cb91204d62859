namespace WebApiProtocol.WebApiClient
{
    /// <summary>
    /// HTTPS 방식으로 WebApi 패킷을 구현할 때 사용하는 기본 타입
    /// </summary>
    public abstract class WebApiHttpsPacket : WebApiPacket
    {
        /// <summary>
        /// Fixes the protocol to Https so subclasses pass only method, address and path.
        /// </summary>
        protected WebApiHttpsPacket(MethodType method, string baseAddress, string path)
            : base(method, "https://" + baseAddress, path)
        {
        }
    }
}
