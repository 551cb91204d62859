/*
 * Shows one row of a world boss ranking, for either a player or a guild, and fills a scroll view
 * with such rows. Awake hides both the player and the guild subtrees, caches the icon and flag
 * components and registers the row click. One of the two SetData overloads then shows the matching
 * subtree and records that player or guild number. Clicking a row that has a nonzero number builds
 * a popup under the ranking UI and marks this row as its selected popup; Close runs the popup
 * tween backwards and then clears that state. The scroll view empties itself and adds one row per
 * entry of the chosen tab's list.
 */
using System;
using UnityEngine;

public class fcUIM_WorldBoss_RankItem : MonoBehaviour
{
    private const string _btn_info = "Btn_Info";
    /// <summary>
    /// Event_Click compares each incoming click name against these three names; this one is the row
    /// itself, registered in Awake.
    /// </summary>
    private const string _Visit = "ClickBG";
    /// <summary>
    /// The popup background; a click on it only closes the popup.
    /// </summary>
    private const string _bg = "TouchCollider";

    /// <summary>
    /// Each SetData overload sets just one of these two numbers, so if both stay zero the row opens
    /// no popup.
    /// </summary>
    private ulong _player_no = 0;
    private ulong _guild_no = 0;
    /// <summary>
    /// Kept so the popup can show the same guild or player name as the row.
    /// </summary>
    private string _name = string.Empty;

    /// <summary>
    /// Four fixed slots, one per guild symbol index from 0 to 3, filled in Awake.
    /// </summary>
    private UITexture[] _player_guild_icon = new UITexture[4];
    private UITexture[] _guild_icon = new UITexture[4];

    private UISprite _flag = null;
    private UITexture _flag_icon = null;
    /// <summary>
    /// Set each time a popup is created, from the popup's BG child; Close depends on it.
    /// </summary>
    protected fcUITween _ts = null;
    private GameObject _popup = null;

    void Awake()
    {
        fcGameObject.FindChild(this.gameObject, "Player").SetActive(false);
        fcGameObject.FindChild(this.gameObject, "Guild").SetActive(false);

        // Child names have a two digit suffix, so for i = 2 the lookup is Player_Icon02.
        for (int i = 0; i < 4; ++i)
        {
            fcGameObject.FindComponent(this.gameObject, "Player_Icon0" + i, ref _player_guild_icon[i]);
        }
        for (int i = 0; i < 4; ++i)
        {
            fcGameObject.FindComponent(this.gameObject, "Guild_Icon0" + i, ref _guild_icon[i]);
        }
        fcGameObject.FindComponent(this.gameObject, "RankFlag", ref _flag);
        fcGameObject.FindComponent(this.gameObject, "Flag", ref _flag_icon);

        fcUIEventButton.EventClick(this.gameObject, _Visit);
        _SetLabel();
    }

    void _SetLabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Name_Label");
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "GuildName_Label");

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Player_Point_Label");
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_Point_Label");

        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_GuildName_Label");
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "WorldBossRank_Label");
    }

    void Event_Click(string strName)
    {
        if (strName == _Visit)
        {
            // Both numbers are unsigned, so this holds only when both are zero.
            if (0 >= _player_no && 0 >= _guild_no)
            {
                return;
            }

            // The popup is created under this row first and moved under the ranking UI further
            // down.
            _popup = fcSingleton<fcUIManager>.Instance.CreateUI(transform, "UIM_Rank_Popup");
            _ts = fcGameObject.FindComponent<fcUITween>(_popup, "BG", ref _ts, true);

            fcSingleton<fcUIManager>.Instance.SetUILabelButton(_popup, _btn_info, "GT_OtherPlayer_Info", true);
            fcSingleton<fcUIManager>.Instance.SetUILabel(_popup, "Name_Label", _name);

            // The info and background buttons are registered on this row, so their clicks come
            // back to this method.
            fcUIEventButton.EventClick(this.gameObject, _btn_info);
            fcUIEventButton.EventClick(this.gameObject, _bg);

            _popup.transform.parent = fcSingleton<fcUIManager>.Instance.p_ranking_ui.transform;

            if (_ts != null)
            {
                _ts.Forward();
            }

            // Close sets this back to null once the reverse tween has finished.
            fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_select_popup = this;
        }
        else if (strName == _btn_info)
        {
            // Player rows take precedence; a guild row sends the user to that guild's scene
            // instead.
            if (_player_no > 0)
            {
                fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetLeaderHeroInfoReq(_player_no);
            }
            else if (_guild_no > 0)
            {
                // Stores the current UI type and part as the reserved scene before the switch to
                // the guild scene.
                fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
                fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Guild);
                fcSingleton<fcUIManager>.Instance.p_guild_ui.SetSceneType((long)_guild_no, true);
            }

            // Either branch closes the popup after acting, even when neither number is positive.
            Close();
        }
        else if (_bg == strName)
        {
            Close();
        }
    }

    /// <summary>
    /// Fills the guild layout; the player subtree stays hidden as Awake left it.
    /// </summary>
    public void SetData(WorldBossGuildRankingInfo data)
    {
        fcGameObject.FindChild(this.gameObject, "Guild").SetActive(true);
        _guild_no = data.guild_no;

        SetFlag(data.rank);

        // The GT_Th text has {Value} replaced by the rank, so rank 3 fills {Value} with "3"; the
        // result is read back from p_temp_text.
        fcGameText.SetText("GT_Th");
        fcGameText.Replace("{Value}", data.rank.ToString("D"));
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "WorldBossRank_Label", fcGameText.p_temp_text);

        _name = fcNetManager.ConvertString(data.guild_name);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_GuildName_Label", _name);

        fcGameText.SetText("GT_Point");
        // The point value is cast to int before it is given to GetNumberComma.
        string point = fcSingleton<fcGameText>.Instance.GetNumberComma((int)data.point);
        fcGameText.Replace("{Value}", point);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_Point_Label", fcGameText.p_temp_text);

        // A symbol value of zero marks an empty slot, and its texture is hidden by setting alpha
        // to 0.
        for (int i = 0; i < data.symbol.symbol.Length; ++i)
            {
                if (data.symbol.symbol[i] > 0)
                {
                    fcDataInfoGuildIcon symbol = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoGuildIcon>(data.symbol.symbol[i], fcE_DATAINFO_TYPE.GuildIcon);
                    fcSingleton<fcUIManager>.Instance.CreateTexture(_guild_icon[i], symbol._texture_name, true);
                    _guild_icon[i].color = new Color(255, 255, 255, 255);
                }
                else
                {
                    _guild_icon[i].color = new Color(255, 255, 255, 0);
                }
            }
    }

    /// <summary>
    /// Fills the player layout, including the portrait, the nation flag and the player's guild, if
    /// any.
    /// </summary>
    public void SetData(WorldBossRankingInfo data)
    {
        fcGameObject.FindChild(this.gameObject, "Player").SetActive(true);
        _player_no = data.player_no;

        SetFlag(data.rank);

        fcGameText.SetText("GT_Th");
        fcGameText.Replace("{Value}", data.rank.ToString("D"));
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "WorldBossRank_Label", fcGameText.p_temp_text);

        _name = fcNetManager.ConvertString(data.name);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Name_Label", _name);

        fcGameText.SetText("GT_Point");
        string point = fcSingleton<fcGameText>.Instance.GetNumberComma((int)data.point);
        fcGameText.Replace("{Value}", point);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Player_Point_Label", fcGameText.p_temp_text);

        GameObject icon = fcGameObject.FindChild(this.gameObject, "PlayerIcon");
        // The portrait texture name comes from GetIconName.
        fcSingleton<fcUIManager>.Instance.CreateTexture(icon, GetIconName(data.leader_key, data.sex));

        string guild_name = fcNetManager.ConvertString(data.guild_name);
        {
            // None_Guild is shown only when the guild name is empty.
            fcGameObject.FindChild(this.gameObject, "None_Guild").SetActive((guild_name.Length <= 0));
        }

        string nation_code = fcNetManager.ConvertString(data.nation_code);
        {
            // The flag is hidden when there is no nation code; otherwise the code itself is used
            // as the texture name.
            _flag_icon.gameObject.SetActive(nation_code != string.Empty);
            if (nation_code != string.Empty)
            {
                fcSingleton<fcUIManager>.Instance.CreateTexture(_flag_icon, nation_code);
            }
        }

        // With no guild, a localized text key is shown and the guild icon slots are left as they
        // were.
        if (0 >= guild_name.Length)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "GuildName_Label", "GT_Guild_NotGuild", true);
        }
        else
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "GuildName_Label", guild_name);

            for (int i = 0; i < data.symbol.symbol.Length; ++i)
            {
                if (data.symbol.symbol[i] > 0)
                {
                    fcDataInfoGuildIcon symbol = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoGuildIcon>(data.symbol.symbol[i], fcE_DATAINFO_TYPE.GuildIcon);
                    fcSingleton<fcUIManager>.Instance.CreateTexture(_player_guild_icon[i], symbol._texture_name, true);
                    _player_guild_icon[i].color = new Color(255, 255, 255, 255);
                }
                else
                {
                    _player_guild_icon[i].color = new Color(255, 255, 255, 0);
                }
            }
        }
    }

    /// <summary>
    /// Looks up the character's type by key, maps sex 0 to Woman and any other value to Man, and
    /// joins them; Man with type T gives "UI_T_Man".
    /// </summary>
    string GetIconName(int key, int sex)
    {
        fcDataInfoCharacter info = fcSingleton<fcDataManager>.Instance.GetDataInfo<fcDataInfoCharacter>(key, fcE_DATAINFO_TYPE.Character);
        fcE_CHARACTER_SEX sex_type = fcE_CHARACTER_SEX.Woman;
        if (sex != 0)
        {
            sex_type = fcE_CHARACTER_SEX.Man;
        }
        fcE_CHARACTER_TYPE character_type = info._character_type;

        return "UI_" + character_type.ToString() + "_" + sex_type.ToString();
    }

    /// <summary>
    /// Rank 1 gives RankIcon1, ranks 2 to 5 RankIcon2 and 6 to 20 RankIcon3, while 0 and anything
    /// above 20 give RankIcon4; for example rank 7 gives RankIcon3, and a negative rank ends up in
    /// the 5 &gt;= branch.
    /// </summary>
    void SetFlag(int ranking)
    {
        if (0 == ranking)
        {
            _flag.spriteName = "RankIcon4";
        }
        else if (1 == ranking)   // 1위
        {
            _flag.spriteName = "RankIcon1";
        }
        else if (5 >= ranking)   // 2 ~ 5위
        {
            _flag.spriteName = "RankIcon2";
        }
        else if (20 >= ranking)  // 6 ~ 20위
        {
            _flag.spriteName = "RankIcon3";
        }
        else                     // 20위 이하
        {
            _flag.spriteName = "RankIcon4";
        }
    }

    /// <summary>
    /// The popup is destroyed only in the callback, after the reverse tween ends, and the ranking
    /// UI's selection is cleared at the same moment.
    /// </summary>
    public void Close()
    {
        _ts.Reverse(() =>
        {
                fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_select_popup = null;
            GameObject.Destroy(_popup);
            _popup = null;
        });
    }
}

/// <summary>
/// Chooses which ranking list CreateRankItem reads.
/// </summary>
public enum fcE_Ranking_Worldboss_SubPart
{
    Tab_Total = 0,
    Tab_Friend,
    Tab_Guild,
}
public class fcUIM_WorldBoss_ScrollView : fcUIScrollView
{
    /// <summary>
    /// Empties the view, then adds one row per list entry in list order; a value matching no tab
    /// adds nothing, and AfterDo still runs.
    /// </summary>
    public void CreateRankItem(fcE_Ranking_Worldboss_SubPart ranking_type)
    {
        DeleteItemAll();

        if (fcE_Ranking_Worldboss_SubPart.Tab_Total == ranking_type)
        {
            for (int i = 0; i < fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_part_worldboss.p_all_ranking_list.Count; ++i)
            {
                fcUIM_WorldBoss_RankItem item = AddItem<fcUIM_WorldBoss_RankItem>("UIM_WorldBoss_RankItem");
                item.SetData(fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_part_worldboss.p_all_ranking_list[i]);
            }
        }
        else if (fcE_Ranking_Worldboss_SubPart.Tab_Friend == ranking_type)
        {
            for (int i = 0; i < fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_part_worldboss.p_friend_ranking_list.Count; ++i)
            {
                fcUIM_WorldBoss_RankItem item = AddItem<fcUIM_WorldBoss_RankItem>("UIM_WorldBoss_RankItem");
                item.SetData(fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_part_worldboss.p_friend_ranking_list[i]);
            }
        }
        else if (fcE_Ranking_Worldboss_SubPart.Tab_Guild == ranking_type)
        {
            for (int i = 0; i < fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_part_worldboss.p_guild_ranking_list.Count; ++i)
            {
                fcUIM_WorldBoss_RankItem item = AddItem<fcUIM_WorldBoss_RankItem>("UIM_WorldBoss_RankItem");
                item.SetData(fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_part_worldboss.p_guild_ranking_list[i]);
            }
        }

        AfterDo(UIWidget.Pivot.Top);
    }
}
