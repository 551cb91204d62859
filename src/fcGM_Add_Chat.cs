/*
 * Queues one chat line: the constructor records the text, sender name, sender player number and a
 * delay value (in the inherited _delay_time field), and Update posts that line to the all-channel
 * chat panel, then returns false.
 */
using UnityEngine;

public class fcGM_Add_Chat : fcGameMessage
{
    //=================================================
	ulong _sender_player_no;
	string _message = string.Empty;
	string _sender = string.Empty;
	
    //=================================================
    public fcGM_Add_Chat(){}
	
	public fcGM_Add_Chat(string message, float delay_time, string sender = "", ulong sender_player_no = 0)
	{
		_message = message;
		_delay_time = delay_time;
		_sender_player_no = sender_player_no;
		_sender = sender;
	}
    //=================================================
    // Update
    public override bool Update()
    {
		fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.All, _message, fcE_CHAT_SUB_TYPE.None, _sender, _sender_player_no);
		return false;
    }
}
