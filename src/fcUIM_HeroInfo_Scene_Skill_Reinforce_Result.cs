using UnityEngine;

//-------------------------------------------------
// 스킬 강화 결과 UI
//-------------------------------------------------
public class fcUIM_HeroInfo_Scene_Skill_Reinforce_Result : MonoBehaviour
{

	// 강화 공격력 텍스트
	UILabel _reinforce_text;

	// 폭발 효과 위치
	GameObject _effect_pos = null;
	// 강화 폭발 효과
	fcEffectObject _effect = null;

	// 화면 중앙
	GameObject _center = null;

	// 스킬
	fcSkill _skill = null;

	UILabel _reinforce_scale_text;
	UILabel _reinforce_scale_level_text;

	UITexture _icon;
	UILabel _level_text;

	const string _close = "Center_Result";

	bool _is_play_tween = false;

	void Awake()
	{
		// 강화 텍스트 찾기
		fcGameObject.FindComponent<UILabel>(this.gameObject, "Label_SmithingInfo", ref _reinforce_text);
		// The labels are cleared at wake so no placeholder text shows before the first result is
		// set.
		_reinforce_text.text = string.Empty;

		// 폭발 효과 위치
		_effect_pos = fcGameObject.FindChild(this.gameObject, "Effect_Position");

		// 화면 중앙 
		_center = fcUIEventButton.EventClick(this.gameObject, _close, fcE_SOUND_TYPE.Button);

		// 스케일 강화 텍스트 찾기
		fcGameObject.FindComponent<UILabel>(this.gameObject, "Label_SmithingInfo_ScaleEffect", ref _reinforce_scale_text);
		_reinforce_scale_text.text = string.Empty;

		// 강화 스킬 icon
		fcGameObject.FindComponent<UITexture>(this.gameObject, "SkillIconTexture", ref _icon);

		// 스킬 레벨
		fcGameObject.FindComponent<UILabel>(this.gameObject, "SkillReinforce", ref _level_text);

		// 스킬 레벨 텍스트
		fcGameObject.FindComponent<UILabel>(this.gameObject, "SkillReinforce_ScaleEffect", ref _reinforce_scale_level_text);
		_reinforce_scale_level_text.text = string.Empty;
	}

	/** 보여주기
	*/
	public void Show(bool is_show, fcSkill skill)
	{
		//동작 중일때는 못하게

		if (_is_play_tween == true) return;

		// The skill is stored even on a hide request, so a later tap on the close button passes
		// the same skill back.
		_skill = skill;

		// 보여주기 요청이면 처리
		if (is_show == true)
		{
			// 강화할 스킬 정보가 없으면
			if (skill == null)
			{
				// 자신을 숨김
				this.gameObject.SetActive(false);

				// 끝냄
				return;
			}

			// 자신을 보여줌
			this.gameObject.SetActive(true);

			// 강화에 필요한 재료 정보 가져오기
			fcOtherData.fcSkillReinforceNeedMaterial reinforce_info =	fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceNeedMaterial(_skill.p_data_skill._item_skillstone_type);

			// The old text is cleared so a skill without reinforce data shows no leftover bonus
			// from the previous skill.
			_reinforce_text.text = string.Empty;

			// 강화 정보가 있으면
			if (reinforce_info != null)
			{
				// TItleBar 숨기기
				fcSingleton<fcUIManager>.Instance.p_titlebar.Show(false);

				// 강화 폭발 효과 있으면
				if (_effect != null)
				{
					// 생성한 폭발 효과 제거
					fcSingleton<fcEffectManager>.Instance.DestroyEffect(_effect);
				}

				// 강화 폭발 효과 생성
				_effect = fcSingleton<fcEffectManager>.Instance.CreateUIEffect(fcE_EFFECT_TYPE.Smithing_Reinforce_A, _effect_pos, 90, 1.0f);

				//폭팔 사운드
				fcSingleton<fcSoundManager>.Instance.PlaySound( fcE_SOUND_TYPE.ResultSmithing_Reinforce, true, 1.0f );


				// 스킬 이미지
				fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, _skill.p_data_skill._icon_name, fcE_CREATE_TEXTRUE_OPETION.Transparant);

				// 강화 레벨 보다 1작게 - 0부터 시작때문에
				int level = _skill.p_reinforce_level - 1;

				// 레벨 텍스트
				_level_text.text = ("+" + level);

				// 강화 텍스트
				_reinforce_text.text = _SetReinforceText(level, _skill);

				// 동작 중으로 체크
				_is_play_tween = true;

				// 화면 중앙에 트위닝
				_PlayTweener(_center, delegate()
				{
					// 강화 효과 텍스트
					_reinforce_scale_text.text = _SetReinforceText(_skill.p_reinforce_level, _skill);

					// 스케일 강화 효과 텍스트 - 앞으로 재생
					_PlayTweener(_reinforce_scale_text.gameObject, delegate()
					{
						// 스케일 강화 효과 텍스트가 트위닝이 끝나면 강화 텍스트로 세팅
						_reinforce_text.text = _reinforce_scale_text.text;

						// 트위닝 동작 끝
						_is_play_tween = false;
					}, true);

					// 강화 레벨
					_reinforce_scale_level_text.text = "+" + _skill.p_reinforce_level;

					// 강화 레벨 트위닝
					_PlayTweener(_reinforce_scale_level_text.gameObject, delegate()
					{
						// 스케일 텍스트의 트위닝이 끝나면
						_level_text.text = _reinforce_scale_level_text.text;

						// 트위닝 동작 끝
						_is_play_tween = false;
					}, true);
				}, true);
			}


		}
		// 숨기기 요청이면 숨김
		else
		{
			// Titlebar 보이기
			fcSingleton<fcUIManager>.Instance.p_titlebar.Show(true);

			// 동작중으로 체크
			_is_play_tween = true;

			// 화면 중앙 트위닝
			_PlayTweener(_center, delegate()
			{
				// 자신을 숨김
				this.gameObject.SetActive(false);

				// 트위닝 동작 끝
				_is_play_tween = false;
			}, false);
		}
	}

	// 클릭 이벤트
	void Event_Click(string click_event)
	{
		// 클릭 이벤트가 '닫기' 이면
		if (click_event == _close)
		{
			// Closing goes through Show, so a tap is ignored while any tween is still playing.
			this.Show(false, _skill);
		}
	}

	/// <summary>
	/// Plays every UITweener on the object in one direction and sets the callback to run when it
	/// finishes; an object without tweeners never calls it.
	/// </summary>
	void _PlayTweener(GameObject go, EventDelegate.Callback call_back, bool play_forward)
	{
		// 모든 트위닝을 재생
		UITweener[] tweens = go.GetComponents<UITweener>();

		// Each tweener gets the same callback, so with several tweeners on one object the callback
		// runs once per tweener, and the first to finish clears _is_play_tween.
		foreach (UITweener tweening in tweens)
		{
			// 앞으로 재생 여부에 따라
			if (play_forward == true)
			{
				// Resetting first makes a repeat show start from the beginning instead of from
				// where the last play stopped.
				tweening.ResetToBeginning();
				tweening.tweenFactor = 0.0f;
				tweening.PlayForward();
			}
			else
			{
				// Reverse play starts from factor 1 so the hide animation runs its full length
				// back to the start.
				tweening.ResetToBeginning();
				tweening.tweenFactor = 1.0f;
				tweening.PlayReverse();
			}

			tweening.SetOnFinished(call_back);
		}
	}

	// 강화 텍스트 설정
	string _SetReinforceText(int reinforce_level, fcSkill skill)
	{
		// 강화에 필요한 재료 정보 가져오기
		fcOtherData.fcSkillReinforceNeedMaterial reinforce_info = fcSingleton<fcDataManager>.Instance._other_data.GetSkillReinforceNeedMaterial(skill.p_data_skill._item_skillstone_type );

		// 정보가 없으면
		if (reinforce_info == null)
		{
			// 빈 문자열
			return string.Empty;
		}

		// The bonus is the level times the per-level increase; level 3 with an attack increase of
		// 20 shows 60.
		string text = string.Empty;

		// 공격력 증가인지 체력 증가인지에 따라
		if (reinforce_info._increase_attack > 0)
		{
			text = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Increase_Attack", true);
			text = text.Replace("{Value}", (reinforce_level * reinforce_info._increase_attack).ToString());
		}
		else
		{
			text = fcSingleton<fcGameText>.Instance.GetText("GT_Skill_Reinforce_Increase_Hp", true);
			text = text.Replace("{Value}", (reinforce_level * reinforce_info._increase_hp).ToString());
		}

		// 강화 텍스트 리턴
		return text;
	}	
}
