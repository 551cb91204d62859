using System;

/// <summary>
/// Naver sign-in, the same way as fcFacebook: Login_Auth logs in to the game with the Naver token,
/// Login signs in only, Login_Guest2Platform moves the guest account to Naver.
/// </summary>
public class fcNaver
{
	private static fcNaver _instance = null;
	public static fcNaver p_instance
	{
		get
		{
			if (_instance == null)
				_instance = new fcNaver();
			return _instance;
		}
	}

	public string p_account_token
	{
		get { return NaverLogin.AccessToken; }
	}

	public string p_id
	{
		get { return NaverLogin.UserId; }
	}

	public void Login(Action callback)
	{
		NaverLogin.Login((bool success) =>
		{
			if (success)
				callback();
		});
	}

	/// <summary>
	/// A cancelled sign-in leaves the token empty, so AuthLogin_Platform shows the empty-token message
	/// and logs out.
	/// </summary>
	public void Login_Auth()
	{
		NaverLogin.Login((bool success) =>
		{
			fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.AuthLogin_Platform(eLOGIN_TYPE.NAVER);
		});
	}

	public void Login_Guest2Platform()
	{
		Login(() =>
		{
			fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Auth_Guest2Login(eLOGIN_TYPE.NAVER);
		});
	}

	public static void Logout()
	{
		NaverLogin.Logout();
	}
}
