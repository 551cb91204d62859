/*
 * Shows one row of a ranking list, either for a player (RankingInfo) or for a guild
 * (GuildRankingInfo). Awake hides both the "Player" and "Guild" subtrees, caches the icon and flag
 * widgets, registers the "ClickBG" click and blanks the labels. A SetData overload then shows only
 * its own subtree and fills it. Each overload stores the number that Event_Click later reads to
 * choose a popup: hero info for a player, guild info for a guild. Rank and point texts go through
 * fcGameText's shared temp text, so each SetText/Replace must be read from p_temp_text before the
 * next one starts.
 */
using UnityEngine;

//-------------------------------------------------------------------------------
/// <summary>
/// 랭킹 리스트 아이템.
/// </summary>
//-------------------------------------------------------------------------------
public class fcUIM_RankItem : MonoBehaviour
{
    /** 버튼*/
    private const string _btn_info			= "Btn_Info";
    /// <summary>
    /// Child name of the clickable background; Event_Click compares the clicked name against it.
    /// </summary>
    private const string _Visit = "ClickBG";
    /** 캐릭터 no*/
    private ulong _player_no = 0;
    private ulong _guild_no = 0;
    private ulong _hero_no = 0;
    /** 랭킹 표시 플랙 */
    private UISprite _flag;
    private UITexture _flag_icon;
    private UITexture _guild_flag;
    /** 플레이어 길드 아이콘*/
    private UITexture[] _player_guild_icon = new UITexture[4]{null, null, null, null};
    /** 길드 아이콘*/
    private UITexture[] _guild_icon = new UITexture[4] { null, null, null, null };
    /** 이름 */
    private string _name = string.Empty;

    /// <summary>
    /// 트윈
    /// </summary>
    protected fcUITween _ts;

    private GameObject _go_player_level;
    private UITexture _frame;

    private RankingInfo _data;
    private fcCharacter _dummy_data;
    private fcE_RANKING_TYPE _type;

    //---------------------------------------------------------------
    //_/_/_/ Native Function _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    /** 생성.*/
    void Awake()
    {
        
        // Both subtrees start hidden, and each SetData overload reveals only the one it fills.
        fcGameObject.FindChild(this.gameObject, "Player").SetActive(false);
        fcGameObject.FindChild(this.gameObject, "Guild").SetActive(false);
        for (int i = 0; i < 4; i++)
        {
            // "Player_Icon0" + i yields "Player_Icon00" through "Player_Icon03"; a lookup that
            // finds nothing leaves that slot null.
            fcGameObject.FindComponent<UITexture>(this.gameObject, "Player_Icon0" + i, ref _player_guild_icon[i], false);
        }

        for (int i = 0; i < 4; i++)
        {
            fcGameObject.FindComponent<UITexture>(this.gameObject, "Guild_Icon0" + i, ref _guild_icon[i], false);
        }

        fcGameObject.FindComponent<UISprite>(this.gameObject, "RankFlag", ref _flag, false);
        fcGameObject.FindComponent<UITexture>(this.gameObject, "Flag", ref _flag_icon, false);
        fcGameObject.FindComponent<UITexture>(this.gameObject, "Guild_Flag", ref _guild_flag, false);
        // Registers the background child so that clicks on it reach Event_Click with its name.
        fcUIEventButton.EventClick(this.gameObject, _Visit, fcE_SOUND_TYPE.Button);

        _go_player_level = fcGameObject.FindChild(this.gameObject, "FameBG");

        // Clears the labels so that none shows prefab text before SetData runs.
        _SetLabel();
    }

    /** 라벨 셋 */
    private void _SetLabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Name_Label", string.Empty);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "GuildName_Label", string.Empty);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Player_Point_Label", string.Empty);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_Point_Label", string.Empty);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_GuildName_Label", string.Empty);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "WorldBossRank_Label", string.Empty);
    }

    //---------------------------------------------------------------
    //_/_/_/ Event Handlers _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    /// <summary>
    /// 클릭.
    /// </summary>
    /// <param name="strName"></param>
    private void Event_Click(string strName)
    {
        if (strName == _Visit)
        {
            // Clicking the local player's own row does nothing; the check needs a set player
            // number, so it never matches on guild rows.
            if (_player_no > 0 && _player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
            {
                return;
            }
            fcPopupListInfo info = new fcPopupListInfo();
            info._title = fcSingleton<fcGameText>.Instance.GetText("GT_OtherPlayer_Info", true);
            // A player row with a hero gets a popup titled GT_OtherPlayer_Info, and the hero info
            // request is deferred into _call rather than sent here.
            if (_player_no > 0 && _hero_no > 0)
            {
                info._call = () =>
                {
                    fcSingleton<fcNetManager>.Instance.m_packetHandler_Community.Packet_GetRankingHeroInfoReq(_player_no, _hero_no, fcE_PLAYER_INFO_TYPE.InfoPopup);
                };
                
            }
            else if (_guild_no > 0)
            {
                // For a guild row, info is replaced by a GuildInfo popup built from the guild
                // number, which drops the title set above.
                info = new fcPopupListInfo(fcE_PopupType.GuildInfo, (long)_guild_no);
            }
            // When neither branch matches, the popup is shown with only the title filled in.
            fcSingleton<fcUIManager>.Instance.p_popup_list.Show(_name, info);
        }
    }

    public void SetData(RankingInfo data, fcE_RANKING_TYPE type)
    {
        _data = data;
        _type = type;
        _name = _data._player_name;
        fcGameObject.FindChild(this.gameObject, "Player").SetActive(true);
        _player_no = _data._player_no;
        _hero_no = _data._hero_no;
        // The rank-flag sprite is chosen from the numeric rank by fcUIManager.
        _flag.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRankingType(_data._rank);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Fame_Label", _data._player_level.ToString());
        // FameBG is visible only for a level of 1 or more; a level of 0 or less hides it.
        _go_player_level.SetActive((_data._player_level <= 0) ? false : true);

        fcGameText.SetText("GT_Th");
        // The comma-formatted rank replaces {Value} in the GT_Th text, which is then read from
        // p_temp_text on the next line.
        fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(_data._rank));
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Rank_Label", fcGameText.p_temp_text);
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Name_Label", _name);

        // Resetting first means a None ranking type leaves the point label holding only the reset
        // temp text, with no score.
        fcGameText.Reset();
        if (_type != fcE_RANKING_TYPE.None)
        {
            fcGameText.SetText("GT_Point");
            fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(_data._score));
        }
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Player_Point_Label", fcGameText.p_temp_text);

        GameObject go = fcGameObject.FindChild(this.gameObject, "PlayerIcon");
        fcSingleton<fcUIManager>.Instance.CreateTexture(go, fcDataManager.GetHeroIconName(_data._hero_key, _data._sex), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        // None_Guild is shown exactly when the guild name is empty.
        fcGameObject.FindChild(this.gameObject, "None_Guild").SetActive((data._guild_name.Length <= 0) ? true : false);
        // The flag widget is hidden for an empty flag string, and its texture is loaded
        // asynchronously only when a flag is present.
        _flag_icon.gameObject.SetActive((data._flag == string.Empty) ? false : true);
        if (data._flag != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag_icon, data._flag, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        }

        if (data._guild_name.Length <= 0)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "GuildName_Label", "GT_Guild_NotGuild", true);
        }
        else
        {
            // The guild text is built as "Lv " + level + " " + name, for example level 3 and
            // "Alpha" give "Lv 3 Alpha"; the empty-name case instead passes the GT_Guild_NotGuild
            // key with true.
            fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "GuildName_Label", "Lv " + _data._guild_level + " " + data._guild_name, false);

            // Guild symbol icons are set only for players who have a guild name.
            fcSingleton<fcUIManager>.Instance.SetGuildIcon(_player_guild_icon, _data._symbol);
        }
    }

    public void SetData(GuildRankingInfo data, fcE_RANKING_TYPE type)
    {
        fcGameObject.FindChild(this.gameObject, "Guild").SetActive(true);
        // Only the guild number is written, so a row that only ever receives guild data keeps
        // _player_no at 0 and its click takes the guild branch.
        _guild_no = data._guild_no;
        _flag.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRankingType(data._guild_rank);
        fcGameText.SetText("GT_Th");
        fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(data._guild_rank));
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Rank_Label", fcGameText.p_temp_text);
        _name = data._guild_name;
        // Written as "Lv " + level + " " + name, for example level 5 and "Beta" give "Lv 5 Beta".
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_GuildName_Label", "Lv " + data._guild_level.ToString() + " " + _name);
        fcGameText.Reset();
        if (fcE_RANKING_TYPE.None != type)
        {
            fcGameText.SetText("GT_Point");
            fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(data._guild_score));
        }
        fcSingleton<fcUIManager>.Instance.SetUILabel(this.gameObject, "Guild_Point_Label", fcGameText.p_temp_text);
        // Same flag rule as for players: hidden when empty, loaded asynchronously otherwise.
        _guild_flag.gameObject.SetActive((data._guild_flag == string.Empty) ? false : true);
        if (data._guild_flag != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_guild_flag, data._guild_flag, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        }
        // Unlike the player overload, guild icons are always set here.
        fcSingleton<fcUIManager>.Instance.SetGuildIcon(_guild_icon, data._symbol);
    }

}

/// <summary>
/// 플레이어 랭킹 정보.
/// </summary>
public class RankingInfo
{
    /// <summary>
    /// Plain data holder; the string fields start as empty strings so that the Length and
    /// string.Empty checks in SetData have a value to test, and _symbol holds the four entries
    /// given to SetGuildIcon.
    /// </summary>
    public ulong _player_no;
    public ulong _hero_no;
    public int _rank;
    public int _sex;
    public int _player_level;
    public int _hero_key;
    public int _score;
    public int _guild_level;
    public string _player_name = string.Empty;
    public string _flag = string.Empty;
    public string _guild_name = string.Empty;
    public short[] _symbol = new short[4];
}

/// <summary>
/// 길드 랭킹 정보.
/// </summary>
public class GuildRankingInfo
{
    /// <summary>
    /// Guild counterpart of RankingInfo, read by the guild SetData overloads in the row and in the
    /// ranking screen.
    /// </summary>
    public ulong _guild_no;
    public int _guild_rank;
    public int _guild_level;
    public int _guild_score;
    public string _guild_name = string.Empty;
    public string _guild_flag = string.Empty;
    public short[] _symbol = new short[4];
}
