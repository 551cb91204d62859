using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 특정 date에 등록된 퀘스트 정렬(order기준)
/// </summary>
internal class DailySortComparer : IComparer<fcDataInfoDailyQuest>
{
	/// <summary>
	/// Lower order first; List.Sort is unstable, so ties may come out in any sequence.
	/// </summary>
	public int Compare(fcDataInfoDailyQuest x, fcDataInfoDailyQuest y)
	{
        return x.order < y.order ? -1 : (x.order > y.order ? 1 : 0);
	}
}

/// <summary>
/// 업적 퀘스트 정렬(order기준)
/// </summary>
internal class AchievementSortComparer : IComparer<fcDataInfoAchievementQuest>
{
	/// <summary>
	/// Lower order first; ties keep no fixed sequence.
	/// </summary>
	public int Compare(fcDataInfoAchievementQuest x, fcDataInfoAchievementQuest y)
	{
        return x.order < y.order ? -1 : (x.order > y.order ? 1 : 0);
	}
}
