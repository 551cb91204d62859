// Neighbour direction of a mission sector; indexes the neighbour array.
public enum fcE_AROUND_SECTOR_TYPE
{
	Top = 0,
	Bottom,
	Left,
	Right,
	Count
}
