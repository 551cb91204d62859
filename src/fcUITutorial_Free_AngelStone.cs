/*
 * Guides a free draw in the shop: a message, the shop button on the main screen, the first draw
 * item, then the title bar exit button. The exit button ends the tutorial and opens the skill
 * stone screen. When the message closes on the stage screen, the tutorial first switches to the
 * main screen and waits 0.5 through Move_MainScene before focusing the shop button.
 */
using UnityEngine;

public class fcUITutorial_Free_AngelStone : fcUITutorial {

	private const string _btn_shop = "Btn_Shop";
	private const string _btn_shop_item = "Shop_Item1";
	private const string _Btn_Exit = "Btn_Exit";

	private void Awake()
	{
		SetStartFunc(Start_Talk);
	}
	
	private void Event_Click(string name)
	{
		if(_btn_shop == name) {
			// The shop button leads to the free item step; the shop item goes to the result step.
			NextStep(Free_AngelStone, .5f);
		}
		else if(_btn_shop_item == name) {
			NextStep(Result_ShowItem, .5f);
		}
		else if(_Btn_Exit  == name) {
			// The tutorial end is requested before the scene change.
			EndTutorialReq();
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone, 0);
		}

	}

	private void Start_Talk()
	{
		if ( fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active == true )
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
		
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_8", delegate(){

			if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage) {
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
				NextStep(Move_MainScene, .5f);
			}
			else {
				NextStep(Enter_Shop);
			}
		});
	}

	private void Move_MainScene()
	{
		NextStep(Enter_Shop);
	}

	private void Enter_Shop()
	{
		GameObject ui = GameObject.Find("UIM_Main");
		ui = fcGameObject.FindChild(ui, _btn_shop);
		FocusUI(ui, _btn_shop);
	}

	private void Free_AngelStone(){
		GameObject ui = GameObject.Find("UIM_Shop");
		ui = fcGameObject.FindChild(ui, "Shop_Draw");
		ui = fcGameObject.FindChild(ui, _btn_shop_item);
		ui = FocusUI(ui, _btn_shop_item);

		// Destroy removes only the fcUIM_Shop_Item component from the focused item, not the object
		// itself.
		fcUIM_Shop_Item buy_item = ui.GetComponent<fcUIM_Shop_Item>();
		if(buy_item != null) {
			GameObject.Destroy(buy_item);
		}
	}

	private void Result_ShowItem()
	{
		// Adds a further 0.5 delay before the exit button is focused.
		NextStep(Close_Shop, .5f);
	}

	private void Close_Shop()
	{
		GameObject ui = GameObject.Find("UIM_TitleBar");
		ui = fcGameObject.FindChild(ui, _Btn_Exit);
		FocusUI(ui, _Btn_Exit);
	}
}
