/*
 * Hosts the guild screen, with three parts (info, skill, rank) and a search tab. Awake finds the
 * parts and wires the tab clicks. Clicking a tab that isn't shown asks the UI manager to change to
 * the same guild UI type with another part. The _ChangeScene override then highlights that tab and
 * records the part. Search reserves the current scene and moves to the guild list. SetSceneType
 * hides every tab except info while visiting another guild, and OnBack offers the back key to each
 * part in turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Guild : fcUIScene
{
    #region UnityEngine

    void Awake()
	{
		_guild_info = FindPart<fcUIM_Guild_GuildInfo>((int)fcE_UI_PART.GuildInfo, "Part_GuildInfo");
		_guild_skill = FindPart<fcUIM_Guild_GuildSkill>((int)fcE_UI_PART.GuildSkill, "Part_GuildSkill");
		_guild_rank = FindPart<fcUIM_Guild_GuildRank>((int)fcE_UI_PART.GuildRank, "Part_GuildRank");

		// The info tab's button object is not kept because SetSceneType never hides it; the other
		// three are stored so that visiting can hide them.
		fcUIEventButton.EventClick(gameObject, _tab_guild_info, fcE_SOUND_TYPE.Button);
		_tab_skill = fcUIEventButton.EventClick(gameObject, _tab_guild_skill, fcE_SOUND_TYPE.Button);
		_tab_rank = fcUIEventButton.EventClick(gameObject, _tab_guild_rank, fcE_SOUND_TYPE.Button);
		_tab_search = fcUIEventButton.EventClick(gameObject, _tab_guild_search, fcE_SOUND_TYPE.Button);

		// _SelectButton matches each "Tab_Select" marker to a tab by its parent's name, so parent
		// names must equal the tab constants, which also equal the fcE_UI_PART names used in
		// _ChangeScene.
		fcGameObject.FindChilds(gameObject, "Tab_Select", ref _select);
	}

	#endregion


	#region Local Variables

	const string _tab_guild_info = "GuildInfo",
                _tab_guild_skill = "GuildSkill",
                _tab_guild_rank = "GuildRank",
                _tab_guild_search = "GuildSearch";

	/// <summary>
	/// Remembers the part on screen, so clicking the tab that is already active does not reload the
	/// scene.
	/// </summary>
	fcE_UI_PART _now_type = fcE_UI_PART.GuildInfo;

	List<GameObject> _select = new List<GameObject>();

    fcUIM_Guild_GuildInfo _guild_info;
    public fcUIM_Guild_GuildInfo p_guild_info { get { return _guild_info; } set { _guild_info = value; } }
    fcUIM_Guild_GuildSkill _guild_skill;
    public fcUIM_Guild_GuildSkill p_guild_skill { get { return _guild_skill; } set { _guild_skill = value; } }
    fcUIM_Guild_GuildRank _guild_rank;
    public fcUIM_Guild_GuildRank p_guild_rank { get { return _guild_rank; } set { _guild_rank = value; } }

	#endregion

	GameObject _tab_skill, _tab_rank, _tab_search;

    fcE_GUILD_MEMBER_GRADE _my_grade;
    public fcE_GUILD_MEMBER_GRADE p_my_grade { get { return _my_grade; } set { _my_grade = value; } }

    bool _is_visite = false;
    public bool p_is_visite { get { return _is_visite; } set { _is_visite = value; } }

    long _guild_no;
    public long p_guild_no { get { return _guild_no; } set { _guild_no = value; } 
	}

    GuildInfo _other_guild_info;
    public GuildInfo p_other_guild_info { get { return _other_guild_info; } set { _other_guild_info = value; } 
    }
    
    public void ResetUILabel()
    {
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_guild_info, fcE_Localize.GT_Guild_GuildInfo.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_guild_skill, fcE_Localize.GT_Guild_GuildSkill.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_guild_rank, fcE_Localize.GT_Guild_GuildRank.ToString(), true);
        fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _tab_guild_search, fcE_Localize.GT_Guild_Search.ToString(), true);
    }

    #region fcUIScene
    /// <summary>
    /// The part number becomes an fcE_UI_PART, and its name picks the marker; for example
    /// GuildSkill activates only the marker whose parent is named "GuildSkill". Tab labels are set
    /// again after every change.
    /// </summary>
    public override void _ChangeScene(int iPartType)
    {
        fcE_UI_PART type = (fcE_UI_PART)iPartType;
        _SelectButton(type.ToString());
        _now_type = type;
        ResetUILabel();
    }

    public override void _CloseScene() { }

    /// <summary>
    /// Parts are asked in the order info, skill, rank, and the first one that returns true stops
    /// the chain; false leaves back handling to the caller.
    /// </summary>
    public override bool OnBack()
    {
        if (p_guild_info.OnBack())
            return true;

        if (p_guild_skill.OnBack())
            return true;

        if (p_guild_rank.OnBack())
            return true;

        return false;
    }
    #endregion

    #region UIEvent

    void Event_Click(string strName)
    {
		if(strName == _tab_guild_info)
		{
			if (_now_type != fcE_UI_PART.GuildInfo)
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Guild, (int)fcE_UI_PART.GuildInfo);
		}
		else if (strName == _tab_guild_skill)
		{
			if (_now_type != fcE_UI_PART.GuildSkill)
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Guild, (int)fcE_UI_PART.GuildSkill);
		}
		else if (strName == _tab_guild_rank)
		{
			if (_now_type != fcE_UI_PART.GuildRank)
				fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Guild, (int)fcE_UI_PART.GuildRank);
		}
		else if (strName == _tab_guild_search)
		{
			// Unlike the other tabs, search has no _now_type guard and always leaves this scene;
			// the current UI type and part are reserved before ChangeScene switches to the guild
			// list with no part.
			fcSingleton<fcUIManager>.Instance.SetReservationScene((fcE_UI_TYPE)fcSingleton<fcUIManager>.Instance.m_iCurUIType, fcSingleton<fcUIManager>.Instance.m_iCurPart);
			fcSingleton<fcUIManager>.Instance.ChangeScene(fcE_UI_TYPE.M_Guild_GuildList, (int)fcE_UI_PART.None);
		}
    }
    #endregion

    /// <summary>
    /// With visite set to true, the skill, rank and search tabs are hidden and only info remains;
    /// the info part receives the guild number and the flag. The tab objects are found in Awake, so
    /// it must run first.
    /// </summary>
    public void SetSceneType(long guild_no, bool visite = false)
    {
        _is_visite = visite;
        _guild_no = guild_no;

        _tab_skill.SetActive(_is_visite == false ? true : false);
        _tab_rank.SetActive(_is_visite == false ? true : false);
        _tab_search.SetActive(_is_visite == false ? true : false);
        p_guild_info.SetSceneType(_guild_no, _is_visite);
    }

    void _SelectButton(string TabName)
    {
        // Only markers whose parent name equals TabName are turned on; a name that matches no
        // parent turns every marker off.
        for (int i = 0; i < _select.Count; i++)
        {
            _select[i].SetActive(_select[i].transform.parent.name == TabName ? true : false);
        }
    }
    public void OnClick_Exit()
    {
        fcSingleton<fcUIManager>.Instance.MovePrevScene();
    }
}
