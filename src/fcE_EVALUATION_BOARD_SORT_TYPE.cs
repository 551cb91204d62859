// Sort order of the evaluation board; sent with board requests.
public enum fcE_EVALUATION_BOARD_SORT_TYPE
{
	None = 0,
	Recent = 1,
	Like = 2,
}
