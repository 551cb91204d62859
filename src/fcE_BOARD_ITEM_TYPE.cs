// Row kind in the skill evaluation board.
public enum fcE_BOARD_ITEM_TYPE
{
	Normal = 0,
	Best,
	Mine,
	More
}
