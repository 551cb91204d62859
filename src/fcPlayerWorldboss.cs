/*
 * Holds the player's current and previous world boss ranking, remaining time, info for five
 * bosses, and auto-next and rank-reward flags.
 */
using UnityEngine;

public class fcPlayerWorldboss {

	// 내 랭킹
	public int _all_rank;
	public int _all_point;
	public int _all_participant;
	// 이전 내 랭킹
	public int _before_all_rank;
	public int _before_all_participant;

	public int _worldboss_remain_time;
	public ulong _remain_time_second;

	public PlayerWorldBossInfo _player_worldboss_info = new PlayerWorldBossInfo();
	public WorldBossInfo[] _boss_info = new WorldBossInfo[5];

	public bool _auto_next;
	public bool _is_get_rank_reward = true;
}
