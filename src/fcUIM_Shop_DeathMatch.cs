/*
 * Shop tab for death match items that refreshes the player's death match point label and then
 * builds the Shop_DeathMatch purchase items.
 */
using UnityEngine;

public class fcUIM_Shop_DeathMatch : fcUIPart {

	private fcUIM_Shop_ScrollView _scrollview;
	
	public fcUIM_Shop_ScrollView p_scrollview
	{
		get {	return _scrollview; 	}
		set { _scrollview = value; }
	}

	protected void Awake()
	{
		fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview);		
	}

	public override void ChangePart()
	{
		UpdateDeathMatchUI();
		_scrollview.CreatePurchaseItem(fcE_UI_PART.Shop_DeathMatch);
	}

	public override void ClosePart()
	{
	}
	
	/// <summary>
	/// 상단 UI 갱신
	/// </summary>
	public void UpdateDeathMatchUI()
	{		
		// Being public, this lets callers refresh the label alone; it shows the DeathMatchPoint
		// contents point through GetNumberComma.
		fcUIManager.Instance.SetUILabel(gameObject, "DeathMatch_Point_Label" , fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.GetContentsPoint(fcE_CONTENTS_POINT_TYPE.DeathMatchPoint)));	
	}
}
