/*
 * Holds the logged-in player's account values as public fields. Only the level is read through a
 * property, and the exp cap is derived from it on each read. Clear returns every field to its
 * zero, empty or default state.
 */
using System;

// Account-level state of the logged-in player (money, stamina, slots, refresh days, authority).
public class fcPlayerBaseInfo
{
	public ulong		m_player_no;
	public long			m_account_no;
	public string		m_name = string.Empty;
	public string		m_message = string.Empty;
	public uint			m_exp;
	public int			m_gold;
	public int			m_carat;
	public int			m_month_carat;
	public int			m_mileage;
	public int			m_mileage_stamina;

	// Indexed by fcE_STAMINA_TYPE (m_daily_stamina also by the daily activity index).
	public int[]		m_stamina = new int[ (int)fcE_STAMINA_TYPE.Count ];
	public int[]		m_daily_stamina = new int[ (int)fcE_STAMINA_TYPE.Count ];
	public int[]		m_next_stamina_second = new int[ (int)fcE_STAMINA_TYPE.Count ];
	/// <summary>
	/// Not allocated here, and Clear sets it back to null, so readers must expect null until it is
	/// assigned.
	/// </summary>
	public DateTime[]	m_next_stamina_datetime;

	public int			m_slot_count;
	public int			_warehouse_slot_size;
	public ulong		m_leader_hero_no;
	public int			m_leader_hero_key;
	public DateTime		m_chat_block_time;
	public int			m_chat_block_reason;
	public int			m_mission_max_skip_count;
	public int			m_battle_record_refresh_day;
	public int			m_daily_activity_refresh_day;
	public int			m_vip_contents_refresh_day;
	public ulong		_vip_point;
	public Admin_Grade	_authority = Admin_Grade.PLAYER;

	int					_level;

	public int p_level
	{
		get { return _level; }
		set { _level = value; }
	}

	// Exp needed for the next player level, from the PlayerLevel sheet.
	public uint m_max_exp
	{
		// Queried on every read with the current level, so changing p_level changes the cap at
		// once; nothing is cached.
		get { return fcSingleton<fcDataManager>.Instance.GetPlayerMaxExp( _level ); }
	}

	// The server sends the balance split into its reward and purchased parts.
	public void AddGold( int reward, int purchase )
	{
		// Overwrites rather than adds: reward 300 and purchase 200 give m_gold 500, whatever it
		// held before.
		m_gold = reward + purchase;
	}

	public void AddCarat( int reward, int purchase )
	{
		m_carat = reward + purchase;
	}

	public void Clear()
	{
		m_player_no = 0;
		m_account_no = 0;
		m_name = string.Empty;
		m_message = string.Empty;
		_level = 0;
		m_exp = 0;
		m_gold = 0;
		m_carat = 0;
		m_month_carat = 0;
		m_mileage = 0;
		m_mileage_stamina = 0;
		// Clearing in place keeps each array's length at fcE_STAMINA_TYPE.Count, so indexing by
		// stamina type stays valid after Clear.
		Array.Clear( m_stamina, 0, m_stamina.Length );
		Array.Clear( m_daily_stamina, 0, m_daily_stamina.Length );
		Array.Clear( m_next_stamina_second, 0, m_next_stamina_second.Length );
		m_next_stamina_datetime = null;
		m_slot_count = 0;
		_warehouse_slot_size = 0;
		m_leader_hero_no = 0;
		m_leader_hero_key = 0;
		// new DateTime() is DateTime.MinValue.
		m_chat_block_time = new DateTime();
		m_chat_block_reason = 0;
		m_mission_max_skip_count = 0;
		m_battle_record_refresh_day = 0;
		m_daily_activity_refresh_day = 0;
		m_vip_contents_refresh_day = 0;
		_vip_point = 0;
		_authority = Admin_Grade.PLAYER;
	}
}
