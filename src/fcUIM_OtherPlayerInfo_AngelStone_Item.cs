/*
 * Shows one angel stone skill slot in another player's info window. SetData looks up the skill's
 * data record from a SkillInfo, then fills the icon, type sprite, grade sprite, name, level and
 * reinforce labels. Awake must run first, because it caches the child widgets that SetData writes
 * to and registers the click. A click builds a tooltip from the cached skill record and from the
 * matching skill on the hero currently shown in the other-player window.
 */
using UnityEngine;

public class fcUIM_OtherPlayerInfo_AngelStone_Item : MonoBehaviour
{
	/// <summary>
	/// The same string names the click target in Awake and is matched again in Event_Click, and it
	/// also names the child whose BoxCollider is cached.
	/// </summary>
	private const string _btn_info = "Angelstone";
	
	private UITexture 				_icon;
	private UISprite				_angel_type;
	private UISprite				_grade;
	private fcDataInfoSkill			_skill_data;
	
	private BoxCollider				_box;

	private UILabel					_skill_reinforce;
	private UILabel					_skill_transcendence;
	
	public BoxCollider p_box{ get{ return _box;} set{ _box = value;}}
	
	private void Awake()
	{
		fcUIEventButton.EventClick(this.gameObject, _btn_info, fcE_SOUND_TYPE.Button);
		
		fcGameObject.FindComponent<UITexture>(this.gameObject, "SkillIcon", ref _icon);
		
		fcGameObject.FindComponent<UISprite>(this.gameObject, "SkillType", ref _angel_type);
		fcGameObject.FindComponent<UISprite>(this.gameObject, "Grade", ref _grade);

		fcGameObject.FindComponent<BoxCollider>(this.gameObject, _btn_info, ref _box);
		
		fcGameObject.FindComponent<UILabel>(this.gameObject, "SkillReinforce", ref _skill_reinforce);
		fcGameObject.FindComponent<UILabel>(this.gameObject, "UltimateLabel", ref _skill_transcendence);
	}
	
	void Event_Click(string strName)
	{
		if(strName == _btn_info)
		{
			string str = string.Empty;
			
			// _skill_data is only set by SetData, so this lookup depends on SetData having run
			// before the first click.
			fcSkill _skill = fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_hero.p_skill_controller.FindSkill(_skill_data._key);
			
			str += fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(_skill_data, true, _skill) + "\n";
			
			string skill_discription = string.Empty;
		
			string skill_string = _skill_data.ToGameText_Skill(fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_hero.p_level, _skill, out skill_discription);
		
			str += skill_string;
			 
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip( str, _skill_data._name);
		}
	}
	
	public void SetData(SkillInfo data)
	{
		_skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(data.skill_key, fcE_DATAINFO_TYPE.Skill);
			
		fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, _skill_data._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		
		// Any skill stone type other than these three leaves the type sprite unchanged.
		switch(_skill_data._item_skillstone_type)
		{
			case fcE_ITEM_SKILLSTONE_TYPE.Active :  _angel_type.spriteName = "Icon_SkillStoneActive" ;  break;
			case fcE_ITEM_SKILLSTONE_TYPE.Passive : _angel_type.spriteName = "Icon_SkillStonePassive";  break;
			case fcE_ITEM_SKILLSTONE_TYPE.Summon :  _angel_type.spriteName = "Icon_SkillStoneSummon";   break;
		}
			
		// Grades outside 1 to the configured maximum hide the grade sprite. Grades above 6 share
		// the Grade7 sprite and show the excess on the transcendence label: grade 8 gives Grade7
		// and "2", while grade 4 gives Grade4 and an empty label.
		if(data.grade <= 0 || data.grade > fcSingleton<fcDataManager>.Instance._other_data._max_skill_grade)
		{
        	_grade.gameObject.SetActive(false);
		}
		else
		{
			if (data.grade > 6)
			{
				_grade.spriteName = "Grade7";
				if (_skill_transcendence != null)
				{
					_skill_transcendence.text = (data.grade - 6).ToString();
				}
			}
			else
			{
				_grade.spriteName = "Grade" + data.grade.ToString();
				if (_skill_transcendence != null)
				{
					_skill_transcendence.text = string.Empty;
				}
			}

		}
		
		_grade.MakePixelPerfect();
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "SkillNameLabel", _skill_data._name, false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "SkillLevel", "Lv." + data.level, false);

		// The text is cleared first so a reused item does not keep an earlier value. It is shown
		// only for a positive level, so 3 becomes "+3".
		if (_skill_reinforce != null)
		{
			_skill_reinforce.text = string.Empty;

			if (data != null && data.reinforce_level > 0)
			{
				_skill_reinforce.text = "+" + data.reinforce_level;
			}
		}
	}
}
