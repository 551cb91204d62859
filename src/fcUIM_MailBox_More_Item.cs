/*
 * Puts a "more" row at the end of the mail list; tapping it asks for the next page from the
 * mailbox's saved cursor and clears the more flag.
 */
using UnityEngine;

public class fcUIM_MailBox_More_Item : MonoBehaviour {

	private const string			_btn_get				= "BG";
	void Awake ()
	{
		fcUIEventButton.EventClick(gameObject,_btn_get,fcE_SOUND_TYPE.Button);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_get, "GT_MailBox_More");
	}
	private void Event_Click(string strName)
	{
		if(strName == _btn_get)
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetPresentListReq(fcSingleton<fcUIManager>.Instance.p_mailbax_ui.p_last_no);
			fcSingleton<fcUIManager>.Instance.p_mailbax_ui.p_more_maile = false;
		}
	}
}
