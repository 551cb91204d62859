/*
 * A container part that finds its two child panels in Awake and refreshes both whenever the part
 * is switched to. It has no labels or buttons of its own, and its back handler reports the back
 * action as unhandled by returning false.
 */
using UnityEngine;

public class fcUIM_Reward_PartLevelUpReward : fcUIPart
{
    private fcUIM_Reward_PartLevelUpPackageQuest _package;
    public  fcUIM_Reward_PartLevelUpPackageQuest p_package
    {
        get
        {
            return _package;
        }

        set
        {
            _package = value;
        }
    }

    private fcUIM_Reward_PartLevelUpRewardQuest  _quest;
    public  fcUIM_Reward_PartLevelUpRewardQuest  p_quest
    {
        get
        {
            return _quest;
        }

        set
        {
            _quest = value;
        }
    }
    
    void Awake()
    {   
        // Both panels are found by child object name, so renaming either child leaves its field
        // null and makes ChangePart fail.
        fcGameObject.FindComponent<fcUIM_Reward_PartLevelUpPackageQuest>(this.gameObject, "LevelUpPackageQuest", ref _package);
        fcGameObject.FindComponent<fcUIM_Reward_PartLevelUpRewardQuest>(this.gameObject, "LevelUpRewardQuest", ref _quest);
    }

    public void ResetUILabel()
    {
        
    }

    public override void ChangePart()
    {
        // The package panel refreshes first, reloading its shop data and its quest list, and the
        // reward quest panel follows.
        _package.RefleshUI();
        _quest.RefleshUI();
    }

    public override void ClosePart()
    {
        
    }
    
    public override bool OnBack()
    {
        return false;
    }



    private void Event_Click(string strName)
    {
        
    }

    
}
