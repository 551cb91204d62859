/*
 * Party chat tab. Awake finds ChatView_Party, its table and ChatUI_Party beside this object and
 * sets up the view. Messages pass through unchanged.
 */
using UnityEngine;

public class fcUIG_Chat_Party : fcUIG_Chat_types
{
	
	void Awake()
	{
		GameObject parent_go = base.gameObject.transform.parent.gameObject;
		
		fcGameObject.FindComponent<UIScrollView>(parent_go, "ChatView_Party",ref _view);
		
		fcGameObject.FindComponent<UITable>(_view.gameObject,"Table",ref _table);
		
		_go_chat_ui = fcGameObject.FindChild(parent_go,"ChatUI_Party");
		
		InitView();
		
		ResetUILabel();
	}
	

	public void ResetUILabel()
    {
    }
	
	protected override string SetMsg(string msg)
	{
		return msg;
	}
}
