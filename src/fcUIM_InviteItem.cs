/*
 * One row of an invite list: SetData fills in the name, level, hero portrait and guild info from a
 * Data record. Clicking the row passes the user name to the record's callback and shows the
 * selection highlight. Awake must run before SetData, because SetData relies on the None_Guild
 * object that Awake finds. The highlight is only switched on here, and turning it off is left to
 * callers of ShowSelectLine.
 */
using UnityEngine;

public class fcUIM_InviteItem : MonoBehaviour {
    
    private GameObject _none_guild = null;
    private GameObject _select_bg = null;

    /// <summary>
    /// Filled from the children Icon_01 through Icon_04 in Awake and passed to SetGuildIcon as one
    /// set, together with the record's guild icon values.
    /// </summary>
    private UITexture[] _icon = new UITexture[4];

    public class Data{
        public int _level = 0;
        public int _hero_key = 0;
        public int _sex = 0;
        public string _user_name = string.Empty;
        public string _guild_name = string.Empty;
        public short[] _guild_icon = null;

        public Callback_string _call_back = null;

        public Data(string user_name, int level, int hero_key , int sex , string guild_name, short[] guild_icon, Callback_string call_back) {
            _user_name = user_name;
            _level = level;
            _hero_key = hero_key;
            _guild_name = guild_name;
            _guild_icon = guild_icon;
            _call_back = call_back;
            _sex = sex;
        }
    }

    private Data _data_info = null;

    private void Awake() {
        // Event 등록.
        fcUIEventButton.EventClick(gameObject, name, fcE_SOUND_TYPE.Button);

        for (int i = 0; i < 4; i++) {
            fcGameObject.FindComponent(gameObject, "Icon_0" + (i + 1), ref _icon [i], false);
        }
        
        // The no-guild text is the default, and SetData overwrites it when the user has a guild
        // name.
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Guild_Label", "GT_Guild_NotGuild", true);

        _none_guild = fcGameObject.FindChild (gameObject , "None_Guild");
        _none_guild.SetActive (false);

        _select_bg = fcGameObject.FindChild (gameObject , "SelectBG");
        _select_bg.SetActive (false);
    }

    private void Event_Click(string strName) {
        if (strName == name) {
            // The callback is optional, and the highlight is shown whether or not it is set.
            if (_data_info._call_back != null) {
                _data_info._call_back(_data_info._user_name);
            }

            ShowSelectLine(true);
        }
    }

    public void SetData(Data data_info) {
        _data_info = data_info;
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", data_info._user_name, false);

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Level_Label", "Lv." + data_info._level.ToString (), false);

        GameObject icon = fcGameObject.FindChild (gameObject , "Icon");

        // A hero key of zero or less leaves the default icon in place and creates no texture.
        if (data_info._hero_key > 0) {
            fcGameObject.FindChild (gameObject , "default_Icon").SetActive (false);
            fcSingleton<fcUIManager>.Instance.CreateTexture (icon , fcDataManager.GetHeroIconName(data_info._hero_key , data_info._sex), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        }

        if (data_info._guild_name.Length > 0) {
            fcGameObject.FindChild(gameObject, "Icon").SetActive(true);
            fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Guild_Label", data_info._guild_name, false);
            fcSingleton<fcUIManager>.Instance.SetGuildIcon(_icon, data_info._guild_icon);

        } else {
            _none_guild.SetActive(true);
        }
    }

    public void ShowSelectLine(bool is_show) {
        _select_bg.SetActive(is_show);
    }
}
