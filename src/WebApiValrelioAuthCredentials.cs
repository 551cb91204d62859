/// <summary>
/// Auth requests authorised by an integer credentials value, sent as "Bearer " followed by its
/// decimal text, so 42 gives "Bearer 42".
/// </summary>
public abstract class WebApiValrelioAuthCredentials : WebApiValrelioAuth
{
    private readonly int _credentials;

    protected WebApiValrelioAuthCredentials(MethodType method, int credentials, string path)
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
