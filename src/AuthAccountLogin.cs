/*
 * Posts the password and app id to the token path for userId, then reads access_token from the
 * reply into AccessToken.
 */
using System;
using System.Collections.Generic;

public class AuthAccountLogin : WebApiValrelioAuth
{
    public AuthAccountLogin(string appId, string userId, string password)
        : base(MethodType.POST, string.Format("/api/v1/oauth/accounts/{0}/token", userId))
    {
        Parameters.Add("password", password);
        Parameters.Add("app_id", appId);
    }

    public string AccessToken { get; private set; }

    public override void Deserialize(Dictionary<string, object> data)
    {
        // A reply without access_token makes the dictionary indexer throw KeyNotFoundException,
        // and AccessToken keeps its previous value.
        string accessToken = Convert.ToString(data["access_token"]);
        AccessToken = accessToken;
    }
}
