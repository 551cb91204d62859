/*
 * Shows one skill slot: an owned skill with icon, grade sprite and level, or an unowned one shown
 * as a dimmed icon looked up by the key given through SetSkillKey. A click hands the slot to
 * _on_click_callback.
 */
using UnityEngine;

public class fcUIM_SkillSlot : MonoBehaviour
{
	public delegate void OnClickCallback(fcUIM_SkillSlot slot);
	
	private fcSkill			_skill_info;
	private int				_skill_key = 0;
	private fcDataInfoSkill	_skill_data;
	private UITexture		_icon;
	private UILabel			_reinforce;
	private UISprite		_rank;
	public OnClickCallback	_on_click_callback = null;

	public fcSkill p_skill_info { get{return _skill_info;} }
	public int p_skill_key { get{return _skill_key;} }
	public void SetSkillKey(int key) { _skill_key = key; }
	public fcDataInfoSkill p_skill_data { get{return _skill_data;} }

	void Awake ()
	{
		_icon = gameObject.GetComponentInChildren<UITexture>();
		fcGameObject.FindComponent<UITexture>(gameObject, "Texture", ref _icon);
		fcGameObject.FindComponent<UILabel>(gameObject, "Reinforce", ref _reinforce);
		fcGameObject.FindComponent<UISprite>(gameObject, "Rank", ref _rank);
	}

	void OnClick()
	{
		if(_on_click_callback != null)
			_on_click_callback(this);
	}

	void CleanUpItem()
	{
		_skill_info = null;
		_icon.gameObject.SetActive(false);
		_reinforce.gameObject.SetActive(false);
		_rank.gameObject.SetActive(false);
	}

	public void SetSkill(fcSkill skill)
	{
		// Starts from a blank slot, so a skill from an earlier call leaves no icon, rank or level
		// behind.
		CleanUpItem();

		if(skill != null)
		{
			_skill_info = skill;
			fcSingleton<fcUIManager>.Instance.CreateTexture(_icon,skill.p_data_skill._icon_name,fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
			_icon.color = Color.white;
			_icon.gameObject.SetActive(true);
			_rank.gameObject.SetActive(true);
			// The grade picks the sprite by name, so grade 3 uses "Grade3"; a level of 2 shows
			// "+2", and level 0 hides the label.
			_rank.spriteName = string.Format("Grade{0}",skill.p_skill_grade);
			if(skill.p_skill_level > 0)
			{
				_reinforce.gameObject.SetActive(true);
				_reinforce.text = string.Format("+{0}",skill.p_skill_level);
			}
		}
		else
		{
			// Without a skill, the key set through SetSkillKey finds the data; if nothing is found
			// the slot stays blank after the cleanup.
			_skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(_skill_key,fcE_DATAINFO_TYPE.Skill);
			if(_skill_data != null)
			{
				if(!string.IsNullOrEmpty(_skill_data._icon_name) ) {
					fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, _skill_data._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
				} else {
					_icon.mainTexture = null;
				}
				// The disable color dims the icon to mark a skill the player does not have.
				_icon.color = fcUIManager._disable_color;
				_icon.gameObject.SetActive(true);
				_rank.gameObject.SetActive(false);
			}
		}
	}


	public void ReplaceTransform(Transform org_transform)
	{
		gameObject.transform.parent = org_transform;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localRotation = Quaternion.identity;
		gameObject.transform.localScale = Vector3.one;
	}
}
