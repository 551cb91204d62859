// Player buff kind, parsed by name from the PlayerBuff sheet (fcDataType.GetBuffType scans 0..2).
public enum fcE_BUFF_TYPE
{
	None = 0,
	Exp,
	Gold,
	Count
}
