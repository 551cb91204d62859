/*
 * Holds one achievement-quest row loaded from a data sheet. Load first runs the base loader, then
 * reads each column in a fixed sequence into the public fields. It converts the QuestType text
 * into an enum through fcDataType.GetQuestType. The first column that cannot be read ends the load
 * with false, and columns read before it stay assigned. Load_Trans reads nothing and always
 * succeeds.
 */
using UnityEngine;

public class fcDataInfoAchievementQuest : fcDataInfoBase
{
    public int          value               = 0;
    public int          level               = 0;
    public int          next_quest_key      = 0;
    public int          reward_count        = 0;
    public bool         is_add_value        = false;
    public bool         is_active           = false;        

    public int              order           = 0;
    /// <summary>
    /// Stays Count until Load maps the QuestType column, so Count also marks an entry whose Load
    /// stopped before reaching that column.
    /// </summary>
    public fcE_QUEST_TYPE   type            = fcE_QUEST_TYPE.Count;
    public string           _android        = string.Empty;
    public string           _ios            = string.Empty;
    public string           icon            = string.Empty;

    public override bool Load( fcDataSheet dataSheet )
    {
        if( false == base.Load( dataSheet ) ) { return false; }
        
        string str_value = string.Empty;

        if( false == dataSheet.GetData<int>( "Level", ref level, false ) )                                     { return false; }
        if( false == dataSheet.GetData<int>( "NextQuestKey", ref next_quest_key, false ) )                      { return false; }        
        if( false == dataSheet.GetData<string>( "QuestType", ref str_value, false ) )                           { return false; }        

        // Runs between the NextQuestKey and QuestValue reads, so an unreadable QuestType column
        // ends the load before type is changed.
        type = fcDataType.GetQuestType( str_value );

        if( false == dataSheet.GetData<int>( "QuestValue", ref value, false ) )                                 { return false; }
        if( false == dataSheet.GetData<int>( "Count", ref reward_count, false ) )                               { return false; }
        if( false == dataSheet.GetData<bool>( "IsAddValue", ref is_add_value, false ) )                         { return false; }
        if( false == dataSheet.GetData<bool>( "Active", ref is_active, false ) )                                { return false; }

        if( false == dataSheet.GetData<string>( "Android", ref _android, false ) )                              { return false; }
        if( false == dataSheet.GetData<string>( "IOS", ref _ios, false ) )                                      { return false; }
        if( false == dataSheet.GetData<int>( "Order", ref order, false ) )                                      { return false; }
        if( false == dataSheet.GetData<string>( "Image", ref icon, false ) )                                    { return false; }

        return true;
    }

    /// <summary>
    /// Accepts any sheet without reading it, so translation loading never fails for this row.
    /// </summary>
    public override bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
    {
        return true;
    }
}
