/*
 * One line of chat in a list. SetMsg stores the line's chat type and sub-type and shows the text
 * after the chat window's colour string for that type. Clicking a party or guild line while the
 * chat window is on another type switches the window to that type. A click on such a line when the
 * window is already there, or on a line of any other type, opens the shared player-select popup
 * for the sender.
 */
using UnityEngine;

public class fcUIG_ChatItem : MonoBehaviour
{ 
	fcE_CHAT_TYPE			_type = fcE_CHAT_TYPE.None;
	fcE_CHAT_SUB_TYPE		_sub_type = fcE_CHAT_SUB_TYPE.None;
	
	UILabel       	_msg = null;
	
	public  string _sender = string.Empty;
	public ulong _sender_no = 0;
	
	public fcE_CHAT_TYPE p_type { get{ return _type;} }
	public fcE_CHAT_SUB_TYPE p_sub_type { get { return _sub_type; } }
	
	void Awake()
	{
	    fcGameObject.FindComponent<UILabel>(gameObject,"Msg",ref _msg);
	}
	
	public void SetMsg(fcE_CHAT_TYPE type,fcE_CHAT_SUB_TYPE sub,string strMsg)
	{
		_type = type;
		_msg.text = fcSingleton<fcUIManager>.Instance.p_chat.GetChatColorString(type) + strMsg;
		_sub_type = sub;
	}
	void OnClick()
	{
		if( _type == fcE_CHAT_TYPE.Party )
		{
			if( fcSingleton<fcUIManager>.Instance.p_chat.p_chat_type != fcE_CHAT_TYPE.Party )
			{
				fcSingleton<fcUIManager>.Instance.p_chat.ChangeUI( fcE_CHAT_TYPE.Party );
			}
			else
			{
				SetWhisper();
			}
		}
		else if( _type == fcE_CHAT_TYPE.Guild )
		{
			if (fcSingleton<fcUIManager>.Instance.p_chat.p_chat_type != fcE_CHAT_TYPE.Guild)
			{
				fcSingleton<fcUIManager>.Instance.p_chat.ChangeUI(fcE_CHAT_TYPE.Guild);
			}
			else
			{
				SetWhisper();
			}
		}
		else
		{
			SetWhisper();
		}
	}
	
	
	void SetWhisper()
	{
		// Lines with no sender name, or sent under the local player's own name, open no popup.
		// Lines with sender number 0 are skipped just below.
		if (_sender.Length == 0 || fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name == _sender)
		{
			return;
		}
		
		if (_sender_no <= 0)
		{
			return;
		}
		
		// The popup is created on first use under the chat window and stored on it, so every chat
		// item reuses that one instance.
		if (fcSingleton<fcUIManager>.Instance.p_chat.p_select_popup == null)
		{
			fcSingleton<fcUIManager>.Instance.p_chat.p_select_popup = 
	            fcSingleton<fcUIManager>.Instance.CreateUI<fcUIG_Chat_PlayerSelect_Popup>(
	            fcSingleton<fcUIManager>.Instance.p_chat.transform,	"UIG_Chat_PlayerSelect_Popup",true);
		}
		
		fcSingleton<fcUIManager>.Instance.p_chat.p_select_popup.SetData(_sender, _sender_no);
	}
	
	
}
