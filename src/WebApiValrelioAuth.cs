/// <summary>
/// Base for auth-host requests, each built against the shared static BaseUrlAddress. The Authorized
/// subclass marks its requests authorised and returns "Bearer " followed by the stored token.
/// </summary>
public abstract class WebApiValrelioAuth : WebApiPacket
{
    // Protected Or Internal Constructor Method
    protected WebApiValrelioAuth(MethodType method, string path)
        : base(method, BaseUrlAddress, path)
    {
    }

    /// <summary>
    /// Read in the constructor, so it has to hold the host before any auth request is created.
    /// </summary>
    public static string BaseUrlAddress { get; set; }
}

public abstract class WebApiValrelioAuthAuthorized : WebApiValrelioAuth
{
    private readonly string _authorize;

    protected WebApiValrelioAuthAuthorized(MethodType method, string authorize, string path)
        : base(method, path)
    {
        // A null token is refused at construction rather than producing a bearer value with
        // nothing after it.
        if (authorize == null)
        {
            throw new System.NullReferenceException("authorize is null.");
        }

        Authorized = true;
        _authorize = authorize;
    }

    public override string CreateAuthorizeParameter()
    {
        return "Bearer " + _authorize;
    }
}
