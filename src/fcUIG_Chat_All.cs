/*
 * Drives the "all" chat tab, its chat-type dropdown and its channel picker. Awake finds the tab's
 * view, table and chat root beside this object and wires the change button and the channel panel's
 * enter, close and background buttons to Event_Click. It then hooks the dropdown and hides the
 * channel panel. Each time the tab is shown, the dropdown is rebuilt from the chat types the
 * player may use and set to the chat window's current type. Entering a channel name that differs
 * from the current one sends a register request, and the current channel is shown on the change
 * button's label.
 */
using System;
using UnityEngine;

public class fcUIG_Chat_All : fcUIG_Chat_types
{
	static string _btn_change = "Btn_Change";
	
	static string _btn_channel_close = "Btn_ChannelClose";
	static string _btn_channel_enjoy = "Btn_Enjoy";
	static string _channel_bg = "ChannelBG";

    GameObject			_go_channel_ui = null;
	GameObject 			_go_btn_change = null;
	UIInput 			_channel_input = null;
	
	fcUIG_Channel_Scrollview _sv_channel = null;
	
	UILabel 			_desc = null;
	fcUITween 			_tw = null;
	
	UIPopupList			_chat_type = null;
	
    
	void Awake()
	{
		// Lookups go through the parent, so this component must sit under the object that holds
		// ChatView_All, ChatUI_All, ChannelUI and Btn_ChatType.
		GameObject parent_go = base.gameObject.transform.parent.gameObject;
		
		fcGameObject.FindComponent<UIScrollView>(parent_go, "ChatView_All",ref _view);
		
		fcGameObject.FindComponent<UITable>(_view.gameObject,"Table",ref _table);
		
		_go_chat_ui = fcGameObject.FindChild(parent_go,"ChatUI_All");
		
		_go_btn_change = fcUIEventButton.EventClick(parent_go,gameObject,_btn_change,fcE_SOUND_TYPE.Button);
		
		InitView();
		
		_go_channel_ui = fcGameObject.FindChild(parent_go,"ChannelUI");
		fcGameObject.FindComponent<UIInput>(_go_channel_ui,"InputChannel",ref _channel_input);
		_channel_input.defaultText = string.Empty;
		
		fcGameObject.FindComponent<fcUIG_Channel_Scrollview>(_go_channel_ui,"Channel_ScrollView",ref _sv_channel);
		fcGameObject.FindComponent<fcUITween>(_go_channel_ui, "Ani", ref _tw, true);
		
		// The channel panel starts hidden and is then shown or hidden only through ShowChanelUI.
		_go_channel_ui.SetActive(false);
		
		fcUIEventButton.EventClick(parent_go,gameObject,_btn_channel_enjoy,fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(parent_go,gameObject,_btn_channel_close,fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(parent_go,gameObject,_channel_bg,fcE_SOUND_TYPE.Button);
		
		fcGameObject.FindComponent<UILabel>(_go_channel_ui, "Desc", ref _desc);
		
		fcGameObject.FindComponent<UIPopupList>(parent_go, "Btn_ChatType", ref _chat_type);
		EventDelegate.Add(_chat_type.onChange, OnChangeChatType);
		
		ResetUILabel();
			
	}
	
	string _Make_String(fcE_CHAT_TYPE type)
	{
		// Dropdown entries are keyed by these emoticon strings, so UpdateChatType selects an entry
		// by producing the same string for a type.
		return fcSingleton<fcUIManager>.Instance.p_chat.GetEmoticon(type, true);
	}
	
    
	
	public void ResetUILabel()
	{
		ResetChannelName();
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_channel_ui, "Title", "GT_Chat_All_Channel");
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_channel_ui, "Select", "GT_Chat_All_Channel_Select");
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(_go_channel_ui, "Btn_Enjoy", "GT_Chat_All_Channel_Enjoy");
		fcSingleton<fcUIManager>.Instance.SetUILabel(_go_channel_ui, "Desc", "GT_Chat_Channel_Desc");
    }
	
	public override bool OnBack()
	{
		// Back closes an open channel panel and reports the press as handled. When the panel is
		// inactive it returns false and leaves the press to the caller.
		if( _go_channel_ui.activeSelf )
		{
			ShowChanelUI(false);
			return true;
		}

		return false;
	}
	
	protected override void ShowUI(bool show)
	{
		if(show)
		{
			ResetChannelName();

			// The list is rebuilt on every show, so the guild and party entries follow the
			// player's current guild and party state.
			_chat_type.items.Clear();
			_chat_type.itemData.Clear();
			// Covers enum values from 0 up to but not including Whisper. Whisper and any value
			// numbered above it never appear in the dropdown.
			for(int i=0;i<(int)fcE_CHAT_TYPE.Whisper;++i)
			{

				fcE_CHAT_TYPE type = (fcE_CHAT_TYPE)i;

				if (type == fcE_CHAT_TYPE.Guild)
				{
					// Guild is listed only when guild info exists and its guild number is
					// non-zero.
					if (fcSingleton<fcPlayerInfo>.Instance.p_guild_info == null || fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no == 0)
					{
						continue;
					}
				}
				if (type == fcE_CHAT_TYPE.Party)
				{
					if (fcSingleton<fcUIManager>.Instance.p_chat.IsPartyChat() == false)
					{
						continue;
					}
				}

				_chat_type.AddItem(_Make_String(type), type);
				
			}
			// All is selected first, then replaced by the chat window's current type on the next
			// line.
			_chat_type.value = _Make_String(fcE_CHAT_TYPE.All);

            UpdateChatType(fcSingleton<fcUIManager>.Instance.p_chat.p_chat_type);
        }
	}
	
	protected override string SetMsg(string msg)
	{
		return msg;
	}

	public	void 	ShowChanelUI(bool show)
	{
		if(show)
		{
			_go_channel_ui.SetActive(true);
			
			// The scroll view is initialised before the tween starts. The player's channel is
			// selected only in the forward tween's completion callback.
			_sv_channel.Init();
			
			_tw.Forward(() => {
				_sv_channel.ResetSelect(fcSingleton<fcPlayerInfo>.Instance.p_chat_channel);
			});
		}
		else
		{
			// On hide, the panel stays active until the reverse tween completes. During the
			// closing animation OnBack still sees it as open.
			_tw.Reverse(() => {
				_go_channel_ui.SetActive(false);	
			});
		}
		
		ResetChannelName();
	}
	
	void ResetChannelName()
	{
		// With no channel set, the change button keeps its previous label text.
		if( fcSingleton<fcPlayerInfo>.Instance.p_chat_channel != null )
		{
			fcSingleton<fcUIManager>.Instance.SetUILabel(_go_btn_change, "Label", fcSingleton<fcPlayerInfo>.Instance.p_chat_channel.ToString(), false);
		}
	}
	
	
	public	void 	SelectChannel(string channel)
	{
		_channel_input.value = channel;
	}
	
	public	bool	CheckChannelName(string name)
	{
		return _sv_channel.CheckName(name);
	}
	

	
	
	void Event_Click(string name)
	{

		if( name == _btn_change )
		{
			ShowChanelUI(true);
		}
		else if( name == _btn_channel_close || name == _channel_bg )
		{
			ShowChanelUI(false);
		}
		else if( name == _btn_channel_enjoy )
		{
			// An empty channel name sends nothing and shows no message.
			if( _channel_input.value == string.Empty)
			{
				return;
			}
			
			// String.Compare returns 0 for equal strings and for two nulls. In either case the
			// same-channel message is shown instead of a request.
			if (String.Compare(fcSingleton<fcPlayerInfo>.Instance.p_chat_channel, _channel_input.value) != 0)
			{
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_RegisterToStringGroupReq(
					_channel_input.value, IsNumbering(), false);
			}
			else
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Same_Channel_Name", fcE_MESSAGE_BOX_TYPE.OK, null);
			}
		}
	}

	public bool IsNumbering()
	{
		// Returns true only when the typed name exactly and case-sensitively equals a Unity
		// SystemLanguage member name such as "English". The result goes into the register request
		// as its numbering flag.
		foreach (string str in Enum.GetNames(typeof(SystemLanguage)))
		{
			if (str == _channel_input.value)
			{
				return true;
			}
		}
	
		return false;
	}

    public void UpdateChatType(fcE_CHAT_TYPE type)
    {
        _chat_type.value = _Make_String(type);
    }

	void OnChangeChatType()
	{
		// Null data is ignored. Otherwise the data is the fcE_CHAT_TYPE stored by AddItem and is
		// handed to the chat window.
		if (_chat_type.data == null)
			return;

		fcE_CHAT_TYPE type = (fcE_CHAT_TYPE)_chat_type.data;
		fcSingleton<fcUIManager>.Instance.p_chat.ChangeChatType(type);
	}
}
