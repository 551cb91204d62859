/*
 * Holds one party's state: its number, chosen mission, members keyed by player number, the UI slot
 * items the manager fills in, and the local player's own entry. Clear resets these but leaves the
 * slot item list as it is. Members come in through AddMember, and GetIsPlaying scans them.
 */
using UnityEngine;
using System.Collections.Generic;


public class fcPartyInfo
{
    public ulong                                _no;
    public fcDataInfoMission                    _mission;
    private Dictionary<ulong, fcPartyMemeberInfo>    _member_info = new Dictionary<ulong, fcPartyMemeberInfo>();
    public List<fcUIM_Party_PlayerList_Item>    _member_item = new List<fcUIM_Party_PlayerList_Item>();
    private fcPartyMemeberInfo                  _my_party_info;

    //Properties
    public Dictionary<ulong, fcPartyMemeberInfo> p_member_info { get { return _member_info; } set { _member_info = value; } }
    public fcPartyMemeberInfo p_my_party_info { get { return _my_party_info; } set { _my_party_info = value; } }
    

    public void Clear()
    {
        _no = 0;
        _member_info.Clear();
        _mission = null;
        _my_party_info = null;
    }

    /// <summary>
    /// Inserts or updates by player number: a repeated number overwrites the stored packet data on
    /// the existing member object, so a duplicate never throws.
    /// </summary>
    public void AddMember(PartyPlayerInfo data)
    {
        fcPartyMemeberInfo tInfo;
        if (false == _member_info.TryGetValue(data.player_no, out tInfo))
        {
            fcPartyMemeberInfo mInfo = new fcPartyMemeberInfo();
            mInfo.player_info = data;
            _member_info.Add(data.player_no, mInfo);
        }
        else
        {
            tInfo.player_info = data;
        }
    }

    /// <summary>
    /// Stops at the first member whose battle flag is set; an empty party gives false.
    /// </summary>
    public bool GetIsPlaying()
    {
        foreach (fcPartyMemeberInfo info in _member_info.Values)
        {
            if (info.player_info.battle)
            {
                return true;
            }
        }

        return false;
    }
}
