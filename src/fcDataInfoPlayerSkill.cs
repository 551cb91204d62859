/*
 * Describes a player skill row: Load reads title and type names, converting them to enums, plus a
 * texture name, max points, a value, a sort order and a percent flag, while Load_Trans fills the
 * localized name and contents. Load only fills fields and registers nothing.
 */
using UnityEngine;

public class fcDataInfoPlayerSkill : fcDataInfoBase
{
    /// <summary>
    /// Both enums start at the Count sentinel until their cells are converted.
    /// </summary>
    public fcE_PLAYERSKILL_TITLE _player_skill_title = fcE_PLAYERSKILL_TITLE.Count;
    public fcE_PLAYERSKILL_TYPE _player_skill_type = fcE_PLAYERSKILL_TYPE.Count;

    public int _max_point = 0;
    public float _value = 0;
    public bool _percent = false;
    public int _sort = 0;

    public string _contents = string.Empty;
    public string _contents_key = string.Empty;
    public string _texture_name = string.Empty;

    #region GameDevelopment
    /// <summary>
    /// 로드
    /// </summary>
    public override bool Load(fcDataSheet dataSheet)
    {
        if (!base.Load(dataSheet))
            return false;

        // player Skill Title
        string str = string.Empty;
        // The same str buffer is reused for Title and then Type; each conversion runs right after
        // its own read, before the buffer is overwritten.
        if (!dataSheet.GetData<string>("Title", ref str)) // throw
            return false;
        _player_skill_title = fcDataType.GetPlayerSkillTitle(str);

        // player Skill Type
        if (!dataSheet.GetData<string>("Type", ref str)) // throw
            return false;
        _player_skill_type = fcDataType.GetPlayerSkillType(str);

        // Texture Name
        if (!dataSheet.GetData<string>("TextureName", ref _texture_name)) // throw
            return false;

        // Max Point
        if (!dataSheet.GetData<int>("MaxPoint", ref _max_point)) // throw
            return false;

        // Value
        if (!dataSheet.GetData<float>("Value", ref _value)) // throw
            return false;

        // Sort
        if (!dataSheet.GetData<int>("Sort", ref _sort)) // throw
            return false;

        // Percent
        if (!dataSheet.GetData<bool>("Percent", ref _percent)) // throw
            return false;

        return true;
    }

    public override bool Load_Trans(fcDataSheet dataSheet, bool load_text = true)
    {
        // Both text fields go through Load_Trans_String with their key and text passed by ref and
        // load_text forwarded; the method returns true whatever those calls do.
        Load_Trans_String(dataSheet, "Name", ref _name_key, ref _name, load_text);
        Load_Trans_String(dataSheet, "Contents", ref _contents_key, ref _contents, load_text);
        return true;
    }
    #endregion
}
