/*
 * Skill grades from None up to six stars, closed by a Count entry.
 */
using UnityEngine;
//.........................................................................................................
//.........................................................................................................
public enum fcE_SKILL_GRADE
{
	None,
	OneStar,
	TwoStar,
	ThreeStar,
	FourStar,
	FiveStar,
	SixStar,
	/// <summary>
	/// Count equals 7, the number of entries before it, so it can serve as the grade count.
	/// </summary>
	Count,
	//.........................................................................................................
}
