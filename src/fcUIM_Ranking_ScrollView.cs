/*
 * Pages through ranking lists by type. A page change sends one network request, and the replies
 * arrive in chunks through the two CreateRankItem overloads. Each overload collects chunks from
 * start to end, sorts them by rank, sends the player's own entry to the ranking UI's panel and
 * builds one row item per remaining entry. _SetTotalCount turns the reported total into a page
 * count capped at 20, and the four navigation methods stay between page 1 and that count.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Ranking_ScrollView : fcUIScrollView
{
	int _page = 1;
	int _end_page = 1;
	/// <summary>
	/// Together with _select_type, this holds the last request. It suppresses a repeat call with
	/// the same type and page argument.
	/// </summary>
	int _old_page = -1;


	fcE_RANKING_TYPE _type = fcE_RANKING_TYPE.None;
	fcE_RANKING_TYPE _select_type = fcE_RANKING_TYPE.None;


	List<RankingInfo> _ranking_data = new List<RankingInfo>();

	List<GuildRankingInfo> _ranking_guild_data = new List<GuildRankingInfo>();



	/// <summary>
	/// Clears the last request so the next _SetData always sends, even for the same type and page.
	/// </summary>
	public override void Init()
	{
		_old_page = -1;
		_select_type = fcE_RANKING_TYPE.None;
	}

	/// <summary>
	/// Resets to page 1. _SetData is called with no page, so _page stays 1.
	/// </summary>
	public void Init(fcE_RANKING_TYPE type)
	{
		_page = 1;
		_end_page = 1;

		_type = type;
		_SetData();
	}


	void _SetData( int page = 0 )
	{
		if( page != 0 )
		{
			_page = page;
		}

		if( _type != fcE_RANKING_TYPE.None )
		{
			// Compares the page argument, not _page. Two calls with no page for the same type send
			// only one request until Init clears the state.
			if( _select_type == _type && _old_page == page)
			{
				return;
			}
			else
			{
				fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_go_my_info.SetActive(false);
			}

			switch( _type )
			{
			case fcE_RANKING_TYPE.WorldBossTotal:
				fcSingleton<fcNetManager>.Instance.m_packetHandler_WorldBoss.Packet_RequestWorldBossRankingInfoReq( 0, _page );
				break;
			case fcE_RANKING_TYPE.WorldBossFriend:
				fcSingleton<fcNetManager>.Instance.m_packetHandler_WorldBoss.Packet_RequestWorldBossRankingInfoReq( 1, _page );
				break;
			case fcE_RANKING_TYPE.WorldBossGuild:
				fcSingleton<fcNetManager>.Instance.m_packetHandler_WorldBoss.Packet_RequestWorldBossRankingInfoReq( 2, _page );
				break;
			case fcE_RANKING_TYPE.worldBossGuildMember:
				fcSingleton<fcNetManager>.Instance.m_packetHandler_WorldBoss.Packet_RequestWorldBossRankingInfoReq( 3, _page );
				break;
			case fcE_RANKING_TYPE.DeathMatchTotal:
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.DeathMatchPlayerRankingReq( _page );
				break;
			case fcE_RANKING_TYPE.DeathMatchFriend:
				// The friend and guild-member death-match requests take no page.
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.DeathMatchBuddyRankingReq( );
				break;
			case fcE_RANKING_TYPE.DeathMatchGuild:
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.DeathMatchGuildRankingReq( _page );
				break;
			case fcE_RANKING_TYPE.DeathMatchGuildMember:
				fcSingleton<fcNetManager>.Instance.m_packetHandler_Party.DeathMatchGuildMemberRankingReq( );
				break;
			}

			_select_type = _type;
		}

		_old_page = page;
	}

	public void CreateRankItem( List<RankingInfo> list, bool start, bool end, int total_count = 0)
	{
		// start marks the first chunk. It clears earlier data and items and updates the page label
		// with the page count just computed.
		if( start == true )
		{
			_ranking_data.Clear();
			DeleteItemAll();
			_SetTotalCount( total_count );

			fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_page_label.text = _page + " / " + _end_page;
		}

		_ranking_data.AddRange( list );


		if( end == true )
		{
			_ranking_data.Sort(delegate(RankingInfo x, RankingInfo y) {
				if(x._rank < y._rank) return -1;
				else if(x._rank > y._rank) return 1;
				else return 0;
			});

			bool bCheck = false;
			foreach( RankingInfo data in _ranking_data )
			{
				//본계정이면.....
				if( data._player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no && bCheck == false )
				{
					fcSingleton<fcUIManager>.Instance.p_ranking_ui.SetMyLaking( data,_type );
					bCheck = true;
					continue;
				}

				fcUIM_RankItem item = AddItem<fcUIM_RankItem>("UIM_Ranking_Item");

				item.SetData( data,_type );
			}
		}


		// Runs after every chunk, not only the last.
		AfterDo();
	}



	public void CreateRankItem( List<GuildRankingInfo> list, bool start, bool end, int total_count = 0 )
	{
		if( start == true )
		{
			_ranking_guild_data.Clear();
			// The player list is cleared too, so a reply of the other kind cannot mix in.
			_ranking_data.Clear();							//혹시나 서버가 다른형태로 데이터 보내줄까봐 엄한거로 날림
			DeleteItemAll();
			_SetTotalCount( total_count );

			fcSingleton<fcUIManager>.Instance.p_ranking_ui.p_page_label.text = _page + " / " + _end_page;
		}

		_ranking_guild_data.AddRange( list );

		if( end == true )
		{
			_ranking_guild_data.Sort(delegate(GuildRankingInfo x, GuildRankingInfo y) {
				if(x._guild_rank < y._guild_rank) return -1;
				else if(x._guild_rank > y._guild_rank) return 1;
				else return 0;
			});

			bool bCheck = false;
			foreach( GuildRankingInfo data in _ranking_guild_data )
			{
				// The player's guild is sent to the panel and still gets a row. Later entries with
				// the same guild number are skipped.
				if( data._guild_no == (ulong)fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_no)
				{
					if( bCheck == true)
					{
						continue;
					}

					fcSingleton<fcUIManager>.Instance.p_ranking_ui.SetMyGuildLaking( data,_type );

					bCheck = true;
				}

				fcUIM_RankItem item = AddItem<fcUIM_RankItem>("UIM_Ranking_Item");

				item.SetData( data,_type );
			}
		}

		AfterDo();
	}


	void _SetTotalCount( int total_count)
	{
		// At 50 entries per page, a total of 120 gives 2 full pages plus 20 left over, so 3 pages.
		// A total of 1500 gives 30, capped at 20. A total of 0 gives 0, so SetEnd and SetNext do
		// nothing.
		int end_page = total_count / 50;
		int left_page = total_count % 50;

		if( left_page > 0 )
		{
			end_page += 1;
		}

		if( end_page >= 20 )
		{
			end_page = 20;
		}

		if ( end_page <= 0)
		{
			end_page = 0;
		}
		_end_page = end_page;
	}

	public void SetStart()
	{
		if( _page <= 1)
		{
			return;
		}

		_SetData( 1 );
	}


	public void SetEnd()
	{
		if( _page >= _end_page )
		{
			return;
		}

		_SetData( _end_page );
	}


	public void SetPrev()
	{
		int temp_page = _page - 1;

		if( temp_page < 1 )
		{
			return;
		}

		_SetData( temp_page );
	}


	public void SetNext()
	{
		int temp_page = _page + 1;

		if( temp_page > _end_page)
		{
			return;
		}

		_SetData( temp_page );
	}


}
