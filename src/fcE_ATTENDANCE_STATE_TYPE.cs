// Attendance kind; parsed by name from the Attendance sheet and sent as attendance_type.
public enum fcE_ATTENDANCE_STATE_TYPE
{
	None = 0,
	Nomal = 1,
	New = 2,
	Event = 3,
	PlayTime = 4,
	Return = 5,
	Count
}
