/*
 * Asks the auth host about a bearer access token, then stores the reply's app id, validity,
 * application, account, user, expiry, role number and list of authority numbers.
 */
using System;
using System.Collections.Generic;

public class AuthGetTokenInfo : WebApiValrelioAuthAuthorized
{
    public AuthGetTokenInfo(string accessToken)
        : base(MethodType.GET, accessToken, string.Format("/api/v1/oauth/info"))
    {
        // Created in the constructor so Authorities is empty, not null, when the reply has no
        // authorities key.
        Authorities = new List<short>();
    }

    public int AppId { get; private set; }
    public bool IsValid { get; private set; }
    public string Application { get; private set; }
    public long AccountId { get; private set; }
    public string UserId { get; private set; }
    public long ExpiresAt { get; private set; }
    public short RoleNo { get; private set; }
    public List<short> Authorities { get; private set; }

    public override void Deserialize(Dictionary<string, object> data)
    {
        AppId = Convert.ToInt32(data["app_id"]);
        // Convert.ToBoolean accepts booleans, "true"/"false" strings and numbers, where any
        // nonzero number means true.
        IsValid = Convert.ToBoolean(data["is_valid"]);
        Application = Convert.ToString(data["application"]);
        AccountId = Convert.ToInt64(data["account_id"]);
        UserId = Convert.ToString(data["user_id"]);
        ExpiresAt = Convert.ToInt64(data["expires_at"]);
        RoleNo = Convert.ToInt16(data["role_no"]);
        
        object representatives;
        // Values are appended, so a second Deserialize call repeats the entries. Each element must
        // fit in a short or Convert throws OverflowException.
        if (data.TryGetValue("authorities", out representatives))
        {
            List<object> values = (List<object>)representatives;
            foreach (object value in values)
            {
                short representativeCharacterNo = Convert.ToInt16(value);
                Authorities.Add(representativeCharacterNo);
            }
        }
    }
}
