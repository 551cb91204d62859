/*
 * Shows one skill deck of another player as slot icons on children named Skill_0 to Skill_9, along
 * with the deck name. SetData rebuilds a map from slot object name to skill data, and Event_Click
 * uses that map to show a tooltip for the clicked slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_OtherPlayerInfo_SpareSkill_Item : MonoBehaviour
{
	/// <summary>
	/// The map is keyed by slot object name, so a clicked name finds its skill directly. Empty
	/// slots have no entry, so clicks on them do nothing.
	/// </summary>
	private Dictionary<string, fcDataInfoSkill>	_skill = new Dictionary<string, fcDataInfoSkill>();
	
	void Awake()
	{
		for(int i =0; i<10; ++i)
		{
			fcUIEventButton.EventClick(this.gameObject, "Skill_" + i, fcE_SOUND_TYPE.Button);
		}
	}

	void Event_Click(string strName)
	{
		if (_skill.ContainsKey(strName))
		{
			fcDataInfoSkill _skill_data = _skill[strName];

			if (_skill_data == null)
				return;

			fcCharacter hero = fcSingleton<fcUIManager>.Instance.p_titlebar.p_other_window.p_hero;
			fcSkill skill = hero.p_skill_controller.FindSkill(_skill_data._key);

			// The tooltip body starts with the hero's character type, then the skill name line,
			// then the skill text built at the hero's level. The description from ToGameText_Skill
			// becomes the tooltip's second argument.
			fcGameText.SetText("GT_CHARACTER_TYPE_" + hero.p_data_character._character_type);
			fcGameText.Append("\n\n");
			fcGameText.Append(fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(_skill_data, true, null)+ "\n");
			
			string skill_discription = string.Empty;
			string skill_string = _skill_data.ToGameText_Skill(hero.p_level, skill, out skill_discription);
		
			fcGameText.Append(skill_string);
			
			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcGameText.p_temp_text, skill_discription);
		}
	}
	
    public void SetData(fcE_DECK_TYPE type, List<fcSkillSlotInfo> info_list)
    {
		_skill.Clear();

		foreach(fcSkillSlotInfo data in info_list)
		{
			if(data == null)
				continue;
			
			GameObject obj = fcGameObject.FindChild(this.gameObject, "Skill_" + data._slot_index);
			UITexture item = fcGameObject.FindChild(obj, "Icon").GetComponent<UITexture>();
			
			// A key of zero or less marks an empty slot: its icon is cleared and it gets no map
			// entry.
			if( data._skill_key <= 0 )
			{
				item.mainTexture = null;
				continue;
			}
			
			fcDataInfoSkill _skill_data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoSkill>(data._skill_key, fcE_DATAINFO_TYPE.Skill);
			
			if(_skill_data == null)
				continue;
			
			fcSingleton<fcUIManager>.Instance.CreateTexture(item, _skill_data._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
			
			string skill_key = "Skill_" + data._slot_index;
			// When two entries share a slot index, the first skill stays in the map.
			if (!_skill.ContainsKey(skill_key))
			{
				_skill.Add(skill_key, _skill_data);
			}
		}
		
		string str = fcGameText.GetDeckName(type);
		
		fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "DeckName", str, true);
    }
}
