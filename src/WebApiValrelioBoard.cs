/// <summary>
/// Base for board-host requests, each built against a static BaseUrlAddress of its own. The
/// credentials subclass marks requests authorised and sends the integer as a bearer value.
/// </summary>
public abstract class WebApiValrelioBoard : WebApiPacket
{
    // Protected Or Internal Constructor Method
    protected WebApiValrelioBoard(MethodType method, string path)
        : base(method, BaseUrlAddress, path)
    {
    }

    /// <summary>
    /// Kept apart from the auth and relay addresses, so each host address has to be set separately.
    /// </summary>
    public static string BaseUrlAddress { get; set; }
}

public abstract class WebApiValrelioBoardCredentials : WebApiValrelioBoard
{
    private readonly int _credentials;

    protected WebApiValrelioBoardCredentials(MethodType method, int credentials, string path)
        : base(method, path)
    {
        Authorized = true;
        _credentials = credentials;
    }

    public override string CreateAuthorizeParameter()
    {
        return "Bearer " + _credentials;
    }
}
