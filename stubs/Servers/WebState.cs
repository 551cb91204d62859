// Stand-in for the game's web servers (auth, server manager, relay, board, CDN): the state they answer from (accounts, links, tokens, credentials, link codes, worlds, maintenance, blocks, events, guild logs, evaluations, notices); tests and the game-server stand-in read and change it here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Servers
{
	public class ApiError : Exception
	{
		public readonly sbyte Code;

		public ApiError(sbyte code, string message) : base(message)
		{
			Code = code;
		}
	}

	public class World
	{
		public short WorldNo;
		public string HostAddress = "127.0.0.1";
		public int HostPort;
		public bool Ready = true;
		public bool Maintenance;
		public DateTime MaintenanceEndTime;
	}

	public class Block
	{
		public long AccountNo;
		public short Type;
		public short BlockReason;
		public DateTime StartTime;
		public DateTime EndTime;
	}

	public class ComingEvent
	{
		[JsonIgnore] public short World;
		[JsonIgnore] public string Nation = "";
		public long No;
		public DateTime NoticeStartTime, NoticeEndTime, PeriodStartTime, PeriodEndTime;
		public short ScheduleType;
		public List<short> ScheduleValues = new List<short>();
		public short ApplyStartHour, ApplyStartMinute;
		public int ApplyTimeMinutes;
		public List<Composition> Compositions = new List<Composition>();
	}

	public class Composition
	{
		public int No;
		public short Type;
		public List<Condition> Conditions = new List<Condition>();
		public List<Reward> Rewards = new List<Reward>();
	}

	public class Condition
	{
		public short Type;
		public int Value;
	}

	public class Reward
	{
		public short Type;
		public int Value1, Value2, Count;
	}

	public class GuildLogEntry
	{
		public long GuildNo, AccountNo;
		public string PlayerName, Message;
		public short LogType;
		public long Value;
	}

	public class Article
	{
		[JsonIgnore] public short BoardType;
		[JsonIgnore] public int Key;
		[JsonIgnore] public string Language;
		public long ArticleNo, PlayerNo;
		public string Name, Contents;
		public short Level, LikeCount;
		[JsonIgnore] public HashSet<long> Likers = new HashSet<long>();
	}

	public class Notice
	{
		public int World, Language, No;
		public string Message;
	}

	public class WebUser
	{
		public long AccountId;
		public string UserId, Password;
	}

	public class Token
	{
		public string UserId, AppId;
		public DateTime ExpiresAt;
	}

	public class LinkCode
	{
		public long AccountNo;
		public DateTime ExpiresAt;
	}

	public class WebState
	{
		public const sbyte NOT_FOUND = 1, UNAUTHORIZED = 2, CONFLICT = 3, EXPIRED = 4;
		public const byte ID_PASSWORD = 1, ANDROID_DEVICE = 5, IPHONEOS_DEVICE = 6;

		// Seconds the server clock is ahead of UTC (its zone); sent as "offset", and every time in a reply is in this clock.
		public int Offset;
		public DateTime Now => DateTime.UtcNow.AddSeconds(Offset);

		public readonly Dictionary<string, WebUser> Users = new Dictionary<string, WebUser>();
		public readonly Dictionary<(byte, string), Token> Tokens = new Dictionary<(byte, string), Token>();
		public readonly Dictionary<(byte, string), long> Links = new Dictionary<(byte, string), long>();
		public readonly Dictionary<int, long> Credentials = new Dictionary<int, long>();
		public readonly Dictionary<string, LinkCode> LinkCodes = new Dictionary<string, LinkCode>();
		public readonly Dictionary<long, short> LastWorlds = new Dictionary<long, short>();
		public readonly List<World> Worlds = new List<World>();
		public readonly List<Block> Blocks = new List<Block>();
		public readonly List<ComingEvent> Events = new List<ComingEvent>();
		public readonly List<GuildLogEntry> GuildLogs = new List<GuildLogEntry>();
		public readonly List<Article> Evaluations = new List<Article>();
		public readonly List<Notice> Notices = new List<Notice>();
		// Served in place of the file of that path (e.g. "Version.txt"), as a changed CDN would.
		public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
		public bool MaintenanceProgress;
		public DateTime MaintenanceEndTime;
		long _next_account = 1;

		public World AddWorld(short world_no, int port)
		{
			World world = new World { WorldNo = world_no, HostPort = port };
			Worlds.Add(world);
			return world;
		}

		public void SetMaintenance(bool progress, DateTime end_time)
		{
			MaintenanceProgress = progress;
			MaintenanceEndTime = end_time;
		}

		public void SetWorldMaintenance(short world_no, bool maintenance, DateTime end_time)
		{
			World world = WorldOf(world_no);
			world.Maintenance = maintenance;
			world.MaintenanceEndTime = end_time;
		}

		public void BlockAccount(long account_no, short type, short reason, DateTime start_time, DateTime end_time)
		{
			Blocks.Add(new Block { AccountNo = account_no, Type = type, BlockReason = reason, StartTime = start_time, EndTime = end_time });
		}

		// A platform sign-in the stand-in SDKs hand out: its token (string1 of a login) stands for that provider's user id.
		public void AddPlatformToken(byte provider, string token, string user_id)
		{
			Tokens[(provider, token)] = new Token { UserId = user_id, ExpiresAt = DateTime.MaxValue };
		}

		// For the game-server stand-in: the pair a client sends in CheckCredentialsReq.
		public bool CheckCredentials(long account_no, int credentials)
		{
			return Credentials.TryGetValue(credentials, out long no) && no == account_no;
		}

		public void SetLastConnection(long account_no, short world_no)
		{
			LastWorlds[account_no] = world_no;
		}

		public void AddGuildLog(long guild_no, long account_no, string player_name, short log_type, string message, long value)
		{
			GuildLogs.Add(new GuildLogEntry { GuildNo = guild_no, AccountNo = account_no, PlayerName = player_name, LogType = log_type, Message = message, Value = value });
		}

		public long AddEvaluation(short board_type, int key, string language, long player_no, string name, short level, string contents)
		{
			long no = Evaluations.Count == 0 ? 1 : Evaluations.Max(e => e.ArticleNo) + 1;
			Evaluations.Add(new Article { BoardType = board_type, Key = key, Language = language, ArticleNo = no, PlayerNo = player_no, Name = name, Level = level, Contents = contents });
			return no;
		}

		// The events and notices shipped as data (data/web/WebState.json: {"events": [...], "notices": [...]}, fields in snake case as the relay answers them).
		public void Load(string file)
		{
			Shipped shipped = JsonSerializer.Deserialize<Shipped>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true, PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower });
			Events.AddRange(shipped.Events);
			Notices.AddRange(shipped.Notices);
		}

		class Shipped
		{
			public List<ComingEvent> Events;
			public List<Notice> Notices;
		}

		public int AddNotice(int world_no, int language, string message)
		{
			int no = Notices.Count + 1;
			Notices.Add(new Notice { World = world_no, Language = language, No = no, Message = message });
			return no;
		}

		public void Register(string user_id, string password)
		{
			if (Users.ContainsKey(user_id))
				throw new ApiError(CONFLICT, "user id exists");
			Users[user_id] = new WebUser { AccountId = Users.Count + 1, UserId = user_id, Password = password };
		}

		public string IssueAccessToken(string user_id, string password, string app_id)
		{
			if (!Users.TryGetValue(user_id, out WebUser user))
				throw new ApiError(NOT_FOUND, "no such user id");
			if (user.Password != password)
				throw new ApiError(UNAUTHORIZED, "wrong password");
			string token = Guid.NewGuid().ToString("N");
			Tokens[(ID_PASSWORD, token)] = new Token { UserId = user_id, AppId = app_id, ExpiresAt = Now.AddDays(1) };
			return token;
		}

		public Token AccessToken(string token)
		{
			if (token == null || !Tokens.TryGetValue((ID_PASSWORD, token), out Token t))
				throw new ApiError(UNAUTHORIZED, "unknown access token");
			return t;
		}

		// The provider's user id behind a login's string1: the device id itself, the user of a token the stand-in sign-in SDKs
		// hand out ("stand-in-token-" + user id, as their platform would confirm it), or the user of a valid token.
		public string IdOf(byte provider, string string1)
		{
			if (provider == ANDROID_DEVICE || provider == IPHONEOS_DEVICE)
				return string1;
			if (provider != ID_PASSWORD && string1.StartsWith("stand-in-token-"))
				return string1.Substring("stand-in-token-".Length);
			if (!Tokens.TryGetValue((provider, string1), out Token t) || t.ExpiresAt <= Now)
				throw new ApiError(UNAUTHORIZED, "invalid token");
			return t.UserId;
		}

		// An unknown identity gets a new account.
		public long Login(byte provider, string id, out int credentials)
		{
			if (!Links.TryGetValue((provider, id), out long account_no))
				Links[(provider, id)] = account_no = _next_account++;
			credentials = NewCredentials(account_no);
			return account_no;
		}

		public long LinkedAccount(byte provider, string id)
		{
			return Links.TryGetValue((provider, id), out long account_no) ? account_no : 0;
		}

		public long AccountOf(int credentials)
		{
			if (!Credentials.TryGetValue(credentials, out long account_no))
				throw new ApiError(UNAUTHORIZED, "unknown credentials");
			return account_no;
		}

		public int MoveGuest(int credentials, byte device_provider, string device_id, byte provider, string id)
		{
			long account_no = OwnLink(credentials, device_provider, device_id);
			if (Links.ContainsKey((provider, id)))
				throw new ApiError(CONFLICT, "platform account is linked already");
			Links.Remove((device_provider, device_id));
			Links[(provider, id)] = account_no;
			return NewCredentials(account_no);
		}

		public string GenerateLinkCode(int credentials, byte provider, string id, int minutes)
		{
			long account_no = OwnLink(credentials, provider, id);
			const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
			string code;
			do
				code = new string(Enumerable.Range(0, 8).Select(i => chars[Random.Shared.Next(chars.Length)]).ToArray());
			while (LinkCodes.ContainsKey(code));
			LinkCodes[code] = new LinkCode { AccountNo = account_no, ExpiresAt = Now.AddMinutes(minutes) };
			return code;
		}

		public void Link(byte provider, string id, string code)
		{
			if (!LinkCodes.TryGetValue(code, out LinkCode link))
				throw new ApiError(NOT_FOUND, "unknown link code");
			if (link.ExpiresAt <= Now)
			{
				LinkCodes.Remove(code);
				throw new ApiError(EXPIRED, "link code expired");
			}
			if (Links.ContainsKey((provider, id)))
				throw new ApiError(CONFLICT, "account is linked already");
			Links[(provider, id)] = link.AccountNo;
			LinkCodes.Remove(code);
		}

		public void Unlink(int credentials, byte provider, string id)
		{
			OwnLink(credentials, provider, id);
			Links.Remove((provider, id));
		}

		// One like a player: liking again keeps the count.
		public short LikeEvaluation(int credentials, long article_no, long player_no)
		{
			AccountOf(credentials);
			Article article = ArticleOf(article_no);
			if (article.Likers.Add(player_no))
				article.LikeCount++;
			return article.LikeCount;
		}

		public void RemoveEvaluation(int credentials, long article_no, long player_no)
		{
			AccountOf(credentials);
			if (ArticleOf(article_no).PlayerNo != player_no)
				throw new ApiError(UNAUTHORIZED, "not the player's article");
			Evaluations.RemoveAll(e => e.ArticleNo == article_no);
		}

		Article ArticleOf(long article_no)
		{
			return Evaluations.Find(e => e.ArticleNo == article_no) ?? throw new ApiError(NOT_FOUND, "no such article");
		}

		public World WorldOf(short world_no)
		{
			return Worlds.Find(w => w.WorldNo == world_no) ?? throw new ApiError(NOT_FOUND, "no such world");
		}

		public short LastWorld(long account_no)
		{
			if (!LastWorlds.TryGetValue(account_no, out short world_no))
				throw new ApiError(NOT_FOUND, "no last connection");
			return world_no;
		}

		long OwnLink(int credentials, byte provider, string id)
		{
			long account_no = AccountOf(credentials);
			if (LinkedAccount(provider, id) != account_no)
				throw new ApiError(UNAUTHORIZED, "identity is not linked to this account");
			return account_no;
		}

		int NewCredentials(long account_no)
		{
			int credentials;
			do
				credentials = Random.Shared.Next(1, int.MaxValue);
			while (Credentials.ContainsKey(credentials));
			Credentials[credentials] = account_no;
			return credentials;
		}
	}
}
