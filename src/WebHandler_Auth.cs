/*
 * Runs account authentication against the auth server for ID and password accounts, device-based
 * guest accounts and external identity providers, and also handles guest-to-provider migration,
 * link codes and unlinking. Requests are built as objects, given a Responded handler and an
 * ExceptionOccurred handler, and then passed to the WebApi singleton, so results arrive through
 * callbacks and not as return values. The ID and password path runs RegistAccount, LoginAccount, a
 * token info request, WebAuthLogin's server time fetch and then _WebAuthLogin; provider and guest
 * logins skip to the end of that chain. Every login path ends in CheckBlockAccount, which opens
 * the world step only when no active block is found. State passes between steps through the
 * fcPlayerInfo singleton: access token, account number, credentials, login type and server time
 * offset.
 */
using Framework;
using System;
using UnityEngine;
using Facebook.Unity;
using VikingInternal.TeltaVel.Global;
using VikingInternal.TeltaVel.Transfer;
using VikingInternal.TeltaVel.Error;

public class WebHandler_Auth : WebHandler
{
    /// <summary>
    /// Holds the block reason text built by CheckBlockAccount for an active BLOCK entry; it is
    /// overwritten by each such entry and is read only there.
    /// </summary>
    private string _show_message = string.Empty; // after auth sever first called login auth.

    static Action<string> acq;
    static Action<string> acr;

    public WebHandler_Auth()
    {
        // The base address is static, so it is shared by everything that reads it, and it is
        // copied only when a handler is constructed. p_auth_base_address must be set before
        // construction, and a later change is not picked up until another handler is created.
        WebApiValrelioAuth.BaseUrlAddress = fcSingleton<fcPlayerInfo>.Instance.p_auth_base_address;
    }

    #region P30COMMON

    /// <summary>
    /// A successful registration goes straight into LoginAccount with the same id and pw, so
    /// registering also logs the user in. A failed registration stops at the error report.
    /// </summary>
    public void RegistAccount(string id, string pw)
    {
        AuthAccountRegister req = new AuthAccountRegister(id, pw);
        req.Responded += (bool success) =>
        {
            if (success)
            {
                LoginAccount(id, pw);
            }
            else
            {
                ErrorCode("AuthAccountRegister", req);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("AuthAccountRegister", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req);
    }

    /// <summary>
    /// Chains two requests. The login result stores the access token, and that stored token is then
    /// sent to AuthGetTokenInfo. Only after the token info succeeds does control move to
    /// WebAuthLogin.
    /// </summary>
    public void LoginAccount(string id, string pw)
    {
        // The server number is passed as the string "1" here, while every other request in this
        // class takes the int 1.
        string server_no = 1.ToString();
        AuthAccountLogin req = new AuthAccountLogin(server_no, id, pw);
        req.Responded += (bool success) =>
        {
            if (success)
            {
                // The token is stored and saved before the token info request, because both the
                // next request and the later _WebAuthLogin read it back from fcPlayerInfo rather
                // than from req.
                fcSingleton<fcPlayerInfo>.Instance.p_account_access_token = req.AccessToken;
                fcSingleton<fcAccountConfig>.Instance.SaveInfo();

                AuthGetTokenInfo token_req = new AuthGetTokenInfo(fcSingleton<fcPlayerInfo>.Instance.p_account_access_token);
                token_req.Responded += (bool token_success) =>
                {
                    if (token_success)
                    {
                        fcSingleton<fcPlayerInfo>.Instance._valrelio_id = token_req.AccountId;
                        WebAuthLogin();
                    }
                    else
                    {
                        ErrorCode("AuthGetTokenInfo", token_req);
                    }
                };
                token_req.ExceptionOccurred += (string msg) =>
                {
                    ExceptionMessage("AuthGetTokenInfo", msg);
                };
                fcSingleton<WebApi>.Instance.Request(token_req);
            }
            else
            {
                ErrorCode("AuthAccountLogin", req);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("AuthAccountLogin", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req);
    }

    /// <summary>
    /// Runs only after WebAuthLogin has stored the server time offset. On success it stores the
    /// account number and credentials that CheckBlockAccount and the credentialed requests below
    /// depend on.
    /// </summary>
    private void _WebAuthLogin()
    {
        ValrelioAuthLogin req = new ValrelioAuthLogin(1,
            fcSingleton<fcPlayerInfo>.Instance.p_account_access_token);
        req.Responded += (bool success) =>
        {
            if (success)
            {
                fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no = req.AccountNo;
                fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials = req.Credentials;
                CheckBlockAccount();
            }
            else
            {
                // The token is cleared on a rejected login, so a later WebAuthLogin stops at its
                // empty-token check instead of resending it.
                fcSingleton<fcPlayerInfo>.Instance.p_account_access_token = string.Empty;
                // Builds the expiry message in two steps: the first call fills {n} in the
                // GT_Expire_AccessToken text with the error code, and the second fills {m} with
                // the subcode. The finished message is then read from fcGameText.p_temp_text, so
                // these calls must stay in this order.
                fcGameText.Replace("GT_Expire_AccessToken", "{n}", req.Error.Code.ToString());
                fcGameText.Replace("{m}", req.Error.Subcode.ToString());
                // Error_Logout is the confirm callback, so dismissing this box always logs out.
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, Error_Logout);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("AuthLogin", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req);
    }

    /// <summary>
    /// Entry point for the token-based login; it expects LoginAccount to have stored
    /// p_account_access_token first.
    /// </summary>
    public void WebAuthLogin()
    {
        // An empty token sends no request. The player instead gets the GT_Empty_AccessToken box,
        // and confirming it logs out.
        if(fcSingleton<fcPlayerInfo>.Instance.p_account_access_token.Length == 0)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Empty_AccessToken"
                , fcE_MESSAGE_BOX_TYPE.OK, Error_Logout);
            return;
        }

        AuthGetTime req_get_time = new AuthGetTime();
        req_get_time.Responded += (bool success_get) =>
        {
            if(success_get)
            {
                // The offset must be stored before _WebAuthLogin runs, because CheckBlockAccount
                // adds it to UtcNow to estimate server time. For example, an Offset of 30 makes
                // server time UtcNow plus 30 seconds.
                fcSingleton<fcPlayerInfo>.Instance.p_auth_server_utc = req_get_time.Offset;
                _WebAuthLogin();
            }
        };
        req_get_time.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("AuthGetTime", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req_get_time);
    }

    /// <summary>
    /// Picks the request type from login_type, and each branch checks its provider's token first.
    /// If the token is empty, the player sees the empty-token box, which leads to logout. Any other
    /// login_type, such as GUEST or NONE, leaves req null and returns without any message.
    /// </summary>
    public void AuthLogin_Platform(eLOGIN_TYPE login_type)
    {
        BaseAuthLogin req = null;
        if (login_type == eLOGIN_TYPE.PLATFORM)
        {
            if (String.IsNullOrEmpty(fcGooglePlayGames.p_account_token))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Empty_AccessToken"
                    , fcE_MESSAGE_BOX_TYPE.OK, Error_Logout);
                return;
            }
            int server_no = 1;
            req = new GoogleAuthLogin(server_no, fcGooglePlayGames.p_account_token);
        }
        else if (login_type == eLOGIN_TYPE.FACEBOOK)
        {
            // FACEBOOK also requires the SDK's own logged-in flag, not only a stored access token.
            if (FB.IsLoggedIn == false || String.IsNullOrEmpty(fcFacebook.p_facebook.p_access_token))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Empty_AccessToken"
                    , fcE_MESSAGE_BOX_TYPE.OK, Error_Logout);
                return;
            }
            int server_no = 1;
            req = new FacebookAuthLogin(server_no, fcFacebook.p_facebook.p_access_token);
        }
        else if (login_type == eLOGIN_TYPE.NAVER)
        {
            if (String.IsNullOrEmpty(fcNaver.p_instance.p_account_token))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Empty_AccessToken"
                    , fcE_MESSAGE_BOX_TYPE.OK, Error_Logout);
                return;
            }
            int server_no = 1;
            req = new NaverAuthLogin(server_no, fcNaver.p_instance.p_account_token);
        }
        else if (login_type == eLOGIN_TYPE.LINE)
        {
            if (String.IsNullOrEmpty(fcLineGame.p_instance.p_account_token))
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Empty_AccessToken"
                    , fcE_MESSAGE_BOX_TYPE.OK, Error_Logout);
                return;
            }
            int server_no = 1;
            req = new LineAuthLogin(server_no, fcLineGame.p_instance.p_account_token);
        }

        if (req == null)
            return;


        req.Responded += (bool success) =>
        {
            if (success)
            {
                fcTrackEvent.TrackEvent("Process", "GameStart", "11.AuthLogin_Platform", string.Empty);

                fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no = req.AccountNo;
                fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials = req.Credentials;
                // p_login_type is recorded here because Auth_GenerateLinkCode and
                // Auth_UnlinkAuthentication choose their identity provider from it.
                fcSingleton<fcPlayerInfo>.Instance.p_login_type = login_type;
                CheckBlockAccount();

                if (login_type == eLOGIN_TYPE.PLATFORM)
                {
                    // For PLATFORM only, the server's AccountId becomes p_account_uid. That value
                    // is the identifier that AuthLogin_AccountNo, Auth_GenerateLinkCode,
                    // Auth_EnterLinkCode and Auth_UnlinkAuthentication send for PLATFORM.
                    fcGooglePlayGames.p_account_uid = req.AccountId;
                }
            }
            else
            {
                fcTrackEvent.TrackEvent("Process", "GameStartFailed", "11.Auth_failedok", "11.GT_Expire_AccessToken : " + req.Error.Code);

                // The ID and password access token is cleared even on this provider path, so a
                // later WebAuthLogin would stop at the empty-token check.
                fcSingleton<fcPlayerInfo>.Instance.p_account_access_token = string.Empty;
                fcGameText.Replace("GT_Expire_AccessToken", "{n}", req.Error.Code.ToString());
                fcGameText.Replace("{m}", req.Error.Subcode.ToString());
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcGameText.p_temp_text, fcE_MESSAGE_BOX_TYPE.OK, Error_Logout);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("AuthLogin", msg);
            // Unlike the other handlers in this class, an exception during provider login also
            // logs the player out.
            fcSingleton<fcGameManager>.Instance.Logout();
        };
        fcSingleton<WebApi>.Instance.Request(req);
    }

    /// <summary>
    /// Ignores which button was pressed; any confirmation of a box using this callback logs out.
    /// </summary>
    private void Error_Logout(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
    {
        fcSingleton<fcGameManager>.Instance.Logout();
    }

    /// <summary>
    /// Uses the device UUID as the guest identity, and that same UUID is sent again in
    /// Auth_Guest2Login and in the GUEST case of AuthLogin_AccountNo. On platforms other than
    /// Android and iPhone, it returns without sending a request or showing a message.
    /// </summary>
    public void AuthLogin_GUEST()
    {
        BaseAuthLogin req;
        int server_no = 1;
        if (Application.platform == RuntimePlatform.Android)
        {
            req = new AndroidDeviceAuthLogin(server_no, fcGetPhoneStatus.GetUUID());
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            req = new iOSDeviceAuthLogin(server_no, fcGetPhoneStatus.GetUUID());
        }
        else
        {
            return;
        }

        req.Responded += (bool success) =>
        {
            if (success)
            {
                fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no = req.AccountNo;
                fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials = req.Credentials;
                // The type is set to GUEST here, and that value is what allows Auth_Guest2Login to
                // run later.
                fcSingleton<fcPlayerInfo>.Instance.p_login_type = eLOGIN_TYPE.GUEST;
                CheckBlockAccount();
            }
            else
            {
                ErrorCode("BaseAuthLogin", req);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("AuthLogin", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req);
    }

    /// <summary>
    /// Looks up the account number tied to a provider identity or device without logging in, and
    /// passes it to callback.
    /// </summary>
    public void AuthLogin_AccountNo(eLOGIN_TYPE type, Action<long> callback)
    {
        // The login type is reset to NONE and saved before anything else. This happens even when
        // the type is unsupported and no request is sent.
        fcSingleton<fcPlayerInfo>.Instance.p_login_type = eLOGIN_TYPE.NONE;
        fcSingleton<fcUserConfig>.Instance.SaveLogin();

        int server_no = 1;
        AuthGetAccountNo req = null;
        if (type == eLOGIN_TYPE.PLATFORM)
        {
            req = new AuthGetAccountNo(server_no
                , AuthenticationIdpType.GOOGLE
                , fcGooglePlayGames.p_account_uid );
        }
        else if (type == eLOGIN_TYPE.FACEBOOK)
        {
            req = new AuthGetAccountNo(server_no, AuthenticationIdpType.FACEBOOK, fcFacebook.p_user_id);
        }
        else if (type == eLOGIN_TYPE.NAVER)
        {
            req = new AuthGetAccountNo(server_no, AuthenticationIdpType.NAVER, fcNaver.p_instance.p_id);
        }
        else if (type == eLOGIN_TYPE.LINE)
        {
            req = new AuthGetAccountNo(server_no, AuthenticationIdpType.LINEGAME, fcLineGame.p_instance.p_id);
        }
        else if ( type == eLOGIN_TYPE.GUEST )
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                req = new AuthGetAccountNo(server_no, AuthenticationIdpType.ANDROID_DEVICE, fcGetPhoneStatus.GetUUID());
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                req = new AuthGetAccountNo(server_no, AuthenticationIdpType.IPHONEOS_DEVICE, fcGetPhoneStatus.GetUUID());
            }
            else
            {
                return;
            }
        }
        else
        {
            return;
        }

        req.Responded += (bool success) =>
        {
            // With a null callback, the whole response is ignored, including the failure message.
            if (callback != null)
            {
                if (success)
                {
                    callback(req.AccountNo);
                }
                else
                {
                    string temp = fcSingleton<fcGameText>.Instance.GetText("GT_Failed_Connect");
                    // For example, error code 401 with subcode 2 fills {name} with "Check Account
                    // Fail (401)(2)".
                    temp = temp.Replace("{name}"
                        , string.Format("Check Account Fail ({0})({1})", req.Error.Code, req.Error.Subcode));
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(temp);
                }
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("AuthLogin", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req, false);
    }

    /// <summary>
    /// Starts the PLATFORM sign-in and reacts only through the two callbacks. The token argument is
    /// not used, because AuthLogin_Platform reads fcGooglePlayGames.p_account_token itself.
    /// </summary>
    public void Login_Platform()
    {
        fcSingleton<fcUIManager>.Instance.p_loading.Show(true, false, 5f);

        fcGooglePlayGames.Auth_GooglePlayGames(
            (string token) =>
            {
                // The call goes through the handler held by fcNetManager, not through this
                // instance.
                fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.AuthLogin_Platform(eLOGIN_TYPE.PLATFORM);
            },
            (string error) =>
            {
                // On failure, Relogin_PlatformAsk lets the player retry. OK calls Login_Platform
                // again, which can repeat until the player cancels, and cancelling logs out.
                fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Relogin_PlatformAsk();
            });
    }

    /// <summary>
    /// This is the last fallback: OK starts a device guest login, and cancel logs out.
    /// </summary>
    public void Login_GuestAsk()
    {
        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Guest_Connect_Ask"), fcE_MESSAGE_BOX_TYPE.OK_CANCEL,
            (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
            {
                if (confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                {
                    AuthLogin_GUEST();
                }
                else
                {
                    fcSingleton<fcGameManager>.Instance.Logout();
                }
            }
            );
    }

    public void Relogin_PlatformAsk()
    {
        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Failed_Reconnect_Ask"), fcE_MESSAGE_BOX_TYPE.OK_CANCEL,
            (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
            {
                if (confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    Login_Platform();
                else
                {
                    fcSingleton<fcGameManager>.Instance.Logout();
                }
            }
            );
    }

    /// <summary>
    /// This is the first prompt in the sign-in choice. OK starts PLATFORM sign-in, and cancel falls
    /// through to Login_GuestAsk instead of logging out.
    /// </summary>
    public void Login_PlatformAsk()
    {
        string temp = fcSingleton<fcGameText>.Instance.GetText("GT_Platform_Connect_Ask");
        temp = temp.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_GooglePlayGame"));

        fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(temp, fcE_MESSAGE_BOX_TYPE.OK_CANCEL,
            (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
            {
                if (confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                    Login_Platform();
                else
                {
                    Login_GuestAsk();
                }
            }
            );
    }

    /// <summary>
    /// Moves the current guest account onto a provider identity. It sends the stored credentials,
    /// the device UUID and the provider's access token. It does nothing unless the current login
    /// type is GUEST, and any type without a provider branch returns.
    /// </summary>
    public void Auth_Guest2Login(eLOGIN_TYPE type)
    {
        if (fcSingleton<fcPlayerInfo>.Instance.p_login_type != eLOGIN_TYPE.GUEST)
            return;

        int server_no = 1;
        AuthBaseMoveGuestAccountToAuthentication req;

        if (type == eLOGIN_TYPE.PLATFORM)
        {
            req = new AuthMoveGuestAccountToGoogleAuthentication
                (fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials
                , server_no
                , fcGetPhoneStatus.GetUUID()
                , fcGooglePlayGames.p_account_token);
        }
        else if (type == eLOGIN_TYPE.FACEBOOK)
        {
            req = new AuthMoveGuestAccountToFacebookAuthentication
                (fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials
                , server_no
                , fcGetPhoneStatus.GetUUID()
                , fcFacebook.p_facebook.p_access_token);
        }
        else if (type == eLOGIN_TYPE.NAVER)
        {
            req = new AuthMoveGuestAccountToNaverAuthentication
                (fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials
                , server_no
                , fcGetPhoneStatus.GetUUID()
                , fcNaver.p_instance.p_account_token);
        }
        else if (type == eLOGIN_TYPE.LINE)
        {
            req = new AuthMoveGuestAccountToLineAuthentication
                (fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials
                , server_no
                , fcGetPhoneStatus.GetUUID()
                , fcLineGame.p_instance.p_account_token);
        }
        else
            return;

        req.Responded += (bool success) =>
        {
            if(success)
            {
                // The success text has its {name} placeholder filled with the provider's display
                // name. For example, FACEBOOK uses the GT_Facebook text.
                string temp = fcSingleton<fcGameText>.Instance.GetText("GT_Guest2Platform_Success");
                if (type == eLOGIN_TYPE.PLATFORM)
                {
                    temp = temp.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_GooglePlayGame"));
                }
                else if (type == eLOGIN_TYPE.FACEBOOK)
                {
                    temp = temp.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Facebook"));
                }
                else if (type == eLOGIN_TYPE.NAVER)
                {
                    temp = temp.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Naver"));
                }
                else if (type == eLOGIN_TYPE.LINE)
                {
                    temp = temp.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Line"));
                }

                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(temp, fcE_MESSAGE_BOX_TYPE.OK,
                    (fcE_MESSAGE_BOX_CONFIRM_TYPE confirm) =>
                    {
                        if (confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                        {
                            // Logs out with the new provider type, so the next session can sign in
                            // through that provider.
                            fcSingleton<fcGameManager>.Instance.Logout(type);
                        }
                    }
                    );
            }
            else
            {
                ErrorCode("AuthBaseMoveGuestAccountToAuthentication", req);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("Auth_Guest2Platform", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req);
    }

    /// <summary>
    /// Asks the server for a link code for the current provider account. The code is for use on
    /// another device through Auth_EnterLinkCode. It is skipped for GUEST and NONE, because those
    /// types have no provider identity to send.
    /// </summary>
    public void Auth_GenerateLinkCode()
    {
        if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.GUEST
            || fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.NONE)
            return;

        int server_no = 1;
        AuthGenerateLinkCode req = null;

        if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.PLATFORM)
        {
            // Link code requests send the provider's account identifier (uid, user id or id), not
            // its access token.
            req = new AuthGenerateLinkCode(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials
                , server_no
                , AuthenticationIdpType.GOOGLE
                , fcGooglePlayGames.p_account_uid );
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.FACEBOOK)
        {
            req = new AuthGenerateLinkCode(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials
                , server_no, AuthenticationIdpType.FACEBOOK, fcFacebook.p_user_id);
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.NAVER)
        {
            req = new AuthGenerateLinkCode(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials
                , server_no, AuthenticationIdpType.NAVER, fcNaver.p_instance.p_id);
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.LINE)
        {
            req = new AuthGenerateLinkCode(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials
                , server_no, AuthenticationIdpType.LINEGAME, fcLineGame.p_instance.p_id);
        }

        if (req == null)
            return;

        req.Responded += (bool success) =>
        {
            if (success)
            {
                // The code is shown only if the account options screen instance exists at response
                // time; otherwise the generated code is dropped.
                if (fcUIM_Option_Account.p_instance)
                {
                    fcUIM_Option_Account.p_instance.SetLinkCode(req.Linkcode);
                }
            }
            else
            {
                ErrorCode("AuthGenerateLinkCode", req);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("Auth_GenerateLinkCode", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req);
    }

    /// <summary>
    /// Sends no credentials. The provider identity and the entered link_code are the whole request,
    /// and an unsupported login_type returns without sending anything.
    /// </summary>
    public void Auth_EnterLinkCode(eLOGIN_TYPE login_type, string link_code)
    {
        AuthLinkAuthentication req = null;
        int server_no = 1;
        if (login_type == eLOGIN_TYPE.PLATFORM)
        {
            req = new AuthLinkAuthentication(server_no, AuthenticationIdpType.GOOGLE, fcGooglePlayGames.p_account_uid, link_code);
        }
        else if (login_type == eLOGIN_TYPE.FACEBOOK)
        {
            req = new AuthLinkAuthentication(server_no, AuthenticationIdpType.FACEBOOK, fcFacebook.p_user_id, link_code);
        }
        else if (login_type == eLOGIN_TYPE.NAVER)
        {
            req = new AuthLinkAuthentication(server_no, AuthenticationIdpType.NAVER, fcNaver.p_instance.p_id, link_code);
        }
        else if (login_type == eLOGIN_TYPE.LINE)
        {
            req = new AuthLinkAuthentication(server_no, AuthenticationIdpType.LINEGAME, fcLineGame.p_instance.p_id, link_code);
        }

        if (req == null)
            return;

        req.Responded += (bool success) =>
        {
            if (success)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_EnterLinkCode_Success"),
                    fcE_MESSAGE_BOX_TYPE.OK,
                    (fcE_MESSAGE_BOX_CONFIRM_TYPE type) =>
                    {
                        if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                        {
                            // Logs out with login_type, so the next sign-in uses the provider
                            // whose identity was just linked.
                            fcSingleton<fcGameManager>.Instance.Logout(login_type);
                        }
                    }
                    );
            }
            else
            {
                ErrorCode("AuthLinkAuthentication", req);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("Auth_EnterLinkCode", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req);
    }

    /// <summary>
    /// Removes the link for the provider in p_login_type. GUEST and NONE leave req null and return
    /// without a request.
    /// </summary>
    public void Auth_UnlinkAuthentication()
    {
        AuthUnlinkAuthentication req = null;
        int server_no = 1;
        if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.PLATFORM)
        {
            req = new AuthUnlinkAuthentication(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials,
                server_no, AuthenticationIdpType.GOOGLE
                , fcGooglePlayGames.p_account_uid );
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.FACEBOOK)
        {
            req = new AuthUnlinkAuthentication(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials, server_no, AuthenticationIdpType.FACEBOOK, fcFacebook.p_user_id);
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.NAVER)
        {
            req = new AuthUnlinkAuthentication(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials, server_no, AuthenticationIdpType.NAVER, fcNaver.p_instance.p_id);
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.LINE)
        {
            req = new AuthUnlinkAuthentication(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials, server_no, AuthenticationIdpType.LINEGAME, fcLineGame.p_instance.p_id);
        }

        if (req == null)
            return;

        req.Responded += (bool success) =>
        {
            if (success)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_UnlinkAuthentication_Success"),
                    fcE_MESSAGE_BOX_TYPE.OK,
                    (fcE_MESSAGE_BOX_CONFIRM_TYPE type) =>
                    {
                        if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                        {
                            // Logs out with NONE, because the unlinked provider can no longer be
                            // used to sign back in.
                            fcSingleton<fcGameManager>.Instance.Logout(eLOGIN_TYPE.NONE);
                        }
                    }
                    );
            }
            else
            {
                ErrorCode("AuthUnlinkAuthentication", req);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("Auth_UnlinkAuthentication", msg);
        };
        fcSingleton<WebApi>.Instance.Request(req);
    }

	/// <summary>
	/// The final step of every login path. It refreshes the chat block state and stops login on an
	/// active BLOCK. When reconnect is true, it updates block state only and does not continue to
	/// the world step.
	/// </summary>
	public void CheckBlockAccount(bool reconnect = false)
    {
        AuthGetBlockInfo req = new AuthGetBlockInfo(1, fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_account_no);
        req.Responded += (bool success) =>
        {
            if (success)
            {
                // reset
                fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_chat_block_reason = 0;
                // The chat block reason and time are reset before the loop, so a chat block from
                // an earlier check does not survive when the server no longer reports one.
                fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_chat_block_time = DateTime.Now;

                // Estimates the current server time from the offset stored by WebAuthLogin. All
                // block end times below are compared against this value.
                DateTime date = DateTime.UtcNow.AddSeconds(fcSingleton<fcPlayerInfo>.Instance.p_auth_server_utc);
                bool can_login = true;
                for (int i = 0; i < req.Blocks.Count; ++i)
                {
                    AuthGetBlockInfo.BlockInfo info = req.Blocks[i];
                    switch (info.Type)
                    {
                        case BlockType.CHAT_BLOCK:
                            fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_chat_block_reason = info.Reason;
                            // Converts the server end time into local time by adding the remaining
                            // seconds to DateTime.Now. For example, an EndTime of 12:10 against a
                            // server time of 12:00 gives 600 seconds, so the chat block ends 600
                            // seconds from now locally. If several chat blocks are reported, the
                            // last one wins.
                            fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_chat_block_time = DateTime.Now.AddSeconds((info.EndTime - date).TotalSeconds);
                            break;
                        case BlockType.BLOCK:
                            // A BLOCK whose end time has already passed is ignored. Each active
                            // BLOCK shows its own box and overwrites _show_message.
                            if (info.EndTime > date)
                            {
                                can_login = false;
                                _show_message = fcSingleton<fcGameText>.Instance.GetBlockReason((float)(info.EndTime - date).TotalSeconds, info.Reason);
                                fcTrackEvent.TrackEvent("Process", "GameStartFailed", "12.Block", "12.Block : " + _show_message);
                                // The confirm callback is _GameQuit, so an active block quits the
                                // game instead of logging out.
                                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcUIManager>.Instance.p_message_box.GetAddTryMessage(_show_message, true)
                                    , fcE_MESSAGE_BOX_TYPE.OK, _GameQuit);
                            }
                            break;
                    }
                }
                // The reconnect return runs after the chat block state has been updated, so
                // reconnects still pick up new chat blocks.
                if (reconnect)
                    return;
                // With an empty block list, can_login stays true and login moves on to fetching
                // the last connected world.
                if (can_login)
                    fcSingleton<fcNetManager>.Instance.m_WebHandler_WorldManager.GetLastConnectWorld();
            }
            else
            {
                ErrorCode("AuthGetBlockInfo", req);
            }
        };
        req.ExceptionOccurred += (string msg) =>
        {
            ExceptionMessage("ExceptionOccured : CheckBlockAccount ", msg);
        };

        fcSingleton<WebApi>.Instance.Request(req, false);
    }

    /// <summary>
    /// Used only for an active account block; it ends the game instead of returning to login.
    /// </summary>
    private void _GameQuit(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
    {
        fcSingleton<fcGameManager>.Instance.Quit();
    }
    #endregion
}
