// Result of AddEvaluation from the game server.
public enum fcE_UPLOAD_ARTICLE_RESULT
{
	SUCCESS = 0,
	FAIL_ALREADY_POST = 1,
	FAIL_FILTER_POST = 2,
}
