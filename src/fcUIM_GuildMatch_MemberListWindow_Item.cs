/*
 * Fills one member row with the name, leader hero level and icon, fame level and nation flag;
 * parts with nothing to show stay hidden or untouched instead of getting empty content.
 */
using UnityEngine;

public class fcUIM_GuildMatch_MemberListWindow_Item : MonoBehaviour
{
	UITexture _flag;
	
	GameObject _go_player_level;

	void Awake()
	{
		fcGameObject.FindComponent(gameObject, "Flag", out _flag);
		_go_player_level = fcGameObject.FindChild(gameObject, "FameBG");
	}

	public void SetData(GuildWarMember data)
	{
		fcUIManager.Instance.SetUILabel(gameObject, "Name_Label", fcNetManager.ConvertString(data.player_name));
		GameObject go_icon = fcGameObject.FindChild(gameObject, "PlayerIcon");

		fcUIManager.Instance.SetUILabel(gameObject, "Level_Label", data.player_leader_hero_level.ToString());

		// The bool sex flag is passed as 1 for true and 0 for false; an empty icon name leaves the
		// icon child without a new texture.
		string icon_name = fcDataManager.GetHeroIconName(data.player_leader_hero_key, data.player_leader_hero_sex? 1:0);

		if(icon_name != string.Empty)
			fcUIManager.Instance.CreateTexture(go_icon, icon_name, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
		
		fcUIManager.Instance.SetUILabel(gameObject, "Fame_Label", data.player_level.ToString());

		// FameBG is shown only for a positive player_level, so 0 or a negative value hides it.
		_go_player_level.SetActive(data.player_level <= 0 ? false : true);

		string nation_code = fcNetManager.ConvertString(data.player_nation_code);
		// An empty nation code hides the flag and skips loading; otherwise the flag texture is
		// requested asynchronously.
		_flag.gameObject.SetActive(nation_code == string.Empty ? false : true);
		if(nation_code != string.Empty)fcUIManager.Instance.CreateTextureAsync(_flag, nation_code, null, fcE_CREATE_TEXTRUE_OPETION.Not_Transparant);
	}
}
