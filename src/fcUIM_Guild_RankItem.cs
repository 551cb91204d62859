/*
 * Displays one row of the guild member ranking. Awake caches the rank sprite, hero icon, flag and
 * level background. SetData fills points, grade, name, level, rank text, nation flag and rank
 * sprite from a GuildMemberInfo. Clicking the row opens a rank-mode member popup.
 */
using System;
using UnityEngine;


public class fcUIM_Guild_RankItem : MonoBehaviour
{
    #region variable

    private const string _info = "ClickBG";

    UISprite _rank;
    UITexture _icon;
    UITexture _flag;
    /// <summary>
    /// Row's member; null until SetData, and clicks before then are ignored.
    /// </summary>
    GuildMemberInfo p_data;
    GameObject _go_player_level;

    #endregion

    #region event

    private void Awake()
    {
        fcUIEventButton.EventClick(gameObject, _info, fcE_SOUND_TYPE.Button);

        fcGameObject.FindComponent<UISprite>(gameObject, "RankFlag", ref _rank, false);
        fcGameObject.FindComponent<UITexture>(gameObject, "PlayerIcon", ref _icon, false);
        fcGameObject.FindComponent<UITexture>(gameObject, "Flag", ref _flag, false);
        _go_player_level = fcGameObject.FindChild(gameObject, "FameBG");
    }

    void Event_Click(string strName)
    {
        if (strName == _info)
        {
            if (p_data == null)
                return;

            // Clicking one's own row opens nothing.
            if (p_data.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
                return;

            fcUIM_Guild_Popup popup = fcSingleton<fcUIManager>.Instance.CreateUI<fcUIM_Guild_Popup>(gameObject.transform, "UIM_Guild_Popup_Item");
            // The popup is placed 240 units to the right of the row, and rank mode limits it to
            // the info button.
            popup.gameObject.transform.localPosition = new Vector3(240.0f, 0.0f, 0.0f);
            popup.AddData(p_data, true);
        }
    }

    #endregion

    #region

    public void SetData(GuildMemberInfo data, int rank)
	{
        p_data = data;

        fcE_GUILD_MEMBER_GRADE grade = (fcE_GUILD_MEMBER_GRADE)p_data.grade;

        // Grade text key is "GT_Guild_" plus the enum name; grade NON shows an empty label.
        string gradeString = grade == fcE_GUILD_MEMBER_GRADE.NON ? string.Empty : fcSingleton<fcGameText>.Instance.GetText("GT_Guild_"+grade);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Point_Label", fcSingleton<fcGameText>.Instance.GetNumberComma(p_data.guild_point_accumulate), false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Grade_Label", gradeString, false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Player_Label", fcNetManager.ConvertString(p_data.name), false);
        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Fame_Label", data.player_level.ToString(), false);

        // The level background is hidden for a level of 0 or below.
        _go_player_level.SetActive((data.player_level <= 0) ? false : true);

        string tempRank = string.Empty;

        // Only members with accumulated points get a numbered rank; zero points shows "-" and uses
        // rank 0 for the sprite.
        if (data.guild_point_accumulate > 0)
        {
            fcGameText.SetText("GT_Th");
            fcGameText.Replace("{Value}", fcSingleton<fcGameText>.Instance.GetNumberComma(rank));

            tempRank = fcGameText.p_temp_text;
        }
        else
        {
            tempRank = "-";
        }

        fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Rank_Label", tempRank, false);

        string country_code = fcNetManager.ConvertString(p_data.nation_code);
        // The flag is hidden when the member has no nation code.
        _flag.gameObject.SetActive(country_code != string.Empty ? true : false);

        if (country_code != string.Empty)
        {
            fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag, country_code);
        }

        fcSingleton<fcUIManager>.Instance.CreateTexture(_icon, fcDataManager.GetHeroIconName(p_data.leader_hero_key, p_data.sex ? 1 : 0), fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
        _rank.spriteName = fcSingleton<fcUIManager>.Instance.GetSpriteNameRankingType(p_data.guild_point_accumulate > 0 ? rank : 0);
	}

	#endregion
}
