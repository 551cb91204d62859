using UnityEngine;
using System.Collections;

using BestHTTP;
using System.Collections.Generic;
using JsonFx.Json;
using RenbeRel.GameServerCommon;
using System;

public class fcUIM_Option_Account : fcUIPart
{
	static fcUIM_Option_Account instance;

	public static fcUIM_Option_Account p_instance { get { return instance; } }

	private GameObject _btn_export_account;
	private UILabel _label_export;
	private UILabel _label_btn_export;
	private DateTime _dt_export;

	string _str_export_account = "Btn_ExportAccount";
	string _str_logout = "Btn_Logout";
	string _str_platform_login = "Btn_PlatformLogin";
	string _str_facebook_login = "Btn_FacebookLogin";
	string _str_naver_login = "Btn_NaverLogin";	
	string _str_line_login = "Btn_LineLogin";
	string _str_platform_coutout_link = "Btn_CutOutLink";
	string _str_platform_export = "Btn_AccountExport";
	private GameObject _guest_2_login;
	private GameObject _export;
	private GameObject _btn_platform_coutout_link;
	private UISprite _icon_platform;
	private UITable _table_login;
	private void Awake()
	{		
		instance = this;

		// 게스트가 아닌경우
		_export = fcGameObject.FindChild(gameObject, "Export");

		// 게스트인 경우
		_guest_2_login = fcGameObject.FindChild(gameObject, "Guest2Login");		
		_btn_export_account = fcUIEventButton.EventClick(gameObject, _str_export_account );
		fcGameObject.FindComponent(gameObject, "Label_Export", out _label_export);

		fcGameObject.FindComponent(_btn_export_account, "Label", out _label_btn_export);
		_dt_export = DateTime.Now;
		_label_export.text = string.Empty;
		fcUIEventButton.EventClick(gameObject, _str_logout );
		fcUIEventButton.EventClick(gameObject, _str_platform_login );
		fcUIEventButton.EventClick(gameObject, _str_facebook_login );
		if (fcGameServiceType.IsNaver() == true)
		{
			fcUIEventButton.EventClick(gameObject, _str_naver_login );
		}
		else
		{					
			fcGameObject.FindChild(gameObject, _str_naver_login).SetActive(false);
		}

		if (fcGameServiceType.IsLineGame() == true)
		{
			fcUIEventButton.EventClick(gameObject, _str_line_login );
		}
		else
		{					
			fcGameObject.FindChild(gameObject, _str_line_login).SetActive(false);
		}
		
		_btn_platform_coutout_link = fcUIEventButton.EventClick(gameObject, _str_platform_coutout_link );
		fcGameObject.FindComponent(gameObject, "Background_Platform", out _icon_platform);
		fcGameObject.FindComponent(gameObject, "Table_Guest2Login", out _table_login);
		
		_table_login.Reposition();

		ResetUILabel();
	}
	
	public override void ChangePart()
	{
		if(fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.NONE)
		{
			_guest_2_login.SetActive(false);
			_btn_platform_coutout_link.SetActive(false);
			_export.SetActive(false);
		}
		else if(fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.GUEST)
		{
			_guest_2_login.SetActive(true);
			_btn_platform_coutout_link.SetActive(false);
			_export.SetActive(false);
		}
		else
		{
			_guest_2_login.SetActive(false);
			_btn_platform_coutout_link.SetActive(true);
			_export.SetActive(true);

			StartCoroutine(UpdateTimer());
		}
	}
	
	public override void ClosePart()
	{		
		
	}
	
	public void ResetUILabel()
	{				
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_UserInfo", string.Empty, false);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_logout, "GT_Option_Account_Logout" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_platform_export, "GT_Option_Account_Export_Name" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_platform_coutout_link, "GT_Option_Link_Delete" );

		string update_account_message = fcSingleton<fcGameText>.Instance.GetText("GT_Option_GuestUpdate");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_PlatformLogin", update_account_message.Replace("{name}", GetPlatformName()), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_FacebookLogin", update_account_message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Facebook") ), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_NaverLogin", update_account_message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Naver") ), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_LineLogin", update_account_message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Line") ), false);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_export_account, "GT_Option_Account_Export" );
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Desc_Export", "GT_Option_Account_Export_Desc", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Desc_Logout", "GT_Option_Account_Desc_LogOut", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Desc_CutOutLink", "GT_Option_Account_Desc_CutOutLink", true);		

		string platform_message = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Account_Desc_PlatformLogin");
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Desc_NaverLogin", platform_message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Naver") ), false );
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Desc_LineLogin", platform_message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Line") ), false );
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Desc_FacebookLogin", platform_message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Facebook") ), false );		
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Label_Desc_PlatformLogin", platform_message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_GooglePlayGame") ), false );

		if(_icon_platform != null)
		{
			_icon_platform.spriteName = "Google";
		}
	}
	
	private string GetPlatformName()
	{		
#if !FC_IOS && !FC_TOAST
		if (fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.FACEBOOK)
		{
			return fcSingleton<fcGameText>.Instance.GetText("GT_Facebook");
		}	
		else
#endif
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return fcSingleton<fcGameText>.Instance.GetText("GT_GameCenter");
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			return fcSingleton<fcGameText>.Instance.GetText("GT_GooglePlayGame");
		}
		
		return string.Empty;
	}
	
	void Event_Click(string strName)
	{
		if(strName == _str_export_account)
		{
			RequestLinkCode();
		}
		else if(strName == _str_logout)
		{
			fcUIG_BoxBase str1 = null;
			
			str1 = fcSingleton<fcUIManager>.Instance.p_message_box;
			
			string message = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Account_Logout_Confirm");
			str1.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type)
                	{	
                		if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
                		{	
							fcSingleton<fcGameManager>.Instance.Logout(eLOGIN_TYPE.NONE);
                		}
                    });
		}
		else if(strName == _str_platform_login )
		{
			if(fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.GUEST)
			{
				string message = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Guest2Platform");
				message = message.Replace("{name}", GetPlatformName() );
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type){
					if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						fcGooglePlayGames.Auth_GooglePlayGames(delegate(string token) {
							fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Auth_Guest2Login(eLOGIN_TYPE.PLATFORM);	
						}, 
						delegate(string error) {										
							fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(error);			
						});
					}});				
			}
		}
		else if(strName == _str_facebook_login )
		{		
			if(fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.GUEST)
			{
				string message = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Guest2Platform");
				message = message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Facebook") );
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type){
					if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
					{
						fcFacebook.p_facebook.Login_Guest2Facebook();
					}});		
			}
		}
		else if(strName == _str_naver_login )
		{
			if (fcGameServiceType.IsNaver() == true)
			{
				if(fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.GUEST)
				{
					string message = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Guest2Platform");
					message = message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Naver") );
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type){
						if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
						{
							fcNaver.p_instance.Login_Guest2Platform();
						}});		
				}
			}			
		}
		else if (strName == _str_line_login)
		{
			if (fcGameServiceType.IsLineGame() == true)
			{
				if(fcSingleton<fcPlayerInfo>.Instance.p_login_type == eLOGIN_TYPE.GUEST)
				{
					string message = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Guest2Platform");
					message = message.Replace("{name}", fcSingleton<fcGameText>.Instance.GetText("GT_Line") );
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK_CANCEL, delegate(fcE_MESSAGE_BOX_CONFIRM_TYPE type){
						if (type == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
						{
							{
								fcLineGame.p_instance.Login_Guest2Platform();
							}
						}});
				}
			}						
		}
		else if (strName == _str_platform_coutout_link)
		{
			if(fcSingleton<fcPlayerInfo>.Instance.p_login_type != eLOGIN_TYPE.NONE && fcSingleton<fcPlayerInfo>.Instance.p_login_type != eLOGIN_TYPE.GUEST )
			{
				string message = fcSingleton<fcGameText>.Instance.GetText("GT_Option_Link_Delete_Confirm");

				// 확인 단어
				message = message.Replace("{confirm}", fcSingleton<fcGameText>.Instance.GetText("GT_Delete"));
				// 연결 타입
				message = message.Replace("{name}", GetPlatformName() );

				fcSingleton<fcUIManager>.Instance.p_Input_box.ShowMessage(message, fcE_MESSAGE_BOX_TYPE.OK_CANCEL , Check_UnlinkAuthentication );
			}
		}
	}

	private void Check_UnlinkAuthentication(string key)
	{
		string keyWord = fcSingleton<fcGameText>.Instance.GetText("GT_Delete");

		if(key == keyWord)
		{
			fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Auth_UnlinkAuthentication();
		}
	}

	public void SetLinkCode(string link_code)
	{
		if( _label_export != false )
			_label_export.text = link_code;
	}
	void RequestLinkCode()
	{
		TimeSpan ts = _dt_export - DateTime.Now;
		if( ts.TotalSeconds <= 0 )
		{
			_dt_export = DateTime.Now.AddMinutes(5);
			_label_btn_export.text = string.Format("{0}:{1}", ts.Minutes, ts.Seconds);
			fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Auth_GenerateLinkCode();
			StartCoroutine(UpdateTimer());
		}
	}
	IEnumerator UpdateTimer()
	{
		while(true)
		{
			if( _label_btn_export != null )
			{				
				TimeSpan ts = _dt_export - DateTime.Now;
				if( ts.TotalSeconds > 0 )
				{					
					_label_btn_export.text = string.Format("{0}:{1}", ts.Minutes, ts.Seconds);
					yield return new WaitForSeconds(1.0f);
				}
				else
				{
					fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _str_export_account, "GT_Option_Account_Export" );
					yield return null;
				}				
			}
			else
			{
				yield return null;
			}
		}
	}
}
