namespace WebApiProtocol.WebApiClient
{
    /// <summary>
    /// HTTP 방식으로 WebApi 패킷을 구현할 때 사용하는 기본 타입
    /// </summary>
    public abstract class WebApiHttpPacket : WebApiPacket
    {
        /// <summary>
        /// Fixes the protocol to Http so subclasses pass only method, address and path.
        /// </summary>
        protected WebApiHttpPacket(MethodType method, string baseAddress, string path)
            : base(method, "http://" + baseAddress, path)
        {
        }
    }
}
