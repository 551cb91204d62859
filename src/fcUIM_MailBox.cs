/*
 * Holds the mailbox scene's presents, keyed by present number, and drives paging. Entering the
 * scene clears the list and asks for the first page; each reply goes through AddPresentInfo, which
 * stores up to ten entries, remembers where the next page starts and rebuilds the scroll view from
 * p_present_list.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_MailBox : fcUIScene
{
	private const string				_back_bg				= "BlackBG";

	private fcUIM_MailBox_ScrollView	_scroll_view			= null;
	/// <summary>
	/// Number of the first present past the ten that were kept; the "more" row sends it as the
	/// start of the next request.
	/// </summary>
	private ulong						_last_no				= 0;
	private bool						_more_maile				= false;
	private UILabel						_not_mail				= null;
	private Dictionary<ulong,PresentInfo>	_present_list			= new Dictionary<ulong,PresentInfo>();


	public fcUIM_MailBox_ScrollView p_scroll_view { get { return _scroll_view; } set { _scroll_view = value; } }
	public ulong p_last_no { get { return _last_no; } }
	public bool p_more_maile { get { return _more_maile; } set { _more_maile = value; } }
	public Dictionary<ulong,PresentInfo> p_present_list { get { return _present_list; } set { _present_list = value; } }
	
	void Awake()
	{
		fcGameObject.FindComponent<fcUIM_MailBox_ScrollView>(gameObject,"MailBox_ScrollView",ref _scroll_view);
		fcGameObject.FindComponent<UILabel>(gameObject, "NotMail_Label" , ref _not_mail);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Title_Label", "GT_MailBox");
		fcUIEventButton.EventClick(gameObject, _back_bg, fcE_SOUND_TYPE.Button);
		_not_mail.text = fcSingleton<fcGameText>.Instance.GetText("GT_Mailbox_Not_Item");
	}

	public override void _ChangeScene(int iPartType)
	{		
		// Opening the mailbox clears the player's new-mail flag; a request starting at 0 fetches
		// the first page.
		fcSingleton<fcPlayerInfo>.Instance.p_new_maile = false;
		_present_list.Clear();
		
		fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetPresentListReq(0);
	}
	
	public override bool OnBack()
	{

        return false;

	}
	
	public override void _CloseScene()
	{
		
	}
	
	private void Event_Click(string strName)
	{
		if (strName == _back_bg)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main,0);
		}
	}

	public void AddPresentInfo(fcPacket_GetPresentListAck ack)
	{
		int Add_num = 0;
		// Example: with Present_count 15, entries 0 to 9 are stored, the flag turns on and
		// _last_no is entry 10's number; with 10 or fewer, all are stored and the flag is left as
		// it was.
		if(ack.Present_count > 10)
		{
			_more_maile = true;
			_last_no = ack.present_data[10].no;
			Add_num = 10;
		}
		else 
		{
			Add_num = ack.Present_count;
		}

		for(int i = 0 ; i < Add_num ; i++ )
		{
			// A number already present is replaced by the newer entry, because Dictionary.Add
			// throws on a duplicate key.
			if(_present_list.ContainsKey(ack.present_data[i].no))
			{
				_present_list.Remove(ack.present_data[i].no);
			}
			_present_list.Add(ack.present_data[i].no, ack.present_data[i]);
		}

		UpdateLabel();
		_scroll_view.Init();
	}
	public void UpdateLabel()
	{
		// The empty-mailbox label shows only while no present is stored.
		_not_mail.gameObject.SetActive(_present_list.Count>0?false:true);
	}
}
