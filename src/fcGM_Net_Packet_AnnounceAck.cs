/*
 * Shows a server announcement that may arrive as several packets, one per language. A start packet
 * clears the stored texts and the shown flag p_do_notify. Each packet stores its emoticon-prefixed
 * text by language, and shows it in chat and the notify bar when the language matches the
 * client's. If nothing was shown by the end packet, the text stored under key 0 is shown instead.
 * The string constructor shows a local announcement directly, bypassing the per-language store.
 */
using UnityEngine;

public class fcGM_Net_Packet_AnnounceAck : fcGameMessage
{
	public fcGM_Net_Packet_AnnounceAck(){}
	
	public fcGM_Net_Packet_AnnounceAck(string s)
	{
		string msg = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Notify) + " ";
		msg += s;
		
		fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Notify_System, msg);
        fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(msg, fcColor._GM_message, 5.0f);
	}

    //=================================================
    // Set Data
    public override void SetData(byte[] pData)
	{	
		fcPacket_AnnounceAck packet = new fcPacket_AnnounceAck();
		packet.ByteToPacket(pData);

       	string msg = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Notify) + " ";
		msg += fcNetManager.ConvertString(packet.message);

        if(packet.start)
		{
			fcSingleton<fcUIManager>.Instance.p_announce_info.Clear();
			fcSingleton<fcUIManager>.Instance.p_do_notify = false;
		}
			
       	fcSingleton<fcUIManager>.Instance.p_announce_info.Add(packet.language, msg);
		
		if(packet.language == (int)fcGameServiceType.LANGUAGE_TYPE)
		{
			fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Notify_System, msg);
            fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(msg, fcColor._GM_message, 5.0f);
			fcSingleton<fcUIManager>.Instance.p_do_notify = true;
		}
		
		if(packet.end)
		{
			if(fcSingleton<fcUIManager>.Instance.p_do_notify == false)
			{
				// Example: packets for languages 1 and 0 reach a client whose language is 2.
				// Neither is shown on arrival, so the end packet shows the language-0 text as a
				// System chat line.
				int key = 0;
				string _msg = string.Empty;
				if(fcSingleton<fcUIManager>.Instance.p_announce_info.TryGetValue(key, out _msg))
				{
					if(_msg != null && _msg.Length > 0)
					{
						fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.System, _msg);
                        fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(_msg, fcColor._GM_message, 5.0f);
						fcSingleton<fcUIManager>.Instance.p_do_notify = true;
					}
				}
			}
		}
	}

	//=================================================
	// Update
	public override bool Update()
	{
		return false;
	}
}
