/*
 * Holds one quest's key, count, status and date from QuestInfo; only the four-argument constructor
 * also looks up the quest's data by key into _data.
 */
using UnityEngine;


public class fcQuestInfo : QuestInfo
{
    public fcDataInfoQuest _data;

    public fcQuestInfo() 
    {
        key = 0;
        count = 0;
        status = 0;
        date = 0;
    }

    public fcQuestInfo(int param_key, int param_count, int param_status, int param_date = 0)
    {
        key = param_key;
        count = param_count;
        status = param_status;
        date = param_date;

        _data = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoQuest>(key, fcE_DATAINFO_TYPE.Quest);
    }
}
