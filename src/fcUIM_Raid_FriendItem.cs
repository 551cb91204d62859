/*
 * One row in the raid friend list. Awake registers the row itself as a button, caches the four
 * guild symbol textures Icon_01 to Icon_04, and hides the no-guild and selection backgrounds.
 * SetData fills in the name, level, portrait and guild details from a BuddyInfo. A click hands the
 * row to the raid friend scroll view for selection.
 */
using UnityEngine;

public class fcUIM_Raid_FriendItem : MonoBehaviour
{
    const string _friend_item = "UIM_Raid_FriendItem";

    GameObject _go_none_guild;
	public GameObject go_select;
	
    UITexture[] _icon = new UITexture[4];
    string _name = string.Empty;

	public string p_name
	{
		get { return _name;}
		set { _name = value;}
	}

    protected void Awake()
    {
        // The button is registered under this object's own name, but Event_Click reacts only when
        // the clicked name equals _friend_item, so the object must carry exactly that name.
        fcUIEventButton.EventClick(this.gameObject, this.name, fcE_SOUND_TYPE.Button);
        for(int i = 0; i < 4;++i)
            fcGameObject.FindComponent<UITexture>(this.gameObject, "Icon_0"+(i+1), ref _icon[i]);

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_Label", "GT_Guild_NotGuild", true);

        _go_none_guild = fcGameObject.FindChild(this.gameObject, "None_Guild");
        _go_none_guild.SetActive(false);
		
		go_select = fcGameObject.FindChild(this.gameObject, "SelectBG");
		go_select.SetActive(false);
    }
    void Event_Click(string strName)
    {
        if (strName == _friend_item)
        {
			fcSingleton<fcUIManager>.Instance.p_raid_ui.p_friend.p_scroll.SelectMember(this);
        }
    }

    public void SetData(BuddyInfo data)
    {
        _name = fcNetManager.ConvertString(data.name);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Name_Label", _name, false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Level_Label", data.level.ToString(), false);

        GameObject temp_obj = fcGameObject.FindChild(this.gameObject, "Icon");
        // The portrait is replaced only when image is positive; otherwise default_Icon stays as it
        // was.
        if(data.image > 0)
        {
            fcGameObject.FindChild(this.gameObject, "default_Icon").SetActive(false);
            fcSingleton<fcUIManager>.Instance.CreateTexture(temp_obj, GetIconName(data.image, data.sex));
        }

        string guild_name = fcNetManager.ConvertString(data.guild_name);
        if (guild_name.Length > 0)
        {
            fcGameObject.FindChild(this.gameObject, "Icon").SetActive(true);
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_Label", guild_name, false);
            // Symbol entries map one to one onto _icon, so symbol must have no more than four
            // entries. A zero or negative entry leaves that texture fully transparent.
            for (int i = 0; i < data.symbol.symbol.Length; i++)
            {
                if (data.symbol.symbol[i] > 0)
                {
                    fcSingleton<fcUIManager>.Instance.CreateTexture( _icon[i], fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoGuildIcon>(data.symbol.symbol[i], fcE_DATAINFO_TYPE.GuildIcon)._texture_name, true) ;
                    _icon[i].color = new Color(255, 255, 255, 255);
                }
                else
                    _icon[i].color = new Color(255, 255, 255, 0);
            }
        }
        else
        {
            _go_none_guild.SetActive(true);
        }
    }


    string GetIconName(int key, int sex)
    {

        fcDataInfoCharacter data_info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(key, fcE_DATAINFO_TYPE.Character);


        // Example: sex 0 gives Woman and any other value gives Man, so character type T with sex 1
        // yields "UI_T_Man".
        fcE_CHARACTER_SEX ChaSex = fcE_CHARACTER_SEX.Woman;
       

        if(sex != 0)
         ChaSex = fcE_CHARACTER_SEX.Man;


        fcE_CHARACTER_TYPE ChaType = data_info._character_type;

        string str_icon_name= "UI_" + ChaType.ToString() + "_" + ChaSex.ToString();
        return str_icon_name;
    }
}
