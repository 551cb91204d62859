// Evaluation board kind; sent with board requests.
public enum fcE_EVALUATION_BOARD_TYPE
{
	Skill = 1,
}
