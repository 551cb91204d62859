/*
 * Teaches equipping an item through a chain of focused controls. After a message it focuses the
 * hero button, opens the inventory and focuses a support-box slot chosen by the inventory view. It
 * then focuses the equip button in the item popup. The slot's name is built at runtime in _item,
 * so Event_Click can only match it after Step3 has run.
 */
using UnityEngine;

public class fcUITutorial_Equip_Item : fcUITutorial {

	private const string _hero_info_btn = "Btn_Hero";
	/// <summary>
	/// Not const because Step3 appends the slot index, e.g. index 5 gives "item index:5".
	/// </summary>
	private string _item = "item index:";
	private const string _btn_equip = "Btn_Action";

	private int _item_index;

	private void Awake()
	{
		SetStartFunc(S_Talkbox);
	}

	public override bool SkipCondition ()
	{
		// Checks equip slots 1 to 10; any equipped item found means the tutorial is skipped.
		for(int i = 1; i <= 10; i++) {
			fcItemInfo item = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_equip_manager.FindItem((byte)i, fcE_ITEM_TYPE.Equip);
			if(item != null) {
				return true;	
			}		
		}
		return false;
	}
	
	private void Event_Click(string name)
	{
		if(name == _hero_info_btn) {
			fcSingleton<fcUIManager>.Instance.SetReservationScene();
			fcSingleton<fcUIManager>.Instance.ShowInven();
			_go_step.SetActive(false);
			NextStep(Step3, 1f);
		}
		else if(name == _item) {
			fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_item_index);
			NextStep(S_Equip_Item, 0.5f);
		}
		else if(name == _btn_equip) {
			// The equip action runs through EndTutorialReq_Delay, and a separate 0.5 timer also
			// ends the tutorial through the manager with p_key.
			EndTutorialReq_Delay( delegate {
				fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.Action();
			});
			fcTimer_Callback.Begin( this.gameObject, 0.5f, delegate {
				fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
			});

		}
	}

	// Main UI 내 Hero Info 버튼 강조 표시
	private void S_Talkbox()
	{
		if ( fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active == true )
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();

		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_5", delegate() {
			NextStep(Step2);
		});
	}

	private void Step2()
	{
		GameObject ui = null;

		// The hero button is looked up under the stage UI when the stage screen is current,
		// otherwise under the main UI.
		if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage) {
			ui = FindUI(null, "UIM_Stage");
		}
		else {
			ui = FindUI(null, "UIM_Main");
		}
		ui = FindUI(ui, _hero_info_btn);
		FocusUI(ui, _hero_info_btn);
	}

	private void Step3()
	{

		_item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetSupportBoxIndex(false);
		// A negative index means no slot was found, so the tutorial ends here.
		if(_item_index < 0) {
			EndTutorialReq();
			return;
		}

		_item += _item_index.ToString();

		GameObject ui = FindUI(null, "ScrollView_Inven");
		ui = FindUI(ui, _item);
		FocusUI(ui, _item);

	}

	private void S_Equip_Item()
	{
		GameObject ui = FindUI(null, "UIM_Popup_ItemInfo");
		ui = FindUI(ui, _btn_equip);
		FocusUI(ui, _btn_equip);
	}
}
