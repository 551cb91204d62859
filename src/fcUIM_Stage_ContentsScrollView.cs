/*
 * Scroll view whose CreateItem clears every item and re-lays it from the top pivot.
 */
using UnityEngine;

public class fcUIM_Stage_ContentsScrollView : fcUIScrollView
{    
    public void CreateItem(fcDataInfoMission mi)
    {
        DeleteItemAll();        
        
        AfterDo(UIWidget.Pivot.Top);
    }
}
