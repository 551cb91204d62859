/*
 * Controls the ranking screen. Awake registers four paging buttons, finds the main ranking list
 * (_scr) and the category list (_part_scr), and caches the "my info" panel widgets, which start
 * hidden. _ChangeScene builds the category items. SelectRanking resets the main list and has the
 * category list select a type, while SetRanking starts the main list for a type. SetMyLaking and
 * SetMyGuildLaking fill the my-info panel with the local player's or guild's own entry, each
 * showing one of the Player/Guild subtrees and hiding the other. Paging clicks are passed to _scr.
 */
using UnityEngine;

//-------------------------------------------------------------------------------
/// <summary>
/// 랭킹.
/// </summary>
//-------------------------------------------------------------------------------
public class fcUIM_Ranking : fcUIScene
{
    /// <summary>
    /// Child names of the paging buttons, matched in Event_Click.
    /// </summary>
    private const string _btn_prev = "Btn_Prev";
    private const string _btn_next = "Btn_Next";
    private const string _btn_start = "Btn_Start";
    private const string _btn_end = "Btn_End";

    /** 현재줄*/
    private UILabel _page_label;
    /** UI GameObject.*/
    private GameObject _go_page_ui;
    /** 스크롤 뷰.*/
    private fcUIM_Ranking_ScrollView _scr;
    private fcUIM_Ranking_PartScrollView _part_scr;
    
    /// <summary>
    /// Holds the type last given to SetRanking, or None.
    /// </summary>
    private fcE_RANKING_TYPE _type;

    /// <summary>
    /// The "Info" panel for the local entry; hidden in Awake until one of the SetMy methods shows
    /// it.
    /// </summary>
    GameObject _go_my_info;

    GameObject _go_player_info;
    GameObject _go_guild_info;
    UISprite _flag;
    UITexture _flag_icon;
    UITexture _guild_flag;
    GameObject _go_player_level;
    UITexture _frame;
    /// <summary>
    /// Found in Awake under the Player subtree as "Icon00" to "Icon03", which are different names
    /// from the ones a list row uses.
    /// </summary>
    UITexture[] _player_guild_icon = new UITexture[4] { null, null, null, null };
    UITexture[] _guild_icon = new UITexture[4] { null, null, null, null };

    /// <summary>
    /// These properties let other classes reach the widgets; for example, a category item reaches
    /// p_part_scr through fcUIManager.p_ranking_ui.
    /// </summary>
    public UILabel p_page_label { get { return _page_label; } set { _page_label = value; } }
    public GameObject p_go_page_ui { get { return _go_page_ui; } set { _go_page_ui = value; } }
    public fcUIM_Ranking_ScrollView p_scr { get { return _scr; } set { _scr = value; } }
    public fcUIM_Ranking_PartScrollView p_part_scr { get { return _part_scr; } set { _part_scr = value; } }
    public GameObject p_go_my_info { get { return _go_my_info; } set { _go_my_info = value; } }

    //---------------------------------------------------------------
    //_/_/_/ Native Function _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    /// <summary>
    /// 생성.
    /// </summary>
    void Awake()
    {
        // Registers the four paging buttons so that their clicks reach Event_Click.
        fcUIEventButton.EventClick(this.gameObject, _btn_prev, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _btn_next, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _btn_start, fcE_SOUND_TYPE.Button);
        fcUIEventButton.EventClick(this.gameObject, _btn_end, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<UILabel>(this.gameObject, "Page_Label", ref _page_label, false);

        // Both scroll views must exist under this object, because SelectRanking, SetRanking,
        // _ChangeScene and Event_Click call them without null checks.
        fcGameObject.FindComponent<fcUIM_Ranking_ScrollView>(this.gameObject, "ScrollView", ref _scr, false);
        fcGameObject.FindComponent<fcUIM_Ranking_PartScrollView>(this.gameObject, "Part_ScrollView", ref _part_scr, false);

        _go_page_ui = fcGameObject.FindChild(this.gameObject, "PageUI");

        _go_my_info = fcGameObject.FindChild(this.gameObject, "Info");

        _go_player_info = fcGameObject.FindChild(this.gameObject, "Player");
        _go_guild_info = fcGameObject.FindChild(this.gameObject, "Guild");

        for (int i = 0; i < 4; i++)
        {
            fcGameObject.FindComponent<UITexture>(_go_player_info, "Icon0" + i, ref _player_guild_icon[i], false);
        }

        for (int i = 0; i < 4; i++)
        {
            fcGameObject.FindComponent<UITexture>(_go_guild_info, "Guild_Icon0" + i, ref _guild_icon[i], false);
        }

        // The rank sprite is looked up under the Info panel as "RankBG", while the flag widgets
        // are looked up inside their own subtrees.
        fcGameObject.FindComponent<UISprite>(_go_my_info, "RankBG", ref _flag, false);
        fcGameObject.FindComponent<UITexture>(_go_player_info, "Flag", ref _flag_icon, false);
        fcGameObject.FindComponent<UITexture>(_go_guild_info, "Guild_Flag", ref _guild_flag, false);
        _go_player_level = fcGameObject.FindChild(_go_player_info, "FameBG");

        // The panel is hidden after all lookups, so the children found above are cached before it
        // is deactivated.
        _go_my_info.SetActive(false);
    }

    //---------------------------------------------------------------
    //_/_/_/ Override Function _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    /// <summary>
    /// 씬 전환.
    /// </summary>
    /// <param name="iPartType"></param>
    public override void _ChangeScene(int iPartType)
    {
        // CreateItem returns at once when categories already exist, so repeated scene changes
        // build the category list only once.
        _part_scr.CreateItem();
    }

    public void ResetUILabel()
    {
    }

    /// <summary>
    /// 닫기.
    /// </summary>
    public override void _CloseScene()
    {
        
    }

    /// <summary>
    /// 뒤로 버튼.
    /// </summary>
    /// <returns></returns>
    public override bool OnBack()
    {
        // Always reports that Back was not handled here.
        return false;
    }
    //---------------------------------------------------------------
    //_/_/_/ Behavior _/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/_/
    //---------------------------------------------------------------
    public void SelectRanking(fcE_RANKING_TYPE type)
    {
        // Resets the main list with no type first, then has the category list find and select the
        // sub item for the type.
        _scr.Init();
        _part_scr.SelectRanking(type);
    }

    /// <summary>
    /// 랭킹 선택.
    /// </summary>
    /// <param name="type"></param>
    public void SetRanking(fcE_RANKING_TYPE type)
    {
        // For a type other than None, the type is stored and the main list is initialized with it;
        // for None, _type stays None and the list is left untouched.
        _type = fcE_RANKING_TYPE.None;
        if (type != fcE_RANKING_TYPE.None)
        {
            if (_type == type)
            {
                return;
            }
            _type = type;
            _scr.Init(type);
        }
    }

    public void SetMyLaking(RankingInfo data, fcE_RANKING_TYPE type)
    {
        // Shows the panel and the player subtree, and hides the guild subtree.
        _go_my_info.SetActive(true);
        _go_player_info.SetActive(true);
        _go_guild_info.SetActive(false);
        _flag.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRankingType(data._rank);
        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_player_info, "Fame_Label", data._player_level.ToString());
        _go_player_level.SetActive((data._player_level <= 0) ? false : true);
        fcGameText.SetText("GT_Th");
        fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(data._rank));
        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_my_info, "Rank_Label", fcGameText.p_temp_text);
        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_player_info, "Name_Label", data._player_name);

        fcGameText.Reset();
        // Points are written only for WorldBossTotal and DeathMatchTotal; any other type leaves
        // Point_Label with the reset temp text.
        switch (type)
        {
            case fcE_RANKING_TYPE.WorldBossTotal:
            case fcE_RANKING_TYPE.DeathMatchTotal:
                fcGameText.SetText("GT_Point");
                fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(data._score));
                break;
        }
        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_player_info, "Point_Label", fcGameText.p_temp_text);

        GameObject go = fcGameObject.FindChild(_go_player_info, "HeroIcon");
        fcSingleton<fcUIManager>.Instance.CreateTexture(go, fcDataManager.GetHeroIconName(data._hero_key, data._sex), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        // None_Guild is shown when the guild name is empty, mirroring the list row.
        fcGameObject.FindChild(_go_player_info, "None_Guild").SetActive((data._guild_name.Length <= 0) ? true : false);
        // The nation flag is hidden for an empty string and loaded asynchronously otherwise.
        _flag_icon.gameObject.SetActive((data._flag == string.Empty) ? false : true);
        if (data._flag != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag_icon, data._flag, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        }

        if (data._guild_name.Length <= 0)
        {
            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_player_info, "Guild_Label", "GT_Guild_NotGuild", true);
        }
        else
        {
            // Built as "Lv " + level + " " + name, for example level 2 and "Gamma" give "Lv 2
            // Gamma"; symbol icons are set only in this branch.
            fcSingleton<fcUIManager>.Instance.SetUILabel(_go_player_info, "Guild_Label", "Lv " + data._guild_level + " " + data._guild_name, false);

            fcSingleton<fcUIManager>.Instance.SetGuildIcon(_player_guild_icon, data._symbol);
        }
    }

    public void SetMyGuildLaking(GuildRankingInfo data, fcE_RANKING_TYPE type)
    {
        // Shows the panel and the guild subtree, and hides the player subtree.
        _go_my_info.SetActive(true);
        _go_player_info.SetActive(false);
        _go_guild_info.SetActive(true);
        _flag.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRankingType(data._guild_rank);
        fcGameText.SetText("GT_Th");
        fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(data._guild_rank));
        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_my_info, "Rank_Label", fcGameText.p_temp_text);

        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_guild_info, "Guild_GuildName_Label", "Lv " + data._guild_level.ToString() + " " + data._guild_name);
        fcGameText.Reset();
        // Guild points are written only for WorldBossGuild and DeathMatchGuild.
        switch (type)
        {
            case fcE_RANKING_TYPE.WorldBossGuild:
            case fcE_RANKING_TYPE.DeathMatchGuild:
                fcGameText.SetText("GT_Point");
                fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(data._guild_score));
                break;
        }
        fcSingleton<fcUIManager>.Instance.SetUILabel(_go_guild_info, "Guild_Point_Label", fcGameText.p_temp_text);

        _guild_flag.gameObject.SetActive((data._guild_flag == string.Empty) ? false : true);
        if (data._guild_flag != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_guild_flag, data._guild_flag, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        }
        // Guild symbol icons are always refreshed, whatever the type.
        fcSingleton<fcUIManager>.Instance.SetGuildIcon(_guild_icon, data._symbol);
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
        // Each paging button maps to one _scr paging call; other names are ignored.
        if (strName == _btn_start)
        {
            _scr.SetStart();
        }
        else if (strName == _btn_prev)
        {
            _scr.SetPrev();
        }
        else if (strName == _btn_next)
        {
            _scr.SetNext();
        }
        else if (strName == _btn_end)
        {
            _scr.SetEnd();
        }
    }
}
