/// <summary>
/// Defines a quest row and registers it: Load reads the sub type, quest type and reset time, the
/// level, the next quest key, a target value, activity flags, platform strings, order, icon,
/// scene-change targets and a reward, then passes the instance to _other_data.AddQuestList and
/// fails if that call does. Load_Trans separately fills the title and contents text. The
/// localization keys are private, so only Load_Trans sets them.
/// </summary>
public class fcDataInfoQuest : fcDataInfoBase
{
    /// <summary>
    /// The quest type starts at the Count sentinel; _sub_type and reset_time have no explicit
    /// default.
    /// </summary>
    public fcE_QUEST_TYPE type = fcE_QUEST_TYPE.Count;
    public fcE_SUB_QUEST_TYPE _sub_type;

    private string _title_key = string.Empty;
    public string title = string.Empty;

    private string _contents_key = string.Empty;
    public string contents = string.Empty;

    public fcE_TIME_TYPE reset_time;
    
    /// <summary>
    /// Created up front with reward type None and zero amounts so Load can write the type, value
    /// and count straight into its fields.
    /// </summary>
    public fcRewardData reward_data = new fcRewardData(fcE_REWARD_TYPE.None, 0, 0);

    public int value = 0;
    public int level = 0;
    public int restriction_level = 0;

    public string icon = string.Empty;
    public int next_quest_key = 0;

    public string _android = string.Empty;
    public string _ios = string.Empty;

    public string ch_scene = string.Empty;
    public string ch_part = string.Empty;
    public int ch_mapkey = 0;
    public int _clear_mission_key = 0;

    public bool is_add_value = false;
    public bool is_active = false;

    public int order = 0;

    #region GameDevelopment
    /// <summary>
    /// 로드
    /// </summary>
    public override bool Load(fcDataSheet dataSheet)
    {
        if (!base.Load(dataSheet))
            return false;

        // SubType
        string str = string.Empty;
        // One str buffer serves SubType, QuestType, ResetTime and RewardType; each value is
        // converted right after its read, so moving a conversion below a later read would convert
        // the wrong text.
        if (!dataSheet.GetData<string>("SubType", ref str)) // throw
            return false;
        _sub_type = fcDataType.GetSubQuestType(str);


        // level
        if (!dataSheet.GetData<int>("Level", ref level)) // throw
            return false;

        // Next Quest Key
        if (!dataSheet.GetData<int>("NextQuestKey", ref next_quest_key)) // throw
            return false;

        // quest type
        if (!dataSheet.GetData<string>("QuestType", ref str)) // throw
            return false;
        type = fcDataType.GetQuestType(str);

        // get value
        if (!dataSheet.GetData<int>("QuestValue", ref value)) // throw
            return false;

        if (!dataSheet.GetData<bool>("IsAddValue", ref is_add_value)) // throw
            return false;

        if (!dataSheet.GetData<bool>("Active", ref is_active)) // throw
            return false;

        if (!dataSheet.GetData<string>("Android", ref _android)) // throw
            return false;

        if (!dataSheet.GetData<string>("IOS", ref _ios)) // throw
            return false;

        if (!dataSheet.GetData<int>("Order", ref order)) // throw
            return false;

        if (!dataSheet.GetData<string>("Image", ref icon)) // throw
            return false;

        if (!dataSheet.GetData<string>("ChangeScene", ref ch_scene)) // throw
            return false;

        if (!dataSheet.GetData<string>("ChangePart", ref ch_part)) // throw
            return false;

        if (!dataSheet.GetData<int>("ChangeMission", ref ch_mapkey)) // throw
            return false;

        if (!dataSheet.GetData<int>("ClearMissionKey", ref _clear_mission_key)) // throw
            return false;

        // quest reset time
        if (!dataSheet.GetData<string>("ResetTime", ref str)) // throw
            return false;
        reset_time = fcDataType.GetTimeType(str);

        // reward type
        if (!dataSheet.GetData<string>("RewardType", ref str)) // throw
            return false;
        reward_data.type = fcDataType.GetRewardType(str);

        // reward value
        if (!dataSheet.GetData<int>("Value", ref reward_data.value)) // throw
            return false;

        // reward count
        if (!dataSheet.GetData<int>("Count", ref reward_data.count)) // throw
            return false;

        // Registration comes last, after every cell including the reward is read; a false result
        // from AddQuestList makes the whole load fail.
        if(!fcDataManager.Instance._other_data.AddQuestList(this))
            return false;

        return true;
    }

    /// <summary>
    /// Title and Contents are loaded through Load_Trans_String into the private key fields and the
    /// public text fields, with load_text forwarded; the method always returns true.
    /// </summary>
    public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
    {
        // localization ---------------------
        Load_Trans_String(dataSheet, "Title", ref _title_key, ref title, load_text);
        Load_Trans_String(dataSheet, "Contents", ref _contents_key, ref contents, load_text);

        return true;
    }

    #endregion
}
