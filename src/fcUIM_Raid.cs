/*
 * Runs the raid party lobby screen. Awake looks up its widgets, wires the buttons and creates the
 * shared party view on fcPartyManager. _ChangeScene refreshes that view each time the screen is
 * entered. Event_Click sends the inventory, invite and start buttons into checks that end in party
 * packets, and CheckStartBattle is the callback the skill picker calls to start, match or confirm
 * a battle. All party state lives on the fcPartyManager and fcPlayerInfo singletons. _Close must
 * remove the party view and tell the manager before the scene moves back and this object is
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Raid : fcUIScene
{
	private const string _btn_inven = "Btn_Inven";
	private const string _btn_start = "Btn_Start";
	private const string _btn_invite = "Btn_PartyInvite";

	/// <summary>
	/// Created on the first invite click and reused afterwards, so it stays null until then; every
	/// use checks for null first.
	/// </summary>
	private fcUIM_InviteWindow _invite_window = null;
	private UITexture		_map = null;
	private UIToggle		_off = null;
	private UIToggle		_on = null;

	private GameObject _go_invite_disable = null;
	private GameObject _go_toggle = null;

	/// <summary>
	/// Set when the inventory is opened from this screen, so the next _ChangeScene knows it is
	/// coming back from it and refreshes equipment once.
	/// </summary>
	private bool _go_inven = false;

	//--------------------------------------------------------------------
	void Awake()
	{
		fcGameObject.FindComponent<UITexture>(gameObject, "map", ref _map);

		fcGameObject.FindComponent<UIToggle>(gameObject, "AutoToggle_Off", ref _off);
		fcGameObject.FindComponent<UIToggle>(gameObject, "AutoToggle_On", ref _on);

		// The two toggles act as a pair: each change handler forces its own toggle on and the
		// other one off.
		_off.onChange.Add(new EventDelegate(_AutoMachingOff));
		_on.onChange.Add(new EventDelegate(_AutoMachingOn));

		fcUIEventButton.EventClick(gameObject, _btn_invite, fcE_SOUND_TYPE.Button);

		_go_toggle = fcGameObject.FindChild(gameObject, "AutoWindow");

		GameObject start_btn = fcUIEventButton.EventClick(gameObject, _btn_start, fcE_SOUND_TYPE.Btn_Battle);
		fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.MainStartButton, start_btn);

		GameObject inven_btn = fcUIEventButton.EventClick(gameObject, _btn_inven, fcE_SOUND_TYPE.Btn_Battle);
		fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.HeroInfoButton, inven_btn);

		// The party view is created with a null parent and stored on the party manager, so it
		// lives outside this screen; _Close and _CloseScene manage it through that reference.
		fcSingleton<fcPartyManager>.Instance.p_party_view = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Party_View>(null, "UIM_Party_View");
		fcSingleton<fcPartyManager>.Instance.p_party_view.transform.localPosition = new Vector3(30, 0, 0);
		_go_invite_disable = fcGameObject.FindChild(gameObject, "Disable");

		ResetUILabel();

		// The auto-matching window starts hidden; SetPartyMasterUI shows it only for the party
		// master.
		_go_toggle.SetActive(false);
	}

	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_inven, "GT_HERO_INFO_VIEW", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Invite_Label", "GT_Party_Invite", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "ON_Label", "GT_On", true);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "OFF_Label", "GT_Off", true);
	}

	//--------------------------------------------------------------------
	public override void _ChangeScene(int iPartType)
	{
		_UpdateUI();
		_UpdateSkillInfo();

		// Points the party manager at this screen's root so later party UI work is done on this
		// instance.
		fcSingleton<fcPartyManager>.Instance.p_ui_root = gameObject;

		if (fcSingleton<fcPartyManager>.Instance.p_party_view.gameObject.activeSelf == false)
		{
			fcSingleton<fcPartyManager>.Instance.p_party_view.gameObject.SetActive(true);
		}

		// InitHero runs on every scene change, whether or not the view had to be reactivated.
		fcSingleton<fcPartyManager>.Instance.p_party_view.InitHero();

		// After a trip to the inventory, only the local player's equipment entry in the party list
		// is refreshed, keyed by their player number.
		if (_go_inven == true)
		{
			_go_inven = false;
			fcSingleton<fcPartyManager>.Instance.p_party_list.UpdateCharacterEquip(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no);
		}
			
		// The stack work runs half a second later, after the view and list refreshes above.
		Invoke("_StackWork", 0.5f);
	}

	private void _StackWork()
	{
		fcSingleton<fcPartyManager>.Instance.StackWork();
	}

	//--------------------------------------------------------------------
	public override void _CloseScene()
	{
		if (fcSingleton<fcPartyManager>.Instance.p_party_view != null)
		{
			fcSingleton<fcPartyManager>.Instance.p_party_view.gameObject.SetActive(false);
		}

		// The window is closed only if it exists and is showing, the same check OnBack uses.
		if (_invite_window != null && _invite_window.gameObject.activeSelf == true)
		{
			_invite_window.Show(false, true);
		}

		fcSingleton<fcPartyManager>.Instance.p_party_accept_reject_list.Clear();
	}

	//--------------------------------------------------------------------
	public override bool OnBack()
	{
		if (fcSingleton<fcPartyManager>.Instance.p_party_info._no > 0)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Raid_Quit_Message", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, _QuitPartyMessage);
			return true;
		}

		if (_invite_window != null && _invite_window.gameObject.activeSelf == true)
		{
			_invite_window.Show(false, true);
			return true;
		}

		if (fcSingleton<fcUIManager>.Instance.p_party_loading.p_is_active == true)
		{
			return true;
		}

		_Close();
		return true;
	}

	//--------------------------------------------------------------------
	void Event_Click(string strName)
	{
		if (strName == _btn_inven)
		{
			// Opening the inventory is refused while the manager reports a member as inviting or
			// in battle, and silently refused when CheckReady returns true.
			if (fcSingleton<fcPartyManager>.Instance.GetStateCheck(fcE_Party_Player_State.Inviting) == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
					fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_16"), fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}

			if (fcSingleton<fcPartyManager>.Instance.GetStateCheck(fcE_Party_Player_State.Battle) == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
					fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_18"), fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}

			if (fcSingleton<fcPartyManager>.Instance.CheckReady() == true)
			{
				return;
			}

			_go_inven = true;
			fcSingleton<fcPartyManager>.Instance.p_party_view.gameObject.SetActive(false);
			// Stores the current UI type and part as the reservation scene before showing the
			// inventory; SceneMoveBack later reads the reservation to decide where to return.
			fcSingleton<fcUIManager>.Instance.SetReservationScene(fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
			fcSingleton<fcUIManager>.Instance.ShowInven();
		}
		else if (strName == _btn_invite)
		{
			fcDataInfoMission data = fcSingleton<fcPartyManager>.Instance.p_party_info._mission;
			// The stamina check applies only to Raid missions: the player's stamina entry at index
			// 3 must be at least the mission's stamina value.
			if (data._mission_type == fcE_MISSION_TYPE.Raid)
			{
				int need_stamina_token = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[3];
				if (need_stamina_token < data.p_stamina_value)
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Start_Mission_Error_1", fcE_MESSAGE_BOX_TYPE.OK);
					return;
				}
			}

			if (fcSingleton<fcNetManager>.Instance._net_client_chat.p_IsConnected == false)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_NotCommunityServer", fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}

			if (fcSingleton<fcPartyManager>.Instance.p_party_info.GetIsPlaying() == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
					fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_14"), fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}
			
			// Disables the title bar collider while the invite window is open.
			fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);

			if (_invite_window == null)
			{
				_invite_window = _CreateObject<fcUIM_InviteWindow>("UIM_Raid_FriendWindow");
			}

			_invite_window.Show(true, true, _SendInviteCallBack);
		}
		else if (strName == _btn_start)
		{
			if (fcSingleton<fcPlayerInfo>.Instance.CheckBattlePoint() == false)
			{
				return;
			}

			int need_stamina_token = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[3];
			// Unlike the invite button, the start button checks stamina for every mission type,
			// and a shortfall opens the purchase screen for raid stamina instead of showing a
			// message.
			bool is_lack = (need_stamina_token < fcSingleton<fcPartyManager>.Instance.p_party_info._mission.p_stamina_value);

			if (is_lack == true)
			{
				fcSingleton<fcUIManager>.Instance.p_purchase.SetData(fcE_STAMINA_TYPE.Raid);
				return;
			}

			if (fcSingleton<fcPlayerInfo>.Instance.CheckItemSlot() == false)
			{
				return;
			}

			// A non-master who is already ready skips the skill picker: since is_ready is true in
			// this branch, the ternary sends false and the ready flag is withdrawn. Masters, and
			// members not yet ready, go through the skill picker, whose callback is
			// CheckStartBattle.
			if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info.player_info.is_master == false && fcSingleton<fcPartyManager>.Instance.is_ready == true)
			{
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_RaidPartyPlayerReadyReq(fcSingleton<fcPartyManager>.Instance.is_ready == true ? false : true);
			}
			else
			{
				fcSingleton<fcUIManager>.Instance.p_select_skill.Show(true, fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._deck_type, this.CheckStartBattle);
			}
		}
	}

	//--------------------------------------------------------------------
	public void SetData(bool get_info = false)
	{
		if (get_info == true)
		{
			if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission == null)
			{
				fcSingleton<fcPartyManager>.Instance.p_party_info._mission = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data;
			}

			fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_GetRaidPartyPlayersReq(fcSingleton<fcPartyManager>.Instance.p_party_info._no);
		}
		
		fcSingleton<fcPartyManager>.Instance.SetData(fcE_UI_TYPE.M_Raid);
		_UpdateUI();
	}

	//--------------------------------------------------------------------
	private void _QuitPartyMessage(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
	{
		if (confirm == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
		{
			if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission != null)
			{
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_RemoveRaidPartyPlayerReq();
			}
				
			_Close();
		}
	}

	//--------------------------------------------------------------------
	private T _CreateObject<T>(string prefab_name) where T : Component
	{
		return fcSingleton<fcUIManager>.Instance.CreateUI<T>(gameObject.transform, prefab_name);
	}

	//--------------------------------------------------------------------
	public void SetReadyPlayer(bool is_ready)
	{
		fcSingleton<fcPartyManager>.Instance.is_ready = is_ready;

		if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info.player_info.is_master == true)
			return;

		if (fcSingleton<fcPartyManager>.Instance.is_ready == true)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_start, "GT_Ready_Off", true);
			fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_start, "GT_Ready", true);
			fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(true);
		}
	}

	public void SetPartyMasterUI()
	{
		// Masters get the auto-matching window, the start label and the vacancy callback. Members
		// get the ready label and have the invite disable overlay shown.
		if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info.player_info.is_master == true)
		{
			_go_toggle.SetActive(true);
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_start, "GT_Start", true);

			// The auto label is built from a game text template whose {Value} placeholder is
			// filled with 3.
			fcGameText.SetText("GT_Raid_Start_Auto");
			fcGameText.Replace("{Value}", 3.ToString());
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Auto_Label", fcGameText.p_temp_text, false);

			// From now on the party manager calls SetUpdateUI, which shows or hides the invite
			// disable overlay by vacancy.
			fcSingleton<fcPartyManager>.Instance.UpdateUI = SetUpdateUI;
		}
		else
		{
			_go_toggle.SetActive(false);
			_go_invite_disable.SetActive(true);
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_start, "GT_Ready", true);
		}

		fcSingleton<fcPartyManager>.Instance.SetInviteButton();
	}

	public void SetUpdateUI(bool is_vacancy)
	{
		_go_invite_disable.SetActive(is_vacancy);
	}

	private void _AutoMachingOff()
	{
		_off.value = true;
		_on.value = false;
	}

	private void _AutoMachingOn()
	{
		_off.value = false;
		_on.value = true;
	}

	/// <summary>
	/// Called by the skill picker after a skill deck is confirmed. It first hides the picker and
	/// refreshes the skill icons. A master is blocked while the manager's state check reports any
	/// member as inviting, in battle or ready. A full party (member count equal to the mission's
	/// max player count) starts the raid at once. With auto matching on, a solo master creates a
	/// party and a larger party searches for players. Otherwise the hard-mission confirmation
	/// decides. A non-master only flips their ready flag.
	/// </summary>
	public void CheckStartBattle()
	{
		fcSingleton<fcUIManager>.Instance.p_select_skill.Show(false, fcE_DECK_TYPE.None, null);
		_UpdateSkillInfo();

		if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_my_party_info.player_info.is_master == true)
		{
			if (fcSingleton<fcPartyManager>.Instance.GetStateCheck(fcE_Party_Player_State.Inviting) == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
					fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_17"), fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}

			if (fcSingleton<fcPartyManager>.Instance.GetStateCheck(fcE_Party_Player_State.Battle) == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
					fcSingleton<fcGameText>.Instance.GetText("GT_Party_System_Message_13"), fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}

			if (fcSingleton<fcPartyManager>.Instance.GetStateCheck(fcE_Party_Player_State.Ready) == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
					fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_11"), fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}

			if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.Count == fcSingleton<fcPartyManager>.Instance.p_party_info._mission._max_player_count)
			{
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_StartRaidBattleReq(fcSingleton<fcPartyManager>.Instance.p_party_info._mission._key);
			}
			else if (_on.value == true && fcSingleton<fcPartyManager>.Instance.p_party_info._mission != null)
			{
                // Member count 1 or less means the master is alone, so a party is created for the
                // mission key instead of searching for players.
                if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.Count <= 1)
				{
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_CreateRaidPartyReq(fcSingleton<fcPartyManager>.Instance.p_party_info._mission._key);
				}
				else
				{
					fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_FindRaidPartyPlayersReq(fcSingleton<fcPartyManager>.Instance.p_party_info._mission);
				}
					
			}
			else
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Raid_Hard_Mission_Message", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, _HardMission);
			}
		}
		else
		{
			if (fcSingleton<fcPartyManager>.Instance.GetStateCheck(fcE_Party_Player_State.Battle) == true)
			{
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
					fcSingleton<fcGameText>.Instance.GetText("GT_Party_System_Message_13"), fcE_MESSAGE_BOX_TYPE.OK);
				return;
			}

			fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_RaidPartyPlayerReadyReq(fcSingleton<fcPartyManager>.Instance.is_ready == true ? false : true);
		}
	}

	/// <summary>
	/// On OK, a lone player (member count 1 or less) starts an ordinary battle with the mission key
	/// and false, and a multi-member party starts the raid battle.
	/// </summary>
	private void _HardMission(fcE_MESSAGE_BOX_CONFIRM_TYPE confirm)
	{
		if (confirm != fcE_MESSAGE_BOX_CONFIRM_TYPE.OK)
			return;

        if (fcSingleton<fcPartyManager>.Instance.p_party_info.p_member_info.Count <= 1)
		{
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_StartBattleReq(fcSingleton<fcPartyManager>.Instance.p_party_info._mission._key, false);
		}
		else
		{
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.Packet_StartRaidBattleReq(fcSingleton<fcPartyManager>.Instance.p_party_info._mission._key);
		}
	}

	//-----------------------------------------------------------------------------
	private void _UpdateUI()
	{
		// With no party mission the title bar keeps its current text.
		if (fcSingleton<fcPartyManager>.Instance.p_party_info._mission == null)
			return;

		fcSingleton<fcUIManager>.Instance.p_titlebar.SetTilteLabel(fcSingleton<fcPartyManager>.Instance.p_party_info._mission._name);
	}

	/// <summary>
	/// Refreshes the ten skill slots, Skill_0 to Skill_9, under UI_Confirm/SkillList from the deck
	/// matching the selected mission's deck type. Does nothing when no mission is selected.
	/// </summary>
	private void _UpdateSkillInfo()
	{
		if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data == null)
		{
			return;
		}

		List<fcSkillSlotInfo> slot_list = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.GetSkillDeckList(fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._deck_type);

		GameObject skill_list = fcGameObject.FindChild(gameObject, "UI_Confirm");
		skill_list = fcGameObject.FindChild(skill_list, "SkillList");

		for (int i = 0; i < 10; i++)
		{
			GameObject obj = fcGameObject.FindChild(skill_list, "Skill_" + i);
			GameObject lock_obj = fcGameObject.FindChild(obj, "Lock");
			if (lock_obj != null)
			{
				// Restriction levels use 1-based slot numbers, so Skill_0 is checked as slot 1.
				// The lock shows when the check returns more than 0 for the hero's level.
				lock_obj.SetActive(fcSingleton<fcDataManager>.Instance._other_data.CheckSkillstoneIndexRestrictionLevel(i + 1, fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level) > 0);
			}

			UITexture skill_icon = null;
			fcGameObject.FindComponent<UITexture>(obj, "Icon", ref skill_icon);

			if (slot_list != null)
			{
				fcSkillSlotInfo slot_info = slot_list.Find(item => item._slot_index == i);
				if (slot_info != null && slot_info._skill_key != 0)
				{
					fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(slot_info._skill_key);
					// The icon is cleared when the slot's skill isn't found, has grade 0, or is a
					// summon skillstone on a mission that forbids summon skills.
					if (skill == null || skill.p_skill_grade == 0 ||
                        (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data != null && fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._is_not_use_summon_skill && skill.p_data_skill._item_skillstone_type == fcE_ITEM_SKILLSTONE_TYPE.Summon))
					{
						skill_icon.mainTexture = null;
						continue;
					}

					fcDataInfoSkill info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(slot_info._skill_key, fcE_DATAINFO_TYPE.Skill);
					if (info == null)
					{
						skill_icon.mainTexture = null;
						continue;
					}
					fcSingleton<fcUIManager>.Instance.CreateTexture(skill_icon, info._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
				}
				else
				{
					skill_icon.mainTexture = null;
				}
			}
			else
			{
				skill_icon.mainTexture = null;
			}
		}
	}

	/// <summary>
	/// The order matters: the separately parented party view is destroyed, the manager closes the
	/// party scene, the previous scene is opened, and only then is this screen destroyed.
	/// </summary>
	private void _Close()
	{
		if (fcSingleton<fcPartyManager>.Instance.p_party_view != null)
		{
			Destroy(fcSingleton<fcPartyManager>.Instance.p_party_view.gameObject);
		}
		fcSingleton<fcPartyManager>.Instance.ClosePartyScene();
		SceneMoveBack();
		Destroy(gameObject);
	}

	private void SceneMoveBack()
	{
		// A reservation set before, for example by the inventory button, sends the player back to
		// that scene; with none, the stage scene is opened with part 13.
		if (fcSingleton<fcUIManager>.Instance.p_reservation_scene != fcE_UI_TYPE.None)
		{
			fcSingleton<fcUIManager>.Instance.MovePrevScene();
		}
		else
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Stage, 13);
		}
	}

	/// <summary>
	/// Public entry point that runs the same path as the invite window's callback.
	/// </summary>
	public void SendIvite(string user_name)
	{
		_SendInviteCallBack(user_name);
	}

	/// <summary>
	/// Rejects inviting oneself. It then scans the player list items under this screen's parent. An
	/// active item that already shows this name blocks a new invite: one message appears when the
	/// item has no member info and another when it has. Otherwise the name is written onto the
	/// first item at the manager's empty index, the party invitation is sent with the mission key,
	/// and the invite window is closed.
	/// </summary>
	private void _SendInviteCallBack(string user_name)
	{
		if (user_name == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_name)
		{
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
				fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_15"), fcE_MESSAGE_BOX_TYPE.OK);
			return;
		}

		List<GameObject> items = new List<GameObject>();
		fcGameObject.FindChilds(gameObject.transform.parent.gameObject, "UIM_Party_PlayerItem", ref items);
		fcUIM_Party_PlayerList_Item target_item = null;

		for (int i = 0; i < items.Count; ++i)
		{
			fcUIM_Party_PlayerList_Item item = items[i].GetComponent<fcUIM_Party_PlayerList_Item>();
			if (item.gameObject.activeSelf == true && item.p_sender_name == user_name)
			{
				if (item.p_member_info == null || item.p_member_info.player_info == null)
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
						fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_8"), fcE_MESSAGE_BOX_TYPE.OK);
				}
				else
				{
					fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage(
						fcSingleton<fcGameText>.Instance.GetText("GT_Raid_System_Message_13"), fcE_MESSAGE_BOX_TYPE.OK);
				}
				return;
			}

			// Only the item at the manager's first empty index records the invitee's name, after
			// all items were checked for the name.
			if (target_item != null || item.p_index != fcSingleton<fcPartyManager>.Instance.GetEmptyIndex())
				continue;

			target_item = item;
		}

		if (target_item != null)
			target_item.p_sender_name = user_name;

		fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_UnicastScalarReq(user_name,
			fcE_COMMUNITY_CAST_TYPE.CAST_PARTY_INVITATION, fcSingleton<fcPartyManager>.Instance.p_party_info._mission._key);

		if (_invite_window != null)
			_invite_window.Show(false, true);
	}
}
