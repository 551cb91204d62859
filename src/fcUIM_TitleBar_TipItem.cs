/*
 * Shows one recommended skill in the title bar. SetData stores the skill and sets its icon and
 * stone sprite. A click on the AngelStone child, wired in Awake, builds a tooltip from the stored
 * skill, so SetData must run before any click.
 */
using UnityEngine;

public class fcUIM_TitleBar_TipItem : MonoBehaviour
{
	const string _data_info = "AngelStone";

	private UITexture _tex;
	private UISprite _sprite;

	private fcDataInfoSkill _data;

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _data_info, fcE_SOUND_TYPE.Button);

		fcGameObject.FindComponent<UITexture>(gameObject, "Icon", ref _tex);
		fcGameObject.FindComponent<UISprite>(gameObject, _data_info, ref _sprite);
	}

	void Event_Click(string strName)
	{
		if(strName == _data_info)
		{
			// This is null when the hero does not own the skill, and it is passed to
			// ToGameText_Skill as it is.
			fcSkill skill = fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.FindSkill(_data._key);

			fcGameText.SetText("GT_CHARACTER_TYPE_" + fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_data_character._character_type);
			fcGameText.Append("\n\n" + fcSingleton<fcGameText>.Instance.GetAngelStoneNameCount(_data, true, null) + "\n");

			string strChange = string.Empty;
			// The skill text uses the hero's current level, and the out value strChange becomes
			// the tooltip's second argument.
			string strTemp = _data.ToGameText_Skill(fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_level, skill, out strChange);
			fcGameText.Append(strTemp);

			fcSingleton<fcUIManager>.Instance.p_tooltip.ShowToolTip(fcGameText.p_temp_text, strChange);
		}
	}

	//==============================================================================================//
	public void SetData(fcDataInfoSkill data)
	{
		_data = data;

		fcSingleton<fcUIManager>.Instance.CreateTexture(_tex, _data._icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);

		_sprite.spriteName = fcSingleton<fcUIManager>.Instance.GetAngelStoneSpriteName(_data._item_skillstone_type);
	}

}
