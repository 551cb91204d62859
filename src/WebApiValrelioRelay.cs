/// <summary>
/// Base for relay-host requests, built against a static BaseUrlAddress of its own.
/// </summary>
public abstract class WebApiValrelioRelay : WebApiPacket
{
    // Protected Or Internal Constructor Method
    protected WebApiValrelioRelay(MethodType method, string path)
        : base(method, BaseUrlAddress, path)
    {
    }

    public static string BaseUrlAddress { get; set; }
}
