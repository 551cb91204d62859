// Stand-in for the Naver ID login SDK (the SDK is not shipped): there is no Naver, so a login is cancelled
// unless a test sets NaverLogin.StandInLoginUser before it or the ENGINE_SIGNIN_USER setting names the signed-in user.
using System;

public static class NaverLogin
{
	public static string StandInLoginUser;

	public static string AccessToken { get; private set; } = string.Empty;
	public static string UserId { get; private set; } = string.Empty;

	public static void Login(Action<bool> callback)
	{
		string user = StandInLoginUser ?? System.Environment.GetEnvironmentVariable("ENGINE_SIGNIN_USER");
		StandInLoginUser = null;
		UserId = user ?? string.Empty;
		AccessToken = user == null ? string.Empty : "stand-in-token-" + user;
		callback?.Invoke(user != null);
	}

	public static void Logout()
	{
		UserId = string.Empty;
		AccessToken = string.Empty;
	}
}
