// Battle speed; sent both ways as a short.
public enum fcE_BATTLE_SPEED_TYPE
{
	Init = 0,
	Stop = 1,
	Speed2 = 2,
	Slow10 = 3,
}
