// Stand-in for the Facebook Unity SDK (Facebook.Unity; the SDK is not shipped): there is no Facebook, so logins are cancelled
// unless a test sets FB.StandInLoginUser before a login or the ENGINE_SIGNIN_USER setting names the signed-in user;
// Graph/AppRequest/Pay calls answer with an error.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);

	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IGraphResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	public interface IPayResult : IResult
	{
	}

	class StandInResult : ILoginResult, IGraphResult, IAppRequestResult, IPayResult
	{
		public string Error { get; init; }
		public string RawResult { get; init; }
		public bool Cancelled { get; init; }

		internal static readonly StandInResult NoFacebook = new StandInResult { Error = "Facebook stand-in: no Facebook connection", RawResult = "" };
	}

	public class AccessToken
	{
		AccessToken(string tokenString, string userId) { TokenString = tokenString; UserId = userId; }

		public static AccessToken CurrentAccessToken { get; private set; }
		public string TokenString { get; }
		public string UserId { get; }

		internal static void LogIn(string userId) => CurrentAccessToken = userId == null ? null : new AccessToken("stand-in-token-" + userId, userId);
	}

	public static class FB
	{
		public static string StandInLoginUser;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		/// <summary>
		/// onInitComplete runs before Init returns, and onHideUnity and authResponse are ignored;
		/// the SDK calls back only once its initialisation completes.
		/// </summary>
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}

		/// <summary>
		/// Empty here; the SDK logs an app activation event with Facebook.
		/// </summary>
		public static void ActivateApp()
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			// The permissions argument is ignored here; the SDK asks the user for each permission.
			string user = StandInLoginUser ?? System.Environment.GetEnvironmentVariable("ENGINE_SIGNIN_USER");
			StandInLoginUser = null;
			AccessToken.LogIn(user);
			StandInResult result = user == null
				? new StandInResult { Cancelled = true, RawResult = "{\"cancelled\":true}" }
				: new StandInResult { RawResult = Facebook.MiniJSON.Json.Serialize(new Dictionary<string, object> { ["user_id"] = user, ["access_token"] = AccessToken.CurrentAccessToken.TokenString }) };
			callback?.Invoke(result);
		}

		public static void LogOut() => AccessToken.LogIn(null);

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
			=> callback?.Invoke(StandInResult.NoFacebook);

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
			=> callback?.Invoke(StandInResult.NoFacebook);

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
			=> callback?.Invoke(StandInResult.NoFacebook);

		public static class Canvas
		{
			public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
				=> callback?.Invoke(StandInResult.NoFacebook);
		}
	}
}
