// Identity provider codes sent to the auth web API as a byte.
public static class AuthenticationIdpType
{
	public const byte FACEBOOK = 2;
	public const byte GOOGLE = 4;
	public const byte ANDROID_DEVICE = 5;
	public const byte IPHONEOS_DEVICE = 6;
	public const byte NAVER = 7;
	public const byte LINEGAME = 8;
}
