/*
 * Drives one skill slot in the battle HUD, showing the bound skill's icon, a radial cooldown fill
 * with whole seconds left, a gray icon while the hero cannot pay the skill's mana, and an optional
 * hot key letter. Awake caches the child widgets and builds a gray copy of the icon material.
 * SetData binds a skill, or fades an empty slot. Update then refreshes the cooldown every frame
 * and counts down the click lockout that Run checks. Holding the button for 0.3 seconds shows a
 * tooltip, and the click that ends that hold is swallowed instead of casting.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIB_SkillButton : MonoBehaviour
{
	// Field
	UISprite		_cool_time;
	/// <summary>
	/// Seconds left before Run accepts another cast; Run sets it to 0.5 and Update counts it down
	/// to zero.
	/// </summary>
	float			_skill_button_delay;
	UITexture		_icon;
	fcSkill			_skill_info;
	UILabel			_lbl_cool_time;
	Material		_org;
	Material		_gray;
	GameObject		_go_direction;
	public int		_index;

	/// <summary>
	/// Starts true, so the ready effect fires only after UpdateCooltime has seen a cooldown running
	/// and set this to false.
	/// </summary>
	bool			_cooltime_done = true;
	/// <summary>
	/// Set when the hold tooltip opens, so that OnClick can ignore the release that follows.
	/// </summary>
	bool			_show_tooltip;

	// property
	public UITexture		p_icon			{ get { return _icon; } }
	public fcSkill			p_skill_info	{ get { return _skill_info; } }
	public bool				p_is_condition_skill
	{
		get
		{
			return _skill_info.p_data_skill.p_apply_condition_skill;
		}
	}


	// Base Function
	void Awake()
	{
		fcGameObject.FindComponent<UITexture>(gameObject, "Icon", ref _icon);
		_org = _icon.material;
		{
			// The clone shares the original's properties but swaps in the shader named after the
			// original plus "_Gray"; UpdateCooltime switches between the two materials.
			_gray = GameObject.Instantiate(_org) as Material;
			_gray.shader = Shader.Find(_org.shader.name + "_Gray");
		}
		fcGameObject.FindComponent<UISprite>(gameObject, "Cooltime", ref _cool_time);
		fcGameObject.FindComponent<UILabel>(gameObject, "Label_Cooltime", ref _lbl_cool_time);
		_lbl_cool_time.text = string.Empty;
		_cool_time.fillAmount = 0f;
		_go_direction = fcGameObject.FindChild(gameObject, "Direction");
	}

	// Custom Function
	public void SetData(fcSkill info)
	{
		_skill_info = info;

		if(_skill_info != null)
		{
			fcSingleton<fcUIManager>.Instance.CreateTexture(
				_icon,
				_skill_info.p_data_skill._icon_name,
				fcE_CREATE_TEXTRUE_OPETION.Not_Transparant
			);

			// Shader
			_icon.material	= _org;

			UpdateCooltime();
			_cool_time.gameObject.SetActive(true);

			SetAlpha(1f);
		}
		else
		{
			// An empty slot has no icon and no cooldown overlay, and its labels and sprites drop
			// to 0.2 alpha.
			_icon.mainTexture	= null;
			_cool_time.gameObject.SetActive(false);

			SetAlpha(0.2f);
		}

		UpdateHotKey();
	}

	void Update()
	{
		if(_skill_info == null)
			return;

		UpdateCooltime();

		_skill_button_delay -= Time.deltaTime;
		if(_skill_button_delay <= 0f)
		{
			_skill_button_delay = 0f;
		}
	}

	void UpdateCooltime()
	{
		int cool_time = 0;

		bool is_use = _skill_info.IsUseSkillTime();
		if(_skill_info != null && !is_use)
		{
			// Whole seconds shown, rounded up: max 10 and current 3.4 give Ceil(6.6) = 7.
			cool_time = (int)Mathf.Ceil(_skill_info.p_max_cooltime - _skill_info.p_current_cooltime);
		}
 
		if(_skill_info != null)
		{
			if(cool_time > 0)
			{
				// The fill runs from 1 down toward 0 as the cooldown elapses: current 3.4 of max
				// 10 gives 1 - 0.34 = 0.66.
				_cool_time.fillAmount	= 1f - (_skill_info.p_current_cooltime / _skill_info.p_max_cooltime);
				_lbl_cool_time.text		= cool_time.ToString();
				_cooltime_done			= false;
			}
			else
			{
				_cool_time.fillAmount	= 0f;
				_lbl_cool_time.text		= string.Empty;
			}
		}
		else
		{
			_cool_time.fillAmount	= 0f;
			_lbl_cool_time.text		= string.Empty;
		}

		// Skill Mana Shader
		Material mat = _org;
		// Lack of mana takes priority and grays the icon. The ready effect is then held back until
		// mana suffices, because _cooltime_done stays false.
		if(
			fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.IsUseSkillMana(_skill_info) == false
		)
		{
			mat = _gray;
		}
		else
		{
			if(is_use == true)
			{
				// Plays the ready effect once per finished cooldown, and only while the battle
				// room is running.
				if(_cooltime_done == false)
				{
					_cooltime_done = true;

					if(fcSingleton<fcBattleManager>.Instance.p_battle_room_state == fcE_BATTLEROOM_STATE.Run)
					{
						fcSingleton<fcEffectManager>.Instance.CreateUIEffect(
							fcE_EFFECT_TYPE.UISkillMaxCooltime,
							gameObject,
							50,
							1f
						);
					
						NotifyMaxCooltime();
					}
				}
			}
		}
		// The material is assigned only when it changes, not on every frame.
		if(mat != _icon.material)
			_icon.material = mat;
	}

	void OnClick()
	{
		if(_skill_info == null)
			return;

		// Consumes the click that ends a tooltip hold, so that showing the description does not
		// also cast the skill.
		if(_show_tooltip)
		{
			_show_tooltip = false;
			return;
		}

		Run();
	}

	void OnPress(bool press)
	{
		if(_skill_info == null)
			return;

		if(press)
		{
			Invoke("ShowDesc", 0.3f);
		}
		else
		{
			// Releasing before 0.3 seconds cancels the pending tooltip; releasing later closes it.
			CancelInvoke("ShowDesc");
			fcSingleton<fcUIManager>.Instance.p_tooltip.Close();
		}
	}

	// UIButton Message
	void ShowDesc()
	{
		_show_tooltip = true;

		string desc;
		string title = _skill_info.p_data_skill.ToGameText_Skill(
			fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level,
			_skill_info,
			out desc
        );

		fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(title, desc);
	}

	public void Run()
	{
		// Pass 
		if(fcSingleton<fcUIManager>.Instance.p_battle_ui.Checkskill(_skill_info) == false)
			return;

		// The battle UI check runs before the lockout. A rejected press therefore does not start
		// the 0.5 second delay.
		if(_skill_button_delay > 0f)
		{
			return;
		}
		_skill_button_delay = 0.5f;

		fcSingleton<fcSkillGuideLine>.Instance.Hide(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero);

		fcSingleton<fcUIManager>.Instance.p_battle_ui.CheckAndRun(_skill_info);
    }

	void NotifyMaxCooltime()
	{

    }

	void SetAlpha(float a)
	{
		List<UILabel>	label_list	= new List<UILabel>();
		List<UISprite>	obj_list	= new List<UISprite>();
		fcGameObject.FindComponentsInchild(gameObject, ref label_list);
		fcGameObject.FindComponentsInchild(gameObject, ref obj_list);

		foreach(UILabel lbl in label_list)
		{
			lbl.alpha = a;
		}
		foreach(UISprite spr in obj_list)
		{
			// The cooldown overlay keeps its own alpha.
			if(spr != _cool_time)
				spr.alpha = a;
		}
	}

	public void UpdateHotKey()
	{
		if(fcSingleton<fcUserConfig>.Instance.p_enable_hot_key)
		{
			_go_direction.SetActive(true);
			// Slot 6 shows T; slots 1 to 5 map to Q, W, E, R, F through _key[_index - 1].
			if(_index == 6)
			{
				fcSingleton<fcUIManager>.Instance.SetSprite(
					gameObject,
					"Direction",
					"T"
                );
			}
			else
			{
				string[]
				_key = new string[]{
					"Q",
					"W",
					"E",
					"R",
					"F"
				};
				fcSingleton<fcUIManager>.Instance.SetSprite(
					gameObject,
					"Direction",
					_key[_index-1]
                );
            }
        }
		else
		{
			_go_direction.SetActive(false);
        }
    }
}
