/*
 * Shop tab for boosts that fills its scroll view with Boost purchase items whenever the part is
 * shown.
 */
using UnityEngine;

public class fcUIM_Shop_Boost : fcUIPart {

	private fcUIM_Shop_ScrollView _scrollview;

	private GameObject	_go_notice;

	public fcUIM_Shop_ScrollView p_scrollview
	{
		get {	return _scrollview; 	}
		set {  _scrollview = value;	}
	}
	public GameObject p_go_notice
	{
		get{ 	return _go_notice;			}
		set { 	_go_notice = value;		}
	}

	#region Unity Basic

	protected void Awake()
	{

		fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview);

		 // The notice marker sits under the scene object's child named after the Boost enum value,
		 // not under this part, and starts hidden.
		 GameObject go = fcGameObject.FindChild(p_scene.gameObject, fcE_UI_PART.Boost.ToString());
		 _go_notice = fcGameObject.FindChild(go, "IsNotice");
		 _go_notice.SetActive(false);
	}

	#endregion	

	#region Public Function
	public override void ChangePart()
	{
		_scrollview.CreatePurchaseItem(fcE_UI_PART.Boost);
	}

	public override void ClosePart()
	{
	}

	#endregion
}
