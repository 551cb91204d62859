// Stand-in for the Google Play Games plugin's PlayGamesPlatform (the plugin is not shipped): there is no Play Games,
// so sign-in is cancelled unless a test sets PlayGamesPlatform.StandInLoginUser before it or the ENGINE_SIGNIN_USER
// setting names the signed-in user; the UIs do nothing.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static string StandInLoginUser;

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		string _user;

		public void Authenticate(Action<bool, string> callback)
		{
			_user = StandInLoginUser ?? System.Environment.GetEnvironmentVariable("ENGINE_SIGNIN_USER");
			StandInLoginUser = null;
			callback?.Invoke(_user != null, _user != null ? string.Empty : "Play Games stand-in: sign-in cancelled");
		}

		public bool IsAuthenticated() => _user != null;
		public string GetUserId() => _user ?? string.Empty;
		public string GetIdToken() => _user == null ? string.Empty : "stand-in-token-" + _user;
		public void SignOut() => _user = null;

		public void ShowAchievementsUI()
		{
		}

		public void ShowLeaderboardUI()
		{
		}
	}
}
