/*
 * Shop tab for limited offers that builds its list with the event item builder instead of a
 * category-specific one, then handles package data like the other cash tabs.
 */
using UnityEngine;

public class fcUIM_Shop_Cash_Limit : fcUIPart {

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
	}

	#endregion	

	#region Public Function
	public override void ChangePart()
	{
		_scrollview.CreateEventPurchaseItem();
		
		// Awake here does not look up the notice object, so p_go_notice must be assigned through
		// its setter before this branch runs.
		if(fcPlayerInfo.Instance.p_shop_package_remain_list.ContainsKey(fcE_UI_PART.Cash_Limit))
		{
			fcUIManager.Instance.p_shop_ui.SetPakageList(fcE_UI_PART.Cash_Limit);
			p_go_notice.SetActive(false);
		}
	}

	public override void ClosePart()
	{
	}

	#endregion
}
