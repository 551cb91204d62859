/*
 * Runs the new-hero screen: the player picks a class and sex, sees description text, three stat
 * gauges and a 3D preview, and sends a create request. Event_Click handles every button, and the
 * selection buttons share one path that refuses a class without a character key, refreshes the
 * text through SetDesc and redraws the preview. SetDesc restarts the gauge coroutine, so one
 * animation runs at a time. Dragging rotates and a two-finger pinch zooms the preview held by the
 * UI manager's main scene object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_CreateHero : fcUIScene
{
	#region 컨텐츠

	private const string _knight_button = "Knight";
	private const string _ranger_button = "Ranger";
	private const string _wizard_button = "Wizard";

	private const string _sex_man = "BTN_Man";
	private const string _sex_woman = "BTN_Woman";

	private const string _create_button = "BTN_Create";
	private const string _back_button = "BTN_Back";
	private const string _close_button = "BTN_Close";

	private UILabel _history_desc = null;
	private UILabel _hero_desc = null;

	private UIProgressBar _attack = null;
	private UIProgressBar _defense = null;
	private UIProgressBar _difficulty = null;
	
	#endregion

	private fcE_CHARACTER_TYPE _class = fcE_CHARACTER_TYPE.Knight;
	private fcE_CHARACTER_SEX _sex = fcE_CHARACTER_SEX.Man;
	
	void Awake()
	{
		GameObject button = null;

		button = fcUIEventButton.EventClick(gameObject, _knight_button, fcE_SOUND_TYPE.Button);
		// A class with no character key (0 or less) has its button passed false to
		// SetUIButton_EndbleColor; Event_Click checks the same key again before accepting a class.
		if (fcDataManager.Instance._other_data.GetPlayerCharacterKey(fcE_CHARACTER_TYPE.Knight) <= 0)
            fcUIManager.Instance.SetUIButton_EndbleColor(button, false, false);

		button = fcUIEventButton.EventClick(gameObject, _ranger_button, fcE_SOUND_TYPE.Button);
		if (fcDataManager.Instance._other_data.GetPlayerCharacterKey(fcE_CHARACTER_TYPE.Ranger) <= 0)
			fcUIManager.Instance.SetUIButton_EndbleColor(button, false, false);

		button = fcUIEventButton.EventClick(gameObject, _wizard_button, fcE_SOUND_TYPE.Button);
		if (fcDataManager.Instance._other_data.GetPlayerCharacterKey(fcE_CHARACTER_TYPE.Wizard) <= 0)
			fcUIManager.Instance.SetUIButton_EndbleColor(button, false, false);

		fcUIEventButton.EventClick(gameObject, _create_button, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _back_button, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _close_button, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(gameObject, _sex_man, fcE_SOUND_TYPE.Button);
		fcUIEventButton.EventClick(gameObject, _sex_woman, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent(gameObject, "ClassDesc", out _history_desc);
		fcGameObject.FindComponent(gameObject, "Label_HeroDesc", out _hero_desc);
		fcGameObject.FindComponent(gameObject, "AttackGauge", out _attack);
		fcGameObject.FindComponent(gameObject, "DefenseGauge", out _defense);
		fcGameObject.FindComponent(gameObject, "DifficultyGauge", out _difficulty);

		ResetUILabel();
	}

	public override void _ChangeScene(int iPartType)
	{
		// Each time the scene opens, the choice resets to Knight and Man and the toggle groups
		// below are set to match.
		_class = fcE_CHARACTER_TYPE.Knight;
		_sex = fcE_CHARACTER_SEX.Man;
		SetDesc(_class);

		// 처음인 경우
		bool first = fcPlayerInfo.Instance.m_PlayerHero.p_Uid == 0;
		// With no hero yet (Uid 0) the back and close buttons are hidden.
		GameObject back = fcGameObject.FindChild(gameObject, _back_button);
		back.SetActive(!first);

		GameObject close = fcGameObject.FindChild(gameObject, _close_button);
		close.SetActive(!first);

		// Group 1 holds the sex buttons and group 2 the class buttons.
		fcUIManager.Instance.CheckToggleGroup(1, _sex_man);
		fcUIManager.Instance.CheckToggleGroup(2, _knight_button);
	}

	public override void _CloseScene()
	{
		if (fcUIManager.Instance.p_main_scene_object != null)
			fcUIManager.Instance.p_main_scene_object.p_hero_view.ClearHero();
	}
	
	public void ResetUILabel()
	{
		fcUIManager.Instance.SetUILabel(gameObject, "CreateTitle", "GT_Create_hero_Create");
		fcUIManager.Instance.SetUILabel(gameObject, "Select_Class", "GT_Create_Select_Class");

		fcUIManager.Instance.SetUILabel(gameObject, "Label_Attack", "GT_ITEM_HERO_STATUS_Attack");
		fcUIManager.Instance.SetUILabel(gameObject, "Label_Defense", "GT_ITEM_HERO_STATUS_Defense");
		fcUIManager.Instance.SetUILabel(gameObject, "Label_Difficulty", "GT_Hero_Difficulty");

		fcUIManager.Instance.SetUILabelButton(gameObject, _knight_button, "GT_CHARACTER_TYPE_Knight");
		fcUIManager.Instance.SetUILabelButton(gameObject, _ranger_button, "GT_CHARACTER_TYPE_Ranger");
		fcUIManager.Instance.SetUILabelButton(gameObject, _wizard_button, "GT_CHARACTER_TYPE_Wizard");

		fcUIManager.Instance.SetUILabelButton(gameObject, _create_button, "GT_Create_Hero_Button");
	}

	public override bool OnBack()
	{
		fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_SelectHero, 0);
		return true;
	}

	void Event_Click(string name)
	{
		bool run_effect = false;
		// The previous class is kept so an unavailable choice can be undone after the branches
		// below set _class.
		fcE_CHARACTER_TYPE beforeClass = _class;
		if (name == _knight_button)
		{
			_class = fcE_CHARACTER_TYPE.Knight;
			run_effect = true;
		}

		else if (name == _ranger_button)
		{
			_class = fcE_CHARACTER_TYPE.Ranger;
			run_effect = true;
		}

		else if (name == _wizard_button)
		{
			_class = fcE_CHARACTER_TYPE.Wizard;
			run_effect = true;
		}

		else if (name == _sex_man)
		{
			_sex = fcE_CHARACTER_SEX.Man;
			run_effect = true;
		}

		else if (name == _sex_woman)
		{
			_sex = fcE_CHARACTER_SEX.Woman;
			run_effect = true;
		}
		
		else if (name == _create_button)
		{
			// The request sends the class's character key, not the class enum, together with the
			// chosen sex.
			int character = fcDataManager.Instance._other_data.GetPlayerCharacterKey(_class);
			fcNetManager.Instance.m_PacketHandler_Hero.Packet_CreateHeroReq(character, _sex);
		}

		else if (name == _back_button)
			OnBack();

		else if (name == _close_button)
		{
			// 처음으로 돌림
			fcUIManager.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
		}

		if (run_effect)
		{
			// Runs for class and sex changes alike; when the class has no character key a message
			// is shown and only _class is restored, so a sex choice made here is kept.
			if (fcDataManager.Instance._other_data.GetPlayerCharacterKey(_class) <= 0)
            {
				fcUIManager.Instance.p_message_box.ShowMessageFromGameText("GT_Coming_Soon_Character", fcE_MESSAGE_BOX_TYPE.OK);
				_class = beforeClass;
				return;
            }

			SetDesc(_class);

			// The preview gets the default starting equipment for the chosen class and sex.
			if (fcUIManager.Instance.p_main_scene_object != null)
				fcUIManager.Instance.p_main_scene_object.p_hero_view.SetHero(_class, _sex, fcDataManager.Instance._other_data.GetCreateHeroEquipItem(_class, _sex));
		}
	}
	
	void SetDesc(fcE_CHARACTER_TYPE type)
	{
		fcUIManager.Instance.SetUILabel(gameObject, "Label_HeroName", "GT_CHARACTER_TYPE_" + type.ToString());

		_history_desc.text = fcGameText.Instance.GetText("GT_Hero_History_" + type.ToString());
		_hero_desc.text = fcGameText.Instance.GetText("GT_Hero_Desc_" + type.ToString());

		// Stopping earlier coroutines keeps two gauge animations from moving the same bars when
		// classes are clicked quickly.
		StopAllCoroutines();
		StartCoroutine(UpdateProgress(type));
	}

	IEnumerator UpdateProgress(fcE_CHARACTER_TYPE type)
	{
		fcDataInfoCharacter data_char = fcDataManager.Instance.GetDataInfo<fcDataInfoCharacter>((int)type, fcE_DATAINFO_TYPE.Character);
		if (data_char == null)
			yield break;

		float attack = 0f;
		float defense = 0f;
		float difficulty = 0f;

		if (fcDataManager.Instance._other_data.GetCharacterStateInfo(type, ref attack, ref defense, ref difficulty) == false)
            yield break;

		// Each speed is fixed from the starting gap, so every bar reaches its target in about one
		// second. Example: attack going from 0.2 to 0.8 has a gap of 0.6; at 60 frames per second
		// a step is 0.6 × 1/60 = 0.01, about 60 frames in all.
		float attack_value = attack - _attack.value;
		float defense_value = defense - _defense.value;
		float difficulty_value = difficulty - _difficulty.value;

		while(true)
		{
			float time = Time.deltaTime;

			int done_count = 0;
			// A bar counts as done within 0.01 of its target; each step stops at the target.
			if (Mathf.Abs(attack - _attack.value) > 0.01f)
				_attack.value = Mathf.MoveTowards(_attack.value, attack, Mathf.Abs(attack_value) * time);
			else
				++done_count;

			if (Mathf.Abs(defense - _defense.value) > 0.01f)
				_defense.value = Mathf.MoveTowards(_defense.value, defense, Mathf.Abs(defense_value) * time);
			else
				++done_count;

			if (Mathf.Abs(difficulty - _difficulty.value) > 0.01f)
				_difficulty.value = Mathf.MoveTowards(_difficulty.value, difficulty, Mathf.Abs(difficulty_value) * time);
            else
                ++done_count;

			// The loop ends only in a frame where all three bars were already within 0.01, so that
			// last frame moves nothing.
			if (done_count >= 3)
				yield break;

			yield return null;
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (fcUIManager.Instance.p_main_scene_object == null || fcUIManager.Instance.p_main_scene_object.p_hero_view == null)
			return;

		// Rotation is half of delta.x with the sign flipped, so dragging left gives a positive
		// value.
		fcUIManager.Instance.p_main_scene_object.p_hero_view.Rotation(-delta.x * 0.5f);
	}

	// 화면 줌 줌아웃..
	void LateUpdate()
	{
		if (fcUIManager.Instance.p_main_scene_object == null || fcUIManager.Instance.p_main_scene_object.p_hero_view == null)
			return;

		if (Input.touchCount == 2) 
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				// touch1 is the current gap between the fingers and touch2 the gap before this
				// frame's movement; fingers going from 280 to 300 pixels apart give 20, passed on
				// as 0.2, and pinching in gives a negative value.
				Vector2 touch1 = Input.GetTouch(0).position - Input.GetTouch(1).position;
				Vector2 touch2 = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
				float magnitude = touch1.magnitude - touch2.magnitude;

				fcUIManager.Instance.p_main_scene_object.p_hero_view.ZoomInOut(magnitude * 0.01f);
			}
		}
	}
}
