// Alchemy recipe kind, parsed by name from the CombineGroup sheet; the names are also button names.
public enum fcE_ALCHEMY_TYPE
{
	None = 0,
	Grade,
	Mold,
	Skill,
	Event
}
