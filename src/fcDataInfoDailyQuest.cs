/*
 * Holds one daily-quest row read from a data sheet. Load runs the base loader, converts the
 * QuestType text to an enum, then reads the remaining columns in order. It returns false at the
 * first unreadable column. Load_Trans reads nothing and returns true.
 */
using UnityEngine;

public class fcDataInfoDailyQuest : fcDataInfoBase
{
    public int              value               = 0;
    public int              reward_count        = 0;
    public int              order               = 0;
    /// <summary>
    /// Filled from the sheet's Level column.
    /// </summary>
    public int              restriction_level   = 0;
    public bool             is_active           = false;
    /// <summary>
    /// Remains Count unless the QuestType column is read.
    /// </summary>
    public fcE_QUEST_TYPE   type                = fcE_QUEST_TYPE.Count;
    public string           icon                = string.Empty;

    public override bool Load( fcDataSheet dataSheet )
    {
        if( false == base.Load( dataSheet ) ) { return false; }

        string str_value = string.Empty;
        // QuestType is read first among this row's own columns, so if it is missing every later
        // field keeps its default.
        if( false == dataSheet.GetData<string>( "QuestType", ref str_value, false ) )   { return false; }
        type                            = fcDataType.GetQuestType( str_value );
        if( false == dataSheet.GetData<int>( "QuestValue", ref value, false ) )         { return false; }
        if( false == dataSheet.GetData<int>( "Count", ref reward_count, false ) )       { return false; }
        if( false == dataSheet.GetData<int>( "Level", ref restriction_level, false ) ) { return false; }
        if( false == dataSheet.GetData<int>( "Order", ref order, false ) )              { return false; }
        if( false == dataSheet.GetData<string>( "Image", ref icon, false ) )            { return false; }
        if( false == dataSheet.GetData<bool>( "Active", ref is_active, false ) )        { return false; }

        return true;
    }

    /// <summary>
    /// Always succeeds without touching the sheet.
    /// </summary>
    public override bool Load_Trans( fcDataSheet dataSheet, bool load_text = true )
    {
        return true;
    }
}
