/*
 * Drives the hero-info menu frame: six tab buttons that switch hero-info scenes, their selection
 * highlights and notification markers, a smithing-event marker, and a slide tween on the
 * Control_Pos child that runs when the menu opens and closes. Awake binds the buttons and child
 * objects once. After that, SceneChange refreshes the markers and tab layout, and UpdateSelect
 * highlights the active tab. Two static flags, shared by every instance, gate the tween:
 * SetTweemAnimation arms both, OnEnable consumes the start flag, and OnClick_Exit clears the end
 * flag so that tab clicks and further exits are ignored until the flags are armed again.
 */
using UnityEngine;

public class fcUIM_HeroInfo_View_Base : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// The same constants are passed to fcUIEventButton.EventClick in Awake and compared in
	/// Event_Click, so both uses must stay in step.
	/// </summary>
	const string	_btn_equip		= "Btn_Equip";
	const string	_btn_skill		= "Btn_Skill";
	const string	_btn_smithing	= "Btn_Smithing";
	const string	_btn_artifact	= "Btn_Artifact";
	const string	_btn_warehouse	= "Btn_Warehouse";
	const string	_btn_avatar		= "Btn_Costume";
	/// <summary>
	/// Tab button objects returned by EventClick; each one's Notify child is cached in the matching
	/// _go_notify_ field.
	/// </summary>
	GameObject		_go_equip;
	GameObject 		_go_skill;
	GameObject 		_go_smithing;
	GameObject 		_go_artifact;
	GameObject 		_go_warehouse;
	GameObject 		_go_avatar;
	/// <summary>
	/// Highlight objects under this view; UpdateSelect keeps at most one of them active.
	/// </summary>
	GameObject		_select_equip;
	GameObject		_select_skill;
	GameObject		_select_smithing;
	GameObject		_select_artifact;
	GameObject		_select_warehouse;
	GameObject		_select_avatar;
	GameObject		_go_notify_equip;
	GameObject 		_go_notify_skill;
	GameObject 		_go_notify_smithing;
	GameObject 		_go_notify_artifact;
	GameObject 		_go_notify_warehouse;
	GameObject 		_go_notify_avatar;

	/// <summary>
	/// Static, so the flag is shared by all instances and keeps its value while this object is
	/// disabled and re-enabled; SetTweemAnimation sets it and OnEnable reads and clears it.
	/// </summary>
	static bool 	_start_animation;
	/// <summary>
	/// While false, Event_Click and OnClick_Exit return at once; OnClick_Exit sets it false, and
	/// within this class only SetTweemAnimation sets it back to true.
	/// </summary>
	static bool		_end_animation;
	GameObject		_control_pos;
	TweenPosition	_tween_position;
	GameObject      _smithing_event;
	/// <summary>
	/// Vertical distance in local units that Control_Pos travels in both the opening and the exit
	/// slide.
	/// </summary>
	static float 	_tween_height_size = 1000f;
	/// <summary>
	/// Local y positions for the tab buttons, used only by Check_Tab when the Avatar content is
	/// off, in the order equip, artifact, skill, smithing, warehouse, costume.
	/// </summary>
	float[]        _pos_btn_tab_y = { 304.4f, 173.0f, 39.0f, -95.0f, -228.0f, -362.0f };  




	void Awake()
	{
		_go_equip 			= fcUIEventButton.EventClick( this.gameObject, _btn_equip, fcE_SOUND_TYPE.Button );
		_go_notify_equip	= fcGameObject.FindChild(_go_equip, "Notify");
		_go_skill 			= fcUIEventButton.EventClick( this.gameObject, _btn_skill, fcE_SOUND_TYPE.Button );
		_go_notify_skill	= fcGameObject.FindChild(_go_skill, "Notify");
		_go_smithing 		= fcUIEventButton.EventClick( this.gameObject, _btn_smithing, fcE_SOUND_TYPE.Button );
		_go_notify_smithing	= fcGameObject.FindChild(_go_smithing, "Notify");
		_go_artifact 		= fcUIEventButton.EventClick( this.gameObject, _btn_artifact, fcE_SOUND_TYPE.Button);
		_go_notify_artifact	= fcGameObject.FindChild(_go_artifact, "Notify");
		_go_warehouse 		= fcUIEventButton.EventClick( this.gameObject, _btn_warehouse, fcE_SOUND_TYPE.Button);
		_go_notify_warehouse= fcGameObject.FindChild(_go_warehouse, "Notify");
		_go_avatar 			= fcUIEventButton.EventClick( this.gameObject, _btn_avatar, fcE_SOUND_TYPE.Button );
		_go_notify_avatar	= fcGameObject.FindChild(_go_avatar, "Notify");

		_select_equip		= fcGameObject.FindChild(this.gameObject, "Select_Equip");
		_select_skill		= fcGameObject.FindChild(this.gameObject, "Select_Skill");
		_select_smithing	= fcGameObject.FindChild(this.gameObject, "Select_Smithing");
		_select_artifact	= fcGameObject.FindChild(this.gameObject, "Select_Artifact");
		_select_warehouse	= fcGameObject.FindChild(this.gameObject, "Select_Warehouse");
		_select_avatar		= fcGameObject.FindChild(this.gameObject, "Select_Costume");

		_control_pos		= fcGameObject.FindChild(this.gameObject, "Control_Pos");
		// The opening and exit slides both drive this one tween and swap its finish callback each
		// time.
		_tween_position 	= _control_pos.GetComponent<TweenPosition>();

		_smithing_event     = fcGameObject.FindChild(this.gameObject, "SmithingEvent");

		ResetUILabel();
	}

	/// <summary>
	/// Refreshes the tab state after a scene switch: the notification markers, then the tab layout,
	/// then the smithing event marker.
	/// </summary>
	public void	SceneChange()
	{		
		Check_Notify();
		Check_Tab();
		_SetEvent();
	}

	public	void	SetCenterPos( GameObject go )
	{
		// Reparenting under Control_Pos makes the given object move with the slide tween, and
		// zeroing localPosition places it on that anchor.
		go.transform.parent 		= _control_pos.transform;
		go.transform.localPosition 	= Vector3.zero;
	}

	public	void	ResetUILabel()
	{
		fcSingleton< fcUIManager >.Instance.SetUILabel( this.gameObject, "Label_TItle",		"GT_ITEM_BASEVIEW_TITLE",		true );
		fcSingleton< fcUIManager >.Instance.SetUILabel( this.gameObject, "Label_Equip",		"GT_ITEM_BASEVIEW_EQUIP",		true );
		fcSingleton< fcUIManager >.Instance.SetUILabel( this.gameObject, "Label_Skill",		"GT_ITEM_BASEVIEW_SKILLSTONE",	true );
		fcSingleton< fcUIManager >.Instance.SetUILabel( this.gameObject, "Label_Smithing",	"GT_ITEM_BASEVIEW_SMITHING",	true );
		fcSingleton< fcUIManager >.Instance.SetUILabel( this.gameObject, "Label_Artifact",	"GT_ITEM_BASEVIEW_ARTIFACT",	true );
		fcSingleton< fcUIManager >.Instance.SetUILabel( this.gameObject, "Label_Warehouse",	"GT_ITEM_BASEVIEW_WAREHOUSE",	true );
		fcSingleton< fcUIManager >.Instance.SetUILabel( this.gameObject, "Label_Costume",	"GT_ITEM_BASEVIEW_AVATAR",		true );

		
		
	}

    /// <summary>
    /// Arms both flags, so the next OnEnable plays the opening slide and clicks are accepted again.
    /// </summary>
    public	static  void    SetTweemAnimation()
    {
		_start_animation	= true;
		_end_animation		= true;
	}

	void OnEnable()
	{
		// Only the first enable after SetTweemAnimation plays the slide, because the flag is
		// cleared below; later enables just snap Control_Pos to zero.
		if( _start_animation )
		{
			fcSingleton< fcSoundManager >.Instance.PlaySound( fcE_SOUND_TYPE.Chains, true, 1.0f );

            // Clearing first leaves only TweenFinishedStart attached, so a handler left over from
            // an exit cannot fire and leave the scene.
            _tween_position.onFinished.Clear();
            _tween_position.SetOnFinished( TweenFinishedStart );
			_tween_position.from 			= new Vector3( 0.0f, 0.0f, 0.0f );
			_tween_position.to   			= new Vector3( 0.0f, _tween_height_size, 0.0f );

			// Rewinding to the from value lets the tween replay after an earlier run finished; it
			// moves from y 0 to y 1000, and TweenFinishedStart then snaps it back to 0.
			_tween_position.ResetToBeginning();
			_tween_position.PlayForward();

			_start_animation				= false;
		}
		else
		{
			_control_pos.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Maps the clicked button name to a hero-info scene; a name that matches none of the six
	/// constants does nothing.
	/// </summary>
	void	Event_Click( string event_name )
	{
		if( _end_animation == false )
            return;

		if( event_name == _btn_equip )		fcSingleton< fcUIManager >.Instance.ChangeScene( fcE_UI_TYPE.M_HeroInfo_Equip	, 0 );
		else if( event_name == _btn_skill )	fcSingleton< fcUIManager >.Instance.ChangeScene( fcE_UI_TYPE.M_HeroInfo_SkillStone	, 0 );
		else if( event_name == _btn_smithing ) fcSingleton< fcUIManager >.Instance.ChangeScene( fcE_UI_TYPE.M_HeroInfo_Smithing	, 0 );
		else if( event_name == _btn_artifact ) fcSingleton< fcUIManager >.Instance.ChangeScene( fcE_UI_TYPE.M_HeroInfo_Artifact	, 0 );
		else if( event_name == _btn_warehouse ) fcSingleton< fcUIManager >.Instance.ChangeScene( fcE_UI_TYPE.M_HeroInfo_Warehouse	, 0 );
		else if( event_name == _btn_avatar )   fcSingleton< fcUIManager >.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_Avatar, 0);
    }

    /// <summary>
    /// Hides all six highlights, then shows the one for index 0 to 5 in the order equip, skill,
    /// smithing, artifact, warehouse, costume; any other index, such as -1, leaves none shown. This
    /// order differs from the order of the positions used by Check_Tab.
    /// </summary>
    public void UpdateSelect(int index)
    {
		_select_equip.SetActive(false);
		_select_skill.SetActive(false);
		_select_smithing.SetActive(false);
		_select_artifact.SetActive(false);
		_select_warehouse.SetActive(false);
		_select_avatar.SetActive(false);

		if (index == 0)
		{
			_select_equip.SetActive(true);
		}
		else if (index == 1)
		{
			_select_skill.SetActive(true);
		}
		else if (index == 2)
		{
			_select_smithing.SetActive(true);
		}
		else if (index == 3)
		{
			_select_artifact.SetActive(true);
		}
		else if (index == 4)
		{
			_select_warehouse.SetActive(true);
		}
		else if (index == 5)
		{
			_select_avatar.SetActive(true);
		}
	}

	/// <summary>
	/// Starts closing: shuts the smithing and skill stone popups if they exist, plays the exit
	/// slide, blocks further clicks and resets the new-item flags.
	/// </summary>
	public 	void	OnClick_Exit()
	{
		if( _end_animation == false )
			return;

		// Unity's object test skips the popup when the reference is null or destroyed.
		if( fcSingleton< fcUIManager >.Instance.p_smithing_ui )
			fcSingleton< fcUIManager >.Instance.p_smithing_ui.OnClick_Exit();

		if(fcSingleton< fcUIManager >.Instance.p_s_skillstone_ui)
			fcSingleton< fcUIManager >.Instance.p_s_skillstone_ui.ClosePopup();

		fcSingleton< fcSoundManager >.Instance.PlaySound( fcE_SOUND_TYPE.Chains, true, 1.0f );

        _tween_position.onFinished.Clear();
        _tween_position.SetOnFinished( TweenFinishedExit );
		_tween_position.from 			= new Vector3( 0.0f, 0.0f, 0.0f );
		_tween_position.to   			= new Vector3( 0.0f, _tween_height_size, 0.0f );

		_tween_position.ResetToBeginning();
		_tween_position.PlayForward();

		// Cleared only after the tween starts, so a second exit click during the slide returns
		// early instead of restarting it.
		_end_animation					= false;

		// 새로운 아이템 정보를 리셋한다.
		fcSingleton< fcPlayerInfo >.Instance.p_inven_item_manamger.ResetNewItemValue();
		fcSingleton< fcPlayerInfo >.Instance.p_warehouse_item_manamger.ResetNewItemValue();
    }



	/// <summary>
	/// Finish handler of the opening slide; it returns Control_Pos to the origin after the move to
	/// y 1000.
	/// </summary>
	void	TweenFinishedStart()
	{
		_control_pos.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Finish handler of the exit slide; the previous scene is requested only once the slide
	/// completes.
	/// </summary>
	void	TweenFinishedExit()
	{
        fcSingleton< fcUIManager >.Instance.MovePrevScene();
	}

	/// <summary>
	/// Hides all six markers, then shows those whose conditions hold: equip for new inventory
	/// items, warehouse for new warehouse items, skill when IsSkillNotify is true, and smithing
	/// when GetAlchemyItem is true. The artifact and costume markers stay hidden after this call.
	/// </summary>
	public void Check_Notify()
	{
		_go_notify_equip.SetActive(false);
		_go_notify_skill.SetActive(false);
		_go_notify_smithing.SetActive(false);
		_go_notify_artifact.SetActive(false);
		_go_notify_warehouse.SetActive(false);
		_go_notify_avatar.SetActive(false);

		/// 1. 아이템 new 표시.
		if( fcSingleton< fcPlayerInfo >.Instance.p_inven_item_manamger.checkNewItemValue() )
		{
			_go_notify_equip.SetActive( true );
		}

		/// 2. 창고 아이템 new 표시.
		if( fcSingleton< fcPlayerInfo >.Instance.p_warehouse_item_manamger.checkNewItemValue() )
		{
			_go_notify_warehouse.SetActive( true );
		}

		if(fcUIM_HeroInfo_Scene_SkillStone.IsSkillNotify())
		{
			_go_notify_skill.SetActive( true );
		}

		if ( fcSingleton< fcPlayerInfo >.Instance.GetAlchemyItem() )
		{
			_go_notify_smithing.SetActive( true );
		}
	}


	/// <summary>
	/// Rearranges only when the Avatar content is off: each button moves to its _pos_btn_tab_y
	/// value, keeping its x and z, and the costume button is hidden. For example, the artifact
	/// button gets y 173.0, the second-highest slot. When the content is on, the scene layout is
	/// left as it is.
	/// </summary>
	void	Check_Tab()
	{
		if( fcSingleton<fcDataManager>.Instance._other_data.IsGameContentsOn(fcE_GAME_CONTENTS_TYPE.Avatar) == false )
		{
			_go_equip.transform.localPosition 		= new Vector3(_go_equip.transform.localPosition.x, _pos_btn_tab_y[0], _go_equip.transform.localPosition.z);
			_go_artifact.transform.localPosition 	= new Vector3(_go_artifact.transform.localPosition.x, _pos_btn_tab_y[1], _go_artifact.transform.localPosition.z);
			_go_skill.transform.localPosition 		= new Vector3(_go_skill.transform.localPosition.x, _pos_btn_tab_y[2], _go_skill.transform.localPosition.z);
			_go_smithing.transform.localPosition 	= new Vector3(_go_smithing.transform.localPosition.x, _pos_btn_tab_y[3], _go_smithing.transform.localPosition.z);
			_go_warehouse.transform.localPosition 	= new Vector3(_go_warehouse.transform.localPosition.x, _pos_btn_tab_y[4], _go_warehouse.transform.localPosition.z);
			_go_avatar.transform.localPosition 		= new Vector3(_go_avatar.transform.localPosition.x, _pos_btn_tab_y[5], _go_avatar.transform.localPosition.z);
			_go_avatar.SetActive(false);
		}
	}


	/// <summary>
	/// Shows the smithing event marker when any of four discount events is active. It is hidden
	/// first so that it turns off once no event remains, and each check can only switch it on.
	/// </summary>
	void	_SetEvent()
	{
		// 활성중인 이벤트가 있다면 체크 한다.
		_smithing_event.SetActive(false);

		EventComposition											st_event = null ;

		// 배율 할인
		if( fcSingleton< fcEventManager >.Instance.GetEvent( fcE_EVENT_REWARD_TYPE.ReinforcementDiscount , ref st_event ) )
		{
			_smithing_event.SetActive(true);    
		}

		// 재옵션 할인.
		if( fcSingleton< fcEventManager >.Instance.GetEvent( fcE_EVENT_REWARD_TYPE.ReoptionDiscount , ref st_event ) )
		{
			_smithing_event.SetActive(true); 
		}
		
		// 강화 초기화 할인
		if( fcSingleton< fcEventManager >.Instance.GetEvent( fcE_EVENT_REWARD_TYPE.ResetReinforcementDiscount , ref st_event ) )
		{
			_smithing_event.SetActive(true);
		}

        // 유물 강화 할인
        if (fcSingleton<fcEventManager>.Instance.GetEvent(fcE_EVENT_REWARD_TYPE.ArtifactReinforcementDiscount, ref st_event))
        {
            _smithing_event.SetActive(true);
        }
    }

}
