// ForceMove skill kind, compared with the skill's Param1 (4 needs no target).
public enum fcE_ForceMove_Type
{
	Pull_Single = 1,
	Pull_Range = 2,
	Push_Single = 3,
	Push_Range = 4,
}
