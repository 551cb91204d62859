using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Player-versus-player kill counts: the kills of each registered unit and its current streak
/// (kills without dying). Each kill posts a notice naming killer and victim, with the streak once
/// it reaches two.
/// </summary>
public class fcKillNotifyManager : fcSingleton<fcKillNotifyManager>
{
	class fcKillInfo
	{
		public int kill_count;
		public int streak;
	}

	Dictionary<fcCharacter, fcKillInfo> _kill_list = new Dictionary<fcCharacter, fcKillInfo>();

	public void AddCharacter(fcCharacter character)
	{
		if (!_kill_list.ContainsKey(character))
		{
			_kill_list.Add(character, new fcKillInfo());
		}
	}

	public void SetKill(fcCharacter killer, fcCharacter dead)
	{
		fcKillInfo info = null;
		if (dead != null && _kill_list.TryGetValue(dead, out info))
		{
			info.streak = 0;
		}
		if (killer == null || !_kill_list.TryGetValue(killer, out info))
		{
			return;
		}
		++info.kill_count;
		++info.streak;

		if (dead == null)
		{
			return;
		}
		bool is_my_team = killer.p_team_id == fcSingleton<fcPlayerInfo>.Instance.m_PlayerHero.p_team_id;
		string text = killer.p_name + " > " + dead.p_name;
		if (info.streak >= 2)
		{
			text += " x" + info.streak.ToString();
		}
		fcSingleton<fcUIManager>.Instance.p_Notify.AddMessage(text, is_my_team ? new Color(0.0f, 1.0f, 1.0f) : Color.red, 3.0f);
	}

	public int GetKillCount(fcCharacter character)
	{
		fcKillInfo info = null;
		return _kill_list.TryGetValue(character, out info) ? info.kill_count : 0;
	}

	// A new battle starts with no units.
	public void Clear()
	{
		_kill_list.Clear();
	}

	public void ResetKillCount()
	{
		foreach (fcKillInfo info in _kill_list.Values)
		{
			info.kill_count = 0;
			info.streak = 0;
		}
	}
}
