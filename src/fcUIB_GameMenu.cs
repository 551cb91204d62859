/*
 * Runs the in-battle options menu, which starts hidden. Show(true) copies the current choices from
 * fcUserConfig into NGUI toggle groups. It also pauses single-player battles and sets the state of
 * the zoom, quit and drop-item widgets. Show(false) sends the resume request and hides the
 * drop-item panel. Button clicks arrive in Event_Click as child names, and most option handlers
 * ignore a click on the value already chosen before changing fcUserConfig and, where needed, the
 * battle UI or the server. Clicking Close saves the battle options through
 * fcUserConfig.SaveBattleOption.
 */
using UnityEngine;

public class fcUIB_GameMenu : MonoBehaviour
{
	/// <summary>
	/// These numbers are compared with UIToggle.group, so they must match the group values set on
	/// the menu's toggles. Counting starts at 1: UI_Pos is group 1, Camera_Zoom is group 4 and
	/// Hot_Key is group 9. Inserting or reordering members shifts every later group number.
	/// </summary>
	public enum fcE_GAME_OPTION_TYPE : int
	{
		UI_Pos = 1,
		Smart,
		FingerControl,
		Camera_Zoom,
		Target_Use,
		Target_UI,
		VirtualPad,
		Hero_target,
		Hot_Key
	}

	/// <summary>
	/// These are child object names. Event_Click matches the clicked name against these same
	/// strings, and ResetUILabel and Show use them to find buttons, so renaming one means renaming
	/// the object as well.
	/// </summary>
	const string _BTN_Reconnect	= "BTN_Reconnection";
	const string _BTN_Quit		= "BTN_Quit";

	const string _BTN_Close		= "BTN_Close";
	const string _BTN_Right		= "Right";
	const string _BTN_Left		= "Left";
	const string _BTN_Bottom	= "Bottom";
	const string _BTN_Pad_On	= "VirtualPadOn";
	const string _BTN_Pad_Off	= "VirtualPadOff";
	const string _BTN_TargetUse_On	= "TargetUseOn";
	const string _BTN_TargetUse_Off	= "TargetUseOff";

	const string _btn_zoom_in	= "ZoomIn";
	const string _btn_zoom_out	= "ZoomOut";
	const string _btn_zoom_auto	= "ZoomAuto";

	const string _BTN_HeroTarget_2	= "TwoTarget";
	const string _BTN_HeroTarget_3	= "ThreeTarget";

	const string _BTN_hot_key_on	= "HotKeyOn";
	const string _BTN_hot_key_off	= "HotKeyOff";

	const string _btn_tip	= "Btn_Tip";

	/// <summary>
	/// Awake keeps these so that Show can enable or disable all three zoom buttons, depending on
	/// whether a fcCameraBattleZoom instance exists.
	/// </summary>
	GameObject _go_btn_zoom_in;
	GameObject _go_btn_zoom_out;
	GameObject _go_btn_zoom_auto;

	/// <summary>
	/// Open and close tween found under the child "Ani". When it is null, the menu opens and closes
	/// without animation.
	/// </summary>
	fcUITween _ts;

	/// <summary>
	/// Time of the last Reconnect click. Because it starts at construction time, a click within the
	/// first 10 seconds after the menu is created is refused.
	/// </summary>
	System.DateTime _reconnect_time = System.DateTime.Now;


	private void Awake()
	{
		// Registers each button by child name. Only the zoom buttons' returned objects are kept,
		// because they are the ones Show enables and disables later.
		fcUIEventButton.EventClick( gameObject, _BTN_Reconnect, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_Quit, fcE_SOUND_TYPE.Button );

		fcUIEventButton.EventClick( gameObject, _BTN_Close, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_Right, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_Left, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_Bottom, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_Pad_On, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_Pad_Off, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_TargetUse_On, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_TargetUse_Off, fcE_SOUND_TYPE.Button );

		fcUIEventButton.EventClick( gameObject, _BTN_HeroTarget_2, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_HeroTarget_3, fcE_SOUND_TYPE.Button );

		fcUIEventButton.EventClick( gameObject, _BTN_hot_key_on, fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _BTN_hot_key_off, fcE_SOUND_TYPE.Button );

		fcUIEventButton.EventClick( gameObject, _btn_tip, fcE_SOUND_TYPE.Button );

		_go_btn_zoom_in		= fcUIEventButton.EventClick( gameObject, _btn_zoom_in, fcE_SOUND_TYPE.Button );
		_go_btn_zoom_out	= fcUIEventButton.EventClick( gameObject, _btn_zoom_out, fcE_SOUND_TYPE.Button );
		_go_btn_zoom_auto	= fcUIEventButton.EventClick( gameObject, _btn_zoom_auto, fcE_SOUND_TYPE.Button );

        ResetUILabel();

		// Starting inactive matters for Show, which returns early when activeSelf already equals
		// the request, so the first Show(true) runs the full setup.
		gameObject.SetActive( false );

		fcGameObject.FindComponent<fcUITween>( gameObject, "Ani", ref _ts, true );
	}

	/// <summary>
	/// Sets each title and button caption from a game-text key, and several on/off pairs share the
	/// GT_On and GT_Off keys. It is public so callers can apply the captions again after Awake.
	/// </summary>
	public void ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Title",						"GT_GameMenu" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_Reconnect,			"GT_GM_Reconnection" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_Quit,				"GT_GM_Quit" );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "SwitchLabel",				"GT_GameMenu_Switch_UI" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_Right,				"GT_GameMenu_Switch_UI_Right" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_Left,				"GT_GameMenu_Switch_UI_Left" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_Bottom,			"GT_GameMenu_Switch_UI_Bottom" );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "VirtualPadLabel",			"GT_GameMenu_VirtualPad" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_Pad_On, 			"GT_On" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_Pad_Off,			"GT_Off" );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "TargetUseLabel",				"GT_GameMenu_TargetUse" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_TargetUse_On, 		"GT_On" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_TargetUse_Off,		"GT_Off" );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Label_CamZoom",				"GT_Option_GameCamZoom" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_zoom_in, "GT_Option_GameCamZoom_In" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_zoom_out, "GT_Option_GameCamZoom_Out" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _btn_zoom_auto, "GT_Option_GameCamZoom_Auto" );
		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "HeroTargetLabel",			"GT_GameMenu_HeroTarget" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_HeroTarget_2, 		"GT_GameMenu_HeroTarget2" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_HeroTarget_3,		"GT_GameMenu_HeroTarget3" );

		fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "HotKeyLabel",				"GT_Option_Hot_Key" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_hot_key_on, 		"GT_On" );
		fcSingleton<fcUIManager>.Instance.SetUILabelButton( gameObject, _BTN_hot_key_off,		"GT_Off" );
	}

	public void Show( bool show )
	{
		// Nothing happens when the menu is already in the requested state, so the battle speed
		// requests and widget updates happen once per real open or close.
		if ( gameObject.activeSelf == show )
		{
			return;
		}

		// The macro chat is hidden while the menu is open and shown again when it closes.
		fcSingleton<fcUIManager>.Instance.p_chat.ShowMacroChat( show == false );

		if ( show == true )
		{
			// The zoom buttons get their enabled look only when a fcCameraBattleZoom instance
			// exists. Otherwise all three are shown as disabled.
			if ( null == fcCameraBattleZoom._instant )
			{
				fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_zoom_in, false, true );
				fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_zoom_out, false, true );
				fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_zoom_auto, false, true );
			}
			else
			{
				fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_zoom_in, true, true );
				fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_zoom_out, true, true );
				fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( _go_btn_zoom_auto, true, true );
			}

			// Activation happens before the toggle groups below are set, so the menu's toggles are
			// active while their values are assigned.
			gameObject.SetActive( show );

			// Only non-multiplayer missions are paused with Stop. In a multiplayer mission the
			// battle keeps running while the menu is open. The close branch sends the matching
			// Init request under the same condition.
			if ( !fcSingleton<fcBattleManager>.Instance._mission_data._is_multy_play_mission )
			{
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetBattleSpeedReq( fcE_BATTLE_SPEED_TYPE.Stop );
			}

		    // Layout code 0 checks Right, 1 checks Left, and any other value checks Bottom. These
		    // are the codes Event_Click passes to SetUIType.
		    if ( 0 == fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos )
			{
				CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.UI_Pos, _BTN_Right );
			}
			else if ( 1 == fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos )
			{
				CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.UI_Pos, _BTN_Left );
			}
			else
			{
				CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.UI_Pos, _BTN_Bottom );
			}

			// A zoom mode other than Auto, ZoomOut or ZoomIn clears every toggle in the
			// Camera_Zoom group, so none is checked.
			if ( fcE_CAM_ZOOM_TYPE.Auto == fcSingleton<fcUserConfig>.Instance._cam_zoom_mode )
			{
				CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.Camera_Zoom, _btn_zoom_auto );
			}
			else if ( fcE_CAM_ZOOM_TYPE.ZoomOut == fcSingleton<fcUserConfig>.Instance._cam_zoom_mode )
			{
				CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.Camera_Zoom, _btn_zoom_out );
			}
			else if ( fcE_CAM_ZOOM_TYPE.ZoomIn == fcSingleton<fcUserConfig>.Instance._cam_zoom_mode )
			{
				CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.Camera_Zoom, _btn_zoom_in );
			}
			else
			{
				SetNoneToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.Camera_Zoom );
			}

		    CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.VirtualPad, fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad ? _BTN_Pad_On : _BTN_Pad_Off );
		    CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.Target_Use, fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run ? _BTN_TargetUse_On : _BTN_TargetUse_Off );
		    
		    // A true p_hero_target_2 checks TwoTarget, and false checks ThreeTarget.
		    CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.Hero_target, fcSingleton<fcUserConfig>.Instance.p_hero_target_2 ? _BTN_HeroTarget_2 : _BTN_HeroTarget_3 );
		    CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE.Hot_Key, fcSingleton<fcUserConfig>.Instance.p_enable_hot_key ? _BTN_hot_key_on : _BTN_hot_key_off );

		    if ( null != _ts )
		    {
			    _ts.Forward( null );
			}

			fcSingleton<fcUIManager>.Instance.p_chat.ClearBubble();

			// The drop-item panel stays hidden in TrainingZone and DeathMatch missions. On close
			// it is hidden for every mission type.
			if ( fcE_MISSION_TYPE.TrainingZone != fcSingleton<fcBattleManager>.Instance._mission_data._mission_type &&
				 fcE_MISSION_TYPE.DeathMatch != fcSingleton<fcBattleManager>.Instance._mission_data._mission_type )
			{
				fcSingleton<fcUIManager>.Instance.p_battle_ui.p_drop_item_info.Show( true );
			}

			// The Quit button is looked up by name on each open, since Awake does not keep it.
			// Missions flagged as not exitable give it the disabled look.
			GameObject go_btn_quit = fcGameObject.FindChild( gameObject, _BTN_Quit );

			bool is_enable_btn_color = true;
			if ( true == fcSingleton<fcBattleManager>.Instance._mission_data._is_can_not_exit_mission )
			{
				is_enable_btn_color = false;
			}
			fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( go_btn_quit, is_enable_btn_color, true );
		}
		else
		{
			gameObject.SetActive( false );

			if ( !fcSingleton<fcBattleManager>.Instance._mission_data._is_multy_play_mission )
			{
				fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetBattleSpeedReq( fcE_BATTLE_SPEED_TYPE.Init );
			}

			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_drop_item_info.Show( false );
		}
	}

	/// <summary>
	/// Used as the close tween's callback, so the menu is deactivated after the reverse animation
	/// ends. It is also called directly when there is no tween.
	/// </summary>
	void _Close()
	{
		Show( false );
	}

	/// <summary>
	/// Shows or hides the battle virtual pad. It does nothing if the battle UI or its pad does not
	/// exist.
	/// </summary>
	void ResetVirtualPad( bool show )
	{
		if ( null != fcSingleton<fcUIManager>.Instance.p_battle_ui &&
			 null != fcSingleton<fcUIManager>.Instance.p_battle_ui.p_virtual_pad )
		{
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_virtual_pad.Show(show);
		}
	}

	/// <summary>
	/// Dispatches a click by button name. Most option handlers return at once if the value is
	/// already chosen, so repeated clicks send no duplicate packets or layout changes.
	/// </summary>
	void Event_Click( string name )
	{
		if ( _BTN_Reconnect == name )
		{
			// Reconnects only when more than 10 seconds have passed since the previous click;
			// otherwise a message box is shown. Example: after an allowed click at 0 s, a click at
			// 5 s is refused. A click at 12 s is refused too, because only 7 s have passed since
			// the 5 s click.
			if ( 10 < ( System.DateTime.Now - _reconnect_time ).TotalSeconds )
			{
				// Closes the current connection with code 0, then connects through the load
				// balancer for the player's world number.
				fcSingleton<fcNetManager>.Instance.NetClose( 0 );
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Loadbalance.ConnectLoadbalance( fcSingleton<fcPlayerInfo>.Instance.p_world_no );
			}
			else
			{
				string str = fcSingleton<fcGameText>.Instance.GetText( "GT_Reconnect_message" );
				fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessage( str, fcE_MESSAGE_BOX_TYPE.OK );
			}

			// The timestamp also updates on refused clicks, so clicking repeatedly keeps extending
			// the wait.
			_reconnect_time = System.DateTime.Now;
		}
		else if ( _btn_zoom_in == name )
		{
			// UpdateZoomMode runs only when the mode actually changes; clicking the current mode
			// does nothing.
			if ( fcE_CAM_ZOOM_TYPE.ZoomIn != fcSingleton<fcUserConfig>.Instance._cam_zoom_mode )
			{
				fcCameraBattleZoom.UpdateZoomMode( fcE_CAM_ZOOM_TYPE.ZoomIn );
			}	
		}
		else if ( _btn_zoom_auto == name )
		{
			if ( fcE_CAM_ZOOM_TYPE.Auto != fcSingleton<fcUserConfig>.Instance._cam_zoom_mode )
			{
				fcCameraBattleZoom.UpdateZoomMode( fcE_CAM_ZOOM_TYPE.Auto );
			}
		}
		else if ( _btn_zoom_out == name )
		{
			if ( fcE_CAM_ZOOM_TYPE.ZoomOut != fcSingleton<fcUserConfig>.Instance._cam_zoom_mode )
			{
				fcCameraBattleZoom.UpdateZoomMode( fcE_CAM_ZOOM_TYPE.ZoomOut );
			}
		}
		else if ( _BTN_Right == name )
		{
			// Clicking the layout already in use does nothing. Otherwise the battle UI switches to
			// code 0, and the virtual pad is shown again if it is enabled in the config.
			if ( 0 == fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos )
			{
				return;
			}

			fcSingleton<fcUIManager>.Instance.p_battle_ui.SetUIType( 0 );
		    if ( fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad )
		    {
		        ResetVirtualPad( true );
            }
		}
		else if ( _BTN_Left == name )
		{
			if ( 1 == fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos )
			{
				return;
			}

			fcSingleton<fcUIManager>.Instance.p_battle_ui.SetUIType( 1 );
		    if ( fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad )
		    {
		        ResetVirtualPad( true );
            }
		}
		else if ( _BTN_Bottom == name )
		{
			if ( 2 == fcSingleton<fcUserConfig>.Instance.p_skill_button_right_pos )
			{
				return;
			}

			fcSingleton<fcUIManager>.Instance.p_battle_ui.SetUIType( 2 );
		    if ( fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad )
		    {
		        ResetVirtualPad( true );
            }
		}
		else if ( _BTN_Pad_On == name )
		{
			if ( fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad )
			{
				return;
			}

			// EnableVirtualPad stores the setting and shows or hides the pad in one step.
			EnableVirtualPad( true );
		}
		else if ( _BTN_Pad_Off == name )
		{
			if ( !fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad )
			{
				return;
			}

			EnableVirtualPad( false );
		}
		else if ( _BTN_TargetUse_On == name )
		{
			if ( fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run )
			{
				return;
			}

			// Only the config flag changes here. No packet is sent, unlike the hero target option.
			fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run = true;
		}
		else if ( _BTN_TargetUse_Off == name )
		{
			if ( !fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run )
			{
				return;
			}

			fcSingleton<fcUserConfig>.Instance.p_target_use_skill_run = false;
		}
		else if ( _BTN_HeroTarget_2 == name )
		{
			if ( fcSingleton<fcUserConfig>.Instance.p_hero_target_2 )
			{
				return;
			}

			// The new value is stored first, then sent to the server with
			// Packet_HeroTargetTypeReq.
			fcSingleton<fcUserConfig>.Instance.p_hero_target_2 = true;
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_HeroTargetTypeReq( fcSingleton<fcUserConfig>.Instance.p_hero_target_2 );
		}
		else if ( _BTN_HeroTarget_3 == name )
		{
			if ( !fcSingleton<fcUserConfig>.Instance.p_hero_target_2 )
			{
				return;
			}

			fcSingleton<fcUserConfig>.Instance.p_hero_target_2 = false;
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_HeroTargetTypeReq( fcSingleton<fcUserConfig>.Instance.p_hero_target_2 );
		}
		else if ( _BTN_Quit == name )
		{
			// Quitting needs confirmation; the message box passes the chosen button to
			// ConfirmGameQuit.
			fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText( "GT_BattleQuit", fcE_MESSAGE_BOX_TYPE.OK_CANCEL, ConfirmGameQuit );
		}
		else if ( _BTN_Close == name )
		{
			// With a tween, the reverse animation plays and _Close runs when it finishes, but only
			// if the menu is active. Without a tween the menu closes at once.
			if ( _ts != null )
			{
				if ( gameObject.activeSelf )
				{
					_ts.Reverse( _Close );
				}
			}
			else
			{
				_Close();
			}
			
			// Battle options are saved on every Close click, even when the menu was already
			// inactive. This is the only place this class saves them.
			fcSingleton<fcUserConfig>.Instance.SaveBattleOption();
		}
		else if ( _btn_tip == name )
		{
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip( fcSingleton<fcGameText>.Instance.GetText( "GT_Help_Tip_BattleMenu" ), string.Empty );
		}
		else if ( _BTN_hot_key_on == name )
		{
			if ( fcSingleton<fcUserConfig>.Instance.p_enable_hot_key )
			{
				return;
			}

			// After the flag changes, the battle UI refreshes its hot key display through
			// UpdateHotKey.
			fcSingleton<fcUserConfig>.Instance.p_enable_hot_key = true;
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.UpdateHotKey();
		}
		else if ( _BTN_hot_key_off == name )
		{
			if ( !fcSingleton<fcUserConfig>.Instance.p_enable_hot_key )
			{
				return;
			}

			fcSingleton<fcUserConfig>.Instance.p_enable_hot_key = false;
			fcSingleton<fcUIManager>.Instance.p_battle_ui.p_battle_ui.UpdateHotKey();
		}
	}

	/// <summary>
	/// On OK, asks the server to finish the battle and, if a tutorial is running, resets it. Any
	/// other result does nothing.
	/// </summary>
	void ConfirmGameQuit( fcE_MESSAGE_BOX_CONFIRM_TYPE type )
	{
		if ( fcE_MESSAGE_BOX_CONFIRM_TYPE.OK == type )
		{
			fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq( true );

			if ( fcSingleton<fcTutorialManager>.Instance.p_is_running )
			{
				fcSingleton<fcTutorialManager>.Instance.ResetTutorial();
			}
		}
	}

    /// <summary>
    /// Writes the config flag, then applies it to the pad. If the battle UI or pad is missing, only
    /// the flag changes.
    /// </summary>
    public void EnableVirtualPad(bool enable)
    {
        fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad = enable;
        ResetVirtualPad(enable);
    }

	/// <summary>
	/// Hands the enum to fcUIManager as its int group number, together with the child name of the
	/// toggle to check.
	/// </summary>
	void CheckToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE group, string name )
	{
		fcSingleton<fcUIManager>.Instance.CheckToggleGroup( (int)group, name );
	}

	/// <summary>
	/// Unchecks every toggle in NGUI's static UIToggle.list whose group equals the enum's number,
	/// leaving none checked. Toggles in other groups are untouched.
	/// </summary>
	void SetNoneToggleGroup( fcUIB_GameMenu.fcE_GAME_OPTION_TYPE group )
	{
		for ( int i = 0; i < UIToggle.list.size; ++i )
		{
			UIToggle toggle = UIToggle.list[i];
			if ( toggle.group == (int)group )
			{
				toggle.value = false;
			}
		}
	}

	/// <summary>
	/// Finds two children by name and gives both the same enabled or disabled button look.
	/// </summary>
	void EnableButtons( bool enabel, string name1, string name2 )
	{
		GameObject go = fcGameObject.FindChild( gameObject, name1 );
		fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( go, enabel, true );
		go = fcGameObject.FindChild( gameObject, name2 );
		fcSingleton<fcUIManager>.Instance.SetUIButton_EndbleColor( go, enabel, true );
	}
}
