/*
 * Teaches levelling up a skill stone. It moves to the skill stone screen, shows a message, and
 * focuses the first skill item and its level-up button. A closing message follows, then the title
 * bar exit button, which ends the tutorial and returns to the main screen. Skill slot 0 is
 * selected to match the focused "Skill0" item.
 */
using UnityEngine;

public class fcUITutorial_LevelUp_Skill : fcUITutorial {

	private const string _level_up = "Btn_LevelUP";
	private const string _Btn_Exit = "Btn_Exit";
	private const string _skill_item = "Skill0";

	private void Awake()
	{
		SetStartFunc(MoveSkillStone);
	}
	
	private void Event_Click(string name)
	{
		if(name == _skill_item) {
			fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.SelectStoneSlot(0);
			NextStep(Levelup_Skill, 0.3f);
		}
		else if(name == _level_up) {
			p_full_bg.SetActive(false);
			// The level-up itself runs through EndTutorialReq_Delay, while the tutorial continues
			// to CloseTalk after 0.5.
			EndTutorialReq_Delay( delegate { 
				fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.ExecutionLevelUp(); 
			});
			NextStep(CloseTalk, .5f);
		}
		else if(_Btn_Exit == name) {
			fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Main, 0);
		}
	}

	public override bool SkipCondition ()
	{
		// Skipped as soon as any skill has reached level 2 or higher.
		foreach (fcSkill _p_skill in fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.p_skill_list.Values)
		{
			if (_p_skill.p_skill_level >= 2)				
				return true;
		}
		return false;
	}

	private void MoveSkillStone() 
	{
		// The scene is changed only when the current UI is neither the stage nor the skill stone
		// screen; the talk follows after 0.5 either way.
		if( fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Stage &&
		   fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_HeroInfo_SkillStone) 
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone, 0);

		NextStep(Start_Talk, .5f);

	}

	private void Start_Talk() 
	{
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_9_1", delegate() {
			// 동상이라면 바로 이동
			if( fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_HeroInfo_SkillStone &&
			   fcSingleton<fcUIManager>.Instance.m_iCurPart == (int)fcE_UI_PART.ScrollView) 
				NextStep(Levelup_Skill, .3f);
			else 
				NextStep(Click_Skill_Item, .3f);

		});
	}

	private void Click_Skill_Item()
	{
		GameObject ui = FindUI(null, "ScrollView_SkillList_New");
		ui = FindUI(ui, _skill_item);
		FocusUI(ui, _skill_item);
	}

	private void Levelup_Skill()
	{
		GameObject ui = FindUI(null, "UIM_HeroInfo_View_SkillList_DescPopup");
		ui = FindUI(ui, _level_up);
		FocusUI(ui, _level_up);
	}
	
	private void CloseTalk() 
	{
		p_full_bg.SetActive(false);
		AddMessage("GT_Tutorial_9_2", delegate() { NextStep(Close_UI); });
	}

	private void Close_UI()
	{
		GameObject ui = FindUI(null, "UIM_TitleBar");
		ui = FindUI(ui, _Btn_Exit);
		FocusUI(ui, _Btn_Exit);
	}
}
