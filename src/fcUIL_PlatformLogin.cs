/*
 * Runs the login screen: terms agreement, sign-in with a stored or chosen account type, and
 * importing an existing account. Awake finds and hides all five views, wires the buttons and terms
 * toggles, and hides the Naver and Line buttons on services that lack them. Start either opens the
 * terms flow or goes straight to Run_ActiveView; Korean users get terms text downloaded into
 * labels, and others get the global view. Accepting the terms leads to Run_ActiveView, which signs
 * in automatically with the stored login type or shows the login view. Import goes through
 * provider sign-in, then an account-number check, then a link-code entry view.
 */
using UnityEngine;
using Facebook.Unity;
using System.Text;

public class fcUIL_PlatformLogin : fcUIScene
{
    /// <summary>
    /// Each string is both the child object name handed to fcUIEventButton.EventClick in Awake and
    /// the value Event_Click compares against, so renaming a button in the scene means changing its
    /// matching string here.
    /// </summary>
    private string _str_terms_ok = "Btn_TermsOK";
    private string _str_terms_ok_global = "Btn_TermsOK_Global";
    private string _str_terms_info = "Btn_TermsInfo";
    private string _str_platform_login = "Btn_PlatformLogin";
    private string _str_facebook_login = "Btn_FacebokLogin";
    private string _str_naver_login = "Btn_NaverLogin";
    private string _str_line_login = "Btn_LineLogin";
    private string _str_guest_login = "Btn_GuestLogin";
    private string _str_import_login = "Btn_ImportLogin";
    private string _str_close_import_select = "Btn_Close_ImportSelect";
    private string _str_import_platform = "Btn_PlatformImport";
    private string _str_import_facebook = "Btn_FacebokImport";
    private string _str_import_naver = "Btn_NaverImport";
    private string _str_import_line = "Btn_LineImport";
    private string _str_import_help = "Btn_HelpImport";
    private string _str_link_help = "Btn_HelpLink";
    private string _str_close_import = "Btn_Close_Import";
    private string _str_import = "Btn_Import";

    /// <summary>
    /// Provider chosen in the import flow. It is set only by Callback_AccountCheck when no other
    /// account exists, and it is read when the Import button sends the link code.
    /// </summary>
    private eLOGIN_TYPE _e_import_type;
    private UISprite _s_login;
    private UISprite _s_import;
    private UITexture _logo_image;
    private GameObject _view_terms;
    private GameObject _view_terms_globel;
    private GameObject _og_terms_ok;
    private GameObject _og_terms_ok_global;
    private UILabel _labal_service;
    private UILabel _labal_privacy;
    private UIToggle _toggle_service;
    private UIToggle _toggle_privacy;
    private UIToggle _toggle_service_global;
    private UIToggle _toggle_privacy_global;
    private UIScrollView _scroll_service;
    private UIScrollView _scroll_privacy;
    private GameObject _view_login;
    private UITable _table_login;
    private GameObject _view_import_select;
    private UITable _table_import;
    private GameObject _view_import;
    private UIInput _input_account_import;

    void Awake()
    {
        // All five views start hidden; Start and the download callbacks decide which one becomes
        // visible.
        _view_login = fcGameObject.FindChild(gameObject, "View_Login");
        _view_import_select = fcGameObject.FindChild(gameObject, "View_ImportSelect");
        _view_import = fcGameObject.FindChild(gameObject, "View_Import");
        _view_terms = fcGameObject.FindChild(gameObject, "View_Terms");
        _view_terms_globel = fcGameObject.FindChild(gameObject, "View_Terms_Global");

        _view_login.SetActive(false);
        _view_import_select.SetActive(false);
        _view_import.SetActive(false);
        _view_terms.SetActive(false);
        _view_terms_globel.SetActive(false);

        // These two sprites are set to the Google sprite below, matching the Google Play Games
        // text that ResetUILabel puts on the same buttons.
        fcGameObject.FindComponent<UISprite>(gameObject, _str_platform_login, ref _s_login);
        fcGameObject.FindComponent<UISprite>(gameObject, _str_import_platform, ref _s_import);

        // These registrations cover the buttons present on every service; Naver and Line are
        // registered below only when their service check passes.
        fcUIEventButton.EventClick(gameObject, _str_platform_login);
        fcUIEventButton.EventClick(gameObject, _str_facebook_login);
        fcUIEventButton.EventClick(gameObject, _str_guest_login);
        fcUIEventButton.EventClick(gameObject, _str_import_login);
        fcUIEventButton.EventClick(gameObject, _str_import_platform);
        fcUIEventButton.EventClick(gameObject, _str_import_facebook);
        _og_terms_ok = fcUIEventButton.EventClick(gameObject, _str_terms_ok);
        _og_terms_ok_global = fcUIEventButton.EventClick(gameObject, _str_terms_ok_global);
        fcUIEventButton.EventClick(gameObject, _str_terms_info);
        // The Korean terms OK button starts disabled and is only enabled by Update_Terms once both
        // toggles are checked. The global OK button likewise waits for Update_Terms_Global.
        fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_og_terms_ok, false);
        fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_og_terms_ok_global, false);

        // Each toggle change re-runs Update_Terms, which reads both toggles again, so the order in
        // which the user checks them does not matter.
        fcGameObject.FindComponent<UIToggle>(_view_terms, "Check_Service", ref _toggle_service).onChange.Add(new EventDelegate(Update_Terms));
        fcGameObject.FindComponent<UIToggle>(_view_terms, "Check_Privacy", ref _toggle_privacy).onChange.Add(new EventDelegate(Update_Terms));
        fcGameObject.FindComponent<UIScrollView>(_view_terms, "ScrollView_Service", ref _scroll_service);
        fcGameObject.FindComponent<UIScrollView>(_view_terms, "ScrollView_Privacy", ref _scroll_privacy);

        fcGameObject.FindComponent<UIToggle>(_view_terms_globel, "Check_Service", ref _toggle_service_global).onChange.Add(new EventDelegate(Update_Terms_Global));
        fcGameObject.FindComponent<UIToggle>(_view_terms_globel, "Check_Privacy", ref _toggle_privacy_global).onChange.Add(new EventDelegate(Update_Terms_Global));

        // On other services the Naver buttons are hidden and get no click handler; Event_Click and
        // Login also repeat the service check.
        if (fcGameServiceType.IsNaver())
        {
            fcUIEventButton.EventClick(gameObject, _str_naver_login);
            fcUIEventButton.EventClick(gameObject, _str_import_naver);
        }
        else
        {
            fcGameObject.FindChild(gameObject, _str_naver_login).SetActive(false);
            fcGameObject.FindChild(gameObject, _str_import_naver).SetActive(false);
        }

        if (fcGameServiceType.IsLineGame())
        {
            fcUIEventButton.EventClick(gameObject, _str_line_login);
            fcUIEventButton.EventClick(gameObject, _str_import_line);
        }
        else
        {
            fcGameObject.FindChild(gameObject, _str_line_login).SetActive(false);
            fcGameObject.FindChild(gameObject, _str_import_line).SetActive(false);
        }

        _s_login.spriteName = "Google";
        _s_import.spriteName = "Google";

        fcUIEventButton.EventClick(gameObject, _str_close_import_select);
        fcUIEventButton.EventClick(gameObject, _str_import_help);
        fcUIEventButton.EventClick(gameObject, _str_link_help);
        fcUIEventButton.EventClick(gameObject, _str_close_import);
        fcUIEventButton.EventClick(gameObject, _str_import);
        fcGameObject.FindComponent<UIInput>(gameObject, "Input_Import", ref _input_account_import);

        fcGameObject.FindComponent<UITexture>(gameObject, "Logo", ref _logo_image);
        fcGameObject.FindComponent<UITable>(gameObject, "Table_Login", ref _table_login);
        fcGameObject.FindComponent<UITable>(gameObject, "Table_Import", ref _table_import);
        // Reposition lays out the tables again after some of their buttons may have been
        // deactivated above.
        _table_login.Reposition();
        _table_import.Reposition();

        fcGameObject.FindComponent<UILabel>(gameObject, "Labal_Service", ref _labal_service);
        fcGameObject.FindComponent<UILabel>(gameObject, "Label_Privacy", ref _labal_privacy);
        // Both labels start empty because ViewTerms treats non-empty text as the sign that each
        // download has arrived.
        _labal_service.text = string.Empty;
        _labal_privacy.text = string.Empty;

        ResetUILabel();
    }

    void Start()
    {
        // This branch runs only when the terms have not yet been accepted; otherwise the terms
        // views are skipped and login proceeds at once.
        if (fcSingleton<fcPlayerInfo>.Instance._check_terms == false)
        {
            string Lang = fcGameServiceType.LANGUAGE_TYPE.ToString();
            // Korean terms are chosen when the user country string contains KR or the language
            // type is KOR. Both files come from the Terms folder under the web URL, and each
            // download has its own callback.
            if (fcSingleton<fcPlayerInfo>.Instance._user_country.Contains("KR") || Lang == "KOR")
            {
                string url = fcDownloadManager.WEB_URL + "Terms/";

                fcDownloadManager.Instance.AddDown(new fcDownInfo("KOR_Privacy.txt", url, SetPrivacy));
                fcDownloadManager.Instance.AddDown(new fcDownInfo("KOR_Service.txt", url, SetService));
            }
            else
            {
                // The global terms view needs no download; its OK button stays disabled until both
                // global toggles are checked.
                _view_terms_globel.SetActive(true);
            }
        }
        else
        {
            Run_ActiveView();
        }

        // The logo texture is assigned on every path, whether the terms are shown or login
        // proceeds.
        fcSingleton<fcUIManager>.Instance.SetLogoTexture(_logo_image);
    }

    private void SetPrivacy(fcDownInfo downInfo, bool bError)
    {
        // On a download error, the terms view is skipped and Run_ActiveView proceeds at once,
        // without waiting for the other file.
        if (bError)
        {
            Run_ActiveView();
        }
        else
        {
            System.Text.Encoding encoding;

            // The encoding is detected from the raw bytes before decoding, and the label's
            // collider is refit so it covers the new text size.
            encoding = fcResourceUtil.GetEncodingType(downInfo._data_byte);
            _labal_privacy.text = encoding.GetString(downInfo._data_byte);
            NGUITools.UpdateWidgetCollider(_labal_privacy.gameObject);

            // Both setters call ViewTerms; whichever finishes second finds both labels filled and
            // shows the view, while the first call does nothing.
            ViewTerms();
        }
    }

    /// <summary>
    /// Mirrors SetPrivacy for the service text; either download may finish first.
    /// </summary>
    private void SetService(fcDownInfo downInfo, bool bError)
    {
        if (bError)
        {
            Run_ActiveView();
        }
        else
        {
            System.Text.Encoding encoding;

            encoding = fcResourceUtil.GetEncodingType(downInfo._data_byte);
            _labal_service.text = encoding.GetString(downInfo._data_byte);
            NGUITools.UpdateWidgetCollider(_labal_service.gameObject);

            ViewTerms();
        }
    }

    private void ViewTerms()
    {
        // Both texts must be non-empty; if one download failed, its label stays empty and this
        // view never opens from that path.
        if (string.IsNullOrEmpty(_labal_service.text) == false && string.IsNullOrEmpty(_labal_privacy.text) == false)
        {
            // The scroll views are updated and reset to their starting position after the text
            // changed size, before the view is shown.
            _scroll_service.UpdatePosition();
            _scroll_privacy.UpdatePosition();
            _scroll_service.ResetPosition();
            _scroll_privacy.ResetPosition();

            _view_terms.SetActive(true);
        }
    }

    private void Run_ActiveView()
    {
        // 기존 계정이 없다
        if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.NONE)
        {
            // With no stored account, the login view is shown and every other view, including both
            // terms views, is hidden.
            _view_login.SetActive(true);
            _view_import_select.SetActive(false);
            _view_import.SetActive(false);
            _view_terms.SetActive(false);
            _view_terms_globel.SetActive(false);
        }
        // 기존 계정이 있고 이전 로그인 타입
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.PLATFORM)
        {
            // For any stored type other than NONE, the user is signed in directly and no view is
            // changed. A stored NAVER or LINE type on a service where that check fails matches no
            // branch, so the views stay as they were.
            fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Login_Platform();
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.FACEBOOK)
        {
            fcFacebook.p_facebook.Login_Auth();
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.NAVER && fcGameServiceType.IsNaver())
        {
            fcNaver.p_instance.Login_Auth();
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.LINE && fcGameServiceType.IsLineGame())
        {
            fcLineGame.p_instance.Login_Auth();
        }
        else if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.GUEST)
        {
            // A stored guest account uses AuthLogin_GUEST, while pressing the guest button goes
            // through Login_GuestAsk instead.
            fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.AuthLogin_GUEST();
        }
    }

    public void ResetUILabel()
    {
        // Each provider button takes its label from one shared template, with {platform} replaced
        // by that provider's name text; the import buttons use the import template the same way.
        string sText = fcSingleton<fcGameText>.Instance.GetText("GT_Login_Platform");
        string sImportText = fcSingleton<fcGameText>.Instance.GetText("GT_Login_Import");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_platform_login, sText.Replace("{platform}", fcSingleton<fcGameText>.Instance.GetText("GT_GooglePlayGame")), false);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_import_platform, sImportText.Replace("{platform}", fcSingleton<fcGameText>.Instance.GetText("GT_GooglePlayGame")), false);

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_naver_login, sText.Replace("{platform}", fcSingleton<fcGameText>.Instance.GetText("GT_Naver")), false);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_import_naver, sImportText.Replace("{platform}", fcSingleton<fcGameText>.Instance.GetText("GT_Naver")), false);

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_line_login, sText.Replace("{platform}", fcSingleton<fcGameText>.Instance.GetText("GT_Line")), false);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_import_line, sImportText.Replace("{platform}", fcSingleton<fcGameText>.Instance.GetText("GT_Line")), false);

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_facebook_login, sText.Replace("{platform}", fcSingleton<fcGameText>.Instance.GetText("GT_Facebook")), false);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_import_facebook, sImportText.Replace("{platform}", fcSingleton<fcGameText>.Instance.GetText("GT_Facebook")), false);

        // The remaining calls pass GT_ text keys directly rather than text fetched through
        // GetText.
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_guest_login, "GT_Login_Guest");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_import_login, "GT_Option_Account_Import_Name");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_import, "GT_Option_Account_Import");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_ImportDesc", "GT_Option_Account_Import_Desc");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_ImportSelectDesc", "GT_Option_Account_Import_Desc3");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Labal_Terms", "GT_Terms_Title");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Labal_ServiceTitle", "GT_Service_Title");
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Labal_PrivacyTitle", "GT_Privacy_Title");

        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_terms_ok, "GT_Terms_OK");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_terms_ok_global, "GT_Terms_OK");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_terms_info, "GT_Terms_Info");

        // The checkbox labels are set in both terms views, since each view has its own
        // Check_Service and Check_Privacy children.
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(_view_terms_globel, "Check_Privacy", "GT_Terms_Privacy");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(_view_terms_globel, "Check_Service", "GT_Terms_Service");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(_view_terms, "Check_Privacy", "GT_Terms_Privacy");
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(_view_terms, "Check_Service", "GT_Terms_Service");

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Copyright_Label", "GT_Copyright");
    }

    public override void _ChangeScene(int iPartType)
    {
    }

    public override void _CloseScene()
    {
        fcSingleton<fcAccountConfig>.Instance.SaveInfo();
        fcSingleton<fcUserConfig>.Instance.SaveLogin();
    }
    
	public override bool OnBack()
	{
        // While either terms view is open, back returns false without changing views. From the
        // import view or the import select view, it returns to the login view and returns true;
        // otherwise it returns false.
        if (_view_terms.activeSelf || _view_terms_globel.activeSelf)
        {
            return false;
        }

        if (_view_import.activeSelf)
        {
            _view_login.SetActive(true);
            _view_import_select.SetActive(false);
            _view_import.SetActive(false);
            _view_terms.SetActive(false);
            _view_terms_globel.SetActive(false);

            return true;
        }
        if (_view_import_select.activeSelf)
        {
            _view_login.SetActive(true);
            _view_import_select.SetActive(false);
            _view_import.SetActive(false);
            _view_terms.SetActive(false);
            _view_terms_globel.SetActive(false);

            return true;
        }
        return false;
    }

    void Event_Click(string event_name)
    {
        // Clicks are matched by comparing the clicked object's name with the _str_ fields, and the
        // first match wins. The Naver, Line and Import branches also need their service check or a
        // non-empty code, so otherwise such clicks do nothing.
        if (event_name.Equals(_str_platform_login))
        {
            Login(eLOGIN_TYPE.PLATFORM);
        }
        else if (event_name.Equals(_str_facebook_login))
        {
            Login(eLOGIN_TYPE.FACEBOOK);
        }
        else if (event_name.Equals(_str_naver_login) && fcGameServiceType.IsNaver())
        {
            Login(eLOGIN_TYPE.NAVER);
        }
        else if (event_name.Equals(_str_line_login) && fcGameServiceType.IsLineGame())
        {
            Login(eLOGIN_TYPE.LINE);
        }
        else if (event_name.Equals(_str_guest_login))
        {
            Login(eLOGIN_TYPE.GUEST);
        }
        else if (event_name.Equals(_str_import_login))
        {
            // The import select view shows the provider buttons; choosing one calls Import.
            _view_login.SetActive(false);
            _view_import_select.SetActive(true);
            _view_import.SetActive(false);
            _view_terms.SetActive(false);
            _view_terms_globel.SetActive(false);
        }
        else if (event_name.Equals(_str_import_platform))
        {
            Import(eLOGIN_TYPE.PLATFORM);
        }
        else if (event_name.Equals(_str_import_facebook))
        {
            Import(eLOGIN_TYPE.FACEBOOK);
        }
        else if (event_name.Equals(_str_import_naver) && fcGameServiceType.IsNaver())
        {
            Import(eLOGIN_TYPE.NAVER);
        }
        else if (event_name.Equals(_str_import_line) && fcGameServiceType.IsLineGame())
        {
            Import(eLOGIN_TYPE.LINE);
        }
        else if (event_name.Equals(_str_import) && !string.IsNullOrEmpty(_input_account_import.value))
        {
            // The code is sent uppercased with the provider remembered from the import check, so
            // lowercase input is accepted.
            fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Auth_EnterLinkCode(_e_import_type, _input_account_import.value.ToUpper());
        }
        else if (event_name.Equals(_str_close_import_select) || event_name.Equals(_str_close_import))
        {
            _view_login.SetActive(true);
            _view_import_select.SetActive(false);
            _view_import.SetActive(false);
            _view_terms.SetActive(false);
            _view_terms_globel.SetActive(false);
        }
        else if (event_name.Equals(_str_import_help))
        {
            // The two help buttons only show tooltips built from text keys and change no view.
            string str = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Account_Import_Desc4");
            fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(str, string.Empty);
        }
        else if (event_name.Equals(_str_link_help))
        {
            string str = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Account_Link_Desc");
            fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(str, string.Empty);
        }
        else if (event_name.Equals(_str_terms_ok) || event_name.Equals(_str_terms_ok_global))
        {
            // Acceptance is recorded before Run_ActiveView decides between automatic sign-in and
            // the login view; that call hides the terms views only when no login type is stored.
            fcSingleton<fcUserConfig>.Instance.CheckTerms();
            Run_ActiveView();
        }
        else if (event_name.Equals(_str_terms_info))
        {
            fcSingleton<fcWebViewManager>.Instance.ShowFullWebView(fcVersionInfo.s_terms_url, null, false);
        }
    }

    private void Login(eLOGIN_TYPE type)
    {
        // Starts a sign-in for the chosen provider. NAVER and LINE are ignored on services that
        // fail their check, and any other type does nothing.
        if (type == eLOGIN_TYPE.GUEST)
        {
            fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Login_GuestAsk();
        }
        else if (type == eLOGIN_TYPE.PLATFORM)
        {
            fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Login_Platform();
        }
        else if (type == eLOGIN_TYPE.FACEBOOK)
        {
            fcFacebook.p_facebook.Login_Auth();
        }
        else if (type == eLOGIN_TYPE.NAVER && fcGameServiceType.IsNaver())
        {
            fcNaver.p_instance.Login_Auth();
        }
        else if (type == eLOGIN_TYPE.LINE && fcGameServiceType.IsLineGame())
        {
            fcLineGame.p_instance.Login_Auth();
        }
    }

    private void Import(eLOGIN_TYPE type)
    {
        if (type == eLOGIN_TYPE.FACEBOOK)
        {
            // Each provider first signs in with its own SDK, then Callback_AccountCheck asks the
            // server about an existing account. Facebook continues only if FB.IsLoggedIn reports
            // success, and Google Play Games shows its error text in a message box. The Naver and
            // Line callbacks continue unconditionally.
            fcFacebook.p_facebook.AuthFaceBook((ILoginResult log) =>
            {
                if (FB.IsLoggedIn)
                {
                    Callback_AccountCheck(type);
                }
            });
        }
        else if (type == eLOGIN_TYPE.NAVER && fcGameServiceType.IsNaver())
        {
            fcNaver.p_instance.Login(() =>
            {
                Callback_AccountCheck(type);
            });
        }
        else if (type == eLOGIN_TYPE.LINE && fcGameServiceType.IsLineGame())
        {
            fcLineGame.p_instance.Login(() =>
            {
                Callback_AccountCheck(type);
            });
        }
        else if (type == eLOGIN_TYPE.PLATFORM)
        {
            fcGooglePlayGames.Auth_GooglePlayGames
            (
                // 성공
                (token) =>
                {
                    Callback_AccountCheck(type);
                },
                (error) =>
                {
                    fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(error, fcE_MESSAGE_BOX_TYPE.OK);
                }
            );
        }
    }

    private void Callback_AccountCheck(eLOGIN_TYPE type)
    {
        // The server callback gets an account number. Only 0 opens the link-code view, and only
        // then is the provider stored in _e_import_type for the later Import click.
        fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.AuthLogin_AccountNo(type, (id) =>
        {
            // 다른 계정이 있음.
            if (id != 0)
            {
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Option_Account_Import_Error"), fcE_MESSAGE_BOX_TYPE.OK);
            }
            // 다른계정이 없음.
            else
            {
                _e_import_type = type;

                _view_login.SetActive(false);
                _view_import_select.SetActive(false);
                _view_import.SetActive(true);
                _view_terms.SetActive(false);
                _view_terms_globel.SetActive(false);
            }
        });
    }

    private void Update_Terms()
    {
        // Runs on every toggle change. For example, service checked and privacy unchecked leaves
        // the OK button disabled, and checking privacy then enables it.
        if (_toggle_service.value == true && _toggle_privacy.value == true)
        {
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_og_terms_ok, true);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_og_terms_ok, false);
        }
    }

    private void Update_Terms_Global()
    {
        // Applies the same rule to the global view's own toggles and OK button, which are separate
        // from the Korean ones.
        if (_toggle_service_global.value == true && _toggle_privacy_global.value == true)
        {
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_og_terms_ok_global, true);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor(_og_terms_ok_global, false);
        }
    }
}
