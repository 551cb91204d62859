/*
 * Guides the player through opening an artifact box, equipping an artifact and reinforcing it in
 * the smithing screen. Start_Init ends at once if the hero already has artifact points, and waits
 * for a stage skip-result panel to close before the first talk. Before focusing, the inventory and
 * action-button focus methods record the current _step into one of _event_step1 to _event_step7.
 * Event_Click accepts the shared slot and button names only when the matching recorded step equals
 * _step, so the same name triggers different actions at different points. A missing or
 * too-high-level box jumps ahead to SelectArtifact, and a missing artifact or material ends the
 * tutorial through EndTutorialReq.
 */
#pragma warning disable 414
using UnityEngine;

public class fcUITutorial_Artifact : fcUITutorial
{
	private const string _hero_info_btn = "Btn_Hero";
	private const string _btn_equip = "Btn_Action";
	/// <summary>
	/// The long action button is used for opening the box and picking the reinforce target. The
	/// plain one is used for equipping.
	/// </summary>
	private const string _btn_equip_Long = "Btn_Action_Long";

	private const string _btn_smithing = "Btn_Smithing";
	private const string _btn_artifact = "Btn_Tab_02";
	private const string _btn_reinforce = "Btn_Reinforce_Artifact";
	private const string _btn_process = "Btn_Process";


	/// <summary>
	/// Slot object names are built by appending the found slot index, so index 5 gives "item
	/// index:5". _item is appended only once, while _artifact is reset to the prefix before each
	/// later reuse.
	/// </summary>
	private string _item = "item index:";
	private int _item_index = 0;
	private string _artifact = "item index:";

	/// <summary>
	/// Each field holds the _step value at which a focus method offered its target. They all start
	/// at 0 until their step records them.
	/// </summary>
	private int _event_step1 = 0;
	private int _event_step2 = 0;
	private int _event_step3 = 0;
	private int _event_step4 = 0;
	private int _event_step5 = 0;
	private int _event_step6 = 0;
	private int _event_step7 = 0;

	/// <summary>
	/// count and acc_time pace the reward-popup close checks in CheckRewardUpdate.
	/// </summary>
	private int count = 0;
	private float acc_time = 0f;

	bool show_reward = false;
	bool ok_reward = false;
	/// <summary>
	/// Latch used by CheckEndReinforceUpdate to wait for the talk box to appear and then close.
	/// </summary>
	bool show_result = false;

	void Awake()
	{
		SetStartFunc(Start_Init, null, 0f);
	}

	//-------------------------------------------------------------------------

	void Event_Click(string name)
	{
		if(name == _hero_info_btn)
		{
			fcSingleton<fcUIManager>.Instance.SetReservationScene();
			fcSingleton<fcUIManager>.Instance.ShowInven();

			_go_step.SetActive(false);
			NextStep(SelectArtifactBox, null, 1f);
		}
		else if(name == _item && _event_step1 == _step)
		{
			fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_item_index);
			NextStep(ItemUse, null, 0.1f);
		}
		else if(name == _btn_equip_Long && _event_step2 == _step)
		{
			fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.Action();
			// CheckRewardUpdate is registered as the second callback and polls for the reward
			// popup.
			NextStep(CheckReward, CheckRewardUpdate, 0.5f);
		}
		else if(name == _artifact && _event_step3 == _step)
		{
			fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_item_index);
			NextStep(EquipArtifact, null, 0.1f);
		}
		else if(name == _btn_equip && _event_step4 == _step)
		{
			fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.Action();
			NextStep(ArtifactSceneDesc, null, 0.5f);
		}
		else if(name == _btn_smithing)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Smithing);
			NextStep(FocusingArtifactTap, null, 0.3f);
		}
		else if(name == _btn_artifact)
		{
			fcSingleton<fcUIManager>.Instance.p_smithing_ui.SwitchTab(fcUIM_HeroInfo_Scene_Smithing.eSmithingTab.Artifact);
			NextStep(ReinforceArtifact, null, 0.3f);
		}
		else if(name == _btn_reinforce)
		{
			fcSingleton<fcUIManager>.Instance.p_smithing_ui.ChangeSmithingView(fcUIM_HeroInfo_Scene_Smithing.eSmithingView.Reinforce_Artifact);
			NextStep(focusingReinforceArtifact, null, 0.3f);
		}
		else if(name == _artifact && _event_step5 == _step)
		{
			fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_item_index);
			NextStep(EquipReinforceArtifact, null, 0.1f);
		}
		else if(name == _btn_equip_Long && _event_step6 == _step)
		{
			fcSingleton<fcUIManager>.Instance.p_popup_iteminfo_view.Action();
			NextStep(SelectMaterialArtifact, null, 0.3f);
		}
		else if(name == _artifact && _event_step7 == _step)
		{
			fcSingleton<fcUIManager>.Instance.p_inven_view.Call_SlotCallback(_item_index);
			NextStep(ProcessReinforce, null, 0.1f);
		}
		else if(name == _btn_process)
		{
			EndTutorialReq_Delay(delegate { 
				fcSingleton<fcUIManager>.Instance.p_smithing_ui.p_smithing_view_artifact_reinforce.Process_Reinforce();
			});
			// CheckEndReinforceUpdate watches the talk box after the reinforce request is handed
			// to EndTutorialReq_Delay.
			NextStep(CheckEndReinforce, CheckEndReinforceUpdate, 0.3f);
		}

	}

	// ------------------------------------------------------------------------------------
	void Start_Init()
	{
		//채팅창이 나오고 있으면 감추기
		if(fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active)
		{
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
		}

		//만일 시작과 함께 아티팩트 포인트가 있으면 튜ㅂ토리얼을 끝낸다.
		if( fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.GetArtifactPoint() > 0)
		{
			EndTutorialReq();
			return;
		}

        bool skip_show = false;
        // stage_ui and p_skip are null-checked before p_show is read, because the stage UI may not
        // exist outside the stage.
        if (fcSingleton<fcUIManager>.Instance.p_stage_ui != null
            && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip != null
            && fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show == true)
        {
            skip_show = true;
        }

        if (skip_show == false)
        {
            NextStep(Start_Talk, null, 0f);
        }
        else
        {
            // While a skip result is shown, it is switched to a one-button layout, and the talk
            // starts only after it closes.
            NextStep(Check_Skip_Result, Check_Skip_Result_Update, 0f);
        }
	}

	void Check_Skip_Result()
	{
		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.ResultUIButtonType(Result_Button_Type.One);
	}
	void Check_Skip_Result_Update()
	{
		if (fcSingleton<fcUIManager>.Instance.p_stage_ui.p_skip.p_show == false)
        {
            NextStep(Start_Talk, null, 0f);
        }
	}

	void Start_Talk()
	{
		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_17_1", () =>
		{
			NextStep(HeroInfoButton, null, 0f);
		});
	}

	void HeroInfoButton()
	{
		GameObject go = null;

		if(fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage)
		{
			go = FindUI(null, "UIM_Stage");
		}
		else
		{
			go = FindUI(null, "UIM_Main");
		}

		go = FindUI(go, _hero_info_btn);
		FocusUI(go, _hero_info_btn);
	}

	void SelectArtifactBox()
	{
		// The text for the key is read back from fcGameText.p_temp_text and used to look up the
		// box's slot and its level.
		fcGameText.SetText("Item_Name_Character_Box_14Lv");
		_item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemSlotIndexByName(fcGameText.p_temp_text);
		int itemLevel = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemLevel(fcGameText.p_temp_text);

		// A negative slot index, or a hero level below the box's level, skips the box steps and
		// goes straight to the artifact.
		if(_item_index < 0 || fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level < itemLevel) 
		{
			SelectArtifact();
			return;
		}

		_item += _item_index.ToString();

		GameObject go = FindUI(null, "ScrollView_Inven");
		go = FindUI(go, _item);

		_event_step1 = _step;
		FocusUI(go, _item);
	}

	void ItemUse()
	{
		GameObject go = FindUI(null, "UIM_Popup_ItemInfo");
		go = FindUI(go, _btn_equip_Long);

		_event_step2 = _step;
		FocusUI(go, _btn_equip_Long);
	}

	void CheckReward()
	{
		p_full_bg.SetActive(false);
	}

	void CheckRewardUpdate()
	{
		if(!show_reward)
		{
			if (fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show)
			{
				show_reward = true;
			}
		}
		else if(!ok_reward)
		{
			// After the popup is first seen, its state is checked every 0.3 s, and each check that
			// finds it closed adds one to count. For example, if it closes at t, checks near t+0.3
			// and t+0.6 bring count to 2 and the next frame moves on. count is never reset, so the
			// two closed checks need not be consecutive.
			if(count < 2)
			{
				acc_time += Time.deltaTime;
				
				if(acc_time > 0.3f)
				{	
					if(fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show == false)
					{
						count++;
					}

					acc_time = 0;
				}
			}
			else
			{
				ok_reward = true;

				NextStep(SelectArtifact, null, 0f);
			}
		}
	}

	void SelectArtifact()
	{
		fcGameText.SetText("Item_Name_Artifact_Collections00_01");
		_item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemSlotIndexByName(fcGameText.p_temp_text);

		if(_item_index < 0) 
		{
			EndTutorialReq(); 
			return;
		}

		_artifact += _item_index.ToString();

		GameObject go = FindUI(null, "ScrollView_Inven");
		go = FindUI(go, _artifact);

		_event_step3 = _step;
		FocusUI(go, _artifact);
	}

	void EquipArtifact()
	{
		GameObject go = FindUI(null, "UIM_Popup_ItemInfo");
		go = FindUI(go, _btn_equip);

		_event_step4 = _step;
		FocusUI(go, _btn_equip);
	}

	void ArtifactSceneDesc()
	{
		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_17_2", () =>
		{
			NextStep(FocusingSmithingTap, null, 0f);
		});
	}

	void FocusingSmithingTap()
	{
		GameObject go = FindUI(null, "UIM_HeroInfo_View_Base");
		go = FindUI(go, _btn_smithing);
		FocusUI(go, _btn_smithing);
	}

	void FocusingArtifactTap()
	{
		GameObject go = FindUI(null, "UIM_HeroInfo_View_Menu");
		go = FindUI(go, _btn_artifact);
		FocusUI(go, _btn_artifact);
	}

	void ReinforceArtifact()
	{
		GameObject go = FindUI(null, "UIM_HeroInfo_View_Menu");
		go = FindUI(go, _btn_reinforce);
		FocusUI(go, _btn_reinforce);
	}

	void focusingReinforceArtifact()
	{
		// Uses GetText on the singleton here, unlike the SetText/p_temp_text lookup in
		// SelectArtifact.
		_item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemSlotIndexByName(fcSingleton<fcGameText>.Instance.GetText("Item_Name_Artifact_Collections00_01"));

		if(_item_index < 0) 
		{
			EndTutorialReq(); 
			return;
		}
		// Resets the prefix so the index appended in SelectArtifact is not carried over.
		_artifact = "item index:";
		_artifact += _item_index.ToString();

		GameObject go = FindUI(null, "ScrollView_Inven");
		go = FindUI(go, _artifact);

		_event_step5 = _step;
		FocusUI(go, _artifact);
	}

	void EquipReinforceArtifact()
	{
		GameObject go = FindUI(null, "UIM_Popup_ItemInfo");
		go = FindUI(go, _btn_equip_Long);

		_event_step6 = _step;
		FocusUI(go, _btn_equip_Long);
	}

	void SelectMaterialArtifact()
	{
		// The material artifact is looked up by a different item key, and the tutorial ends if it
		// is not in the inventory.
		_item_index = fcSingleton<fcUIManager>.Instance.p_inven_view.GetItemSlotIndexByName(fcSingleton<fcGameText>.Instance.GetText("Item_Name_Artifact_Relic00_01"));
		if(_item_index < 0) 
		{
			EndTutorialReq(); 
			return;
		}

		_artifact = "item index:";
		_artifact += _item_index.ToString();

		GameObject go = FindUI(null, "ScrollView_Inven");
		go = FindUI(go, _artifact);

		_event_step7 = _step;
		FocusUI(go, _artifact);
	}

	void ProcessReinforce()
	{
		GameObject go = FindUI(null, "UIM_HeroInfo_View_Smithing_Artifact_Reinforce");
		go = FindUI(go, _btn_process);
		FocusUI(go, _btn_process);
	}

	void CheckEndReinforce()
	{
		p_full_bg.SetActive(false);
	}

	void CheckEndReinforceUpdate()
	{
		// Waits for the talk box to show and then hide. Only then is EndTalk queued, and the latch
		// is cleared so the hide is acted on once.
		if(fcSingleton<fcUIManager>.Instance.p_talk_box.p_is_show)
		{
			if(!show_result)
			{
				show_result = true;
			}
		}
		else
		{
			if(show_result)
			{
				NextStep(EndTalk, null, 0.3f);
				show_result = false;
			}
		}
	}

	void EndTalk()
	{
		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_17_3", () =>
		{
			// The tutorial is ended with p_key only after the final message finishes.
			fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
		});
	}
}
