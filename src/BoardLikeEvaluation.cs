using System;
using System.Collections.Generic;

/// <summary>
/// Likes a board post as the player; the reply carries the post's new like count.
/// </summary>
public class BoardLikeEvaluation : WebApiValrelioBoardCredentials
{
	public BoardLikeEvaluation(int credentials, long articleNo, long playerNo)
		: base(MethodType.POST, credentials, string.Format(BoardGetEvaluationsAsTop.PATH + "/articles/{0}/likes", articleNo))
	{
		ArticleNo = articleNo;
		Parameters.Add("player_no", playerNo);
	}

	public long ArticleNo { get; private set; }
	public short LikeCount { get; private set; }

	public override void Deserialize(Dictionary<string, object> data)
	{
		LikeCount = Convert.ToInt16(data["like_count"]);
	}
}
