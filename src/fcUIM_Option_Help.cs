/*
 * Builds the help tab of the options screen. Awake hooks up the buttons, the coupon input and a
 * popup of community links. For a Korean country or language it also queues downloads of the
 * service and privacy texts into labels. Event_Click branches on the pressed button's name to open
 * a web view, the in-screen terms window, a coupon request or an encrypted server-move URL.
 * ChangePart uses the coupon object, input and terms window that Awake finds, so Awake must run
 * first; each time the tab is shown it clears the input and hides the terms window.
 */
using UnityEngine;
using System;
using System.Text;

public class fcUIM_Option_Help : fcUIPart
{
	/// <summary>
	/// Child button names, also compared against strName in Event_Click to tell which button was
	/// pressed.
	/// </summary>
	const string _btn_help = "Btn_Help";
	const string _btn_customer_service = "Btn_CustomerService";
	const string _btn_latest_news = "Btn_LatestNews";
	const string _btn_coupon = "Btn_Coupon";
	const string _btn_change_server_req = "Btn_ChangeServerReq";
	const string _btn_terms_ok = "Btn_TermsOK";

	/// <summary>
	/// Coupon area and server change button, shown or hidden again by ChangePart each time the tab
	/// opens.
	/// </summary>
	GameObject _go_coupon = null;
	GameObject _go_server_change_req = null;

	UIInput _input = null;

	// Start 推奨最新情報 専用
	UIPopupList _community_popup_list = null;
	UILabel _community_text = null;
	/// <summary>
	/// Stays false until the popup's first onChange; that first call only sets it, so the change
	/// fired when the window opens does not launch a link.
	/// </summary>
	bool _init_change = false;
	// End 推奨最新情報 専用

	// Start 利用規約 専用
	GameObject _go_terms = null;
	/// <summary>
	/// True only when Awake took the Korean branch and queued the terms downloads; it makes the
	/// help button show the in-screen window instead of the terms web page.
	/// </summary>
	bool _terms_check = false;

	UILabel _labal_service = null;
	UILabel _labal_privacy = null;

	UIScrollView _scroll_service = null;
	UIScrollView _scroll_privacy = null;
	// End 利用規約 専用

	/// <summary>
	/// 画面初期化
	/// </summary>
	private void Awake()	
	{
		// ボタンイベントを結び付け
		fcUIEventButton.EventClick(this.gameObject, _btn_help, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(this.gameObject, _btn_customer_service, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(this.gameObject, _btn_coupon, fcE_SOUND_TYPE.Button);

		// サーバー切り替え申請ボタン
		_go_server_change_req = fcUIEventButton.EventClick(this.gameObject, _btn_change_server_req, fcE_SOUND_TYPE.Button);

		// Start 推奨最新情報
		GameObject parent_go = fcUIEventButton.EventClick(this.gameObject, _btn_latest_news, fcE_SOUND_TYPE.Button);	// 古い(最新情報ボタン)

		// Clickイベント上書き
		fcUIEventButton.EventClick(this.gameObject, _btn_terms_ok, fcE_SOUND_TYPE.Button);
		// End 

		// Coupon
		_go_coupon = fcGameObject.FindChild(gameObject, "Coupon");

		// InputData runs on every change and strips the text to letters and digits, and at most 16
		// characters can be typed.
		fcGameObject.FindComponent<UIInput>(this.gameObject, "Input", ref _input);
		_input.onChange.Add(new EventDelegate(this.InputData));
		_input.characterLimit = 16;	// 入力可能文字の制限を16文字まで受け付ける

		// Start 推奨最新情報
		fcGameObject.FindComponent<UIPopupList>(parent_go, _btn_latest_news, ref _community_popup_list);
		fcGameObject.FindComponent<UILabel>(parent_go, "Label", ref _community_text);

		// Starts empty, so the list holds only the entries accepted by the loop below.
		_community_popup_list.Clear();

		// Start Terms::Text
		_go_terms = fcGameObject.FindChild(this.gameObject, "TermsWindow");
		_go_terms.SetActive(false);

		// 推奨最新情報 Item登録(web_urlにセットされている国民と自分の国コードが一致しているかを確認する)
		foreach (var community in fcSingleton<fcDataManager>.Instance._other_data.p_community_web_url)
		{
			// 規制タイプ判定
			bool ret = (community._web_include_type == fcOtherData.fcCommunityWebUrl.fcE_Include_Type.Exclude);

			// ret starts true for Exclude entries and false otherwise, and flips at the first code
			// that is "All" or the player's country, ignoring case. An Include entry listing JP is
			// shown only to JP players, while an Exclude entry listing JP is shown to everyone
			// else.
			foreach (string web_code in community._country_code_list)
			{
				if (String.Compare(web_code, "All", true) == 0)
				{
					ret = !ret;	// 全国共通
					break;
				}

				if (String.Compare(web_code, fcSingleton<fcPlayerInfo>.Instance._user_country, true) == 0)
				{
					ret = !ret;	// 国が一致
					break;
				}
			}

			// The entry object itself is stored as the item's data, which the onChange handler
			// reads back.
			if (ret)
			{
				// Regulationがfalseの情報を採用する
				_community_popup_list.AddItem(fcSingleton<fcGameText>.Instance.GetText(community._web_name), community);
			}
		}

		// PopupList書き換えCallback 登録
		EventDelegate.Add(_community_popup_list.onChange, delegate
		{
			// The first call after setup only arms the handler; later selections open the chosen
			// entry.
			if (_init_change)
			{
				// The caption is set back to the fixed news text, so the button never shows the
				// chosen entry's name.
				_community_text.text = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Help_LatestNews");

				// data holds the entry passed to AddItem above; its open type picks the external
				// browser or the in-app web view.
				fcOtherData.fcCommunityWebUrl community = (fcOtherData.fcCommunityWebUrl)_community_popup_list.data;
				if (community._web_open_type == fcOtherData.fcCommunityWebUrl.fcE_Open_Type.Browser)
				{
					// ReferrerURLをセットしたブラウザを起動
					WebViewObject.OpenURL(community._web_url);
				}
				else
				{
					// アプリ内Webviweを起動
					fcSingleton<fcWebViewManager>.Instance.ShowFullWebView(community._web_url, null);
				}
			}
			else
			{
				// 窓を開いたときに1度アクションを起こしてしまうので、
				// 初期化待ち
				_init_change = true;
			}
		});

		// Get Child component
		fcGameObject.FindComponent<UILabel>(this.gameObject, "Labal_Service", ref _labal_service); 
		fcGameObject.FindComponent<UILabel>(this.gameObject, "Label_Privacy", ref _labal_privacy);

		fcGameObject.FindComponent<UIScrollView>(this.gameObject, "ScrollView_Service", ref _scroll_service);
		fcGameObject.FindComponent<UIScrollView>(this.gameObject, "ScrollView_Privacy", ref _scroll_privacy);

		// Emptied so that the help button can tell from the text length whether both downloads
		// have arrived.
		_labal_service.text = string.Empty;
		_labal_privacy.text = string.Empty;

    	string cur_lang_code = fcGameServiceType.LANGUAGE_TYPE.ToString();
    	// Korean when the country string contains KR or the language type name is KOR.
    	if (fcSingleton<fcPlayerInfo>.Instance._user_country.Contains("KR") || cur_lang_code == "KOR")		// 韓国判定
		{
    		// DownURL
    		string down_url = fcVersionInfo.s_terms_kor_url;
    		// Both files share one base URL. On success the bytes are decoded with an encoding
    		// detected from the data, and the label's collider is resized to the new text. On
    		// error the label stays empty, so the terms window will not open.
    		fcDownInfo pivacy_info = new fcDownInfo("KOR_Privacy.txt", down_url, delegate(fcDownInfo downInfo, bool bError)
    		{
    			if (bError == false)
    			{
    				Encoding code = fcResourceUtil.GetEncodingType(downInfo._data_byte);
    				_labal_privacy.text = code.GetString(downInfo._data_byte);

    				NGUITools.UpdateWidgetCollider(_labal_privacy.gameObject);
    			}
    		});
    		fcDownloadManager.Instance.AddDown(pivacy_info, false);

    		fcDownInfo service_info = new fcDownInfo("KOR_Service.txt", down_url, delegate(fcDownInfo downInfo, bool bError)
    		{
    			if (bError == false)
    			{
    				Encoding code = fcResourceUtil.GetEncodingType(downInfo._data_byte);
    				_labal_service.text = code.GetString(downInfo._data_byte);

    				NGUITools.UpdateWidgetCollider(_labal_service.gameObject);
    			}
    		});
    		fcDownloadManager.Instance.AddDown(service_info, false);

    		// Set as soon as the downloads are queued, before either has finished.
    		_terms_check = true;
    	}
		// End

		ResetUILabel();
	}

	/// <summary>
	/// 画面Label情報更新
	/// </summary>
	public void ResetUILabel()
	{
		// ボタン
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_help, "GT_Option_Terms");
		// ResetUILabel is called from Awake, and the language tab also finds it by name through
		// reflection, so it must stay public and take no parameters. The help button is labelled
		// with the terms text key.
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_change_server_req, "GT_ChangeServerReq");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_coupon, "GT_Coupon");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_customer_service, "GT_Option_Help_CustomerService");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_latest_news, "GT_Option_Help_LatestNews");

		// Title
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Labal_ServiceTitle", "GT_Service_Title");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Labal_PrivacyTitle", "GT_Privacy_Title");

		// Close
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_terms_ok, "GT_OK");

		// Ver
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Ver.Label", fcSingleton<fcGameText>.Instance.GetText("GT_GameVersion") + " : ver." + fcVersionInfo.s_bundle_version, false);
	}

	/// <summary>
	/// カテゴリー切替
	/// </summary>
	public override void ChangePart()
	{
		// Runs each time the tab is shown. The server change button is visible only when its
		// game-contents switch is on.
		_go_coupon.SetActive(true);

		// 初期化
		_InputInit();
		// Hides a terms window that was left open the last time the tab was shown.
		_go_terms.SetActive(false);	// Terms

		// サーバー切替え申請
		_go_server_change_req.SetActive(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ServerChangeReq));
	}

	public override void ClosePart()
	{
	}

	/// <summary>
	/// ボタン押下
	/// </summary>
	private void Event_Click(string strName)
	{
		if (strName == _btn_customer_service)
		{
			// An empty configured URL means the page is not published, so a message is shown
			// instead.
			if (fcVersionInfo.s_cs_url.Length > 0)
			{
				// アプリ内Webviweを起動
				fcSingleton<fcWebViewManager>.Instance.ShowFullWebView(fcVersionInfo.s_cs_url, null);
			}
			else
			{
				// Pop
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Not_Public_Contents_2"), fcE_MESSAGE_BOX_TYPE.OK);
			}
		}
		else if (strName == _btn_help)
		{
			// Terms
			if (_terms_check)	// 韓国
			{
				// Opens only when both downloaded texts are non-empty; if a download has not
				// finished or has failed, the press does nothing.
				if (_labal_service.text.Length > 0 && _labal_privacy.text.Length > 0)
				{
					// Both scroll views are recomputed and moved back to the start for the current
					// text before the window is shown.
					_scroll_service.UpdatePosition();
					_scroll_privacy.UpdatePosition();
					_scroll_service.ResetPosition();
					_scroll_privacy.ResetPosition();

					_go_terms.SetActive(true);
				}
			}
			else
			{
				if (fcVersionInfo.s_terms_url.Length > 0)
				{
					// アプリ内Webviweを起動
					fcSingleton<fcWebViewManager>.Instance.ShowFullWebView(fcVersionInfo.s_terms_url, null);
				}
				else
				{
					// Pop
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(fcSingleton<fcGameText>.Instance.GetText("GT_Not_Public_Contents_2"), fcE_MESSAGE_BOX_TYPE.OK);
				}
			}
			// End
		}
		else if (_btn_coupon == strName)
		{
			// クーポン
			if (_input.value == string.Empty)
			{
				// An empty code is rejected before any request is sent; InputData has already
				// limited the value to letters and digits.
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Coupon_Error_4", fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}

			// クーポン送信申請
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_System.Packet_UseCouponReq(_input.value);
		}
		// サーバー切り替え申請
		else if (_btn_change_server_req == strName)
		{
			// The second web base URL plus a fixed path; {secret} is later replaced by the
			// encrypted query.
			var values = new string[]{ fcVersionInfo.s_Web_Url2, "Promotion/ServerMove?q={secret}" };
			// 申請用URL情報取得
			string server_change_url = System.String.Concat(values);
			// 暗号化情報
			string query = "{credential}|{playerno}|{language}";

			// 暗号化情報のキーの情報をシステムから取得
			query = query.Replace("{credential}", fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials.ToString());
			// The fields are joined with | in the order credential, player number and the numeric
			// language value.
			query = query.Replace("{playerno}", fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no.ToString());
			query = query.Replace("{language}", ((int)fcGameServiceType.LANGUAGE_TYPE).ToString());

			// 暗号化してセットする
			query = fcGameConfig.EncodeTripleDES(query);
			// Escaped after encryption because the result is placed in a URL query parameter.
			query = WWW.EscapeURL(query, Encoding.UTF8);
			server_change_url = server_change_url.Replace("{secret}", query.ToString());

			// URLを開く
			fcSingleton<fcWebViewManager>.Instance.ShowFullWebView(server_change_url, null);
			
		}
		// End
		else if (_btn_terms_ok == strName)
		{
			// [Terms] Close
			_go_terms.SetActive(false);
		}
	}

	/// <summary>
	/// Keeps only ASCII letters and digits, so "ab-12 c" becomes "ab12c", and writes the result to
	/// both the label and the value.
	/// </summary>
	public void InputData()
	{
		string value = string.Empty;

	    // Mobag対応
		for (int cnt=0;cnt<_input.value.Length;cnt++)
		{
			var word = _input.value[cnt];
			if ('a' <= word && word <= 'z' ||
				'A' <= word && word <= 'Z' ||
				'0' <= word && word <= '9')
			{
				value += word;
			}
		}

		_input.label.text = value;
		_input.value = value;
	}

	/// <summary>
	/// 入力フォームの初期化
	/// </summary>
	private void _InputInit()	
	{
		// The value is cleared first, and then the label shows the placeholder prompt text.
		_input.value = string.Empty;

		_input.label.text = fcSingleton<fcGameText>.Instance.GetText("GT_Coupon_Contents");
	}
}
