/*
 * Shop tab for carat purchases that also shows VIP progress and a VIP benefit popup. ChangePart
 * hides the VIP block, writes placeholder labels and then overwrites them from the player's VIP
 * points. It then builds the Carat items and shows the VIP block again only when the ShowVIP
 * content switch is on. The benefit button creates the popup on first use, and OnBack closes it.
 */
using UnityEngine;
using System;

public class fcUIM_Shop_Carat : fcUIPart {

	private const string _btn_benefit = "Btn_Benefit";

	private fcUIM_Shop_ScrollView _scrollview;
	private fcUIM_Shop_VIPBenefit _vip_benefit;
	private GameObject _vip;
	private UISlider _vip_progress_bar;

	public fcUIM_Shop_ScrollView p_scrollview
	{
		get {	return _scrollview; 	}
		set{ _scrollview = value;}
	}

	public fcUIM_Shop_VIPBenefit p_vip_benefit
	{
		get{	return _vip_benefit;	}
		set{ _vip_benefit = value;	}
	}
	#region Unity Basic

	protected void Awake()
	{
		_vip = fcGameObject.FindChild(gameObject, "VIP");
	
		fcUIEventButton.EventClick(gameObject, _btn_benefit, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent<fcUIM_Shop_ScrollView>(gameObject, "ScrollView", ref _scrollview);
		fcGameObject.FindComponent<UISlider>(gameObject, "VIP_Bar", ref _vip_progress_bar);
		_vip_progress_bar.value = 1;
	}

	#endregion	

	#region Public Function
	public override void ChangePart()
	{
		_vip.SetActive(false);
		ResetUILabel();
		SetVIPData();
		_scrollview.CreatePurchaseItem(fcE_UI_PART.Carat);

		if(fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.ShowVIP))
		{
			_vip.SetActive(true);
		}
	}

	public override void ClosePart()
	{
	}

	/// <summary>
	/// Returns true when it closed an open benefit popup, and false when there was nothing to
	/// close.
	/// </summary>
	public override bool OnBack()
	{
		if(_vip_benefit != null && _vip_benefit.gameObject.activeSelf)
		{
			_vip_benefit.Close();
			return true;
		}
		return false;
	}
	#endregion

	#region SET Value

	public void ResetUILabel()
	{	
		fcUIManager.Instance.SetUILabelButton(gameObject, _btn_benefit, "GT_VIP_Benefit", true);

		// Placeholder shown before SetVIPData runs: "0/0  " followed by the next step text, with
		// {Value} set to 0 and {VIP} set to 1.
		fcGameText.Reset();
		fcGameText.Append("0/0  " );
		fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_VIP_NextStep", true));
		fcGameText.Replace("{Value}", "0");
		fcGameText.Replace("{VIP}", "1");

		fcUIManager.Instance.SetUILabel(gameObject, "VIP_Value",fcGameText.p_temp_text );
		fcUIManager.Instance.SetUILabel(gameObject, "VIP_Level","0" );

	}
	#endregion					

	#region NGUI Event	

	private void Event_Click(string strName)  
	{
		if(strName == _btn_benefit )	// VIP혜택
		{
			// The popup is created once and reused; later clicks only reactivate it and refresh it
			// with SetData.
			if(_vip_benefit == null)
				_vip_benefit = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Shop_VIPBenefit>(gameObject.transform, "UIM_Shop_VIPBenefit", true); 

			if(!_vip_benefit.gameObject.activeSelf)
				_vip_benefit.gameObject.SetActive(true);
			
			_vip_benefit.SetData();
		}
	}
	#endregion					

	public void SetVIPData()
	{
		int level = fcSingleton<fcDataManager>.Instance.GetVipLevel((int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point);
		fcUIManager.Instance.SetUILabel(gameObject, "VIP_Level", level.ToString());
		// At or above the top VIP level, the bar is full and the value label is hidden and
		// cleared.
		if( level >= fcSingleton<fcDataManager>.Instance.GetMaxVipLevel())
		{
			_vip_progress_bar.value = 1; 
			fcGameObject.FindChild(gameObject, "VIP_Value").SetActive(false);
			fcUIManager.Instance.SetUILabel(gameObject, "VIP_Value", string.Empty);
		}
		else
		{
			int nextpoint = fcSingleton<fcDataManager>.Instance.GetVipData(level+1)._point;
			// The ratio compares the player's total VIP points with the next level's threshold.
			// For example, 150 points against a threshold of 300 gives 0.5 and a {Value} of 150
			// points still needed, with {VIP} set to level + 1.
			float val = (float)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point / nextpoint;
			_vip_progress_bar.value = val;

			fcGameText.Reset();
			fcGameText.Append( (int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point + " / " + nextpoint);
			fcGameText.Append( "  " + fcSingleton<fcGameText>.Instance.GetText("GT_VIP_NextStep", true));
			fcGameText.Replace("{Value}", (nextpoint - (int)fcSingleton<fcPlayerInfo>.Instance.p_base_info._vip_point).ToString());
			fcGameText.Replace("{VIP}", (level + 1).ToString());
			fcUIManager.Instance.SetUILabel(gameObject, "VIP_Value", fcGameText.p_temp_text);
		}
	}

}
