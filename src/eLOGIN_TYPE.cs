// Account login kind; saved as an int under "LoginType".
public enum eLOGIN_TYPE
{
	NONE = 0,
	GUEST = 1,
	PLATFORM = 2,
	FACEBOOK = 3,
	NAVER = 4,
	LINE = 5,
}
