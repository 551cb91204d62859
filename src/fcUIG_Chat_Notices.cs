/*
 * Shows a block of notice lines. SetNotices clears the list and shows or hides the notice panel
 * depending on whether any lines were given. It then adds each line as a Notices chat item and,
 * after waiting for a fixed update, calls Reset to fit the background to the laid-out content.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class fcUIG_Chat_Notices : fcUIG_Chat_types
{
	private const int		_max_size_height = 335;
	
	
	bool				_is_new = false;
	
	UISprite			_bg = null;
	
	void Awake()
	{
		GameObject parent_go = base.gameObject.transform.parent.gameObject;
		
		fcGameObject.FindComponent<UIScrollView>(parent_go, "ChatView_Notices",ref _view);
		
		fcGameObject.FindComponent<UITable>(_view.gameObject,"Table",ref _table);
		
		_go_chat_ui = fcGameObject.FindChild(parent_go,"ChatUI_Notices");
		
		_go_chat_ui.SetActive(false);
		
		fcGameObject.FindComponent<UISprite>(_go_chat_ui, "NoticesBG", ref _bg);
		
		InitView();
	}
	
	public void SetNotices(List<string> strMsg)
	{
		Clear_Chat_Window();
		
		bool is_active = strMsg != null && strMsg.Count > 0;
		
		_go_chat_ui.SetActive(is_active);
		
		_view.gameObject.SetActive(is_active);
		
		if(is_active == false )
		{
			return;
		}
		
		for(var i=0;i<strMsg.Count;++i)
		{
			AddChat(fcE_CHAT_TYPE.Notices,strMsg[i],fcE_CHAT_SUB_TYPE.None);			
		}
		
		_is_new = true;
		
		StartCoroutine(ResetBG());		
	}
	
	public	void Reset()
	{
		// Runs at most once per SetNotices, because the flag is cleared here. It does nothing
		// while the view is inactive in the hierarchy.
		if( _is_new == false || _view.gameObject.activeInHierarchy == false )
		{
			return;
		}
		

		_is_new = false;
		
		NGUITools.AddWidgetCollider(_table.gameObject);
		
		BoxCollider box = _table.gameObject.GetComponent<BoxCollider>();
		
		// The content height is measured by adding a collider that wraps the table's widgets,
		// reading its height plus a 50 margin, then destroying it. For example, a 200-high table
		// gives 250, while a 320-high table gives 370, which is clamped to 335.
		int y = (int)(box.size.y) + 50;
		GameObject.Destroy(box);
		
		bool is_max = y > _max_size_height;
		
		_bg.SetDimensions(_bg.width, is_max ? _max_size_height : y);
		
		NGUITools.AddWidgetCollider(_bg.gameObject);
		
		// Content taller than the cap is pinned top-left so the first notice shows. Shorter
		// content is pinned bottom-left.
		if(is_max)
		{
			_view.contentPivot = UIWidget.Pivot.TopLeft;
		}
		else
		{
			_view.contentPivot = UIWidget.Pivot.BottomLeft;
		}
		
		_table.Reposition();
		_view.ResetPosition();		
	}
	
	IEnumerator ResetBG()
	{
		yield return new WaitForFixedUpdate();
		Reset();
	}
}
