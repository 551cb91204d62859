using System;

/// <summary>
/// LINE sign-in, the same way as fcFacebook: Login_Auth logs in to the game with the LINE token,
/// Login signs in only, Login_Guest2Platform moves the guest account to LINE.
/// </summary>
public class fcLineGame
{
	private static fcLineGame _instance = null;
	public static fcLineGame p_instance
	{
		get
		{
			if (_instance == null)
				_instance = new fcLineGame();
			return _instance;
		}
	}

	public string p_account_token
	{
		get { return LineLogin.AccessToken; }
	}

	public string p_id
	{
		get { return LineLogin.UserId; }
	}

	public void Login(Action callback)
	{
		LineLogin.Login((bool success) =>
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
		LineLogin.Login((bool success) =>
		{
			fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.AuthLogin_Platform(eLOGIN_TYPE.LINE);
		});
	}

	public void Login_Guest2Platform()
	{
		Login(() =>
		{
			fcSingleton<fcNetManager>.Instance.m_WebHandler_Auth.Auth_Guest2Login(eLOGIN_TYPE.LINE);
		});
	}

	public static void Logout()
	{
		LineLogin.Logout();
	}
}
