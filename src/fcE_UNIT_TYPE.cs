// Unit kind used for grade names.
public enum fcE_UNIT_TYPE
{
	HERO = 0,
}
