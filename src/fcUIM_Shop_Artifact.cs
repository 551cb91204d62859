/*
 * Shop tab for artifacts: Awake finds the child scroll view, and each ChangePart asks it to build
 * the purchase items for the Artifact category.
 */
using UnityEngine;

public class fcUIM_Shop_Artifact : fcUIPart {

	private fcUIM_Shop_ScrollView _scrollview;

	public fcUIM_Shop_ScrollView p_scrollview
	{
		get {	return _scrollview; 	}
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
		_scrollview.CreatePurchaseItem(fcE_UI_PART.Artifact);
	}

	public override void ClosePart()
	{
	}

	#endregion
}
