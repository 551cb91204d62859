/*
 * Popup listing guild match members. SetData sets the title, fills the scroll view with one row
 * per member and plays the BG tween forward. The back button or the black background reverses the
 * tween, and the window is deactivated when the tween finishes.
 */
using UnityEngine;

public class fcUIM_GuildMatch_MemberListWindow : MonoBehaviour
{
	const string _btn_back = "Btn_back";
	const string _back_bg = "BlackBG";

	fcUIM_GuildMatch_MemberList_Scrollview _scr;
	protected fcUITween _ts;

	void Awake()
	{
		fcGameObject.FindComponent(gameObject, "ScrollView", out _scr);
		_ts = fcGameObject.FindComponent(gameObject, "BG", ref _ts, true);

		fcUIEventButton.EventClick(gameObject, _btn_back);
		fcUIEventButton.EventClick(gameObject, _back_bg);
	}

	void Event_Click(string strName)
	{
		if(strName == _btn_back || _back_bg == strName)
		{
			Close();
		}
	}

	public void SetData(GuildWarMember[] data)
	{
		fcUIManager.Instance.SetUILabel(gameObject, "Title_Label", "GT_GuildMatch_MemberList");
		_scr.CreateMemberList(data);

		if(_ts != null)
		{
			_ts.Forward();	
		}
	}

	public void Close ()
	{
		_ts.Reverse(()=>
		{
			gameObject.SetActive(false);
		});
	}
}
