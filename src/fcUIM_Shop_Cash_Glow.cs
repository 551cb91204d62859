/*
 * Shop tab that fills its scroll view with Cash_Glow purchase items each time the part is shown.
 */
using UnityEngine;

public class fcUIM_Shop_Cash_Glow : fcUIPart {

	private fcUIM_Shop_ScrollView _scrollview;

	public fcUIM_Shop_ScrollView p_scrollview
	{
		get {	return _scrollview; 	}
		set {  _scrollview = value;	}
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
		_scrollview.CreatePurchaseItem(fcE_UI_PART.Cash_Glow);
	}

	public override void ClosePart()
	{
	}

	#endregion
}
