using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Friends are keyed by number and pending requests by string.
/// </summary>
public class fcPlayerFriendInfo {
	// 친구 리스트
	public Dictionary<ulong, BuddyInfo> _friend_list = new Dictionary<ulong, BuddyInfo>();
	// 보낸 요청, 받은 요청
	public Dictionary<string, BuddyInfo> _receive_friend_list = new Dictionary<string, BuddyInfo>();
}
