/*
 * Shows an opening message, then opens reward popups for the hero's skills and ends the tutorial
 * from the fourth popup's callback.
 */
using UnityEngine;

/// <summary>
/// 스킬 장착 튜토리얼
/// </summary>
public class fcUITutorial_Equip_Skill_Stone : fcUITutorial {
	
	private const string _BTN_OK = "BTN_OK";

	private void Awake()
	{
		SetStartFunc(Step1);
	}

	private void Step1()
	{
		if ( fcSingleton<fcUIManager>.Instance.p_chat != null && fcSingleton<fcUIManager>.Instance.p_chat.p_is_active == true )
			fcSingleton<fcUIManager>.Instance.p_chat.ToggleUI();
		
		_go_step.SetActive(false);
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_2_Step1", delegate() {
			NextStep(ObtainSkill);
		});
	}

	private void ObtainSkill()
	{
		p_full_bg.SetActive(false);

	
		int i = 0;
		foreach (fcSkill _p_skill in fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.p_skill_list.Values)
		{
			// Only the first four skills in the dictionary's value order get a popup, and only the
			// fourth passes EndTutorial; with fewer than four skills no callback is attached here.
			if (i < 4)
			{
				if (i == 3)
					fcSingleton<fcUIManager>.Instance.p_reward_popup.ShowSkill(_p_skill, EndTutorial);
				else
					fcSingleton<fcUIManager>.Instance.p_reward_popup.ShowSkill(_p_skill, null);
			}	
			i++;
		}

	}

	private void EndTutorial()
	{
		EndTutorialReq();
	}
}
