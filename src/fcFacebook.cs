/*
 * Wraps the Facebook SDK for Unity in one persistent component that handles SDK start-up, login,
 * friend app requests, screenshot posting, locale lookup and canvas payments. Initialize, or a
 * component already placed in a scene, creates the shared instance, and its Awake starts SDK
 * initialization. Login goes through AuthFaceBook, which needs the SDK to be initialized first. A
 * successful login then starts server-side platform login and a locale request, which fills
 * p_user_local. Payment outcomes are passed back only through the two static events, so buyers
 * must subscribe before calling PurchaseItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Facebook.Unity;
using Facebook.MiniJSON;

public class fcFacebook : MonoBehaviour
{
    /// <summary>
    /// Set by Initialize or by Awake. The first instance to wake becomes the shared one.
    /// </summary>
    private static fcFacebook _instance = null;
    public static fcFacebook p_facebook
    {
        get { return _instance; }
    }

    /// <summary>
    /// Empty when no user is logged in. Otherwise it is the SDK's current token string.
    /// </summary>
    public string p_access_token
    {
        get
        {
            if (FB.IsLoggedIn)
                return AccessToken.CurrentAccessToken.TokenString;
            else
                return string.Empty;
        }
    }

    /// <summary>
    /// 사용자의 Facebook Server Code
    /// </summary>
    public static string p_user_id
    {
        get
        {
            if (FB.IsLoggedIn)
                return AccessToken.CurrentAccessToken.UserId;
            else
                return string.Empty;
        }
    }

    /// <summary>
    /// 사용자의 Facebook 로케일 국가 코드
    /// </summary>
    private static string _user_local = null;
    /// <summary>
    /// Stays null until Callback_RequestLocale parses a locale. After that it holds a two-letter
    /// value such as "KR".
    /// </summary>
    public static string p_user_local
    {
        get { return _user_local; }
    }
    /// <summary>
    /// Facebook Payment
    /// </summary>
    public static event Action<string, string> SuccessPaymentCallback;
    /// <summary>
    /// Receives an SDK error text, "Cancelled Response" or "Error Response: Payment".
    /// SuccessPaymentCallback receives request_id first and payment_id second.
    /// </summary>
    public static event Action<string> FailedPaymentCallback;
    

    /// <summary>
    /// Adding the component runs its Awake, which registers it and starts SDK initialization. Once
    /// an instance exists, further calls do nothing.
    /// </summary>
    public static void Initialize()
    {   
        if (_instance == null)
        {
            GameObject go = new GameObject("Facebook");
            _instance = go.AddComponent<fcFacebook>();
        }
    }
    /// <summary>
    /// A later instance leaves _instance unchanged and is not made persistent, but it still asks
    /// the shared instance to initialize.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        p_facebook.Init();
    }

    /// <summary>
    /// Inputs for AppRequest_FriendSelector. An empty string means "not set" for the title, exclude
    /// ids and maximum. The default filter is a JSON array holding the single filter app_users.
    /// </summary>
    public string FriendSelectorTitle = string.Empty;
    public string FriendSelectorMessage = "Test AppRequest";
    public string FriendSelectorFilters = "[\"app_users\"]";
    public string FriendSelectorData = "{}";
    public string FriendSelectorExcludeIds = string.Empty;
    public string FriendSelectorMax = string.Empty;

    public void Init()
    {
        if (!FB.IsInitialized) 
        {
            FB.Init(SetInit, OnHideUnity);    
        }
    }

    /// <summary>
    /// Runs when FB.Init completes. The app activation is reported only if the SDK now says it is
    /// initialized.
    /// </summary>
    private void SetInit()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
    }

    private void OnHideUnity(bool pause_game)
    {
    }

    /// <summary>
    /// If the SDK is not initialized, this only starts Init and returns without calling callback,
    /// so the caller must try again later. If a user is already logged in, callback receives null
    /// at once, so callbacks must treat null as "already logged in".
    /// </summary>
    public void AuthFaceBook(FacebookDelegate<ILoginResult> callback)
    {
        if (!FB.IsInitialized)
        {
            Init();
            return;
        }

        if (!FB.IsLoggedIn)
        {
            List<string> perms_list = new List<string>();
            perms_list.Add("public_profile");
            perms_list.Add("email");
            perms_list.Add("user_friends");

            FB.LogInWithReadPermissions(perms_list, callback);
        }
        else
        {
            if (callback != null)
                callback(null);
        }
    }

    public void Login_Auth()
    {
        AuthFaceBook(Auth_LoginCallback);
    }

    public void Login_Friend()
    {
        AuthFaceBook(Friend_LoginCallback);
    }

    public void Login_Guest2Facebook()
    {
        // An error is shown in a message box. Otherwise the guest account is converted to a
        // Facebook login on the server.
        AuthFaceBook((ILoginResult result) =>
        {
            if (result.Error != null)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(result.Error, fcE_MESSAGE_BOX_TYPE.OK, null);
            }
            else
            {
                fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Auth_Guest2Login(eLOGIN_TYPE.FACEBOOK);
            }
        });
    }

    public void Logout()
    {
        FB.LogOut();   
    }

    /// <summary>
    /// A null result (already logged in) or a result without an error leads to server platform
    /// login and a locale request. An error shows a message and logs the game out.
    /// </summary>
    private void Auth_LoginCallback(ILoginResult result)
    {
        if(result != null && result.Error != null)
        {
            fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(result.Error, fcE_MESSAGE_BOX_TYPE.OK, null);
            fcSingleton<fcGameManager>.Instance.Logout();
         }
        else
        {
            fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.AuthLogin_Platform(eLOGIN_TYPE.FACEBOOK);
            p_facebook.RequestLocale();
        }
    }

    private void Friend_LoginCallback(IResult result)
    {
    }

    /// <summary>
    /// Example: FriendSelectorMax "5" becomes 5, while "abc" fails to parse and stays null, so no
    /// recipient limit is sent. FriendSelectorExcludeIds "1,2" becomes { "1", "2" }.
    /// </summary>
    public void AppRequest_FriendSelector()
    {
        int? maxRecipients = null;

        if (FriendSelectorMax != "")
        {
            try
            {
                maxRecipients = int.Parse(FriendSelectorMax);
            }
            catch (Exception)
            { }
        }

        string[] excludeIds = (FriendSelectorExcludeIds == "") ? null : FriendSelectorExcludeIds.Split(',');


        // include the exclusion filter
        List<object> filters = null;
        if (!string.IsNullOrEmpty(FriendSelectorFilters))
        {
            try
            {
                // Valid JSON that is not an array yields null filters through the "as" cast.
                // Malformed JSON is rethrown as a plain Exception.
                filters = Json.Deserialize(FriendSelectorFilters) as List<object>;
            }
            catch
            {
                throw new Exception("JSON Parse error");
            }

        } 

        // The request message comes from the game text table under the key GT_FB_AppRequest.
        string strTest = fcSingleton<fcGameText>.Instance.GetText("GT_FB_AppRequest");
        FB.AppRequest(
            strTest,
            null,
            filters,
            excludeIds,
            maxRecipients,
            FriendSelectorData,
            FriendSelectorTitle,
            Callback
            );
    }

    public void PostScreenShot(string message = "ScreenShot")
    {
        StartCoroutine(TakeScreenshot(message));
    }

    /// <summary>
    /// Waiting for the end of the frame lets the frame finish rendering before ReadPixels copies
    /// the screen. Apply and EncodeToPNG then produce the bytes, which are posted as a multipart
    /// form to me/photos.
    /// </summary>
    IEnumerator TakeScreenshot(string message)
    {
        yield return new WaitForEndOfFrame();

        var width = Screen.width;
        var height = Screen.height;
        var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        byte[] screenshot = tex.EncodeToPNG();

        var wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", screenshot, "screenshot.png");
        wwwForm.AddField("message", message);

        FB.API("me/photos", HttpMethod.POST, Callback, wwwForm);
    }

    /// <summary>
    /// 유저로케일 값 가져오기
    /// </summary>
    public void RequestLocale()
    {
        // Asks the Graph API for the locale field of the logged-in user only.
        FB.API("me?fields=locale", HttpMethod.GET, Callback_RequestLocale);
    }

    /// <summary>
    /// Example: "ko_KR" gives IndexOf('_') = 2, so Substring(3, 2) yields "KR". With no underscore,
    /// IndexOf returns -1 and the first two characters are taken. An error, an empty response or a
    /// missing locale key leaves _user_local unchanged.
    /// </summary>
    public void Callback_RequestLocale(IResult result)
    {
        if (result == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(result.Error))
        {
            return;
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            IDictionary dict = Json.Deserialize(result.RawResult) as IDictionary;
            if (!dict.Contains("locale"))
            {
                return;
            }
            string strLocal = dict["locale"].ToString();
            string strFinal = strLocal.Substring(strLocal.IndexOf('_') + 1, 2);
            _user_local = strFinal;
        }
    }
    #region Canvas Payment
    /// <summary>
    /// Buys one unit of the product at product_url. strRequestID is sent as the request id and
    /// comes back as request_id in CanvasPayCallback.
    /// </summary>
    public void PurchaseItem(string product_url, string strRequestID)
    {
        FB.Canvas.Pay(
            product_url,
            "purchaseitem",
            1, // quantity
            null,
            null,
            strRequestID,
            null,
            null,
            CanvasPayCallback);
    }
    ////// Canvas Payment Start 
    private void CanvasPayCallback(IResult result)
    {
        // Checks run in order: error, then cancelled, then parsed response. A null result, an
        // empty raw result or a response without a "response" key raises neither event.
        if (result == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            FailedPaymentCallback(result.Error);
        }
        else if (result.Cancelled)
        {
            FailedPaymentCallback("Cancelled Response");
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            var responseObject = Json.Deserialize(result.RawResult) as IDictionary; // Get the returned data
            if (responseObject.Contains("response"))
            {
                var sResponse = (IDictionary)responseObject["response"]; // The response from purchase call      


                if (sResponse.Contains("request_id") && sResponse.Contains("payment_id"))
                {
                    SuccessPaymentCallback(sResponse["request_id"].ToString(), sResponse["payment_id"].ToString());
                }
                else
                {
                    FailedPaymentCallback("Error Response: Payment");
                }
            }
        }
    }

    ////// # Canvas Payment End 
         
    #endregion

		/// <summary>
		/// 행동 완료후 실행되는 콜백
		/// </summary>
		/// <param name="result"> A result returned by the Facebook SDK </param>
    protected void Callback(IResult result)
    {
    }	
}
