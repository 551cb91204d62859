using UnityEngine;

/// <summary>
/// Guild member ranking tab: the members by accumulated guild points, the player's own row apart.
/// </summary>
public class fcUIM_Guild_GuildRank : fcUIPart
{
	fcUIM_Guild_RankScrollView _scroll;
	fcUIM_Guild_RankItem _my_info;

	void Awake()
	{
		fcGameObject.FindComponent(gameObject, "ScrollView", ref _scroll, true);
		fcGameObject.FindComponent(gameObject, "MyInfo", ref _my_info, true);
	}

	public override void ChangePart()
	{
		_scroll.CreateRankItem();
	}

	public override bool OnBack()
	{
		return false;
	}

	public void MyInfo(GuildMemberInfo data, int rank)
	{
		_my_info.SetData(data, rank);
	}
}
