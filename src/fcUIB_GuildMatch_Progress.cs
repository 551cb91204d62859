/*
 * Lists the guild match towers in a scroll view, one item per entry in the guild's tower table,
 * ordered by tower number. It keeps a map from tower number to item. Progress updates and ping
 * requests arrive by battle uid, and _GetItem maps that uid back to a tower number through the
 * same table. CreateTower must therefore run before any update can reach an item.
 */
using System.Collections.Generic;

public class fcUIB_GuildMatch_Progress : fcUIScrollView
{
	class fcGuildTowerInfo
	{
		public int p_battle_UID;
		public int p_no;
	}

	System.DateTime _time;
	Dictionary<int, fcUIB_GuildMatch_TowerItem> _tower_list = new Dictionary<int, fcUIB_GuildMatch_TowerItem> ();

	public void CreateTower()
	{
		DeleteItemAll();
		_tower_list.Clear();

		List<fcGuildTowerInfo> list = new List<fcGuildTowerInfo>();

		foreach ( int key in fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info.Keys )
		{
			fcGuildTowerInfo info = new fcGuildTowerInfo();
			info.p_no = key;
			info.p_battle_UID = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info[key];

			if ( !list.Contains( info ) )
				list.Add( info );
		}

		// Sorts by tower number in ascending order; for example, keys 3, 1, 2 produce items 1, 2,
		// 3.
		list.Sort( delegate(fcGuildTowerInfo x, fcGuildTowerInfo y)
		          {
		              if (x.p_no < y.p_no)
		              {
		                  return -1;
		              }
		              if (x.p_no > y.p_no)
		              {
		                  return 1;
		              }
		              return 0;
			});

		foreach ( fcGuildTowerInfo info in list )
		{
			fcUIB_GuildMatch_TowerItem item = AddItem<fcUIB_GuildMatch_TowerItem>( "UIB_TowerItem" );
			item.SetData( info.p_no );

			if ( _tower_list.ContainsKey( info.p_no ) )
			{
				_tower_list.Remove( info.p_no );
			}

			_tower_list.Add( info.p_no, item );
		}

		AfterDo( UIWidget.Pivot.Top );
	}

	public void SetTowerInfo( int battle_uid )
	{
		// Ignored until CreateTower has built at least one item.
		if ( _tower_list.Count <= 0 )
		{
			return;
		}

		fcCharacter tower = fcSingleton<fcBattleManager>.Instance.GetCharacter(battle_uid);

		SetGuildMatchTowerProgress( tower );
	}

	/// <summary>
	/// tower must not be null, because its p_battle_uid is read directly. A uid with no matching
	/// item is ignored.
	/// </summary>
	public void SetGuildMatchTowerProgress( fcCharacter tower )
	{
		fcUIB_GuildMatch_TowerItem item = _GetItem( tower.p_battle_uid );
		if ( item == null )
			return;

		item.SetData( tower );
	}

	/// <summary>
	/// Reverse lookup: scans the tower table for the entry whose value equals battle_uid and
	/// returns the item stored under its key. It returns null if no entry or no item matches.
	/// </summary>
	fcUIB_GuildMatch_TowerItem _GetItem( int battle_uid )
	{
		foreach ( int key in fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info.Keys )
		{
			int _battleuid = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._tower_info[key];
			if ( battle_uid == _battleuid )
			{
				if ( !_tower_list.ContainsKey( key ) )
				{
					return null;
				}

				return _tower_list[key];
			}
		}
		return null;
	}

	public void TowerPingReq( int battle_uid )
	{
		if ( battle_uid <= 0 )
		{
			return;
		}

		// Limits pings to one per more than half a second, and rejected calls do not move _time.
		// Example: a ping at 10.0 s blocks calls until 10.5 s, so a call at 10.4 s is dropped and
		// one at 10.6 s is sent. The first call passes because _time starts at DateTime.MinValue.
		if ( System.DateTime.Now.Subtract( _time ).TotalSeconds <= 0.5f )
		{
			return;
		}

		_time = System.DateTime.Now;
		fcSingleton<fcNetManager>.Instance.m_PacketHandler_Battle.Packet_SetBattleLocationPointReq( battle_uid );
	}
}
