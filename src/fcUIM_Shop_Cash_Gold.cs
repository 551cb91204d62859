/*
 * Shop tab for cash gold items that fills its scroll view. When remaining package data exists for
 * this category, it passes that category to the shop UI's package list.
 */
using UnityEngine;

public class fcUIM_Shop_Cash_Gold : fcUIPart {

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
		
		 // The notice marker lives under the scene object's child named after Cash_Gold and starts
		 // hidden.
		 GameObject go = fcGameObject.FindChild(p_scene.gameObject, fcE_UI_PART.Cash_Gold.ToString());
		 _go_notice = fcGameObject.FindChild(go, "IsNotice");
		 _go_notice.SetActive(false);
	}

	#endregion	

	#region Public Function
	public override void ChangePart()
	{
		_scrollview.CreatePurchaseItem(fcE_UI_PART.Cash_Gold);
		// The notice is hidden only when package data exists for this category.
		if(fcPlayerInfo.Instance.p_shop_package_remain_list.ContainsKey(fcE_UI_PART.Cash_Gold))
		{
			fcUIManager.Instance.p_shop_ui.SetPakageList(fcE_UI_PART.Cash_Gold);
			p_go_notice.SetActive(false);
		}

	}

	public override void ClosePart()
	{
	}

	#endregion
}
