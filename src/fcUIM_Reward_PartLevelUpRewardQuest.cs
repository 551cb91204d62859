/*
 * Panel that holds a title label and a scroll view listing the level-up reward quests. Each
 * RefleshUI call rebuilds that list from the quest sub-type with the content pinned to the top.
 */
using UnityEngine;

public class fcUIM_Reward_PartLevelUpRewardQuest : MonoBehaviour
{
    private fcUIM_Quest_ScrollView  _scr;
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

	void Awake ()
    {
        fcGameObject.FindComponent<fcUIM_Quest_ScrollView>(this.gameObject, "ScrollView", ref _scr);

        this.ResetUILabel();
	}

    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Title_Label", "GT_LevelUpReward_Quest");
    }

    public void RefleshUI()
    {
        // The scroll view builds its items from the quest sub-type alone, so this panel stores no
        // quest data of its own.
        _scr.CreateItem(fcE_SUB_QUEST_TYPE.LevelUpReward, UIWidget.Pivot.Top);
    }



    private void Event_Click(string strName)
    {
        
    }
}
