using System;
using GooglePlayGames;

/// <summary>
/// Google Play Games sign-in: holds the token sent to the auth server and the account uid used for
/// links and purchases.
/// </summary>
public static class fcGooglePlayGames
{
	public static string p_account_token
	{
		get { return PlayGamesPlatform.Instance.GetIdToken(); }
	}

	public static string p_account_uid { get; set; } = string.Empty;

	public static void Auth_GooglePlayGames(Action<string> success, Action<string> fail)
	{
		PlayGamesPlatform.Instance.Authenticate((bool ok, string message) =>
		{
			if (ok)
			{
				p_account_uid = PlayGamesPlatform.Instance.GetUserId();
				success(p_account_token);
			}
			else
			{
				fail(message);
			}
		});
	}

	public static void DoSignOut()
	{
		PlayGamesPlatform.Instance.SignOut();
		p_account_uid = string.Empty;
	}

	public static void ShowAchievementsUI()
	{
		PlayGamesPlatform.Instance.ShowAchievementsUI();
	}

	public static void ShowLeaderboardUI()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI();
	}
}
