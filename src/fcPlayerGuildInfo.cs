/*
 * Holds the player's guild state: name, number, grade, member and skill lists for their own guild
 * and another one, tower info, and guild match data such as the win and loss record, timers, buff
 * points, opponent and per-battle maps. SetData fills the identity and record from a GuildInfo and
 * converts the name through fcNetManager.ConvertString. Clear and GuildMatchClear reset the
 * membership part and the match part separately, so each can be reset without touching the other.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class fcPlayerGuildInfo {
	public string _guild_name = string.Empty;
	public long _guild_no;
	public GuildInfo _guild_info;
	public bool _new_guild_request;
	public fcE_GUILD_MEMBER_GRADE _grade;
	public bool _get_log;

	public List<GuildMemberInfo> _guild_member_list = new List<GuildMemberInfo>();
	public List<GuildMemberInfo> _other_guild_member_list = new List<GuildMemberInfo>();
	public Dictionary<fcE_GUILD_SKILL, fcPlayerGuildSkillInfo> _guild_skill_list = new Dictionary<fcE_GUILD_SKILL, fcPlayerGuildSkillInfo>();
	public Dictionary<fcE_GUILD_SKILL, fcPlayerGuildSkillInfo> _other_guild_skill_list = new Dictionary<fcE_GUILD_SKILL, fcPlayerGuildSkillInfo>();
	public Dictionary<int, int> _tower_info = new Dictionary<int, int>();

	//길드 매치
	public int _continent_key;
	public int _time_no;
	public int _guildmatch_win;
	public int _guildmatch_lose;
	public DateTime _guildmatch_battlezone_end_time;
	public DateTime _guildmatch_wait_time;
	public DateTime _guildmatch_matching_time;
	public bool _is_guildmatch_start;
	public bool _is_guildmatch_battlezone;
	public int _guildmatch_buff_point;
	public int _guildmatch_enemy_buff_point;
	public GuildWarOpponent _enemy_guild_info;
	public Dictionary<long, GuildWarBuffInfo> _guildmatch_buff_info = new Dictionary<long, GuildWarBuffInfo>();
	public Dictionary<long, GuildWarBattleInfo> _guildmatch_battle_info = new Dictionary<long, GuildWarBattleInfo>();

	/// <summary>
	/// Keeps a reference to data and copies name, number and guild war win and loss counts from
	/// public_info; grade and the member and skill lists are left unchanged.
	/// </summary>
	public void SetData(GuildInfo data) {
		this._guild_info = data;
		this._guild_name = fcNetManager.ConvertString(data.public_info.name);
		this._guild_no = data.public_info.no;
		this._guildmatch_win = data.public_info.guild_war_win_count;
		this._guildmatch_lose = data.public_info.guild_war_lose_count;
	}

	/// <summary>
	/// Resets membership but leaves _guild_name, the other guild's lists, tower info and all match
	/// data as they are.
	/// </summary>
	public void Clear() {
		this._guild_no = 0;
		this._guild_info = null;
		this._new_guild_request = false;
		this._grade = fcE_GUILD_MEMBER_GRADE.MEMBER;

		this._guild_member_list.Clear();
		this._guild_skill_list.Clear();
	}

	/// <summary>
	/// Zeroes match counters and flags, drops the opponent and empties both maps; the three
	/// DateTime fields keep their last values.
	/// </summary>
	public void GuildMatchClear() {
		this._continent_key = 0;
		this._time_no = 0;
		this._guildmatch_win = 0;
		this._guildmatch_lose = 0;
		this._is_guildmatch_start = false;
		this._is_guildmatch_battlezone = false;
		this._guildmatch_buff_point = 0;
		this._guildmatch_enemy_buff_point = 0;
		this._enemy_guild_info = null;
		this._guildmatch_buff_info.Clear();
		this._guildmatch_battle_info.Clear();
	}
}
