/*
 * Rebuilds the guild ranking list from the player's guild member list. CreateRankItem sorts that
 * list in place by points, adds one row per member, and sends the local player's entry to the
 * ranking panel's MyInfo instead of a row.
 */
using UnityEngine;
using System.Collections.Generic;

public class fcUIM_Guild_RankScrollView : fcUIScrollView
{
    #region variable

    List<fcUIM_Guild_RankItem> _items = new List<fcUIM_Guild_RankItem>();

    #endregion

    #region interface

    public void CreateRankItem()
    {
        DeleteItemAll();
        _items.Clear();

        List<GuildMemberInfo> _cData = fcSingleton<fcPlayerInfo>.Instance.p_guild_info._guild_member_list;

        // The sort changes the shared member list itself, so other readers of it see the new
        // order.
        _cData.Sort(new GuildMemberPoint());

        for (int i = 0; i < _cData.Count; ++i)
        {
            GuildMemberInfo data = _cData[i];

            // Ranks come from the sorted index, so the local player's position still counts. If
            // the player is third, rows read 1, 2, 4.
            if (data.player_no == fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no)
            {
                fcSingleton<fcUIManager>.Instance.p_guild_ui.p_guild_rank.MyInfo(data, i + 1); 
                continue;
            }

            fcUIM_Guild_RankItem item = AddItem<fcUIM_Guild_RankItem>("UIM_Guild_RankItem");
            item.SetData(data, i + 1);

            if (_items.Contains(item) == false)
            {
                _items.Add(item);
            }
        }

        SetPivot(UIWidget.Pivot.Top);
    }

    #endregion
}
