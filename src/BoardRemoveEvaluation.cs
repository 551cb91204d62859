/// <summary>
/// Deletes the player's own board post.
/// </summary>
public class BoardRemoveEvaluation : WebApiValrelioBoardCredentials
{
	public BoardRemoveEvaluation(int credentials, long articleNo, long playerNo)
		: base(MethodType.DELETE, credentials, string.Format(BoardGetEvaluationsAsTop.PATH + "/articles/{0}", articleNo))
	{
		Parameters.Add("player_no", playerNo);
	}
}
