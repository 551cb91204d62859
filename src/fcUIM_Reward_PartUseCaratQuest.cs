/*
 * Part that finds its scroll view in Awake. ChangePart calls RefleshUI, whose body is empty, so
 * switching to this part adds no items to the list. Its back handler returns false.
 */
using UnityEngine;

public class fcUIM_Reward_PartUseCaratQuest : fcUIPart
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
        // The scroll view reference is also exposed through p_scr, so other code can reach it.
        fcGameObject.FindComponent<fcUIM_Quest_ScrollView>(this.gameObject, "ScrollView", ref _scr);

        this.ResetUILabel();
    }

    public void ResetUILabel()
    {
        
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
        
    }

    public override bool OnBack()
    {
        return false;
    }



    private void Event_Click(string strName)
    {
        
    }

}
