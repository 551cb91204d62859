/*
 * Drives the post-battle result panel, from first display to close, for both clear and failed
 * outcomes. Awake caches child widgets, wires button clicks by object name and hides the panel.
 * Init must run while player info still holds pre-battle values, because it snapshots level and
 * exp into the _prev_* fields. Show reads the current values into _cur_*, lays out the clear or
 * failed view through _ShowUI, then plays the intro tween. DelayProcess then runs coroutines that
 * move the exp bar, count up gold, flash bonus popups and reveal reward items. Button clicks go
 * through Event_Click, which closes via the reverse tween and EndAni or starts a retry or next
 * mission through AgainPlay and NextMission.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class fcUIB_Result_UI : MonoBehaviour
{
	private const string    _reward_notice			= "RewardNotice_Label";
	private const string    _btn_main				= "BTN_Main";
	private const string    _btn_ok					= "BTN_Ok";
	private const string    _btn_giveup				= "BTN_Giveup";
	private const string    _btn_resurrection		= "BTN_Resurrection";
	private const string    _btn_again				= "BTN_Again";
	private const string    _btn_next	            = "BTN_Next";
	private const string    _btn_observer_2		    = "BTN_Observer_2";
	private const string    _btn_observer_3		    = "BTN_Observer_3";

	private GameObject  _go_clear_buttons			= null;
	private GameObject  _go_failed_buttons			= null;
	/// <summary>
	/// Indexed by Result_Button_Type values, where index i holds the child "Type_{i+1}" found under
	/// the clear group in Awake. Slots stay null when no such child exists, and ActiveButton skips
	/// them.
	/// </summary>
	private GameObject[]    _go_button_type_clear	= new GameObject[(int)Result_Button_Type.count];
	/// <summary>
	/// Same indexing as the clear array, filled from the failed group; the resurrection icon lookup
	/// in _ShowUI reads the Tree slot of this array.
	/// </summary>
	private GameObject[]    _go_button_type_failed	= new GameObject[(int)Result_Button_Type.count];

	private UILabel	_hero_level			= null;
	private UILabel	_hero_kill			= null;

	private UILabel	_bonus_gold			= null;
	private UILabel	_guild_point		= null;

	private UITexture	_result_bg		= null;

	private UIProgressBar   _hero_exp   = null;

	/// <summary>
	/// Level shown at the start of the exp animation, taken in Init. _update advances it in place
	/// each frame until it equals _cur_level, so after the animation it no longer holds the
	/// pre-battle level.
	/// </summary>
	private int     _prev_level         = 0;
	/// <summary>
	/// Exp as a fraction of the level's max exp (0 to 1), e.g. 300 of 1200 gives 0.25. It is
	/// advanced together with _prev_level by ComputeValue.
	/// </summary>
	private float   _prev_exp           = 0.0f;

	/// <summary>
	/// Target level and exp fraction for the animation, read in Show only when _ShowUI returns
	/// true; otherwise they keep whatever an earlier Show left in them.
	/// </summary>
	private int     _cur_level          = 0;
	private float   _cur_exp            = 0.0f;

	/// <summary>
	/// Grade effect created once by _ShowUI and kept for later shows, since creation is skipped
	/// while this is non-null.
	/// </summary>
	private fcEffectObject  _eo_grade   = null;

	private fcUITween           _ts             = null;
	private fcUIB_Result_ShowItem   _show_item      = null;

	private Animator	_level_up_ani		= null;
	private Callback	_on_close			= null;
	private fcUITween	_tp_bonus_gold		= null;
	private fcUITween	_tp_bonus_exp		= null;
	private fcUIB_Result_LevelUp    _level_up_ui	= null;
	
	/// <summary>
	/// Set by Init when it runs in the main scene; the clear grade is then forced to S with a play
	/// time of 0 instead of being computed.
	/// </summary>
	private bool    _is_skip_result			= false;

	/// <summary>
	/// Saved by Show before _ShowUI runs. ActiveButton, DelayProcess and ShowRewardItem all read it
	/// instead of taking the result as an argument.
	/// </summary>
	private fcE_BATTLEROOM_STATE  _result_type	= fcE_BATTLEROOM_STATE.GameClear;

	private GameObject      _clear_ui                   = null;
	private fcCameraControl _battle_camera              = null;

	private GameObject	    _rank_object                = null;
	private GameObject	    _message_object             = null;
	private GameObject	    _back_bg_object             = null;
	private GameObject	    _label_hero_level           = null;
	private GameObject	    _bg                         = null;

	private const string    _message_text				= "NoHaveItemMessage";

	private UILabel	_continue_label         = null;
	/// <summary>
	/// Seconds left on the failed-view countdown. Update lowers it while _is_continue_count is set
	/// and clamps it at 0.
	/// </summary>
	private float   _continue_count         = 0.0f;
	/// <summary>
	/// Marks that p_continue_count supplied the next countdown value. _ShowUI consumes it once in
	/// the BattleZone failed path and clears it, so a later show falls back to the data table
	/// default.
	/// </summary>
	private bool    _is_set_continue        = false;
	private bool    _is_continue_count      = false;
	/// <summary>
	/// Read only by FirstClearEndlessDungeonReward, which shows the first-clear reward popup when
	/// this is true. Nothing in this class resets it.
	/// </summary>
	private bool    _is_endlessdungeon_first_clear = false;

	/// <summary>
	/// Result-screen copy of the in-battle replay toggle. Awake hides it, and _ShowUI shows it only
	/// when the battle UI's own checkbox is active.
	/// </summary>
	private UIToggle	_replay_checkbox    = null;
	
    /// <summary>
    /// Invoked once by EndAni after the panel is hidden, then cleared. A caller must set it again
    /// before each show if it needs the notification.
    /// </summary>
    public Callback p_on_close
    {
		get{	return _on_close; }
		set{	_on_close = value; }
    }

	/// <summary>
	/// Write-only: overrides the data-driven countdown length for the next BattleZone failure
	/// shown.
	/// </summary>
	public float	p_continue_count
	{
		set
		{
			_continue_count     = value;
			_is_set_continue    = true;
		}
	}

	public bool p_is_endlessdungeon_first_clear
	{
		get{	return _is_endlessdungeon_first_clear; }
		set{	_is_endlessdungeon_first_clear = value; }
	}

	/// <summary>
	/// Runs before Show can be called. Every cached reference below is looked up by child name, so
	/// renaming a child object in the prefab silently leaves the field null.
	/// </summary>
	void Awake()
	{
		// 위치가 중요 이벤트매니져의 기능에 들어가서는 안된다.
		fcGameObject.FindComponent< fcUIB_Result_ShowItem >( gameObject, "RewardItems", ref _show_item, false );

		fcGameObject.FindComponent< UILabel >( gameObject, "Value_HeroLevel",   ref _hero_level, false );
		fcGameObject.FindComponent< UILabel >( gameObject, "Value_HeroKill",    ref _hero_kill, false );
		fcGameObject.FindComponent< UILabel >( gameObject, "Value_GoldBonus",   ref _bonus_gold, false );

		fcGameObject.FindComponent< UIProgressBar >( gameObject, "Hero_Progress", ref _hero_exp, false );

		// Kept so _ShowObserverUI can toggle the level caption alongside the value and bar.
		_label_hero_level   = fcGameObject.FindChild( gameObject, "Label_HeroLevel" );
		_bg                 = fcGameObject.FindChild( gameObject, "BG" );

		// Giveup and resurrection are registered once at the root, while the per-type groups below
		// register only main, ok, again and next. Event_Click tells them apart by the button name
		// it receives.
		fcUIEventButton.EventClick( gameObject, _btn_giveup,        fcE_SOUND_TYPE.Button );
		fcUIEventButton.EventClick( gameObject, _btn_resurrection,  fcE_SOUND_TYPE.Button );
		
		// The root-level again button also gets a fcUIButtonDelay with a one-second p_delay. The
		// variable a is reused below as a scratch reference for each type group.
		GameObject	a = fcUIEventButton.EventClick( gameObject, _btn_again, fcE_SOUND_TYPE.Button );
		fcUIButtonDelay	b = a.AddComponent< fcUIButtonDelay >();
		b.p_delay = 1.0f;

		_go_clear_buttons   = fcGameObject.FindChild( gameObject, "ClearButton" );
		_go_failed_buttons  = fcGameObject.FindChild( gameObject, "FailedButton" );

		// For each button type index i, looks up "Type_{i+1}" under both groups, e.g. i = 0 looks
		// up "Type_1". It registers handlers only for the buttons that group actually contains.
		for( int i = 0; i < (int)Result_Button_Type.count; ++i )
		{
			string  tag = "Type_" + ( i + 1 ).ToString();

			a = fcGameObject.FindChild( _go_clear_buttons, tag );
            if (a != null)
            {
				_go_button_type_clear[i] = a;

                // The click handler is registered with gameObject as the receiver, so clicks
                // inside a type group still reach this component's Event_Click.
                if (fcGameObject.FindChild( a, _btn_main ) != null)
                {
                    // 설정
					fcUIEventButton.EventClick( a, gameObject, _btn_main, fcE_SOUND_TYPE.Button );
                }

                if (fcGameObject.FindChild( a, _btn_ok ) != null)
                {
                    // 설정
					fcUIEventButton.EventClick( a, gameObject, _btn_ok, fcE_SOUND_TYPE.Button );
                }

                if (fcGameObject.FindChild( a, _btn_again ) != null)
                {
                    // 설정
					fcUIEventButton.EventClick( a, gameObject, _btn_again, fcE_SOUND_TYPE.Button );
                }

                if (fcGameObject.FindChild( a, _btn_next ) != null)
                {
                    // 설정
					fcUIEventButton.EventClick( a, gameObject, _btn_next, fcE_SOUND_TYPE.Button );
                }
            }

			// Failed groups register only main and ok here; their other buttons rely on the root
			// registrations above.
			a = fcGameObject.FindChild( _go_failed_buttons, tag );
            if (a != null)
            {
				_go_button_type_failed[i] = a;

				if (fcGameObject.FindChild( a, _btn_main ) != null)
                {
                    // 설정
					fcUIEventButton.EventClick( a, gameObject, _btn_main, fcE_SOUND_TYPE.Button );
                }

				if (fcGameObject.FindChild( a, _btn_ok ) != null)
                {
                    // 설정
					fcUIEventButton.EventClick( a, gameObject, _btn_ok, fcE_SOUND_TYPE.Button );
                }
            }
		}

		// Observer buttons live directly under the failed group and fill slots 1 and 2; slot 0
		// stays null. UpdateObserverButtonUI relies on that by skipping nulls.
		_go_observer_buttns[1] = fcUIEventButton.EventClick( _go_failed_buttons, gameObject, _btn_observer_2, fcE_SOUND_TYPE.Button );
		_go_observer_buttns[2] = fcUIEventButton.EventClick( _go_failed_buttons, gameObject, _btn_observer_3, fcE_SOUND_TYPE.Button );

		fcGameObject.FindComponent< fcUITween >( gameObject, "UI", ref _ts, true );
        fcGameObject.FindComponent< Animator >( gameObject, "LevelUp_Ani", ref _level_up_ani, false );
		// The bonus popup tweens are switched off right after lookup. The gold and exp coroutines
		// then drive them with Forward and Reverse.
		fcGameObject.FindComponent< fcUITween >( gameObject, "Value_GoldBonus", ref _tp_bonus_gold, true );
		_tp_bonus_gold.p_enable = false;
		fcGameObject.FindComponent< fcUITween >( gameObject, "Value_ExpBonus", ref _tp_bonus_exp, true );
		_tp_bonus_exp.p_enable = false;

		fcGameObject.FindComponent< fcUIB_Result_LevelUp >( gameObject, "LevelupNotify", ref _level_up_ui, false );

		fcGameObject.FindComponent< UITexture >( gameObject, "ResultBG", ref _result_bg, false );

        _clear_ui           = fcGameObject.FindChild( gameObject, "ClearUI" );
        _rank_object        = fcGameObject.FindChild( gameObject, "Rank" );
        _message_object     = fcGameObject.FindChild( gameObject, _message_text );
        _back_bg_object     = fcGameObject.FindChild( gameObject, "BlackBG" );

		fcGameObject.FindComponent< UILabel >( gameObject, "ContinueCount", ref _continue_label, false );

		fcGameObject.FindComponent< UIToggle >( gameObject, "ReplayCheckBox", ref _replay_checkbox, false );
		// The replay checkbox stays hidden unless a clear result finds the battle UI's checkbox
		// visible.
		_replay_checkbox.gameObject.SetActive( false );

		// The panel starts hidden; Show is the only path that activates it.
		gameObject.SetActive( false );
	}

	void Start()
	{
		// Labels are localised once here. Show does not call ResetLabel again, so a mission type
		// that changes between shows keeps the captions set at Start.
		ResetLabel();
	}

	/// <summary>
	/// Snapshots the pre-battle progress. Show later reads the current values, and the difference
	/// drives the animation, so calling Init after the new values are in place leaves nothing to
	/// animate.
	/// </summary>
	public void Init()
	{
		// Tracks the hero's level while the hero is below its cap or player skills are off.
		// Otherwise it tracks the account level in p_base_info. ResetLabel and Show repeat this
		// exact test, and they must agree or prev and cur come from different sources.
		if( fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_level < fcSingleton< fcDataManager >.Instance._other_data._max_hero_level
			|| !fcSingleton< fcDataManager >.Instance._other_data.IsGameContentsOn( fcE_GAME_CONTENTS_TYPE.PlayerSkill ) )
		{
			_prev_level = fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_level;

			// A max exp of 0 would divide by zero, so the fraction falls back to 0.
			if( 0 < fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_max_exp )
			{
				_prev_exp   = fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_exp / (float)( fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_max_exp );
			}
			else
			{
				_prev_exp   = 0.0f;
			}
		}
        else
        {
            _prev_level = fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level;

            // An account already at the max player level is pinned to that level with a full bar,
            // since there is no next level to fill toward.
            if (_prev_level < fcSingleton<fcDataManager>.Instance._other_data._max_player_level)
            {
                if (0 < fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_max_exp)
                {
                    _prev_exp = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_exp / (float)(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_max_exp);
                }
                else
                {
                    _prev_exp = 0.0f;
                }
            }
            else
            {
                _prev_level = fcSingleton<fcDataManager>.Instance._other_data._max_player_level;
                _prev_exp = 1.0f;
            }
        }

		// A result shown from the main scene is treated as a skipped mission. AgainPlay also
		// branches on the main scene to use the mission skip path.
		if( fcSingleton< fcGameManager >.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene )
		{
			_is_skip_result = true;
		}
		else
		{
			_is_skip_result = false;
		}
	}

	/// <summary>
	/// Sets the static captions through localisation keys. Only the level caption, the clear-time
	/// caption and the BattleZone kill caption depend on the current state.
	/// </summary>
	public void ResetLabel()
	{
		string  a = "GT_Clear_Player_Level";

		// Same hero-versus-account test as Init and Show, used here to pick the level caption. The
		// BattleZone check further down overrides the same label with the kill score caption.
		if( fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_level < fcSingleton< fcDataManager >.Instance._other_data._max_hero_level
			|| !fcSingleton< fcDataManager >.Instance._other_data.IsGameContentsOn( fcE_GAME_CONTENTS_TYPE.PlayerSkill ) )
		{
			a = "GT_Clear_Level";
		}

		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Label_HeroLevel", a, true );
		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Label_Gold", "GT_Get_Gold", true );

		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.EndlessDungeon )
		{
			fcSingleton<fcUIManager >.Instance.SetUILabel( gameObject, "Label_ClearTime", "GT_Battle_Result_Round", true );
		}
		else
		{
			fcSingleton<fcUIManager >.Instance.SetUILabel( gameObject, "Label_ClearTime", "GT_Clear_PlayTime", true );
		}

		{
			GameObject  go  = null;

			// Walks the same "Type_{i+1}" children as Awake, captioning whichever buttons each
			// group contains. SetUILabelButton is given every name, including ones a group may
			// lack.
			for( int i = 0; i < (int)Result_Button_Type.count; ++i )
			{
				string  tag = "Type_" + ( i + 1 ).ToString();

				go = fcGameObject.FindChild( _go_clear_buttons, tag );
				if( go != null )
				{
					fcSingleton< fcUIManager >.Instance.SetUILabelButton( go, _btn_ok,			"GT_OK", true );
					fcSingleton< fcUIManager >.Instance.SetUILabelButton( go, _btn_again,		"GT_Again", true );
					fcSingleton< fcUIManager >.Instance.SetUILabelButton( go, _btn_main,		"GT_Faild_Quit", true );
					fcSingleton< fcUIManager >.Instance.SetUILabelButton( go, _btn_next,		"GT_Next_Mission", true );

				}

				go = fcGameObject.FindChild( _go_failed_buttons, tag );
				if( go != null)
				{
					fcSingleton< fcUIManager >.Instance.SetUILabelButton( go, _btn_giveup,		"GT_Faild_GiveUp", true );

					fcSingleton< fcUIManager >.Instance.SetUILabelButton( go, _btn_observer_3,	"GT_Observer", true );
					fcSingleton< fcUIManager >.Instance.SetUILabelButton( go, _btn_main,		"GT_Faild_Quit", true );
					fcSingleton< fcUIManager >.Instance.SetUILabelButton( go, _btn_observer_2,	"GT_Observer", true );
				}
			}
		}

		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Label_GuildPoint", "GT_Guild_GuildPoint", true );
		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Label_Replay", "GT_Mission_Restart", true );

		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.BattleZone )
		{
			fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Label_HeroLevel", "GT_Battle_Zone_Score_Kill", true );
		}

		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Label_RewardTitle", "GT_Clear_Reward", true );

		// The gold bonus popup starts at "0"; _gold_update overwrites it with each bonus text.
		_bonus_gold.text = "0";
	}

	void	OnDisable()
	{
	}

	/// <summary>
	/// With show true, it stops all sounds, picks the victory or failure presentation, fills the
	/// layout through _ShowUI, then starts the intro tween. With show false, it goes straight to
	/// EndAni without the reverse tween that Event_Click plays.
	/// </summary>
	public void Show( bool show, fcE_BATTLEROOM_STATE result_type = fcE_BATTLEROOM_STATE.GameClear )
	{
		if( show )
		{
			// 스코어 이펙트가 남아있으면 지운다.
			if( fcSingleton< fcUIManager >.Instance.p_battle_ui != null
				&& fcSingleton< fcUIManager >.Instance.p_battle_ui.p_score_effect != null )
			{
				// A GameOver result keeps the battle's score effect. Every other result type
				// destroys it before the panel appears.
				if( result_type != fcE_BATTLEROOM_STATE.GameOver )
				{
					GameObject.Destroy( fcSingleton< fcUIManager >.Instance.p_battle_ui.p_score_effect.gameObject );
				}
			}

			// 타입 저장
			_result_type    = result_type;

			// 사운드 정지
			fcSingleton< fcSoundManager >.Instance.RemoveAll();

			// Only a clear shows the result background texture and ClearUI and hides the battle
			// UI. The failed view keeps the battle UI and hides both.
			if( result_type == fcE_BATTLEROOM_STATE.GameClear )
			{
                fcSingleton<fcSoundManager>.Instance.PlaySound(fcE_SOUND_TYPE.ResultUI_Victory, false, 1.0f);
				fcSingleton< fcUIManager >.Instance.CreateTexture( _result_bg, "Result", fcE_CREATE_TEXTRUE_OPETION.Not_Transparant );
				_result_bg.gameObject.SetActive( true );
                _clear_ui.SetActive(true);

				if( fcSingleton< fcUIManager >.Instance.p_battle_ui != null )
				{
					// 전투 UI 숨긴다.
					fcSingleton< fcUIManager >.Instance.p_battle_ui.HideUI();
				}
			}
			else
			{
				// Raid is the only mission type that passes true as the second PlaySound argument
				// for the failure sound.
				if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid )
				{
					fcSingleton< fcSoundManager >.Instance.PlaySound( fcE_SOUND_TYPE.ResultUI_Failed, true, 1.0f );
				}
				else
				{
					fcSingleton< fcSoundManager >.Instance.PlaySound( fcE_SOUND_TYPE.ResultUI_Failed, false, 1.0f );
				}

				_result_bg.gameObject.SetActive( false );
                _clear_ui.SetActive(false);
			}

			// Hides any level-up state left from an earlier show, because DelayProcess decides
			// afresh whether to show it.
			_level_up_ani.gameObject.SetActive( false );
			_level_up_ui.Show( false, null );
			
			// The panel must be active before _ShowUI runs, because that method toggles children
			// and sets labels found in the hierarchy.
			gameObject.SetActive( true );

			// _ShowUI returns false for BattleZone and GuildMatch, which hide the level and exp
			// widgets. In that case the current values are not read and the bar is not set.
			if( _ShowUI( result_type ) )
			{
				if( fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_level < fcSingleton< fcDataManager >.Instance._other_data._max_hero_level
					|| !fcSingleton< fcDataManager >.Instance._other_data.IsGameContentsOn( fcE_GAME_CONTENTS_TYPE.PlayerSkill ) )
				{
					_cur_level  = fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_level;

					if( 0 < fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_max_exp )
					{
						_cur_exp    = fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_exp / (float)( fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_max_exp );
					}
					else
					{
						_cur_exp    = 0.0f;
					}

					// Colours the bar green while the hero track is used, and blue in the account
					// branch below.
					_hero_exp.foregroundWidget.color  = new Color( 0.0f, 1.0f, 32.0f / 255.0f );
				}
                else
                {
                    // The max-level test reads the Init snapshot. An account already at max before
                    // the battle gets the same pinned max level and full bar, so the animation has
                    // nothing to move.
                    if (_prev_level < fcSingleton<fcDataManager>.Instance._other_data._max_player_level)
                    {
                        _cur_level  = fcSingleton<fcPlayerInfo>.Instance.p_base_info.p_level;

                        if (0 < fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_max_exp)
                        {
                            _cur_exp    = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_exp / (float)(fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_max_exp);
                        }
                        else
                        {
                            _cur_exp    = 0.0f;
                        }
                    }
                    else
                    {
                        _cur_level  = fcSingleton<fcDataManager>.Instance._other_data._max_player_level;
                        _cur_exp    = 1.0f;
                    }

					_hero_exp.foregroundWidget.color  = new Color( 0.0f, 192.0f / 255.0f, 1.0f );
				}

				// The bar first shows the snapshot; _update then moves it toward _cur_* after the
				// intro finishes.
				SetValue( _hero_level, _prev_level, _hero_exp, _prev_exp );
			}

			// DelayProcess is passed as the tween's completion callback, so counting and reward
			// display wait until the intro animation ends; without a tween they start at once.
			if( _ts != null )
			{
				// 애니메이션 시작
				_ts.Forward( DelayProcess );
			}
			else
			{
				DelayProcess();
			}
		}
		else
		{
			EndAni();
		}
	}

	/// <summary>
	/// Common teardown for every close path. It restores scene audio, hides the panel, fires
	/// p_on_close once, then force-closes popups that may have opened during the result.
	/// </summary>
	private void	EndAni()
	{
		// 사운드 정지
		fcSingleton< fcSoundManager >.Instance.RemoveAll();
		
		// The main scene gets its main sound back, and a battle scene gets the stage BGM.
		if( fcSingleton< fcGameManager >.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene )
		{
			// 사운드 처리
			fcSingleton< fcSoundManager >.Instance.PlayMainSound();
		}
		else if( fcSingleton< fcGameManager >.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene )
		{
			// 사운드 처리
			fcSingleton< fcStageManager >.Instance.PlayBGM();
			
			// 전투 카메라도 설정
			if( _battle_camera != null )
			{
				_battle_camera.SetPlayer( fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.m_GameObject );
			}
		}
		
		// The panel is deactivated before the callback runs, so p_on_close sees it already hidden.
		gameObject.SetActive( false );
		
		if( p_on_close != null )
		{
			p_on_close();
			// Cleared after the call so a later close cannot fire the same callback twice.
			p_on_close = null;
		}

		_show_item.Clear();

		// 보상 UI 강제 Off
		if( fcSingleton< fcUIManager >.Instance.p_reward_popup.p_is_show == true )
		{
			fcSingleton< fcUIManager >.Instance.p_reward_popup.Hide( false );
		}

		// 말풍선 강제 Off
		if( fcSingleton< fcUIManager >.Instance.p_talk_box.p_is_show == true )
		{
			fcSingleton< fcUIManager >.Instance.p_talk_box.Hide();
		}

		// 보상 정보창 강제 off
		if( fcSingleton< fcUIManager >.Instance.p_battle_ui != null )
		{
			if( fcSingleton< fcUIManager >.Instance.p_battle_ui.p_drop_item_info != null )
			{
				if( fcSingleton< fcUIManager >.Instance.p_battle_ui.p_drop_item_info.p_is_show == true )
				{
					fcSingleton< fcUIManager >.Instance.p_battle_ui.p_drop_item_info.Show( false, true );
				}
			}
		}
	}

	/// <summary>
	/// Entry point after the intro tween. It starts the exp, bonus and gold coroutines as each
	/// result allows, then either shows the level-up notice, which in turn triggers reward items,
	/// or shows reward items directly.
	/// </summary>
	private void DelayProcess()
	{
		// BattleZone hides the level and exp widgets, so neither exp coroutine starts for it.
		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type != fcE_MISSION_TYPE.BattleZone )
		{
			StartCoroutine( _update() );

			// 보너스 부분에 추가
			if( _prev_level == _cur_level )
			{
				StartCoroutine( _exp_update() );
			}
		}

		if( _result_type == fcE_BATTLEROOM_STATE.GameClear )
		{
			StartCoroutine( _gold_update() );
		}

        // A positive difference means a level-up. ShowRewardItem is passed as the level-up UI's
        // callback, so rewards appear after that notice instead of at the same time.
        if (0 < _cur_level - _prev_level)
        {
			_level_up_ui.Show( true, ShowRewardItem );
			_level_up_ani.gameObject.SetActive( true );
			_level_up_ani.Play( "LevelUp_Ani" );
        }
        else
        {
            ShowRewardItem();
        }

		// ShowMacroChat receives true for every result except a clear.
		bool a = (_result_type == fcE_BATTLEROOM_STATE.GameClear ? false : true);
		fcSingleton<fcUIManager>.Instance.p_chat.ShowMacroChat(a);
	}

	/// <summary>
	/// Reward items appear only on a clear. For other results it marks the item display finished,
	/// since Event_Click ignores every button until p_is_end is true.
	/// </summary>
	private void	ShowRewardItem()
	{
		if( _result_type == fcE_BATTLEROOM_STATE.GameClear )
		{
			_show_item.Show( true );
		}
		else
		{
			_show_item.p_is_end = true;
		}
	}

	/// <summary>
	/// Fills the result layout: header, play time, kill score, buttons, messages and auto retry or
	/// next prompts. It returns false when the level and exp track should stay untouched
	/// (BattleZone and GuildMatch).
	/// </summary>
	private bool	_ShowUI( fcE_BATTLEROOM_STATE result_type )
	{
		bool    ret = true;

		bool    is_clear = (result_type == fcE_BATTLEROOM_STATE.GameClear);

		// Starts with all result sections visible; the observer button hides them again through
		// _ShowObserverUI(false).
		_ShowObserverUI( true );

		// The countdown is off by default, and only the BattleZone failed path below turns it back
		// on.
		_continue_label.gameObject.SetActive( false );
		_is_continue_count = false;

		GameObject r_obj = fcGameObject.FindChild( gameObject, "Clear" );
		r_obj.SetActive( is_clear );

		r_obj = fcGameObject.FindChild( gameObject, "Dead" );
		r_obj.SetActive( !is_clear );

		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Value_Gold", "0", false );

		// Play time is shown only for these four mission types. For example, 125 seconds becomes
		// minute 2 and second 5, shown as "02:05". A missing battle UI or zero time shows "00:00".
		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Normal
			|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.DailyDungeon
			|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid
			|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Treasure )
		{
			// 일반 미션일때만 표시
			int     play_second	= 0;

			if( fcSingleton< fcUIManager >.Instance.p_battle_ui != null )
			{
				play_second = (int)fcSingleton< fcUIManager >.Instance.p_battle_ui.p_normal_play_time;
			}

			if( 0 < play_second )
			{
				int minute  = play_second / 60;
				int second  = play_second % 60;

				fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Value_ClearTime", minute.ToString( "00" ) + ":" + second.ToString( "00" ), false );
			}
			else
			{
				fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Value_ClearTime", "00:00", false );
			}
		}
		else
		{
			// 데이터가 없으면
			GameObject  time_obj = fcGameObject.FindChild( gameObject, "Value_ClearTime" );
			if( time_obj != null )
			{
				time_obj.SetActive( false );
			}

			GameObject  time_label_obj = fcGameObject.FindChild( gameObject, "Label_ClearTime" );
			if( time_label_obj != null )
			{
				time_label_obj.SetActive( false );
			}
		}

		// Defaults for all types: kill count hidden and time icon shown. The BattleZone and
		// GuildMatch block below flips these.
		_hero_kill.gameObject.SetActive( false );
        fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "TimeIcon", true);

		// 마왕지역, 길드전일때는 플레이 타입이 없다.
		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.BattleZone
			|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch )
		{
            // Only the NonePVPZone sub-type hides the time icon.
            if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone)
            {
                fcSingleton<fcUIManager>.Instance.SetGameObjectActive(gameObject, "TimeIcon", false);
            }
        
			_hero_level.gameObject.SetActive( false );
			_hero_exp.gameObject.SetActive( false );
			_hero_kill.gameObject.SetActive( true );
        
			// Shows "0" when the battle manager has no score entry for the player's battle uid.
			_hero_kill.text = "0";
        
			fcBattleZoneScoreInfo cur_score = fcSingleton< fcBattleManager >.Instance.GetFindScore( fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_battle_uid );
        
			if( cur_score != null )
			{
				_hero_kill.text = cur_score._kill.ToString();
			}
        
            // 마왕지역은 보너스 골드만 보여준다
            ret = false;
		}
		
		// 성공
		if( is_clear == true )
		{
			// Shows the first-clear popup before the buttons are laid out, but only for
			// EndlessDungeon with the flag set.
			FirstClearEndlessDungeonReward();

			// 일반, 영웅
			int     guild_point             = 0;
			// A guild number of 0 or less means no guild, so the guild point shows 0 instead of
			// the mission's value.
			if( 0 < fcSingleton< fcPlayerInfo >.Instance.p_guild_info._guild_no )
			{
                guild_point = fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._guild_point;
			}
			fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Value_GuildPoint", fcSingleton< fcGameText >.Instance.GetNumberComma( guild_point ), false );

			fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, _reward_notice, string.Empty, false );

			UISprite	clear_spr = null;
			fcGameObject.FindComponent< UISprite >( gameObject, "ClearSpr", ref clear_spr, false );

			// WorldBoss and GuildMatch get the single button layout and a fixed header sprite,
			// skipping next-mission, replay and grade handling.
			if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.WorldBoss
				|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.GuildMatch )
			{
				ActiveButton( Result_Button_Type.One );
				clear_spr.spriteName = "GoblinFinish";
				clear_spr.MakePixelPerfect();
			}
			else
			{
				if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Normal
					|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.DailyDungeon
					|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.EndlessDungeon
					|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Treasure
					|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.BattleZone
					|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid
					|| fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone )
				{

					// The Tree layout adds the next-mission button when a next mission exists;
					// otherwise Two is used and auto-next is turned off.
					if( IsNextMission() == true )
					{
						ActiveButton( Result_Button_Type.Tree );

						// _is_auto_next is static and stays set after the next button was once
						// pressed. NextMission(false) only validates, so nothing starts until the
						// player confirms the 3-second prompt.
						if( _is_auto_next == true )
						{
							if( NextMission( false ) )
							{
								fcSingleton< fcUIManager >.Instance.p_time_box.p_second = 3;
								fcSingleton< fcUIManager >.Instance.p_time_box.ShowMessageFromGameText( "GT_Mission_Next_Desc",
									fcE_MESSAGE_BOX_TYPE.CANCEL, ( fcE_MESSAGE_BOX_CONFIRM_TYPE eType ) =>
									{
										// Confirm sends the start request. Cancel only clears
										// auto-next and leaves this result screen open.
										if( eType == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK )
										{
											// 다음 미션 시작
											NextMission( true );
										}
										else if( eType == fcE_MESSAGE_BOX_CONFIRM_TYPE.CANCEL )
										{
											// 자동 설정 끈다.
											_is_auto_next = false;
										}
									} );
							}
						}
					}
					else
					{
						ActiveButton( Result_Button_Type.Two );

						_is_auto_next = false;
					}

					// 자동 반복 설정을 표시
					if( fcSingleton< fcUIManager >.Instance.p_battle_ui != null
						&& fcSingleton< fcUIManager >.Instance.p_battle_ui.p_battle_ui != null
						&& fcSingleton< fcUIManager >.Instance.p_battle_ui.p_battle_ui.p_replay_checkbox.gameObject.activeSelf == true )
					{
						_replay_checkbox.gameObject.SetActive( true );
						_replay_checkbox.value              = fcSingleton< fcUIManager >.Instance.p_battle_ui.p_battle_ui.p_replay_checkbox.value;

						// Replay is offered only when auto-next is off or no longer valid.
						// NextMission(false) is evaluated here only when _is_auto_next is true,
						// because of short-circuiting, and it can show its own message boxes on
						// failure.
						if( _is_auto_next == false || ( NextMission( false ) == false ) )
						{
							if( _replay_checkbox.value == true )
							{
								{
									// Raid replays are prompted only when the party manager has a
									// party scene. AgainPlay(false) then validates without sending
									// the start request.
									if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type != fcE_MISSION_TYPE.Raid
										|| fcSingleton< fcPartyManager >.Instance.p_party_scene != fcE_UI_TYPE.None )
									{
										if( AgainPlay( false ) == true )
										{
											fcSingleton< fcUIManager >.Instance.p_time_box.p_second = 3;
											fcSingleton< fcUIManager >.Instance.p_time_box.ShowMessageFromGameText( "GT_Mission_Restart_Desc",
												fcE_MESSAGE_BOX_TYPE.CANCEL, ( fcE_MESSAGE_BOX_CONFIRM_TYPE eType ) =>
												{
													if( eType == fcE_MESSAGE_BOX_CONFIRM_TYPE.OK )
													{
														// 설정을 저장하고 체크 되어 있고 설정 안되어 있으면 다시
														if( _replay_checkbox.value != fcSingleton< fcUserConfig >.Instance.GetMissionAutoRestart( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._sub_mission_type ) )
														{
															fcSingleton< fcUserConfig >.Instance.SaveMissionAutoRestart( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._sub_mission_type, _replay_checkbox.value );
														}

														// 다시 시작
														AgainPlay();
													}
												} );
										}
									}
								}
							}
						}
					}
				}

				// 별 갯수 구하기
				fcDataInfoMission   mission         = fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data;
				int                 play_second     = 0;

				// A skipped result uses play time 0 and grade S. Otherwise the grade comes from
				// play time, whether any resurrection was used, and the hero's character type.
				if( _is_skip_result == false )
				{
					if( fcSingleton< fcUIManager >.Instance.p_battle_ui != null )
					{
						play_second = (int)fcSingleton< fcUIManager >.Instance.p_battle_ui.p_normal_play_time;
					}
				}

				fcE_MISSION_CLEAR_GRADE clear_grade = fcE_MISSION_CLEAR_GRADE.S;
				if( _is_skip_result == false )
				{
                    clear_grade = mission.GetMissionClearGrade(play_second, (fcSingleton< fcPlayerInfo >.Instance.p_resurrection_count > 0), fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_character_type );
				}

				string	clear_spr_name = fcSingleton< fcUIManager >.Instance.GetGradeName( clear_grade );
				// An empty grade name leaves the sprite unchanged. Only Normal missions show the
				// grade sprite; other types show the fixed finish sprite.
				if( 0 < clear_spr_name.Length )
				{
					if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Normal )
					{
						clear_spr.spriteName = clear_spr_name;
					}
					else
					{
						clear_spr.spriteName = "GoblinFinish";
					}
				}

				clear_spr.MakePixelPerfect();

				// 클리어 등급 이펙트
				if( _eo_grade == null )
				{
                    _eo_grade = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.UIMissionGrade, clear_spr.gameObject, 1000, 1.0f);
				}
			}

			// 보상 아이템이 없으면 
			if( fcSingleton< fcPlayerInfo >.Instance.p_drop_item_list.Count == 0 )
			{
				fcGameText.SetText( "GT_No_Have_Item" );
				fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, _message_text, fcGameText.p_temp_text, false );
			}
			else
			{
				fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, _message_text, string.Empty, false );
			}
		}
		else
		{
            // Any failure cancels auto-next, so a later clear does not chain into the next
            // mission.
            _is_auto_next = false;

            bool    is_resurrecion  = fcSingleton< fcPlayerInfo >.Instance.IsResurrection();

			string 	message_text    = string.Empty;
			string 	reward_text     = string.Empty;

			// Missions flagged _disable_skip never offer resurrection, whatever the player state
			// says.
			if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._disable_skip == true )
			{
				is_resurrecion = false;
			}

			// 실패
			if( result_type == fcE_BATTLEROOM_STATE.TimeOver )
			{
				// 시간초과
				ActiveButton( Result_Button_Type.One );
			}
			else if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Normal )
			{
				if( is_resurrecion == true )
				{
					ActiveButton( Result_Button_Type.Tree );
				}
				else
				{
					ActiveButton( Result_Button_Type.One );
				}
			}
			else if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid )
			{
				if( is_resurrecion == true )
				{
					ActiveButton( Result_Button_Type.Tree );
				}
				else
				{
					ActiveButton( Result_Button_Type.Two );
				}
			}
			else if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.TrainingZone )
			{
				if( is_resurrecion == true )
				{
					ActiveButton( Result_Button_Type.Tree );
				}
				else
				{
					ActiveButton( Result_Button_Type.Two );
				}
			}
			else if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.BattleZone )
			{
				if( is_resurrecion == true )
				{
					ActiveButton( Result_Button_Type.Tree );
				}
				else
				{
					ActiveButton( Result_Button_Type.Two );
				}
			}
			else
			{
				//GiveUp
				ActiveButton( Result_Button_Type.One );
			}

			// Works out the resurrection price text and icon. The text goes through fcGameText
			// into p_temp_text, which the end of this method puts on the resurrection button.
			if( is_resurrecion == true )
			{
                UISprite    icon_spr        = null;
                GameObject  icon_spr_obj    = fcGameObject.FindChild(_go_button_type_failed[(int)Result_Button_Type.Tree], "Icon");
                if (icon_spr_obj != null)
                {
                    icon_spr = icon_spr_obj.GetComponent< UISprite >();
                }

				// 광역전, 혼합전
				if( fcSingleton< fcBattleManager >.Instance._mission_data._mission_type != fcE_MISSION_TYPE.BattleZone
					&& fcSingleton< fcPlayerInfo >.Instance.GetVipContents( fcE_VIP_CONTENTS_TYPE.Relive ) > 0 )
				{
					// 부활 무료
					fcGameText.Replace( "GT_Faild_Revive_Vip", "{Value}", fcSingleton< fcPlayerInfo >.Instance.GetVipContents( fcE_VIP_CONTENTS_TYPE.Relive ).ToString() );

					if( icon_spr != null )
					{
						icon_spr.spriteName = "ReviveTicket";
						icon_spr.MakePixelPerfect();
					}
				}
				else
				{
					string 	temp_tag    = "GT_Faild_Revive";
                    string icon_spr_name = "Icon_04";
					int 	cost        = fcSingleton< fcDataManager >.Instance._other_data._resurrection_cost;

					// 광역전, 혼합전
					if( fcSingleton< fcBattleManager >.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.BattleZone
                        || fcSingleton< fcBattleManager >.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone )
					{
						cost    = fcSingleton< fcDataManager >.Instance._other_data._resurrection_cost_in_battlezone;

						// 광역전
						// 아이템 유무 체크
						fcItemInfo  item = _FindItem( fcSingleton< fcDataManager >.Instance._other_data._battlezone_resurrection_item_key );

						if( item != null && item._stack_count > 0 )
						{
							icon_spr_name = "ReviveTicket2";
							temp_tag    = "GT_Faild_Revive_Vip";
                            cost = (int)item._stack_count;
						}
					}

                    fcGameText.Replace(temp_tag, "{Value}", cost.ToString());
                    if (icon_spr != null)
                    {
                        icon_spr.spriteName = icon_spr_name;
                        icon_spr.MakePixelPerfect();
                    }
				}

				// Only Normal, Raid and BattleZone set a message. Other mission types leave both
				// message and reward notice empty.
				switch( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type )
				{
					case fcE_MISSION_TYPE.Normal:
					case fcE_MISSION_TYPE.Raid:
						if( is_resurrecion == true )
						{
							message_text    += fcSingleton< fcGameText >.Instance.GetText( "GT_Failed_Desc_Resurrection" );
						}
						else
						{
							message_text    += fcSingleton< fcGameText >.Instance.GetText( "GT_Failed_Desc" );
						}

						reward_text         += fcSingleton< fcGameText >.Instance.GetText( "GT_Mission_Reward_Notice" );
						break;

					case fcE_MISSION_TYPE.BattleZone:
						message_text        += fcSingleton< fcGameText >.Instance.GetText( "GT_Is_Resurrection" );

						// A count set through p_continue_count is used once. Otherwise the data
						// table's battlezone resurrection time is loaded, and Update counts it
						// down on the label.
						if( _is_set_continue == false )
						{
							_continue_count = fcSingleton< fcDataManager >.Instance._other_data._battlezone_resurrection_time;
						}
						else
						{
							_is_set_continue    = false;
						}

						_continue_label.gameObject.SetActive( true );
						_is_continue_count  = true;
						break;
				}
			}
			else
			{
				message_text = fcSingleton< fcGameText >.Instance.GetText( "GT_No_Have_Item_Mission_Failed" );
			}

            // A GuildBattleZone timeout cancels any countdown and replaces the message, whatever
            // the branch above produced.
            if (fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone
                && result_type == fcE_BATTLEROOM_STATE.TimeOver)
            {
                _continue_label.gameObject.SetActive(false);
                _is_continue_count = false;

                message_text = fcSingleton<fcGameText>.Instance.GetText("GT_No_Have_Item_Mission_Failed");
            }

			fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, _message_text, message_text, false );
			fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, _reward_notice, reward_text, false );
			fcSingleton< fcUIManager >.Instance.SetUILabelButton( _go_failed_buttons, _btn_resurrection, fcGameText.p_temp_text, false );
		}

		return ret;
	}

	/// <summary>
	/// Shows the clear or failed button group according to _result_type, not the argument, and
	/// activates only the slot matching button_type. So _result_type must already be set, as Show
	/// does before _ShowUI.
	/// </summary>
	public void		ActiveButton( Result_Button_Type button_type )
	{
		bool    is_clear = (_result_type == fcE_BATTLEROOM_STATE.GameClear);

		_go_clear_buttons.SetActive( is_clear );
		_go_failed_buttons.SetActive( !is_clear );

		GameObject[]    buttons = (is_clear ? _go_button_type_clear : _go_button_type_failed);

        // Enumerates every enum value, skipping the count sentinel and slots whose "Type_n" child
        // was missing in Awake.
        foreach( Result_Button_Type value in System.Enum.GetValues( typeof( Result_Button_Type ) ) )
		{
			if( value == Result_Button_Type.count || buttons[(int)value] == null )
			{
				continue;
			}

			if( value == button_type )
			{
				buttons[(int)value].SetActive( true );
			}
			else
			{
				buttons[(int)value].SetActive( false );
			}
		}

		// Failed layouts Two and Tree contain the observer buttons, so their visibility is
		// recomputed after the group switch.
		if( is_clear == false )
		{
			if( button_type == Result_Button_Type.Two
				|| button_type == Result_Button_Type.Tree )
			{
				UpdateObserverButtonUI();
			}
		}
	}

	/// <summary>
	/// Routes every registered button by object name. Close paths end in the reverse tween and
	/// EndAni, while next, observer, a failed again and a refused resurrection return early and
	/// leave the panel open.
	/// </summary>
	private void	Event_Click( string name )
	{
		// 설정을 저장하고 체크 되어 있고 설정 안되어 있으면 다시
		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data != null
            && _replay_checkbox.value != fcSingleton<fcUserConfig>.Instance.GetMissionAutoRestart(fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._sub_mission_type) )
		{
			if( _replay_checkbox.gameObject.activeSelf == true )
			{
				fcSingleton< fcUserConfig >.Instance.SaveMissionAutoRestart( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._sub_mission_type, _replay_checkbox.value );
			}
		}

		// 아이템 애니메이션 다 끝나고 발생가능한 이벤트
		if( _show_item.p_is_end == false )
		{
			return;
		}

		// In a battle scene these three buttons first ask the server to finish the battle, then
		// fall through to the close at the end.
		if( name == _btn_ok || name == _btn_main || name == _btn_giveup )
		{
			if( fcSingleton< fcGameManager >.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.BattleScene )
			{
				fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq( true );
			}
		}
		else if( name == _btn_again )
		{
			// 미션 재시작
			if( AgainPlay() == false )
			{
				return;
			}
		}
		else if( name == _btn_next )
		{
			// 다음 미션 시작
			// 자동 설정 켬.
			_is_auto_next = true;
			NextMission();
			return;
		}
		else if( name == _btn_resurrection )
		{
			// When IsResurrection is false nothing is sent, and the click falls through to close
			// the panel.
			if( fcSingleton< fcPlayerInfo >.Instance.IsResurrection() == true )
			{
				// 부활 캐시, 캐시 체크해서 다시 팝업
				int     resurrection_cost = fcSingleton< fcDataManager >.Instance._other_data._resurrection_cost;

				// 광역전, 혼합전
				if( fcSingleton< fcBattleManager >.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.BattleZone
					|| fcSingleton< fcBattleManager >.Instance._mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone )
				{
	                resurrection_cost = fcSingleton<fcDataManager>.Instance._other_data._resurrection_cost_in_battlezone;

					// 광역전
					// 아이템 유무 체크
					fcItemInfo  item = _FindItem( fcSingleton< fcDataManager >.Instance._other_data._battlezone_resurrection_item_key );

					// Holding the battlezone revive item makes the click cost no carat, matching
					// the stack-count display in _ShowUI.
					if( item != null && item._stack_count > 0 )
					{
						resurrection_cost = 0;
					}
				}

				// 광역전, 혼합전, 보석차감
				if( fcSingleton< fcBattleManager >.Instance._mission_data._mission_type != fcE_MISSION_TYPE.BattleZone
					&& fcSingleton< fcPlayerInfo >.Instance.GetVipContents( fcE_VIP_CONTENTS_TYPE.Relive ) > 0 )
				{
					resurrection_cost   = 0;
				}

				// Refuses when the carat balance is below the cost, e.g. 40 carat against a cost
				// of 50. The panel stays open with a notice.
				if( fcSingleton< fcPlayerInfo >.Instance.p_base_info.m_carat < resurrection_cost )
				{
					fcSingleton< fcUIManager >.Instance.p_message_box.ShowMessageFromGameText( "GT_Resurrection_Empty_Cash", fcE_MESSAGE_BOX_TYPE.OK );
					return;
				}

				fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_ResurrectionReq();
			}
		}
		else if( name == _btn_observer_2 || name == _btn_observer_3 )
		{
			// Observer mode hides the result sections and returns, leaving the panel active
			// without closing it.
			if( fcSingleton< fcUIManager >.Instance.p_battle_ui != null )
			{
				fcSingleton< fcUIManager >.Instance.p_battle_ui.SetObserverParty( null );
				_ShowObserverUI( false );
			}
			return;
		}

		// 반전 무조건 시키고 반전 완료 시 처리
		if( _ts != null )
		{
			if( gameObject.activeSelf == true )
			{
				_ts.Reverse( EndAni );
			}
		}
		else
		{
			EndAni();
		}
	}

	/// <summary>
	/// Runs AgainPlay after the given delay via fcCoroutineUtilities, always with is_send true.
	/// </summary>
	public void		AgainPlayDealy( float time )
	{
		fcCoroutineUtilities.SetCoroutine( time, _AgainPlayDelay );
	}

	private void	_AgainPlayDelay()
	{
		AgainPlay();
	}

	/// <summary>
	/// Validates that the same mission can start again and, when is_send is true, sends the start
	/// request. It returns true only when a normal restart was validated; every refusal path
	/// returns false.
	/// </summary>
	public bool	AgainPlay( bool is_send = true )
	{
		// 로비 시작인 경우 again은 스킵한다.
		if( fcSingleton< fcGameManager >.Instance.p_eCurrentGameSceneType == fcE_GAMESCENE_TYPE.MainScene )
		{
			// ui 강제 Off
			_show_item.Clear();

			// 스킵
			fcSingleton< fcUIManager >.Instance.p_stage_ui.p_skip.UseMissionSkip();
			return false;
		}

		fcDataInfoMission   mission = fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data;

		if( mission == null )
		{
			return false;
		}

		// With a full inventory, e.g. 100 items against a 100-slot limit, it refuses and finishes
		// the battle when the notice is confirmed.
		if( mission._is_check_inventory == true )
		{
			if( fcSingleton< fcPlayerInfo >.Instance.p_inven_item_manamger.p_item_count >= fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_info_max_inven )
			{
				fcSingleton< fcUIManager >.Instance.p_message_box.ShowMessageFromGameText( "GT_Slot_Full", fcE_MESSAGE_BOX_TYPE.OK,
					( fcE_MESSAGE_BOX_CONFIRM_TYPE type ) =>
					{
						fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq();
					} );
				return false;
			}
		}

		bool    is_delete   = false;
		string  text_tag    = string.Empty;

		// 미션별 경고
		if( mission._mission_type == fcE_MISSION_TYPE.EndlessDungeon )
		{
			if( fcSingleton< fcPlayerInfo >.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.EndlessDungeon] < mission.p_stamina_value )
			{
				is_delete   = true;
				text_tag    = "GT_Start_Mission_Error_1";
			}
		}
		else if( mission._mission_type == fcE_MISSION_TYPE.Treasure )
		{
			// A Treasure mission needs its entry item, keyed by the mission's _param, in the
			// warehouse with a stack above 0.
			fcItemInfo  item = fcSingleton< fcPlayerInfo >.Instance.p_warehouse_item_manamger.FindItem( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._param );
			if( item == null || item._stack_count <= 0 )
			{
				is_delete   = true;
				text_tag    = "GT_Start_Mission_Error_2";
			}
		}
		else if( mission._sub_mission_type == fcE_SUB_MISSION_TYPE.NonePVPZone )
		{
			if( fcSingleton< fcPlayerInfo >.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.NonePVPZone] < mission.p_stamina_value )
			{
				is_delete   = true;
				text_tag    = "GT_Start_Mission_Error_1";
			}
		}
		else if( mission._sub_mission_type == fcE_SUB_MISSION_TYPE.GuildBattleZone)
		{
			if( fcSingleton< fcPlayerInfo >.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.GuildMatch] < mission.p_stamina_value)
			{
				is_delete   = true;
				text_tag    = "GT_Start_Mission_Error_1";
			}
		}
        else if (mission._sub_mission_type == fcE_SUB_MISSION_TYPE.BattleZone )
        {
            // 마왕지역 참가 가능 필드 수 체크
			int bz_max_stay_count = fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.BattleZone];
            if (bz_max_stay_count < mission.p_stamina_value)
            {
                is_delete = true;
                text_tag = "GT_Start_Mission_Error_1";
            }
        }
        else if (mission._mission_type == fcE_MISSION_TYPE.Raid)
        {
			int raid_dungeon_stamina = fcSingleton< fcPlayerInfo >.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Raid];
			if (raid_dungeon_stamina < mission.p_stamina_value)
            {
                is_delete = true;
                text_tag = "GT_Start_Mission_Error_1";
            }
        }
		else if( fcSingleton< fcPlayerInfo >.Instance.p_base_info.m_stamina[(int)fcE_STAMINA_TYPE.Normal] < mission.p_stamina_value )
		{
			is_delete   = true;
			text_tag    = "GT_Start_Mission_Error_1";
		}
		else if( mission._mission_type == fcE_MISSION_TYPE.DailyDungeon )
		{
			fcE_DAILY_ACTIVITY_TYPE	activity    = mission.GetDailyActivityType();

			if( fcSingleton< fcPlayerInfo >.Instance.p_base_info.m_daily_stamina[(int)activity] <= 0 )
			{
				is_delete   = true;
				text_tag    = "GT_Empty_Count_Enter_Mission";
			}
		}

		// Every refusal above shows its message and finishes the battle when it is confirmed.
		if( is_delete == true )
		{
			fcSingleton< fcUIManager >.Instance.p_message_box.ShowMessageFromGameText( text_tag, fcE_MESSAGE_BOX_TYPE.OK,
				( fcE_MESSAGE_BOX_CONFIRM_TYPE type ) =>
				{
					fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq();
				} );

			return false;
		}

		// 레이드는 별도의 처리를 하는데
		// 강제로 대기실을 생성한 후 대기실 패킷 중 방생성 패킷을 직접호출하고 있으니
		// 대기실에서 방찾기 버튼이 선택되어 잇던 실제 파티매니져에 리퀘스트 되어 있던
		// 것에서는 보상창에서는 다른 패킷을 호출해주어야 하기 때문에 처리 필요
		if( mission._mission_type == fcE_MISSION_TYPE.Raid )
		{
			fcSingleton< fcPartyManager >.Instance.p_party_info._mission = fcSingleton< fcBattleManager >.Instance._mission_data;

            // 만약 방장이 다른 유닛이면 방장을 자기로함
            if (fcSingleton< fcPartyManager >.Instance.p_party_info.p_my_party_info != null)
            {
                fcSingleton< fcPartyManager >.Instance.p_party_info.p_my_party_info.player_info.is_master = true;
            }

			fcSingleton< fcNetManager >.Instance.m_packetHandler_Party.Packet_RemoveRaidPartyPlayerReq();
			fcSingleton< fcNetManager >.Instance.m_packetHandler_Party.Packet_CreateRaidPartyReq( fcSingleton< fcBattleManager >.Instance._mission_data._key );
			fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq( false );

			return false;
		}

		if( mission._mission_type == fcE_MISSION_TYPE.BattleZone )
		{
			// BattleZone restarts skip the play count limit and send the start request with false
			// as the second argument; other missions send true.
			if( is_send == true )
			{
				fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_StartBattleReq( fcSingleton< fcBattleManager >.Instance._mission_data._key, false );
			}
		}
		else
		{
			BattleRecordInfo    info    = fcSingleton< fcBattleManager >.Instance.GetMissionRecordInfo( mission._stage_level, mission._mission_index );
			// Blocks a retry once the recorded play count has reached the mission's maximum clear
			// count. A max clear count of 0 or less means no limit.
			if( info != null && mission._max_clear_count > 0 && info.play_count >= mission._max_clear_count )
			{
				fcSingleton< fcUIManager >.Instance.p_message_box.ShowMessageFromGameText( "GT_Max_Over_Play_Count", fcE_MESSAGE_BOX_TYPE.OK,
					( fcE_MESSAGE_BOX_CONFIRM_TYPE type ) =>
					{
						fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq();
					} );
				return false;
			}

			if( is_send == true )
			{
				fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_StartBattleReq( fcSingleton< fcBattleManager >.Instance._mission_data._key, true );
			}
		}

		return true;
	}

    /// <summary>
    /// Waits one second, then advances the level and bar each frame until both reach the target,
    /// with the progress sound playing during the climb.
    /// </summary>
    IEnumerator _update()
    {
        yield return new WaitForSeconds( 1.0f );
        fcSingleton< fcSoundManager >.Instance.PlaySound( fcE_SOUND_TYPE.Exp_Progressbar, false, 0.0f );

        while( true )
        {
			ComputeValue( ref _prev_level, ref _cur_level, ref _prev_exp, ref _cur_exp );
            SetValue(_hero_level, _prev_level, _hero_exp, _prev_exp);

            // Exact float equality ends the loop because ComputeValue copies cur_exp into prev_exp
            // once the target is reached or overshot.
            if( _prev_level == _cur_level && _prev_exp == _cur_exp )
            {
                break;
            }

            yield return null;
        }

        fcSingleton< fcSoundManager >.Instance.RemoveSound( fcE_SOUND_TYPE.Exp_Progressbar, 0.0f );
    }

	/// <summary>
	/// Moves the displayed exp toward the target at half a bar per second, so a full level takes
	/// two seconds. For example, from level 3 at 0.8 toward level 4 at 0.3, the bar wraps to level
	/// 4 after about 0.4 seconds, then stops at 0.3.
	/// </summary>
	void ComputeValue( ref int prev_level, ref int cur_level, ref float prev_exp, ref float cur_exp )
    {
		if( prev_level <= cur_level )
        {
            prev_exp    += ( 0.5f * Time.deltaTime );

            // When the bar fills, it rolls over to the next level and keeps the remainder, e.g.
            // 1.02 becomes 0.02 of the next level.
            if( 1.0f <= prev_exp )
            {
                prev_level  += 1;
                prev_exp    -= 1.0f;
            }

            // 도착!
            if( prev_level == cur_level && ( cur_exp < prev_exp ) )
            {
                prev_exp    = cur_exp;
            }
        }
        else
        {
            prev_level  = cur_level;
            prev_exp    = cur_exp;
        }
    }

    void SetValue( UILabel level, int level_value, UIProgressBar exp, float exp_value )
    {
        level.text  = level_value.ToString();
        exp.value   = exp_value;

        // Shows the percentage truncated to one decimal, e.g. 0.12345 becomes 123.45, then 123,
        // then 12.3, shown as "12.3%".
        string str = string.Format( "{0:F1}%", System.Math.Truncate( exp_value * 100.0f * 10.0 ) / 10.0 );
        fcSingleton<fcUIManager>.Instance.SetUILabel( exp.gameObject, "Label", str, false );
    }

    /// <summary>
    /// Shows each positive exp bonus in a fixed order (sector, buff, guild skill, player skill,
    /// event). Each one gets a one-second hold and its reverse tween before the next.
    /// </summary>
    IEnumerator _exp_update()
    {
        yield return new WaitForSeconds( 1.0f );

        // 트로피 고유 경험치 보너스
        if( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_sector > 0 )
        {
            fcGameText.Replace( "GT_Exp_Bonus_Sector", "{n}", fcSingleton< fcGameText >.Instance.GetNumberComma( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_sector ) );
            fcSingleton<fcUIManager>.Instance.SetUILabel( gameObject, "Value_ExpBonus", fcGameText.p_temp_text, false );

            _tp_bonus_exp.Forward();
            yield return new WaitForSeconds( 1.0f );
            _tp_bonus_exp.Reverse();
            yield return new WaitForSeconds( _tp_bonus_exp.p_duration );
        }

        // 버프 경험치 보너스
        if( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_buff > 0 )
        {
            fcGameText.Replace("GT_Exp_Bonus_Buff", "{n}", fcSingleton< fcGameText >.Instance.GetNumberComma( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_buff ) );
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Value_ExpBonus", fcGameText.p_temp_text, false);

            _tp_bonus_exp.Forward();
            yield return new WaitForSeconds(1.0f);
            _tp_bonus_exp.Reverse();
            yield return new WaitForSeconds( _tp_bonus_exp.p_duration );
        }

        // 길드 스킬 경험치 보너스
        if( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_guild_skill > 0 )
        {
            fcGameText.Replace("GT_Exp_Bonus_GuildSkill", "{n}", fcSingleton< fcGameText >.Instance.GetNumberComma( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_guild_skill ) );
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Value_ExpBonus", fcGameText.p_temp_text, false);

            _tp_bonus_exp.Forward();
            yield return new WaitForSeconds(1.0f);
            _tp_bonus_exp.Reverse();
            yield return new WaitForSeconds( _tp_bonus_exp.p_duration );
        }

        // 캐릭터 스킬 경험치 보너스
        if( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_player_skill > 0 )
        {
            fcGameText.Replace("GT_Exp_Bonus_PlayerSkill", "{n}", fcSingleton< fcGameText >.Instance.GetNumberComma( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_player_skill ) );
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Value_ExpBonus", fcGameText.p_temp_text, false);

            _tp_bonus_exp.Forward();
            yield return new WaitForSeconds(1.0f);
            _tp_bonus_exp.Reverse();
            yield return new WaitForSeconds( _tp_bonus_exp.p_duration );
        }

        // 이벤트 경험치 보너스
        if( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_event > 0 )
        {
            fcGameText.Replace("GT_Exp_Bonus_Event", "{n}", fcSingleton< fcGameText >.Instance.GetNumberComma( fcSingleton<fcPlayerInfo>.Instance.p_bonus_exp_event ));
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Value_ExpBonus", fcGameText.p_temp_text, false);

            _tp_bonus_exp.Forward();
            yield return new WaitForSeconds(1.0f);
            _tp_bonus_exp.Reverse();
            yield return new WaitForSeconds( _tp_bonus_exp.p_duration );
        }
    }

	/// <summary>
	/// Counts the gold label up source by source, starting from 0. Base drop gold counts with no
	/// popup; each bonus shows its popup first, then counts, then hides it. For example, 100 drop
	/// plus 50 grade gold counts 0 to 100, then 100 to 150.
	/// </summary>
	IEnumerator _gold_update()
	{
		yield return new WaitForSeconds(1.0f);
		int	total	= 0;

		// 기본 골드
		if( fcSingleton<fcPlayerInfo>.Instance.p_drop_gold > 0 )
		{
			yield return StartCoroutine( _add_gold( fcSingleton<fcPlayerInfo>.Instance.p_drop_gold, total ) );
			total	+= fcSingleton<fcPlayerInfo>.Instance.p_drop_gold;
		}

		// 전투 평가 보너스
		if( fcSingleton<fcPlayerInfo>.Instance.p_grade_gold > 0 )
		{
			fcGameText.Replace("GT_Gold_Bonus_Grade", "{n}", fcSingleton< fcGameText >.Instance.GetNumberComma( fcSingleton<fcPlayerInfo>.Instance.p_grade_gold ));
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Value_GoldBonus", fcGameText.p_temp_text, false);

			// The bonus sound is passed as the tween's completion callback, so it starts once the
			// popup has finished appearing.
			_tp_bonus_gold.Forward
			(
				() =>
				{
					fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.ResultBonusGold, true, 1.0f );
				}
			);
			yield return new WaitForSeconds(_tp_bonus_gold.p_duration);
			yield return StartCoroutine( _add_gold( fcSingleton<fcPlayerInfo>.Instance.p_grade_gold, total ) );
			total	+= fcSingleton<fcPlayerInfo>.Instance.p_grade_gold;
			_tp_bonus_gold.Reverse();
			yield return new WaitForSeconds(_tp_bonus_gold.p_duration);
		}

        // 트로피 고유 골드 보너스
        if( fcSingleton<fcPlayerInfo>.Instance.p_sector_gold > 0 )
        {
            fcGameText.Replace("GT_Gold_Bonus_Sector", "{n}", fcSingleton< fcGameText >.Instance.GetNumberComma( fcSingleton<fcPlayerInfo>.Instance.p_sector_gold ));
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Value_GoldBonus", fcGameText.p_temp_text, false);
        
            _tp_bonus_gold.Forward
			(
				() =>
				{
					fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.ResultBonusGold, true, 1.0f );
				}
			);
            yield return new WaitForSeconds(_tp_bonus_gold.p_duration);
			yield return StartCoroutine( _add_gold( fcSingleton<fcPlayerInfo>.Instance.p_sector_gold, total ) );
			total	+= fcSingleton<fcPlayerInfo>.Instance.p_sector_gold;
            _tp_bonus_gold.Reverse();
            yield return new WaitForSeconds(_tp_bonus_gold.p_duration);
        }

        // 이벤트 보너스
        if( fcSingleton<fcPlayerInfo>.Instance.p_event_gold > 0 )
        {
            fcGameText.Replace("GT_Gold_Bonus_Event", "{n}", fcSingleton< fcGameText >.Instance.GetNumberComma( fcSingleton<fcPlayerInfo>.Instance.p_event_gold ));
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Value_GoldBonus", fcGameText.p_temp_text, false);
        
            _tp_bonus_gold.Forward
			(
				() =>
				{
					fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.ResultBonusGold, true, 1.0f );
				}
			);
            yield return new WaitForSeconds(_tp_bonus_gold.p_duration);
			yield return StartCoroutine( _add_gold( fcSingleton<fcPlayerInfo>.Instance.p_event_gold, total ) );
			total	+= fcSingleton<fcPlayerInfo>.Instance.p_event_gold;
            // Unlike the grade and sector bonuses, the event, guild skill and buff steps do not
            // wait after Reverse, so the next popup's Forward can be issued during this reverse.
            _tp_bonus_gold.Reverse();
        }

		// 길드 스킬 보너스
		if (fcSingleton<fcPlayerInfo>.Instance.p_guild_skill_gold > 0)
		{
			fcGameText.Replace("GT_Gold_Bouus_GuildSkill", "{n}", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.p_guild_skill_gold));
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Value_GoldBonus", fcGameText.p_temp_text, false);

			_tp_bonus_gold.Forward
			(
				() =>
				{
					fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.ResultBonusGold, true, 1.0f );
				}
			);
			yield return new WaitForSeconds( _tp_bonus_gold.p_duration );
			yield return StartCoroutine( _add_gold( fcSingleton<fcPlayerInfo>.Instance.p_guild_skill_gold, total ) );
			total   += fcSingleton<fcPlayerInfo>.Instance.p_guild_skill_gold;
			_tp_bonus_gold.Reverse();
		}

		// 버프 보상
		if( fcSingleton<fcPlayerInfo>.Instance.p_buff_gold > 0 )
		{
			fcGameText.Replace("GT_Gold_Bonus_Buff", "{n}", fcSingleton<fcGameText>.Instance.GetNumberComma(fcSingleton<fcPlayerInfo>.Instance.p_buff_gold));
			fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Value_GoldBonus", fcGameText.p_temp_text, false);

			_tp_bonus_gold.Forward
			(
				() =>
				{
					fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.ResultBonusGold, true, 1.0f );
				}
			);
			yield return new WaitForSeconds( _tp_bonus_gold.p_duration );
			yield return StartCoroutine( _add_gold( fcSingleton<fcPlayerInfo>.Instance.p_buff_gold, total ) );
			total   += fcSingleton<fcPlayerInfo>.Instance.p_buff_gold;
			_tp_bonus_gold.Reverse();
		}

		// 획득 골드
		fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Value_Gold", fcSingleton< fcGameText >.Instance.GetNumberComma( total ), false );
	}

	/// <summary>
	/// Adds gold times the frame time each frame, at least 1 per frame, so large amounts take about
	/// a second. For example, 300 at 60 fps adds 5 per frame; 30 at 60 fps rounds down to 0 and is
	/// raised to 1, taking 30 frames.
	/// </summary>
	IEnumerator _add_gold( int gold, int total )
	{
		int     sum = 0;
		int     add = 0;
		int     delta   = gold;

		while( true )
		{
			add = (int)(delta * Time.deltaTime);

			if( add < 1 )
			{
				add = 1;
			}

			sum += add;

			// The last frame writes the exact total plus gold, so overshoot from the per-frame
			// step never shows.
			if( gold <= sum )
			{
				fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Value_Gold", fcSingleton< fcGameText >.Instance.GetNumberComma( total + gold ), false );
				yield break;
			}

			fcSingleton< fcUIManager >.Instance.SetUILabel( gameObject, "Value_Gold", fcSingleton< fcGameText >.Instance.GetNumberComma( total + sum ), false );

			yield return null;
		}
	}

	// 현재 지정되어 있는 강제 종료 루틴을 강제로 실행시킨다.
	public void		Close()
	{
		// Treats the close as an OK click, so it has the same item gate, the finish request in a
		// battle scene, and the reverse-tween close.
		Event_Click( _btn_ok );
	}

	/// <summary>
	/// Only the countdown needs per-frame work. The label shows whole seconds truncated, e.g. 4.7
	/// shows "4", and the count stays at 0 once reached.
	/// </summary>
	void	Update()
	{
		if( _is_continue_count == true )
		{
			_continue_count -= Time.deltaTime;
			if( _continue_count < 0.0f )
			{
				_continue_count = 0.0f;
			}

			if( _continue_label != null )
			{
				int value   = (int)_continue_count;
				_continue_label.text    = value.ToString();
			}
		}
	}

	// 전체전, 혼합전 관련 특별 처리
	private GameObject[]	_go_observer_buttns	= new GameObject[(int)Result_Button_Type.count];

	/// <summary>
	/// For Raid, observer buttons show while any character on the player's team is alive. Every
	/// other mission type hides them.
	/// </summary>
	public void		UpdateObserverButtonUI()
	{
		// 수색할 사람이 있는지 없는지 파악하니
		bool    active = false;

		// 광역전의 경우만
		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid )
		{
			// Any living member of the player's team counts, and the scan stops at the first one
			// found.
			foreach( fcCharacter ch in fcSingleton< fcBattleManager >.Instance.p_character_list.Values )
			{
				// 상대방이면 continue
				if( ch.p_team_id != fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_team_id )
				{
					continue;
				}

				// 이미 죽은 경우라면
				if( ch.p_live == false )
				{
					continue;
				}

				active = true;
				break;
			}
		}

		// 버튼을 조정
        for( int i = 0; i < (int)Result_Button_Type.count; ++i )
		{
			if( _go_observer_buttns[i] != null && _go_observer_buttns[i].activeInHierarchy )
			{
				_go_observer_buttns[i].SetActive( active );
			}
		}
	}

	/// <summary>
	/// In Raid, if the camera was following the character that just died, it switches back to the
	/// player's own hero.
	/// </summary>
	public void		DeadObserverPlayer( GameObject dead_observer )
	{
		// 관전자가 죽은 경우
		// 광역전의 경우만
		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Raid )
		{
			// 결과창, 카메라가 이미 설정된 경우 이동시킨다.
			if( _battle_camera != null && _battle_camera.p_player == dead_observer )
			{
				_battle_camera.SetPlayer( fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.m_GameObject );
			}
		}
	}

	/// <summary>
	/// Toggles the rank, message, backgrounds, level caption and value, and exp bar together.
	/// Passing false hides them for observer mode.
	/// </summary>
	private void	_ShowObserverUI( bool is_show )
	{
        _rank_object.SetActive( is_show );
        _message_object.SetActive( is_show );
        _back_bg_object.SetActive( is_show );
        _label_hero_level.SetActive( is_show );
        _hero_exp.gameObject.SetActive( is_show );
        _hero_level.gameObject.SetActive( is_show );
        _bg.SetActive( is_show );
	}

	/// <summary>
	/// Looks in the warehouse first and falls back to the inventory, returning null when neither
	/// holds the key.
	/// </summary>
	private fcItemInfo	_FindItem( int item_key )
	{
		fcItemInfo  item = fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_warehouse_item_manamger.FindItem( item_key );
		if( item == null )
		{
            item = fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_inven_item_manamger.FindItem( item_key );
		}

		return item;
	}

	/// <summary>
	/// Looks up the first-clear reward using the mission key as the dungeon level and the hero's
	/// character type. A server-provided item key, when non-zero, replaces the item value and is
	/// then reset to 0 so it is used once.
	/// </summary>
	private void	FirstClearEndlessDungeonReward()
	{
		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.EndlessDungeon
			&& _is_endlessdungeon_first_clear == true )
		{
			fcRewardData	reward	= new fcRewardData( fcE_REWARD_TYPE.None, 0, 0 );
			int	level	= fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._key;
			fcE_CHARACTER_TYPE	type	= fcSingleton< fcPlayerInfo >.Instance.m_PlayerHero.p_data_character._character_type;
			if( fcSingleton< fcDataManager >.Instance._other_data.GetEndlessDungeonClearReward( type, level, ref reward ) == true )
			{
				if( reward.type == fcE_REWARD_TYPE.Item
					&& fcSingleton< fcPlayerInfo >.Instance.p_endless_dungeon_reward_item_key != 0 )
				{
					reward.value	= fcSingleton< fcPlayerInfo >.Instance.p_endless_dungeon_reward_item_key;
					fcSingleton< fcPlayerInfo >.Instance.p_endless_dungeon_reward_item_key	= 0;
				}

				fcSingleton< fcUIManager >.Instance.p_reward_popup.Show( reward, null, string.Empty );
			}
		}
	}

	/// <summary>
	/// Static, so it is shared by every instance of this panel and outlives a single result screen.
	/// The next button sets it; cancel, failures and a missing next mission clear it.
	/// </summary>
	static bool _is_auto_next = false;

	// 다양한 판단을 해서 넘겨줄 정보를 판단
	private bool IsNextMission()
	{
		// 판단할 만한 조건이 아니면 넘어갈 수 없음
		//       1. 초월 일반 모드에만 다음 단계 진행 넘어갈 수 있음
		//       2. 다음 단계가 현재 단계 및 영웅 레벨에서 실행 가능해야함
		//       3. 반복 시작 버튼이 있어야함
		//       4. 미션 시작했으면 다음 단계 시작 가능
		// 실제 행위는 터치해서 동작하지만 내부 데이터로 수행 가능한지 판단
		if( fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type != fcE_MISSION_TYPE.Normal
			&& fcSingleton<fcPlayerInfo>.Instance.p_select_mission_data._mission_type != fcE_MISSION_TYPE.EndlessDungeon )
		{
			return false;
		}

		// Finds the highest _mission_index in the EndlessDungeon list, e.g. indices 3, 7 and 5
		// give 7. An empty list leaves 0, which blocks every EndlessDungeon mission with a
		// non-negative index.
		List< fcDataInfoMission >	list	= new List< fcDataInfoMission >();
		fcSingleton< fcDataManager >.Instance._other_data.GetMapKeyByHeroLevelList( fcE_MISSION_TYPE.EndlessDungeon, ref list );
		int	index	= 0;
		for( int i = 0; i < list.Count; ++i )
		{
			if( index == 0 || index < list[i]._mission_index )
			{
				index	= list[i]._mission_index;
			}
		}

		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.EndlessDungeon
			&& fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_index >= index )
		{
			return false;
		}

		// 스테이지 정보가 없다면 없다.
		if( fcSingleton< fcUIManager >.Instance.p_battle_ui == null
			|| fcSingleton< fcUIManager >.Instance.p_battle_ui.p_battle_ui == null )
		{
			return false;
		}

		// A Normal mission needs a mission at index + 1 in the same stage level; EndlessDungeon
		// relies only on the highest index found above.
		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type == fcE_MISSION_TYPE.Normal
			&& fcSingleton< fcDataManager >.Instance.GetNormalMissionData( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._stage_level,
				fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_index + 1 ) == null )
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Finds the mission after the current one and runs the same start checks as a manual start.
	/// With is_send true it also sends the start request; with false it only validates.
	/// </summary>
	private bool	NextMission( bool is_send = true )
	{
		fcDataInfoMission   mission	= null;

		// Only the Normal and EndlessDungeon sub-types have a next mission here. Any other
		// sub-type leaves mission null and takes the error path.
		if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.Normal )
		{
			mission		= fcSingleton< fcDataManager >.Instance.GetNormalMissionData( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._stage_level,
				fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_index + 1 );
		}
		else if( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._sub_mission_type == fcE_SUB_MISSION_TYPE.EndlessDungeon )
		{
			mission		= fcSingleton< fcDataManager >.Instance.GetMissionByIndex( fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_type,
				fcSingleton< fcPlayerInfo >.Instance.p_select_mission_data._mission_index + 1 );
		}

		if( mission == null )
		{
			// 에러 메세지 띄운다.
			fcSingleton< fcUIManager >.Instance.p_message_box.ShowMessageFromGameText( "GT_Next_Mission_Error", fcE_MESSAGE_BOX_TYPE.OK );
			// On the error path the layout drops back to Two, which hides the next button.
			ActiveButton( Result_Button_Type.Two );
			return false;
		}

		if( mission._is_check_inventory == true )
		{
			if( fcSingleton< fcPlayerInfo >.Instance.CheckItemSlot()	== false )
			{
				// 인벤토리 공간 부족
				_is_auto_next   = false;
				fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq();
				return false;
			}
		}

		if( fcSingleton< fcPlayerInfo >.Instance.CheckBattlePoint( mission ) == false )
		{
			return false;
		}

		// 체력 체크
		if( fcSingleton< fcPlayerInfo >.Instance.p_base_info.m_stamina[(int)mission._stamina_type] < mission.p_stamina_value )
		{
			// 체력 부족
			fcSingleton< fcUIManager >.Instance.p_message_box.ShowMessageFromGameText( "GT_Start_Mission_Error_1", fcE_MESSAGE_BOX_TYPE.OK, ( fcE_MESSAGE_BOX_CONFIRM_TYPE type ) =>
			{
				_is_auto_next   = false;
				fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq();
			} );
			return false;
		}

		// 진행정보가 등록되어있고, 미션의 최대 반복횟수를 넘어서 있으면.. 
		BattleRecordInfo	info	= fcSingleton< fcBattleManager >.Instance.GetMissionRecordInfo( mission._stage_level, mission._mission_index );
		if( info != null )
		{
			// Same limit as AgainPlay, written as remaining plays: max 5 with 5 plays leaves 0 and
			// is refused, and a max of 0 or less means no limit.
			if( mission._max_clear_count - info.play_count <= 0 && mission._max_clear_count > 0 )
			{
				fcSingleton< fcUIManager >.Instance.p_message_box.ShowMessageFromGameText( "GT_Max_Over_Play_Count",
					fcE_MESSAGE_BOX_TYPE.OK, ( fcE_MESSAGE_BOX_CONFIRM_TYPE type ) =>
					{
						_is_auto_next   = false;
						fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_FinishBattleReq();
					} );
				return false;
			}
		}

		if( is_send == true )
		{
			fcSingleton< fcNetManager >.Instance.m_PacketHandler_Battle.Packet_StartBattleReq( mission._key, true );
		}
		
		return true;
	}
}
