/*
 * Part that lists the stack-purchase quests. Its label shows the contents text, followed by the
 * quest reset time when one is available, and every ChangePart rebuilds the list from the
 * stack-purchase quest sub-type.
 */
using UnityEngine;

public class fcUIM_Reward_PartStackPurchaseQuest : fcUIPart
{
    private fcUIM_Quest_ScrollView _scr;
    public  fcUIM_Quest_ScrollView  p_scr
    {
        get
        {
            return _scr;
        }

        set
        {
            _scr = value;
        }
    }

    void Awake()
    {
        fcGameObject.FindComponent<fcUIM_Quest_ScrollView>(this.gameObject, "ScrollView", ref _scr);

        this.ResetUILabel();
    }

    public void ResetUILabel()
    {
        // The reset time for this quest type is turned into display text; when that text is empty,
        // no time line is added below.
        string context_time = fcSingleton<fcGameText>.Instance.GetResetTime(fcSingleton<fcQuestManager>.Instance.GetQuestResetTime(fcE_SUB_QUEST_TYPE.StackPurchase), 12);
        
        // Reset clears the shared temporary text before appending, so text left by earlier users
        // of fcGameText does not leak into this label.
        fcGameText.Reset();
        fcGameText.Append(fcSingleton<fcGameText>.Instance.GetText("GT_StackPurchase_Quest_Contents"));

		if (context_time.Length > 0)
        {
            fcGameText.Append("\n"+context_time);
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Contents_Label", fcGameText.p_temp_text, false);
    }
    
    public override void ChangePart()
    {
        this.RefleshUI();
    }

    public override void ClosePart()
    {
        
    }

    public void RefleshUI()
    {
        _scr.CreateItem(fcE_SUB_QUEST_TYPE.StackPurchase, UIWidget.Pivot.Top);
    }

    public override bool OnBack()
    {
        return false;
    }



    private void Event_Click(string strName)
    {
        
    }

}
