/*
 * Builds and maintains the game-friend rows in a scroll view, keyed by player_no so that later
 * per-friend actions can find their row. AddItemList reads the player's friend collection and
 * buckets each friend by stamina cooldown, receivable stamina and login state. It then creates
 * rows in an order chosen by the sort type; the Level and LoginTime sorts flip direction on each
 * call and rotate a header arrow to match. SendStamina, ReceivePoint and DeleteItem look up a row
 * through _friend_list and update its data along with the friend panel's buttons and labels.
 * CheckReceive and CheckSend scan the same map, so they see only rows created by the last rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class fcUIM_Friend_GameFriendScrollView : fcUIScrollView
{
	/// <summary>
	/// Maps player_no to the row built for it; it is cleared and refilled on every rebuild.
	/// </summary>
	private Dictionary<ulong, fcUIM_Friend_Item> _friend_list;

	private fcE_SORT_TYPE _now_type;

	/// <summary>
	/// Header arrow objects, looked up once on the first rebuild.
	/// </summary>
	private GameObject _go_level_arrow;

	private GameObject _go_login_arrow;

	/// <summary>
	/// Direction flags for the Level and LoginTime sorts; each such rebuild reads its flag and then
	/// inverts it.
	/// </summary>
	private bool _down_level;

	private bool _down_online;

	public fcUIM_Friend_GameFriendScrollView()
	{
		this._friend_list = new Dictionary<ulong, fcUIM_Friend_Item>();
	}

	public void AddItemList(fcE_SORT_TYPE type, bool refresh = false)
	{
		// Repeated Normal requests are skipped unless refresh is set, so the rows are not torn
		// down and rebuilt needlessly; Level and LoginTime always rebuild.
		if (this._now_type == fcE_SORT_TYPE.Normal && type == fcE_SORT_TYPE.Normal && !refresh)
		{
			return;
		}
		this._now_type = type;
		if (this._go_level_arrow == null)
		{
			this._go_level_arrow = fcGameObject.FindChild(fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.gameObject, "Level_Arrow");
			this._go_login_arrow = fcGameObject.FindChild(fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.gameObject, "Login_Arrow");
		}
		// Old rows and the lookup map are cleared together, so the map never points at destroyed
		// rows.
		base.DeleteItemAll();
		this._friend_list.Clear();
		List<BuddyInfo> sendAndReceiveList = new List<BuddyInfo>();
		List<BuddyInfo> sendList = new List<BuddyInfo>();
		List<BuddyInfo> receiveList = new List<BuddyInfo>();
		List<BuddyInfo> onlineList = new List<BuddyInfo>();
		List<BuddyInfo> offlineList = new List<BuddyInfo>();
		List<BuddyInfo> waitList = new List<BuddyInfo>();
		List<BuddyInfo> allList = new List<BuddyInfo>();
		foreach (BuddyInfo value in fcSingleton<fcPlayerInfo>.Instance.p_game_friend_list.Values)
		{
			// A positive help_remain_sec is the cooldown that SendStamina starts after stamina is
			// sent; friends still on cooldown are split by whether stamina can be received, then
			// by login state.
			if (value.help_remain_sec > 0)
			{
				if (value.can_get_stamina != 0)
				{
					receiveList.Add(value);
				}
				else if (value.is_login <= 0)
				{
					waitList.Add(value);
					offlineList.Add(value);
				}
				else
				{
					// Online friends get a zero logout time, so the LoginTime sort ranks them at
					// the lowest value and the row shows no logout text.
					value.last_logout_time = (long)0;
					waitList.Add(value);
					onlineList.Add(value);
				}
			}
			else if (value.can_get_stamina == 0)
			{
				sendList.Add(value);
			}
			else
			{
				sendAndReceiveList.Add(value);
			}
			allList.Add(value);
		}
		if (type != fcE_SORT_TYPE.Level)
		{
			if (type != fcE_SORT_TYPE.LoginTime)
			{
				// The Normal order is send-and-receive, send only, receive only, then the waiting
				// online and offline friends, each group sorted by level and then player_level,
				// highest first.
				this._CreateItem(sendAndReceiveList);
				this._CreateItem(sendList);
				this._CreateItem(receiveList);
				// This comparer puts higher level first and then higher player_level.
				onlineList.Sort((BuddyInfo x, BuddyInfo y) => {
					if (x.level == y.level && x.player_level > y.player_level)
					{
						return -1;
					}
					if (x.level > y.level)
					{
						return -1;
					}
					if (x.level < y.level || x.player_level < y.player_level)
					{
						return 1;
					}
					return 0;
				});
				this._CreateItem(onlineList);
				// Same ordering as the online comparer above.
				offlineList.Sort((BuddyInfo x, BuddyInfo y) => {
					if (x.level == y.level && x.player_level > y.player_level)
					{
						return -1;
					}
					if (x.level > y.level)
					{
						return -1;
					}
					if (x.level < y.level || x.player_level < y.player_level)
					{
						return 1;
					}
					return 0;
				});
				this._CreateItem(offlineList);
			}
			else
			{
				// With _down_online set, smaller logout times come first, so online friends
				// (zeroed above) lead; otherwise larger times lead.
				if (this._down_online)
				{
					allList.Sort((BuddyInfo x, BuddyInfo y) => {
						if (x.last_logout_time < y.last_logout_time)
						{
							return -1;
						}
						if (x.last_logout_time > y.last_logout_time)
						{
							return 1;
						}
						return 0;
					});
				}
				else
				{
					allList.Sort((BuddyInfo x, BuddyInfo y) => {
						if (x.last_logout_time > y.last_logout_time)
						{
							return -1;
						}
						if (x.last_logout_time < y.last_logout_time)
						{
							return 1;
						}
						return 0;
					});
				}
				this._CreateItem(allList);
				// The arrow is turned 180 degrees when the list was sorted with the flag clear and
				// reset when the flag was set; the flag is then inverted, so the next LoginTime
				// call sorts the other way.
				this._go_login_arrow.transform.localRotation = Quaternion.Euler((!this._down_online ? new Vector3(0f, 0f, 180f) : Vector3.zero));
				this._down_online = (!this._down_online ? true : false);
			}
		}
		else
		{
			// The first Level call, with the flag clear, sorts ascending and turns the arrow 180
			// degrees; the next sorts descending by level, then player_level, and resets the
			// arrow.
			if (this._down_level)
			{
				allList.Sort((BuddyInfo x, BuddyInfo y) => {
					if (x.level == y.level && x.player_level > y.player_level)
					{
						return -1;
					}
					if (x.level > y.level)
					{
						return -1;
					}
					if (x.level < y.level || x.player_level < y.player_level)
					{
						return 1;
					}
					return 0;
				});
			}
			else
			{
				allList.Sort((BuddyInfo x, BuddyInfo y) => {
					if (x.level == y.level && x.player_level < y.player_level)
					{
						return -1;
					}
					if (x.level < y.level)
					{
						return -1;
					}
					if (x.level > y.level || x.player_level > y.player_level)
					{
						return 1;
					}
					return 0;
				});
			}
			this._CreateItem(allList);
			this._go_level_arrow.transform.localRotation = Quaternion.Euler((!this._down_level ? new Vector3(0f, 0f, 180f) : Vector3.zero));
			this._down_level = (!this._down_level ? true : false);
		}
		fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.UpdateUILabel();
		fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.SetAllPointBtn();
		// Lays out the rows from the top once all of them exist, then hides the loading indicator
		// if it is showing.
		base.AfterDo(UIWidget.Pivot.Top);
		if (fcSingleton<fcUIManager>.Instance.p_loading != null && fcSingleton<fcUIManager>.Instance.p_loading.p_is_loading)
		{
			fcSingleton<fcUIManager>.Instance.p_loading.Show(false, false, 5f);
		}
	}

	private void _CreateItem(List<BuddyInfo> list)
	{
		if (list.Count <= 0)
		{
			return;
		}
		foreach (BuddyInfo buddyInfo in list)
		{
			// Each friend gets a new row; if a player_no repeats, the map keeps only the later
			// row.
			fcUIM_Friend_Item fcUIFriendItem = base.AddItem<fcUIM_Friend_Item>("UIM_Friend_Player_Item");
			fcUIFriendItem.SetData(buddyInfo);
			if (this._friend_list.ContainsKey(buddyInfo.player_no))
			{
				this._friend_list.Remove(buddyInfo.player_no);
			}
			this._friend_list.Add(buddyInfo.player_no, fcUIFriendItem);
		}
	}

	/// <summary>
	/// Removes the friend from the player's friend list by converted name rather than player_no,
	/// then destroys the row. The friend is also removed from _friend_list.
	/// </summary>
	public void DeleteItem(ulong friend_player_no)
	{
		fcUIM_Friend_Item fcUIFriendItem = null;
		if (!this._friend_list.TryGetValue(friend_player_no, out fcUIFriendItem))
		{
			return;
		}
		string friendName = fcNetManager.ConvertString(fcUIFriendItem.p_friend_name);
		fcSingleton<fcPlayerInfo>.Instance.p_game_friend_list.Remove(friendName);
		fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.UpdateUILabel();
		UnityEngine.Object.Destroy(fcUIFriendItem.gameObject);
		this._friend_list.Remove(friend_player_no);
		base.AfterDo(UIWidget.Pivot.Top);
	}

	public void SendStamina(ulong friend_player_no)
	{
		fcUIM_Friend_Item fcUIFriendItem = null;
		if (!this._friend_list.TryGetValue(friend_player_no, out fcUIFriendItem))
		{
			return;
		}
		// Starts the cooldown locally as the configured value times 3600 (a value of 24 gives
		// 86400 seconds), so the row's SendStamina hides the send button and shows the blind or
		// the receive button.
		fcUIFriendItem.p_item_data.help_remain_sec = fcSingleton<fcDataManager>.Instance._other_data._friend_help_remain_time * 60 * 60;
		fcUIFriendItem.SendStamina();
		fcSingleton<fcUIManager>.Instance.p_friend_ui.FriendSendPoint();
		fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.SetAllPointBtn();
	}

	public void ReceivePoint(ulong friend_player_no)
	{
		fcUIM_Friend_Item fcUIFriendItem = null;
		if (!this._friend_list.TryGetValue(friend_player_no, out fcUIFriendItem))
		{
			return;
		}
		// The row plays its point-gain animation first; clearing can_get_stamina afterwards stops
		// CheckSend and the next rebuild from treating this friend as receivable.
		fcUIFriendItem.GetPoint();
		fcUIFriendItem.p_item_data.can_get_stamina = 0;
		fcSingleton<fcUIManager>.Instance.p_friend_ui.p_part_gamefriend.SetAllPointBtn();
	}

	public bool CheckReceive()
	{
		// Returns true at the first row whose help_remain_sec is zero or less, and false when
		// there is none or there are no rows.
		foreach (fcUIM_Friend_Item value in this._friend_list.Values)
		{
			if (value.p_item_data.help_remain_sec > 0)
			{
				continue;
			}
			return true;
		}
		return false;
	}

	public bool CheckSend()
	{
		// Returns true at the first row with a positive can_get_stamina.
		foreach (fcUIM_Friend_Item value in this._friend_list.Values)
		{
			if (value.p_item_data.can_get_stamina <= 0)
			{
				continue;
			}
			return true;
		}
		return false;
	}
}
