/*
 * Walks the player through upgrading a grade-0 skill. It focuses the hero button, then the skill
 * tab, then the first skill slot, then the grade-up button, and finally waits for the reward popup
 * to open and close before ending the tutorial. Event_Click moves the chain forward: it runs the
 * clicked button's action itself and queues the next focus step through NextStep after a delay.
 * IsRun and SkipCondition both scan the hero's skills and compare each grade-0 skill's points with
 * the requirement returned by GetSkillGradeNextPoint.
 */
#pragma warning disable 414

using UnityEngine;

/// <summary>
/// 스킬 
/// </summary>
public class UI_Tutorial_Learn_Skill : fcUITutorial
{
	const string _hero_info_btn = "Btn_Hero";
	const string _skill = "Btn_Skill";
	const string _learn_skill = "Btn_GradeUP";
	const string _skill_item = "Skill0";

	/// <summary>
	/// These flags form a two-stage latch for Check_Result. The first is set once the reward popup
	/// is seen open, and the second once it is seen closed again, so EndTutorial is reached a
	/// single time.
	/// </summary>
	bool show_reward = false;
	bool ok_reward = false;

	void Awake()
	{
		// Step1 is the entry step and runs with no delay.
		SetStartFunc(Step1, null, 0f);
	}

	//----------------------------------------------------------------------------

	void Event_Click(string name)
	{
		if (name == _hero_info_btn)
		{
			// Each branch performs the button's own action, hides the step highlight and queues
			// the next focus step one second later, giving the newly opened screen time to appear
			// before FindUI searches it.
			fcSingleton<fcUIManager>.Instance.SetReservationScene();
			fcSingleton<fcUIManager>.Instance.ShowInven();

			_go_step.SetActive(false);
			NextStep(Step2, null, 1f);
		}
		else if (name == _skill)
		{
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone);

			_go_step.SetActive(false);
			NextStep(Step3, null, 1f);
		}
		else if(name == _skill_item)
		{
			// Slot 0 corresponds to the "Skill0" object focused in Click_Skill_Item.
			fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.SelectStoneSlot(0);
			NextStep(Click_Learn_Skill, null, 0.3f);
		}
		else if(name == _learn_skill)
		{
			// The grade-up call is handed to EndTutorialReq_Delay as a delegate. Check_Result is
			// registered as the second NextStep callback so it can watch for the reward popup.
			EndTutorialReq_Delay(delegate { 
				fcSingleton<fcUIManager>.Instance.p_s_skillstone_ui.ExecutionGradeUp();
			});
			NextStep(Check_Result_Init, Check_Result, 0.5f);
		}
	}

	//------------------------------------------------------------------------------
    public override bool IsRun(int tutorial_key)
    {
		// Returns true as soon as any grade-0 skill holds at least the points its next grade
		// needs. Only the point requirement is compared here.
		foreach(fcSkill t_skill in fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.p_skill_list.Values)
		{
			if(t_skill.p_skill_grade == 0) // 기본 확장 스킬
			{
				int required_point = 0;
				int required_hero_level = 0;
				fcUIM_HeroInfo_Scene_SkillStone.GetSkillGradeNextPoint(t_skill, t_skill.p_data_skill, out required_point, out required_hero_level);
				if(t_skill.p_skill_point >= required_point)
					return true;
			}
		}

		return false;
    }
    public override bool SkipCondition()
    {
		bool run_tutorial = false;
		// Any skill at grade 2 or higher skips the tutorial immediately, even if an earlier skill
		// qualified. For example, grades [0 with 5 of 3 points, 2] return true at the second
		// skill. Otherwise the tutorial is skipped unless some grade-0 skill has enough points.
		foreach(fcSkill t_skill in fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_skill_controller.p_skill_list.Values)
		{
			if(t_skill.p_skill_grade >= 2) // 1차 승급한게 있으면 튜토리얼을 안돌림
				return true; // 튜토리얼 안돌림

			if(t_skill.p_skill_grade == 0) // 기본 확장 스킬
			{
				int required_point = 0;
				int required_hero_level = 0;
				fcUIM_HeroInfo_Scene_SkillStone.GetSkillGradeNextPoint(t_skill, t_skill.p_data_skill, out required_point, out required_hero_level);
				if(t_skill.p_skill_point >= required_point)
					run_tutorial = true;
			}
		}
		if(run_tutorial == false) // 1차 승급이 안됬으면 튜토리얼 표시안함
		{
			return true;
		}

        return false;
    }

    void Step1()
    {
        GameObject go = null;
        // The hero button sits under the stage UI root while the current UI type is M_Stage, and
        // under the main UI root otherwise.
        if (fcSingleton<fcUIManager>.Instance.m_iCurUIType == (int)fcE_UI_TYPE.M_Stage)
        {
            go = FindUI(null, "UIM_Stage");
        }
        else
        {
            go = FindUI(null, "UIM_Main");
        }
        go = FindUI(go, _hero_info_btn);
        FocusUI(go, _hero_info_btn);
    }

    void Step2()
    {
        GameObject go = FindUI(null, _skill);
        FocusUI(go, _skill);
    }

    void Step3()
    {
		// Switches to the skill-stone scene unless the UI is already there or on the stage.
		if( fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_Stage && fcSingleton<fcUIManager>.Instance.m_iCurUIType != (int)fcE_UI_TYPE.M_HeroInfo_SkillStone )
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_HeroInfo_SkillStone);
		
        NextStep(Start_Talk, null, 0.5f);
    }

    void Start_Talk()
    {
        p_full_bg.SetActive(false);
        // The next focus step is queued from the message callback, so the skill slot is
        // highlighted only after this message finishes.
        AddMessage("GT_Tutorial_8", () =>
        {
            NextStep(Click_Skill_Item, null, 0.5f);
        });
    }

    void Click_Skill_Item()
    {
        GameObject go = FindUI(null, "ScrollView_SkillList_New");
		go = FindUI(go, _skill_item);
        FocusUI(go, _skill_item);
    }

    void Click_Learn_Skill()
    {
        // The grade-up button is looked up inside the description popup that SelectStoneSlot is
        // expected to open.
        GameObject go = FindUI(null, "UIM_HeroInfo_View_SkillList_DescPopup");
        go = FindUI(go, _learn_skill);
        FocusUI(go, _learn_skill);
    }

    // -------------------------------------------------------------------
    void Check_Result_Init()
    {
        p_full_bg.SetActive(false);
    }
    void Check_Result()
    {
        // Check_Result must be called repeatedly. It first waits for the popup to appear and then
        // for it to disappear, so a popup that has not opened yet cannot end the tutorial early.
        if (!show_reward)
        {
            if (fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show)
            {
                show_reward = true;
            }
        }
        else if (!ok_reward)
        {
            if (fcSingleton<fcUIManager>.Instance.p_reward_popup.p_is_show == false)
            {
                ok_reward = true;
                fcSingleton<fcTutorialManager>.Instance.EndTutorial(p_key);
            }
        }
    }
}
