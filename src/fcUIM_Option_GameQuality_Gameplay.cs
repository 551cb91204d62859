/*
 * Two option panels bind NGUI toggles and buttons to the option record held by the fcUserConfig
 * singleton. The quality panel lets the player pick a preset (High, Normal or Low) that writes
 * base quality, resolution, frame rate, fog and uniform together, or set each of those through its
 * own toggle group. After a preset click or a change to the base, resolution or frame group, it
 * rechecks whether the stored values still match the stored preset and highlights that preset's
 * button only if they do. The gameplay panel mirrors five message flags and the virtual pad flag,
 * and shows a rating information popup when IsKoreaPlayer returns true. Both panels find their
 * controls in Awake and fill the toggles from the config through _SetOption, whose writes can
 * travel back through the onChange handlers.
 */
using UnityEngine;

public class fcUIM_Option_GameQuality : fcUIPart
{
	/// <summary>
	/// Preset buttons returned by EventClick in Awake; each has a child named Background whose
	/// sprite marks the highlighted preset.
	/// </summary>
	private GameObject 	_go_quality_hi;
	private GameObject 	_go_quality_normal;
	private GameObject 	_go_quality_low;
	/// <summary>
	/// Background sprites of the preset buttons; UpdateQualityMode sets one to BTN_Tab2 for the
	/// highlighted preset and the rest to BTN_Tab3.
	/// </summary>
	private UISprite	_sprite_quality_hi;
	private UISprite	_sprite_quality_normal;
	private UISprite	_sprite_quality_low;

	/// <summary>
	/// Base quality group; Update_Quality_Base maps hi, normal and low to fcE_GRAPHIC_QUALITY High,
	/// Normal and Low in _game_quality_base.
	/// </summary>
	private UIToggle	_toggle_hi;
	private UIToggle	_toggle_normal;
	private UIToggle	_toggle_low;

	/// <summary>
	/// Resolution group; FullHD, HD and SD map to High, Normal and Low in _game_quality_resolution.
	/// </summary>
	private UIToggle	_toggle_fullhd;
	private UIToggle	_toggle_hd;
	private UIToggle	_toggle_sd;

	/// <summary>
	/// Frame group; the 60, 30 and 15 toggles map to High, Normal and Low in _game_quality_frame.
	/// </summary>
	private UIToggle	_toggle_60;
	private UIToggle	_toggle_30;
	private UIToggle	_toggle_15;

	/// <summary>
	/// Single on/off toggles whose values are copied straight into the matching boolean fields of
	/// the option record.
	/// </summary>
	private UIToggle	_toggle_fog;
	private UIToggle	_toggle_sleep;
	private UIToggle	_toggle_uniform;

	/// <summary>
	/// Each name is used to register the click in Awake, to identify the button in Event_Click and
	/// to set its label in ResetUILabel, so editing one string affects all three.
	/// </summary>
	string 				_btn_quality_hi				= "Btn_Quality_Hi";				// 최상
	string 				_btn_quality_normal			= "Btn_Quality_Normal";			// 보통
	string 				_btn_quality_low			= "Btn_Quality_Low";			// 낮음

	void Awake()
	{		
		// The returned button object is kept so its Background sprite can be looked up next.
		_go_quality_hi			= fcUIEventButton.EventClick(		this.gameObject,		_btn_quality_hi,			fcE_SOUND_TYPE.Button	);
		_go_quality_normal		= fcUIEventButton.EventClick(		this.gameObject,		_btn_quality_normal,		fcE_SOUND_TYPE.Button	);
		_go_quality_low			= fcUIEventButton.EventClick(		this.gameObject,		_btn_quality_low,			fcE_SOUND_TYPE.Button	);

		fcGameObject.FindComponent<UISprite>(	_go_quality_hi,				"Background",				ref		_sprite_quality_hi,		false	);
		fcGameObject.FindComponent<UISprite>(	_go_quality_normal,			"Background",				ref		_sprite_quality_normal,	false	);
		fcGameObject.FindComponent<UISprite>(	_go_quality_low,			"Background",				ref		_sprite_quality_low,	false	);

		// The three toggles of a group share one handler, and that handler reads all three, so it
		// does not matter which toggle raised the change.
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_High",				ref		_toggle_hi,				false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Base)) ); 
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_Normal",			ref		_toggle_normal,			false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Base)) ); 
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_Low",				ref		_toggle_low,			false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Base)) ); 

		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_FullHD",			ref		_toggle_fullhd,			false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Resolution)) ); 
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_HD",				ref		_toggle_hd,				false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Resolution)) ); 
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_SD",				ref		_toggle_sd,				false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Resolution)) ); 

		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_60",				ref		_toggle_60,				false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Frame)) ); 
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_30",				ref		_toggle_30,				false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Frame)) ); 
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_15",				ref		_toggle_15,				false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Frame)) ); 

		// Fog, uniform and sleep each get their own handler because they store a single boolean
		// rather than a three-level value.
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_Fog",				ref		_toggle_fog,			false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Fog)) ); 
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_Uniform",			ref		_toggle_uniform,		false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Uniform)) ); 
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,			"Toggle_Sleep",				ref		_toggle_sleep,			false	).onChange.Add( new EventDelegate(new EventDelegate.Callback(Update_Quality_Sleep)) ); 

		// Awake only binds controls and sets labels; the toggles are filled from the config later,
		// when ChangePart runs.
		ResetUILabel();
	}

	/// <summary>
	/// Texts for the buttons, headings and toggles; the last argument is true for the GT_ keys and
	/// false only for the three frame toggles, which get literal numbers.
	/// </summary>
	public	void	ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	_btn_quality_hi,				"GT_Option_Quality_High",							true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	_btn_quality_normal,			"GT_Option_Quality_Normal",							true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	_btn_quality_low,				"GT_Option_Quality_Low",							true	);

		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,	"Label_Quality",				"GT_Option_Quality",								true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,	"Label_Resolution",				"GT_Option_Quality_Resolution",						true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,	"Label_FPS",					"GT_Option_Quality_Frame",							true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,	"Label_Fog",					"GT_Option_Quality_Fog",							true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,	"Label_Uniform",				"GT_Option_Quality_Uniform",						true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,	"Label_Sleep",					"GT_Option_Quality_Sleep",							true	);	

		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	"Toggle_High",					"GT_Option_Quality_Base_High",						true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	"Toggle_Normal",				"GT_Option_Quality_Base_Normal",					true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	"Toggle_Low",					"GT_Option_Quality_Base_Low",						true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	"Toggle_FullHD",				"GT_Option_Quality_FullHD",							true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	"Toggle_HD",					"GT_Option_Quality_HD",								true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	"Toggle_SD",					"GT_Option_Quality_SD",								true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	"Toggle_60",					"60",												false	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	"Toggle_30",					"30",												false	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,	"Toggle_15",					"24",												false	);
	}
	
	public override void ClosePart()
	{
	}

	/// <summary>
	/// Runs each time this part is switched to and pushes the stored config into the toggles.
	/// </summary>
	public override void ChangePart()
	{
		_SetOption();
	}

	/// <summary>
	/// The clicked name is compared against the three preset button names; any other name is
	/// ignored.
	/// </summary>
	void Event_Click(string strName)
	{
		if (strName == _btn_quality_hi)
		{
			Set_QualityMode(fcE_GRAPHIC_QUALITY_MODE.High);
		}
		else if (strName == _btn_quality_normal)
		{
			Set_QualityMode(fcE_GRAPHIC_QUALITY_MODE.Normal);
		}	
		else if (strName == _btn_quality_low)
		{
			Set_QualityMode(fcE_GRAPHIC_QUALITY_MODE.Low);
		}
	}

	/// <summary>
	/// The else-if order means hi wins if more than one toggle reads true; if none does, as can
	/// happen mid-switch inside a group, nothing is stored but the highlight is still recomputed.
	/// </summary>
	void Update_Quality_Base()
	{
		if (_toggle_hi.value)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base= fcE_GRAPHIC_QUALITY.High;
		}
		else if (_toggle_normal.value)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base  = fcE_GRAPHIC_QUALITY.Normal;
		}
		else if (_toggle_low.value)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base  = fcE_GRAPHIC_QUALITY.Low;
		}

		// A change here never touches _game_quality_mode; it only decides whether that mode's
		// button stays highlighted.
		UpdateQualityMode();
	}

	void Update_Quality_Resolution()
	{
		if (_toggle_fullhd.value)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution  = fcE_GRAPHIC_QUALITY.High;
		}
		else if (_toggle_hd.value)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution  = fcE_GRAPHIC_QUALITY.Normal;
		}
		else if (_toggle_sd.value)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution  = fcE_GRAPHIC_QUALITY.Low;
		}

		UpdateQualityMode();
	}

	void Update_Quality_Frame()
	{
		if (_toggle_60.value)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame = fcE_GRAPHIC_QUALITY.High;
		}
		else if (_toggle_30.value)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame  = fcE_GRAPHIC_QUALITY.Normal;
		}
		else if (_toggle_15.value)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame  = fcE_GRAPHIC_QUALITY.Low;
		}

		UpdateQualityMode();
	}

	void Update_Quality_Fog()
	{
		fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_fog = _toggle_fog.value;
	}

	void Update_Quality_Uniform()
	{
		fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_uniform  = _toggle_uniform.value;
	}

	/// <summary>
	/// Besides storing the flag, applies it at once through Unity's Screen.sleepTimeout.
	/// </summary>
	void Update_Quality_Sleep()
	{
		fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_sleep  = _toggle_sleep.value;
		if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_sleep)
		{
			// 시스템에 따라 설정됨
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}
		else
		{
			// 디바이스 꺼짐 방지
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
	}

	void UpdateQualityMode()
	{
		// If the values no longer match the stored preset, no preset button is highlighted.
		// Example: after choosing High, picking the 30 toggle stores frame Normal,
		// Check_QualityMode(High) fails on the frame test, and all three sprites become BTN_Tab3.
		if (Check_QualityMode(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_mode ) == false)
		{
			_sprite_quality_hi.spriteName							= "BTN_Tab3";
			_sprite_quality_normal.spriteName						= "BTN_Tab3";
			_sprite_quality_low.spriteName							= "BTN_Tab3";
		}
		else
		{
			// Only one sprite becomes BTN_Tab2, chosen by the stored mode; a mode outside the
			// three leaves the sprites as they were.
			if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_mode == fcE_GRAPHIC_QUALITY_MODE.High)
			{
				_sprite_quality_hi.spriteName						= "BTN_Tab2";
				_sprite_quality_normal.spriteName					= "BTN_Tab3";
				_sprite_quality_low.spriteName						= "BTN_Tab3";
			}
			else if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_mode == fcE_GRAPHIC_QUALITY_MODE.Normal)
			{
				_sprite_quality_hi.spriteName						= "BTN_Tab3";
				_sprite_quality_normal.spriteName					= "BTN_Tab2";
				_sprite_quality_low.spriteName						= "BTN_Tab3";
			}
			else if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_mode == fcE_GRAPHIC_QUALITY_MODE.Low)
			{
				_sprite_quality_hi.spriteName						= "BTN_Tab3";
				_sprite_quality_normal.spriteName					= "BTN_Tab3";
				_sprite_quality_low.spriteName						= "BTN_Tab2";	
			}
		}
	}

	/// <summary>
	/// Returns true only when base, frame, resolution and fog equal the preset's values; uniform
	/// and sleep are not compared. Normal expects frame High, the same as High, so the 60 toggle
	/// belongs to both presets. A mode other than the three skips every test and returns true.
	/// </summary>
	bool	Check_QualityMode(fcE_GRAPHIC_QUALITY_MODE mode)
	{
		if (mode == fcE_GRAPHIC_QUALITY_MODE.High)
		{
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base != fcE_GRAPHIC_QUALITY.High 				)		return false;
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame != fcE_GRAPHIC_QUALITY.High				)		return false;
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution != fcE_GRAPHIC_QUALITY.High 		)		return false;
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_fog == false						)		return false;
		
		}
		else if (mode == fcE_GRAPHIC_QUALITY_MODE.Normal)
		{
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base != fcE_GRAPHIC_QUALITY.Normal 			)		return false;
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame != fcE_GRAPHIC_QUALITY.High				)		return false;
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution != fcE_GRAPHIC_QUALITY.Normal 	)		return false;
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_fog == true						)		return false;
		}
		else if (mode == fcE_GRAPHIC_QUALITY_MODE.Low)
		{
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base != fcE_GRAPHIC_QUALITY.Low 				)		return false;
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame != fcE_GRAPHIC_QUALITY.Low				)		return false;
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution != fcE_GRAPHIC_QUALITY.Low 		)		return false;
			if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_fog == true						)		return false;
		
		}
			
		return true;
	}

	/// <summary>
	/// Writes the mode and five preset values into the config, recomputes the highlight, then
	/// copies the values into the toggles. Uniform is set true only by Low, and sleep is never
	/// touched by a preset.
	/// </summary>
	void		Set_QualityMode(fcE_GRAPHIC_QUALITY_MODE mode)
	{
		if (mode == fcE_GRAPHIC_QUALITY_MODE.High)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_mode		= fcE_GRAPHIC_QUALITY_MODE.High;

			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base		= fcE_GRAPHIC_QUALITY.High;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame	= fcE_GRAPHIC_QUALITY.High;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution= fcE_GRAPHIC_QUALITY.High;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_fog	= true;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_uniform	= false;

			// The values were just written to match this mode, so Check_QualityMode passes and
			// this preset's sprite becomes BTN_Tab2.
			UpdateQualityMode();
		}
		else if (mode == fcE_GRAPHIC_QUALITY_MODE.Normal)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_mode		= fcE_GRAPHIC_QUALITY_MODE.Normal;

			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base		= fcE_GRAPHIC_QUALITY.Normal;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame	= fcE_GRAPHIC_QUALITY.High;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution= fcE_GRAPHIC_QUALITY.Normal;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_fog	= false;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_uniform	= false;
			UpdateQualityMode();
		}
		else if (mode == fcE_GRAPHIC_QUALITY_MODE.Low)
		{
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_mode		= fcE_GRAPHIC_QUALITY_MODE.Low;

			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base		= fcE_GRAPHIC_QUALITY.Low;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame	= fcE_GRAPHIC_QUALITY.Low;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution= fcE_GRAPHIC_QUALITY.Low;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_fog	= false;
			fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_uniform	= true;
			UpdateQualityMode();
		}
		
		// Runs after the config is written, so any onChange handlers fired by the toggle updates
		// read toggles that already show the preset and store the same values back.
		_SetOption();
	}

	/// <summary>
	/// Checks the toggle matching each stored three-level value; a value outside High, Normal and
	/// Low leaves that group as it is.
	/// </summary>
	void _SetOption()
	{
		if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base == fcE_GRAPHIC_QUALITY.High)
			_toggle_hi.Set(true);
		else if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base == fcE_GRAPHIC_QUALITY.Normal)
			_toggle_normal.Set(true);
		else if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_base == fcE_GRAPHIC_QUALITY.Low)
			_toggle_low.Set(true);

		if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution == fcE_GRAPHIC_QUALITY.High)
			_toggle_fullhd.Set(true);
		else if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution == fcE_GRAPHIC_QUALITY.Normal)
			_toggle_hd.Set(true);
		else if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_resolution == fcE_GRAPHIC_QUALITY.Low)
			_toggle_sd.Set(true);

		if (fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame == fcE_GRAPHIC_QUALITY.High)
			_toggle_60.Set(true);
		else if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame == fcE_GRAPHIC_QUALITY.Normal)
			_toggle_30.Set(true);
		else if(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_frame == fcE_GRAPHIC_QUALITY.Low)
			_toggle_15.Set(true);

		// Fog, uniform and sleep are copied directly; if setting the sleep toggle raises its
		// onChange, Update_Quality_Sleep reapplies Screen.sleepTimeout from the stored flag.
		_toggle_fog.Set(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_fog);
		_toggle_uniform.Set(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_uniform);
		_toggle_sleep.Set(fcSingleton<fcUserConfig>.Instance._option_info._game_quality_use_sleep);
	}
}


/// <summary>
/// Options page for message notifications, the virtual pad and, when IsKoreaPlayer is true, the
/// rating information popup.
/// </summary>
public class fcUIM_Option_Gameplay : fcUIPart
{
	/// <summary>
	/// These names identify the pad buttons in Event_Click and are passed to CheckToggleGroup in
	/// ChangePart.
	/// </summary>
	const string			_BTN_Pad_On					= "VirtualPadOn";
	const string			_BTN_Pad_Off				= "VirtualPadOff";

    #region Message On Off
	/// <summary>
	/// Each toggle writes its own boolean in the option record through a lambda attached in Awake.
	/// </summary>
	private UIToggle		_game_message_stock;
	private UIToggle		_game_message_stamina_normal;
	private UIToggle		_game_message_stamina_raid;
	private UIToggle		_game_message_stamina_battlezone;
	private UIToggle		_game_message_freebox;

	#endregion

    /// <summary>
    /// Popup opened by the grade info button and hidden again by its own button or by ChangePart.
    /// </summary>
    private GameObject      _go_game_grade_infopopup;  

	/// <summary>
	/// Object names of the button that opens the popup and the one that closes it; both are
	/// compared in Event_Click.
	/// </summary>
	private string			_btn_game_grade_info		= "BTN_GameGradeInfo";
	private string			_btn_game_grade_info_popup	= "BTN_GameGradeInfoPopup";

	void Awake()
	{
		fcUIEventButton.EventClick(	this.gameObject,	_BTN_Pad_On,					fcE_SOUND_TYPE.Button	);
		fcUIEventButton.EventClick(	this.gameObject,	_BTN_Pad_Off,					fcE_SOUND_TYPE.Button	);

		_go_game_grade_infopopup = fcGameObject.FindChild(this.gameObject, "GameGradeInfoPopup");
		// Starts hidden in every region; only the grade info button can show it.
		_go_game_grade_infopopup.SetActive(false);

		// In this branch both popup buttons get click events and the close button is moved to the
		// world origin; otherwise the opening button is deactivated, leaving no way to show the
		// popup.
		if (fcGameServiceType.IsKoreaPlayer() == true)
		{
			fcUIEventButton.EventClick(	this.gameObject,	_btn_game_grade_info,			fcE_SOUND_TYPE.Button	);
			fcUIEventButton.EventClick( this.gameObject,	_btn_game_grade_info_popup, 	fcE_SOUND_TYPE.Button 	).transform.position = Vector3.zero;
		}
		else 
		{
			fcGameObject.FindChild(this.gameObject, _btn_game_grade_info).SetActive(false);
		}

		fcGameObject.FindComponent<UIToggle>(	this.gameObject,	"Toggle_MessageStock",		        ref		_game_message_stock,			false				);
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,	"Toggle_MessageStaminaNormal",      ref		_game_message_stamina_normal,	false				);
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,	"Toggle_MessageStaminaRaid",        ref		_game_message_stamina_raid,	    false				);
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,	"Toggle_MessageStaminaBattleZone",  ref		_game_message_stamina_battlezone,false				);
		fcGameObject.FindComponent<UIToggle>(	this.gameObject,	"Toggle_MessageFreeBox",	    	ref		_game_message_freebox,	    	false				);

		// Each lambda reads its toggle at call time, so the stored flag always equals the toggle's
		// value after the change.
		_game_message_stock.onChange.Add( new EventDelegate( () => { fcSingleton<fcUserConfig>.Instance._option_info._use_message_stock = _game_message_stock.value; } ) );
		_game_message_stamina_normal.onChange.Add( new EventDelegate( () => { fcSingleton<fcUserConfig>.Instance._option_info._use_message_stamina_normal = _game_message_stamina_normal.value; } ) );
		_game_message_stamina_raid.onChange.Add( new EventDelegate( () => { fcSingleton<fcUserConfig>.Instance._option_info._use_message_stamina_raid = _game_message_stamina_raid.value; } ) );
		_game_message_stamina_battlezone.onChange.Add( new EventDelegate( () => { fcSingleton<fcUserConfig>.Instance._option_info._use_message_stamina_battlezone = _game_message_stamina_battlezone.value; } ) );
		_game_message_freebox.onChange.Add( new EventDelegate( () => { fcSingleton<fcUserConfig>.Instance._option_info._use_message_freebox = _game_message_freebox.value; } ) );
		
		// Runs after the handlers are attached, so filling the toggles can trigger them; each
		// writes back the value it just read from the config, leaving the config unchanged.
		_SetOption();

		ResetUILabel();
	}

	/// <summary>
	/// Labels for the message toggles and pad buttons are always set; the rating board labels only
	/// under the same IsKoreaPlayer test Awake used for the button.
	/// </summary>
	public	void	ResetUILabel()
	{
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,			"Label_HideDragObject",			        "GT_Option_HideDragObject",									                                true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,			"Label_MessageStock",			        "GT_Option_Message_Stock",					                                true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,			"Label_MessageStaminaNormal",			"GT_Option_Message_StaminaNormal",					                        true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,			"Label_MessageStaminaRaid",			    "GT_Option_Message_StaminaRaid",					                        true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,			"Label_MessageStaminaBattleZone",	    "GT_Option_Message_StaminaBattleZone",					                    true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,			"Label_MessageFreeBox",					"GT_Option_Message_FreeBox",											true	);
		fcSingleton<fcUIManager>.Instance.SetUILabel(		this.gameObject,			"VirtualPadLabel",								"GT_GameMenu_VirtualPad",												true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,			_BTN_Pad_On,									"GT_On",					                                            true	);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,			_BTN_Pad_Off,									"GT_Off",					                                            true	);

		if (fcGameServiceType.IsKoreaPlayer() == true)
		{
			fcSingleton<fcUIManager>.Instance.SetUILabelButton(	this.gameObject,			_btn_game_grade_info,				"GT_KOREA_GameRatingBoard_Btn",										    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_GameName",					"GT_KOREA_GameRatingBoard_GameTitle",								    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_GameNameLabel",				"GT_KOREA_GameRatingBoard_GameTitle_Value",							    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_Producer",					"GT_KOREA_GameRatingBoard_Company",									    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_ProducerLabel",				"GT_KOREA_GameRatingBoard_Company_Value",							    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_GameGradeInfo",				"GT_KOREA_GameRatingBoard_Rank",									    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_GameGradeInfoLabel",			"GT_KOREA_GameRatingBoard_Rank_Value",								    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_ProductionDate",				"GT_KOREA_GameRatingBoard_Day",										    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_ProductionDateLabel",		"GT_KOREA_GameRatingBoard_Day_Value",				                    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_ClassificationNumber",		"GT_KOREA_GameRatingBoard_Code",	                                    true	);
			fcSingleton<fcUIManager>.Instance.SetUILabel(	this.gameObject,			"Label_ClassificationNumberLabel",	"GT_KOREA_GameRatingBoard_Code_Value",	                                true	);
		}
	}

	/// <summary>
	/// Hides the popup so it is not left open when this part is shown again.
	/// </summary>
	public override void ChangePart()
	{
		//	어떤 파트로 전환할때 팝업 닫기
		_go_game_grade_infopopup.SetActive(false);
		// Marks whichever pad button matches the current p_enable_virtual_pad value within group
		// 7, so the buttons show the stored flag each time the part is shown.
		fcSingleton<fcUIManager>.Instance.CheckToggleGroup(7, fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad ? _BTN_Pad_On : _BTN_Pad_Off);
	}
	
	public override void ClosePart()
	{
	}

    /// <summary>
    /// Popup buttons only toggle the popup's active state; pad buttons change the stored pad flag.
    /// </summary>
    void Event_Click(string strName)
    {       
        if (strName == _btn_game_grade_info)
        {
            _go_game_grade_infopopup.SetActive(true);
        }
        else if (strName == _btn_game_grade_info_popup)
        {
            _go_game_grade_infopopup.SetActive(false);
        }
        else if (strName == _BTN_Pad_On)
        {
            // Returns early when the flag already has the requested value, so p_enable_virtual_pad
            // is assigned only on an actual change.
            if (fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad)
                return;
            fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad = true;
        }
        else if (strName == _BTN_Pad_Off)
        {
            if (!fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad)
                return;
            fcSingleton<fcUserConfig>.Instance.p_enable_virtual_pad = false;
        }       
    }

	/// <summary>
	/// Copies the five message flags into their toggles; in this class it runs only from Awake,
	/// unlike the quality panel, which refreshes in ChangePart.
	/// </summary>
	void _SetOption()
	{
        _game_message_stock.value                       = fcSingleton<fcUserConfig>.Instance._option_info._use_message_stock;
        _game_message_stamina_normal.value              = fcSingleton<fcUserConfig>.Instance._option_info._use_message_stamina_normal;
        _game_message_stamina_raid.value                = fcSingleton<fcUserConfig>.Instance._option_info._use_message_stamina_raid;
        _game_message_stamina_battlezone.value          = fcSingleton<fcUserConfig>.Instance._option_info._use_message_stamina_battlezone;
        _game_message_freebox.value                     = fcSingleton<fcUserConfig>.Instance._option_info._use_message_freebox;
    }
}
