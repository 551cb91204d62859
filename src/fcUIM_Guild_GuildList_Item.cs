/*
 * Shows one guild in the list and acts on it. SetData keeps the guild's public info and fills the
 * labels, crest and nation flag. Join wraps that info in a GuildInfo and opens the list screen's
 * shared request window, while Info asks the server for the guild by its number. Both buttons read
 * the stored info, so SetData must have run before a click.
 */
using UnityEngine;

/// <summary>
/// One guild of the list: name, level, members, master, flag and crest; join opens the request
/// window, info shows the guild.
/// </summary>
public class fcUIM_Guild_GuildList_Item : MonoBehaviour
{
	const string _btn_join = "Btn_Join";
	const string _btn_info = "Btn_Info";

	GuildPublicInfo _info;
	UITexture _flag;
	UITexture[] _icon = new UITexture[4];

	void Awake()
	{
		fcUIEventButton.EventClick(gameObject, _btn_join);
		fcUIEventButton.EventClick(gameObject, _btn_info);
		fcGameObject.FindComponent(gameObject, "Flag", ref _flag);
		for (int i = 0; i < _icon.Length; ++i)
		{
			fcGameObject.FindComponent(gameObject, "Icon_0" + (i + 1), ref _icon[i]);
		}
		// These button texts do not depend on the guild, so they are set once when the row is
		// created.
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_join, "GT_Guild_Register", true);
		fcSingleton<fcUIManager>.Instance.SetUILabelButton(gameObject, _btn_info, "GT_Guild_InfoView", true);
	}

	public void SetData(GuildPublicInfo info)
	{
		_info = info;
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Name_Label", fcNetManager.ConvertString(info.name), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Level_Label", info.level.ToString(), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Member_Label", info.member_count.ToString(), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Master_Label", fcNetManager.ConvertString(info.master_name), false);
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "Introduction_Label", fcNetManager.ConvertString(info.introduction), false);
		// The enum name is appended to form the text key, e.g. AUTO gives GT_Guild_AUTO. It is
		// passed with true, like the other text keys in these files.
		fcSingleton<fcUIManager>.Instance.SetUILabel(gameObject, "JoinType_Label", "GT_Guild_" + (fcE_GUILD_JOIN_TYPE)info.join_info.join_type, true);
		fcSingleton<fcUIManager>.Instance.SetGuildIcon(_icon, info.symbol.symbol);

		string nation_code = fcNetManager.ConvertString(info.nation_code);
		if (_flag != null)
		{
			// An empty nation code hides the flag and loads no texture. Otherwise the flag texture
			// is named by the code and loaded asynchronously.
			_flag.gameObject.SetActive(nation_code != string.Empty);
			if (nation_code != string.Empty)
			{
				fcSingleton<fcUIManager>.Instance.CreateTextureAsync(_flag, nation_code);
			}
		}
	}

	void Event_Click(string strName)
	{
		if (strName == _btn_join)
		{
			GuildInfo guild = new GuildInfo();
			guild.public_info = _info;
			fcUIM_Guild_RegisterWindow window = fcSingleton<fcUIManager>.Instance.p_guild_list_ui.p_register_window;
			window.gameObject.SetActive(true);
			// The title bar's colliders are turned off while the join request window is open.
			fcSingleton<fcUIManager>.Instance.p_titlebar.AssetCollider(false);
			window.SetGuildInfo(guild);
		}
		else if (strName == _btn_info)
		{
			// Uses the guild number kept by SetData.
			fcSingleton<fcNetManager>.Instance.m_packetHandler_Guild.Packet_GetGuildInfoReq(_info.no);
		}
	}
}
