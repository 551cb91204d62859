/*
 * Guild chat tab. Awake finds ChatView_Guild, its table and ChatUI_Guild beside this object and
 * sets up the view. Showing the tab writes the player's guild name into the chat window's
 * guild-name label. The label is cleared instead when the guild number is 0 or below or guild info
 * is missing. Messages pass through unchanged.
 */
using UnityEngine;

public class fcUIG_Chat_Guild : fcUIG_Chat_types
{
	
	UILabel	_guild_name = null;
		
	void Awake()
	{
		GameObject parent_go = base.gameObject.transform.parent.gameObject;
		
		fcGameObject.FindComponent<UIScrollView>(parent_go, "ChatView_Guild",ref _view);
		
		fcGameObject.FindComponent<UITable>(_view.gameObject,"Table",ref _table);
		
		_go_chat_ui = fcGameObject.FindChild(parent_go,"ChatUI_Guild");
		
		InitView();
	}

	protected override string SetMsg(string msg)
	{
		return msg;
	}
	
	protected override void ShowUI(bool show)
	{
		if(show)
		{
			if( fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no <= 0 || fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_info == null )
			{
				fcSingleton<fcUIManager>.Instance.p_chat.p_guild_name_label.text = string.Empty;
			}
			else
			{
				fcSingleton<fcUIManager>.Instance.p_chat.p_guild_name_label.text = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_name;
			}
		}
	}
}
